using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Browser;

namespace BrowserApp;
public partial class BrowserForm
{
    #region ウィンドウ
    BrowserWindowSetting windowSetting;
    bool useLastSize;
    bool isChildWindow;
    static Queue<object> pendingQueue;

    void OnFormLoad(object sender, EventArgs e)
    {
        UpdateLayout();
    }

    void OnFormResize(object sender, EventArgs e)
    {
        UpdateLayout();
    }

    /// <summary>Saves the content size when the window was opened at the saved size.</summary>
    void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        if (useLastSize)
        {
            Size content = (WindowState == FormWindowState.Normal ? Size : RestoreBounds.Size) - GetFrameExtent();
            windowSetting.LastWidth = content.Width;
            windowSetting.LastHeight = content.Height;
            SettingFile.Save(windowSetting);
        }
    }

    /// <summary>Fits the view to the content area.</summary>
    void UpdateLayout()
    {
        if (View == null) return;
        Rectangle contentBounds = GetContentBounds();
        View.Location = contentBounds.Location;
        View.ApplySize(contentBounds.Size);
    }

    void WindowPositionChanged()
    {
        UpdateLayout();
    }
    #endregion

    #region ドラッグ＆ドロップ
    void OnDragEnter(object sender, DragEventArgs e)
    {
        e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
    }

    /// <summary>Opens the first dropped file in the view.</summary>
    void OnDragDrop(object sender, DragEventArgs e)
    {
        DropPayload payload = new DropPayload(e);
        if (payload.Files != null && payload.Files.Length > 0)
        {
            View.Navigate(new Uri(payload.Files[0]).AbsoluteUri);
        }
    }
    #endregion

    #region 配色
    /// <summary>Applies the preference's title colour to the form and view; an unset (transparent) colour keeps the system colour.</summary>
    void ApplyColors()
    {
        Color color = Color.FromArgb(Preference.TitleBackColor);
        if (color.A == 0) color = SystemColors.Control;
        BackColor = color;
        View.BackColor = color;
    }
    #endregion
}
