namespace App
{
    /// <summary>
    /// Makes new chips for the editor; holds no state of its own in this part.
    /// </summary>
    public class ChipMaker
    {
    }
}
