/*
 * Pairs a normal bitmap with a hover bitmap for a button; both are fixed once the constructor has
 * run.
 */
using System.Drawing;
using TmBase.Shard.ChipData;

namespace App
{
    public class ButtonIcons
    {
        public Bitmap Icon {get;}
        public Bitmap HoverIcon {get;}

        public ButtonIcons (Bitmap Icon, Bitmap HoverIcon)
        {
            this.Icon = Icon;
            this.HoverIcon = HoverIcon;
        }
    }
}
