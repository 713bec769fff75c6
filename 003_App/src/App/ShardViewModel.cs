namespace App
{
    /// <summary>
    /// The view of one load request that a preference is built for.
    /// </summary>
    public class ShardViewModel
    {
        public ShardLoadRequest ShardLoadRequest {get;}

        public ShardViewModel (ShardLoadRequest ShardLoadRequest)
        {
            this.ShardLoadRequest = ShardLoadRequest;
        }
    }
}
