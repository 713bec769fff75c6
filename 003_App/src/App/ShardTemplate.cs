/*
 * Gives this internal class a constructor that does nothing.
 */
namespace App
{
    internal class ShardTemplate
    {
        public ShardTemplate ()
        {
        }
    }
}
