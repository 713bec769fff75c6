using TmBase.Chips.Items;

namespace TmBase.Communication.Shard
{
    /// <summary>
    /// The four settings of a chip, read from its ChipData.
    /// </summary>
    public class ChipSetting
    {
        public int DisplaySetting {get;}
        public int FunctionSetting {get;}
        public int InputSetting {get;}
        public int GroupSetting {get;}

        public ChipSetting (ChipData ChipData)
        {
            DisplaySetting = ChipData.DisplaySetting;
            FunctionSetting = ChipData.FunctionSetting;
            InputSetting = ChipData.InputSetting;
            GroupSetting = ChipData.GroupSetting;
        }
    }
}
