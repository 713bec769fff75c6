/*
 * Gives this partial class a constructor that does nothing.
 */
namespace App
{
    public partial class ChipInputFactory
    {
        public ChipInputFactory ()
        {
        }
    }
}
