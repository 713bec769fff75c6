/*
 * Holds the shard manager's save, menu and edit members and the chip maker, all captured when the
 * toolbar is constructed.
 */
using System.Windows.Forms;
using GCom;
using GCor;
using GWin;

namespace App
{
    public partial class ChipToolbar
    {
        public ChipToolbar (ChipMaker ChipMaker, ShardManager ChipPanel)
        {
            ChipSave = ChipPanel.ShardSave;
            ChipMenu = ChipPanel.ChipMenu;
            ChipEdit = ChipPanel.ChipEdit;
            this.ChipMaker = ChipMaker;
        }
    }
}
