/*
 * Gives this class a constructor that does nothing.
 */
namespace App
{
    public class ShardDefaults
    {
        public ShardDefaults ()
        {
        }
    }
}
