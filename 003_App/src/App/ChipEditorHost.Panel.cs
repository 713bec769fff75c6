/*
 * Exposes the host's ShardManager as a get-only property, assignable only while the host is being
 * constructed.
 */
namespace App
{
    public partial class ChipEditorHost
    {
        public ShardManager ChipPanel {get;}
    }
}
