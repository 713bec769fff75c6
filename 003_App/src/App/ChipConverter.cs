/*
 * Gives this partial class an empty constructor. ShardChip calls its static Copy with the object
 * being filled as the first argument.
 */
using System.Windows.Forms;
using GCom;
using GCor;
using Sheet.Shards;
using TmBase.Chips.Items;
using Tm;
using TmBase.Communication.Shard;
using TmBase.Communication.User;
using TmBase.Shard.ChipData;
using TmBase.Utility;
using Ux;

namespace App
{
    public partial class ChipConverter
    {
        public ChipConverter ()
        {
        }
    }
}
