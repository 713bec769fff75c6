namespace Sheet.Shards
{
    public partial class ShardInfo
    {
        /// <summary>
        /// The preference's image as encoded bytes, or null.
        /// </summary>
        public byte[] Image {get;set;}
    }
}
