/*
 * Bundles a shard path, its file data and a confirm flag, and derives Preference from that data.
 */
using Sheet.Shards;
using TmBase.Shard.ChipData;
using Tm;
using GWin;
using GCom;
using GCor;

namespace App
{
    public partial class ShardLoadRequest
    {
        public ShardPath Filename {get;private set;}
        public ShardFileData Data {get;}
        public bool Confirm {get;}
        
        /// <summary>
        /// Uses a null path, fresh data and no confirmation.
        /// </summary>
        public ShardLoadRequest () : this (null, new ShardFileData (), false)
        {
        }

        public ShardLoadRequest (ShardPath Filename, ShardFileData Data, bool Confirm)
        {
            this.Filename = Filename;
            this.Data = Data;
            this.Confirm = Confirm;
            // This runs last because GetPreference receives this request, whose other properties
            // are by then set. Null Data throws here.
            this.Preference = Data.GetPreference (this);
        }
    }
}
