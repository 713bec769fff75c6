/*
 * Stores the given ShardSetting through a write-only Parent property that forwards to the parent
 * field.
 */
using System.Windows.Forms;
using GCor;
using TmBase.Utility;

namespace App
{
    public partial class ShardHost : HostBase
    {
        private ShardSetting Parent {set {parent = value;}}

        public ShardHost (ShardSetting ShardSetting)
        {
            this.Parent = ShardSetting;
        }
    }
}
