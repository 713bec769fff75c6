namespace App
{
    /// <summary>
    /// The setting a host is made for; holds no state of its own in this part.
    /// </summary>
    public class ShardSetting
    {
    }
}
