/*
 * Builds a browser window. The constructor sets a default frame and then sizes and places the
 * window from the options: explicit bounds first, then an explicit size, or else the last saved
 * size. It then creates a BrowserView over the client area, and when caching is on it swaps in a
 * cached title and icon for the URL. Events, colors and drag-and-drop are wired before the view is
 * added and laid out. WndProc handles two messages itself before passing the rest on.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Browser;
using FormFramework;

namespace BrowserApp;
public partial class BrowserForm : CustomForm
{
    /// <summary>
    /// Without options, the title and size stay at their defaults; a title applies only when it is
    /// non-empty.
    /// </summary>
    public BrowserForm(string url = "about:blank", BrowserOptions? options = null, bool isChild = false)
    : base(null, null)
    {
        SetWindowIcon(null);
        FrameOptions frame = new FrameOptions(null, FrameOptions.FrameKind.Default, null);
        frame.SetKind(FrameOptions.FrameKind.Default);
        base.ApplyFrame(frame);
        UseCustomFrame = false;

        Text = StringTable.DecodeSegment1018Len14();
        this.MinimumSize = new Size(240, 70);

        if (options != null)
        {
            // Title
            if (options.Title != null && options.Title != "")
            {
                Text = options.Title;
            }
            // Size
            if (options.WindowBounds == null)
            {
                if (options.WindowSize == null)
                {
                    // Last size
                    this.windowSetting = new BrowserWindowSetting();
                    this.windowSetting = WindowSettingLoader.LoadWindowSetting();
                    // The saved width and height plus the frame extent give the outer size; for
                    // example, a saved 800x600 with an extent of 16x39 gives 816x639.
                    base.Size = new Size(this.windowSetting.LastWidth, this.windowSetting.LastHeight) + base.GetFrameExtent();
                    useLastSize = true;
                }
                else
                {
                    // Real size
                    base.Size = new Size(options.WindowSize.Value.Width, options.WindowSize.Value.Height) + base.GetFrameExtent();
                    useLastSize = false;
                }
            }
            else
            {
                // Rectangle
                this.StartPosition = FormStartPosition.Manual;
                // Bounds are used as the outer rectangle with no frame extent added, and Manual
                // start position keeps Location from being replaced.
                Location = new Point(options.WindowBounds.Value.X, options.WindowBounds.Value.Y);
                Size = options.WindowBounds.Value.Size;
                useLastSize = false;
            }
            // WindowState
            if (options.IsMaximized) WindowState = FormWindowState.Maximized;
        }

        // The view takes the client size that results from the sizing choices above.
        View = new BrowserView(base.ClientSize, url, options, isChild);

        if (options != null && options.UseCache)
        {
            Dictionary<string, object>? appCacheJsonDic = View.CacheStore.Get(url, url, StringTable.DecodeSegment1966Len6());
            // A null result means nothing is cached, so the title and icon stay unchanged.
            if (appCacheJsonDic != null)
            {
                // Title
                Text = (string)appCacheJsonDic[StringTable.DecodeSegment3582Len10()];

                // Icon
                Bitmap? icon = View.ToBitmap(appCacheJsonDic[StringTable.DecodeSegment650Len8()]);
                // If bitmap conversion fails, the icon is cleared rather than kept.
                SetWindowIcon(icon == null ? null : View.ToIcon(icon));
            }
        }

        // Owned forms stay above this window and close with it.
        View.Dialogs.MenuForm.Owner = this;
        View.Dialogs.ToolForm.Owner = this;

        Load += OnFormLoad;
        Resize += OnFormResize;
        FormClosing += OnFormClosing;
        DragDrop += OnDragDrop;
        DragEnter += OnDragEnter;

        Rectangle contentBounds = base.GetContentBounds();
        View.Location = contentBounds.Location;
        Preference.Style.Color.ColorChanged += ApplyColors;
        // Called once directly so the current colors apply before any change event fires.
        ApplyColors();

        isChildWindow = isChild;
        AllowDrop = true;
        Controls.Add(View);
        UpdateLayout();
    }

    public BrowserView View;

    protected override void WndProc(ref Message m)
    {
        switch (m.Msg)
        {
            case 164:
                if (View != null && m.Msg == 164)
                {
                    // Clicks within the leftmost 32 pixels fall through to default handling;
                    // returning here skips base.WndProc.
                    if (PointToClient(MousePosition).X > 32)
                    {
                        View.Adapter.ShowContextMenu();
                        return;
                    }
                };
                break;
            case 1024:
            WindowPositionChanged();
            break;
        };
        try
        {
            base.WndProc(ref m);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Shared by all BrowserForm instances.
    /// </summary>
    static Dictionary<int, Form> openWindows = new();

    static BrowserForm()
    {
        pendingQueue = new Queue<object>();
    }
}
