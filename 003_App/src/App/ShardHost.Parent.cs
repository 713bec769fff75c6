/*
 * Adds to ShardHost a private ShardSetting field named parent.
 */
namespace App
{
    public partial class ShardHost
    {
        private ShardSetting parent;
    }
}
