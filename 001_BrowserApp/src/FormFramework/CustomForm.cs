using System.Drawing;
using System.Windows.Forms;
using Tm;

namespace FormFramework
{
    #region フレーム設定
    public class FrameOwner
    {
    }

    public delegate void FrameCallback(CustomForm form);

    public class FrameOptions
    {
        public enum FrameKind
        {
            Default,
        }

        public FrameKind Kind;

        /// <summary>The owner and callback are not kept: nothing here reads them.</summary>
        public FrameOptions(FrameOwner? owner, FrameKind kind, FrameCallback? callback)
        {
            Kind = kind;
        }

        public void SetKind(FrameKind kind)
        {
            Kind = kind;
        }
    }
    #endregion

    #region フォーム基底
    /// <summary>
    /// A form whose frame is described by FrameOptions. With UseCustomFrame false the system frame is
    /// kept, so the content area is the client area.
    /// </summary>
    public class CustomForm : Form
    {
        public FrameOptions? Frame;
        public bool UseCustomFrame;
        public Preference Preference;

        public CustomForm(FrameOptions? frame, Form? owner)
        {
            Frame = frame;
            Owner = owner;
            Preference = Preference.GetInstance(this, Preference.PermissionType.Protect, null);
        }

        public void ApplyFrame(FrameOptions frame)
        {
            Frame = frame;
        }

        public void SetWindowIcon(Icon? icon)
        {
            Icon = icon;
        }

        /// <summary>The size the frame adds around the content.</summary>
        public Size GetFrameExtent()
        {
            return Size - ClientSize;
        }

        public Rectangle GetContentBounds()
        {
            return ClientRectangle;
        }
    }
    #endregion
}
