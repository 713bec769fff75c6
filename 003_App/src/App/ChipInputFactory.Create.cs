using System;
using TmBase.Chips.Items;

namespace App
{
    public partial class ChipInputFactory
    {
        /// <summary>
        /// The input the item asks for, from its input fields; none for ChipInputType.None. A
        /// select input takes one option per line of SelectOptionText.
        /// </summary>
        public static ChipInput Create (ChipInputType ChipInputType, ChipItem ChipItem)
        {
            if (ChipInputType == ChipInputType.None)
            {
                return null;
            }
            var options = ChipInputType == ChipInputType.Select && ChipItem.SelectOptionText != null
                ? ChipItem.SelectOptionText.Split (new[] {"\r\n", "\n"}, StringSplitOptions.RemoveEmptyEntries)
                : new string[0];
            return new ChipInput
            {
                ChipInputType = ChipInputType,
                DataType = ChipItem.DataType,
                Required = ChipItem.Required != 0,
                InputMin = ChipItem.InputMin,
                InputMax = ChipItem.InputMax,
                PlaceHolderText = ChipItem.PlaceHolderText,
                SelectOptions = options,
            };
        }
    }
}
