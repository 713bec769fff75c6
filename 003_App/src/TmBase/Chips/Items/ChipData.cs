namespace TmBase.Chips.Items
{
    /// <summary>
    /// The settings a new chip is made with.
    /// </summary>
    public class ChipData
    {
        public int DisplaySetting {get;set;} = 1;
        public int FunctionSetting {get;set;}
        public int InputSetting {get;set;}
        public int GroupSetting {get;set;}
    }
}
