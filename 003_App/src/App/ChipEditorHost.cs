/*
 * Builds a ChipToolbar from the chip maker and the shard manager, and keeps the manager as
 * ChipPanel.
 */
using System.Windows.Forms;
using TmBase.Communication.User;
using Tm;
using GWin;
using GCom;
using GCor;
using TmBase.Utility;
using Sheet.Shards;
using TmBase.Chips.Items;
using TmBase.Shard.Chip;

namespace App
{
    public partial class ChipEditorHost
    {
        private ChipToolbar ChipPanelEvent;

        public ChipEditorHost (ChipMaker ChipMaker, ShardManager ChipPanel)
        {
            // The toolbar reads its save, menu and edit members from the manager when it is built.
            ChipPanelEvent = new ChipToolbar (ChipMaker, ChipPanel);
            this.ChipPanel = ChipPanel;
        }
    }
}
