using Tm;

namespace App
{
    public partial class ShardLoadRequest
    {
        /// <summary>
        /// Rebuilt from the data's header when the request is made.
        /// </summary>
        public Preference Preference {get;private set;}
    }
}
