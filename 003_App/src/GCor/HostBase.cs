namespace GCor
{
    /// <summary>
    /// Base of the hosts; holds no state of its own in this part.
    /// </summary>
    public class HostBase
    {
    }
}
