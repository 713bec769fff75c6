namespace GWin
{
    /// <summary>
    /// One window in the shared window table; holds no state of its own in this part.
    /// </summary>
    public class WindowEntry
    {
    }
}
