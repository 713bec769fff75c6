namespace TmBase.Chips.Items
{
    /// <summary>
    /// The kind of input a chip asks for before it runs (ChipItem.InputFormType).
    /// </summary>
    public enum ChipInputType
    {
        None,
        Text,
        Select,
    }
}
