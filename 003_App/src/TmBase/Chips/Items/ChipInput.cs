namespace TmBase.Chips.Items
{
    /// <summary>
    /// The input a chip asks for, as ChipInputFactory builds it from the chip's input fields.
    /// </summary>
    public class ChipInput
    {
        public ChipInputType ChipInputType {get;set;}
        public int DataType {get;set;}
        public bool Required {get;set;}
        public string InputMin {get;set;}
        public string InputMax {get;set;}
        public string PlaceHolderText {get;set;}
        public string[] SelectOptions {get;set;}
    }
}
