/*
 * Holds a shard's info block and its top-level chip list. A new instance gets a fresh GUID with
 * signing turned on. SetPreference and GetPreference copy the same fourteen display and window
 * settings between a ShardInfo and a Preference, in opposite directions. SetRelativeTarget walks
 * the whole chip tree and rewrites every Target relative to the shard file's path.
 */
using System;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Windows.Forms;
using TmBase.Communication.User;
using TmBase.Utility;
using TmBase.Cipher;
using Tm;
using App;
using Ux;
using GCom;

namespace Sheet.Shards
{
    public class ShardFileData
    {
        /// <summary>
        /// Forwards to Info, so replacing Info changes what AutoSave reads and writes.
        /// </summary>
        public bool AutoSave {get{return Info.AutoSave;} set{Info.AutoSave = value;}}
        public ShardInfo Info {get;set;} = new ShardInfo ();
        public List<ShardChip> ChipList {get;set;} = new List<ShardChip> ();

        public ShardFileData ()
        {
            Info.ShardGuid = Guid.NewGuid ();
            Info.SignKey = true;
            Info.Sign = true;
        }

        /// <summary>
        /// Settings are written into Info before the chip list is replaced by the provider's chips.
        /// The old list is dropped, not merged.
        /// </summary>
        public void SetData (Preference Preference, IChipProvider ShardData)
        {
            SetPreference (Info, Preference);
            ChipList = ShardData.GetChips ();
        }

        /// <summary>
        /// Static so it can fill any ShardInfo. The image is stored through GetImageSource, not as
        /// the image object.
        /// </summary>
        public static void SetPreference (ShardInfo Info, Preference Preference)
        {
            Info.DisplaySizeLevel = Preference.Style.DisplaySizeLevel;
            Info.TitleBackColor = Preference.TitleBackColor;
            Info.Protect = Preference.Protect;
            Info.AllocateDesktop = Preference.AllocateDesktop;
            Info.CloseApp = Preference.CloseApp;
            Info.Desktop = Preference.Desktop;
            Info.Placement = Preference.Placement;
            Info.Light = Preference.Light;
            Info.Top = Preference.Top;
            Info.Icon = Preference.Icon;
            Info.Taskbar = Preference.Taskbar;
            Info.Image = Preference.GetImageSource ();
            Info.TitleMaxCount = Preference.TitleMaxCount;
            Info.HelpMaxCount = Preference.HelpMaxCount;
        }

        public Preference GetPreference (ShardLoadRequest ShardData)
        {
            var fm = new ShardViewModel (ShardData);
            // Creates a Preference with protected permission, using a view model built from the
            // request. The loop below then overwrites its settings with those saved in Info.
            var pr = Preference.GetInstance (null, (Preference.PermissionType) VisibleType.Protect, fm);
            pr.Style.DisplaySizeLevel = Info.DisplaySizeLevel;
            pr.TitleBackColor = Info.TitleBackColor;
            pr.Protect = Info.Protect;
            pr.AllocateDesktop = Info.AllocateDesktop;
            pr.CloseApp = Info.CloseApp;
            pr.Desktop = Info.Desktop;
            pr.Placement = Info.Placement;
            pr.Light = Info.Light;
            pr.Top = Info.Top;
            pr.Icon = Info.Icon;
            pr.Taskbar = Info.Taskbar;
            pr.SetImage (Info.Image);
            pr.TitleMaxCount = Info.TitleMaxCount;
            pr.HelpMaxCount = Info.HelpMaxCount;
            return pr;
        }

        /// <summary>
        /// The RelativePath is built once from the shard file's full name and reused for every
        /// chip, so all targets are made relative to the same file.
        /// </summary>
        public void SetRelativeTarget (ShardPath Filename)
        {
            var rp = new TmBase.Utility.RelativePath (Filename.FullName);
            foreach (var sc in ChipList)
            {
                set_relative_target (rp, sc);
            }
        }

        /// <summary>
        /// Recurses depth-first through Child, so chips nested at any level are rewritten, not just
        /// the top-level ones.
        /// </summary>
        private void set_relative_target (TmBase.Utility.RelativePath rp, ShardChip sc)
        {
            sc.Target = rp.GetRelativePath (sc.Target);
            foreach (var child in sc.Child)
            {
                set_relative_target (rp, child);
            }
        }
    }
}
