/*
 * Gives this class a constructor that does nothing.
 */
namespace App
{
    public class ShardSerializer
    {
        public ShardSerializer ()
        {
        }
    }
}
