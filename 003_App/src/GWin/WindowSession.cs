namespace GWin
{
    /// <summary>
    /// One registry's window session; holds no state of its own in this part.
    /// </summary>
    public class WindowSession
    {
    }
}
