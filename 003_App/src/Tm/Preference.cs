using System;
using App;

namespace Tm
{
    /// <summary>
    /// A bundle's preference: the header fields ShardFileData copies, its style and its image.
    /// </summary>
    public partial class Preference
    {
        public enum PermissionType
        {
            Protect,
        }

        public class ColorStyle
        {
            /// <summary>
            /// Raised when the preference's colour (TitleBackColor) changes.
            /// </summary>
            public event Action ColorChanged;

            internal void on_color_changed ()
            {
                ColorChanged?.Invoke ();
            }
        }

        public class PreferenceStyle
        {
            public int DisplaySizeLevel {get;set;}
            public ColorStyle Color {get;} = new ColorStyle ();
        }

        private int title_back_color;
        private byte[] image;

        public PreferenceStyle Style {get;} = new PreferenceStyle ();
        public PermissionType Permission {get;private set;}
        public ShardViewModel ShardViewModel {get;private set;}

        /// <summary>
        /// ARGB colour of the title; a change raises Style.Color.ColorChanged.
        /// </summary>
        public int TitleBackColor
        {
            get
            {
                return title_back_color;
            }
            set
            {
                if (title_back_color == value)
                {
                    return;
                }
                title_back_color = value;
                Style.Color.on_color_changed ();
            }
        }

        public int Protect {get;set;}
        public int AllocateDesktop {get;set;}
        public int CloseApp {get;set;}
        public string Desktop {get;set;}
        public string Placement {get;set;}
        public int Light {get;set;}
        public int Top {get;set;}
        public int Icon {get;set;}
        public int Taskbar {get;set;}
        public int? TitleMaxCount {get;set;}
        public int? HelpMaxCount {get;set;}

        /// <summary>
        /// The image as stored in the bundle header (encoded bytes, or null).
        /// </summary>
        public byte[] GetImageSource ()
        {
            return image;
        }

        public void SetImage (byte[] Image)
        {
            image = Image;
        }

        /// <summary>
        /// A new preference for the given owner form, permission and view model.
        /// </summary>
        public static Preference GetInstance (System.Windows.Forms.Form Form, PermissionType PermissionType, ShardViewModel ShardViewModel)
        {
            var pr = new Preference ();
            pr.Permission = PermissionType;
            pr.ShardViewModel = ShardViewModel;
            return pr;
        }
    }
}
