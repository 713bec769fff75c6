/*
 * Serves as an IChipProvider built from shard file data and a preference. ShardFileData.SetData
 * takes such a provider and replaces its chip list with the provider's GetChips result.
 */
using System.Windows.Forms;
using TmBase.Communication.User;
using GWin;
using TmBase.Utility;
using Sheet.Shards;
using Tm;
using TmBase.Shard.Chip;
using TmBase.Chips.Items;
using TmBase.Chip;
using GCom;
using GCor;

namespace App
{
    public partial class ChipSession : IChipProvider
    {
        public ChipSession (ShardFileData ShardData, Preference Preference)
        {
            this.ShardData = ShardData;
            this.Preference = Preference;
        }
    }
}
