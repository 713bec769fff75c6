#nullable disable

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Localization {
  #region Class

  public partial class PreviewServices {
    #region Public Methods and Operators

    /// <summary>
    /// Once the constructor is done: a preview that got a Title (a failed load) gives way to a
    /// label with it, and content whose size was pending sizes the window now.
    /// </summary>
    public void RefreshLayout() {
      if (Metrics == null)
        return; // still in the constructor, which lays the preview out itself
      Size contentSize = Preview.ContentSize;
      if (Preview.Title != null && !(Preview is LabelPreview)) {
        PreviewBase failed = Preview;
        Preview = new LabelPreview(this, failed.Title);
        Metrics.Preview = Preview;
        infoBox.Height = 0;
        ControlBar.Height = 0;
        Controls.Remove(failed);
        failed.Dispose();
        Controls.Add(Preview);
        ResizeClient(Preview.Width, Preview.Height);
      } else if (sizePending && contentSize.Width > 0 && contentSize.Height > 0) {
        sizePending = false;
        Metrics.UpdateScale(Preview.DpiScale, true);
        ResizeClient((int)(Metrics.ZoomRatio * contentSize.Width), (int)(Metrics.ZoomRatio * contentSize.Height));
      } else
        ArrangeLayout();
    }

    public void Open(BitmapConverter source) {
      ((ViewerWindow)FindForm()).Open(source);
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// An http(s) address is first downloaded to a file of the same name in the temporary folder;
    /// CurrentPath is the file read. A failed download leaves its message in ErrorMessage.
    /// </summary>
    private FileMetadata ReadFileInfo(string path) {
      CurrentPath = path;
      if (path != null && PreviewDefaults.IsWebAddress(path)) {
        CurrentPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(path).LocalPath));
        try {
          DownloadFileAsync(path, CurrentPath).GetAwaiter().GetResult();
        } catch (Exception ex) {
          return new FileMetadata { ErrorMessage = ex.GetBaseException().Message };
        }
      }
      return new FileMetadata(CurrentPath);
    }

    /// <summary>
    /// The preview for the mode. An image WPF can't decode is read by Magick.NET; a mode with no
    /// preview gives a bare PreviewBase, which the constructor turns into a label.
    /// </summary>
    private PreviewBase CreatePreview(BitmapConverter source, Size size, FileTypeInfo fileType, double interval, double scale) {
      string path = source.Files?[0];
      switch (fileType.Type) {
      case FileTypeInfo.PreviewMode.Image:
        var bitmapPreview = new BitmapImagePreview(this, source, size);
        if (bitmapPreview.ImageControl.Source != null || source.Files == null)
          return bitmapPreview;
        bitmapPreview.Dispose();
        return new MagickImagePreview(this, source, size);
      case FileTypeInfo.PreviewMode.Animation:
        return new AnimatedImagePreview(this, source, size);
      case FileTypeInfo.PreviewMode.Audio:
      case FileTypeInfo.PreviewMode.Video:
        return new PreviewHost(this, path, fileType.Type, size, interval, scale);
      case FileTypeInfo.PreviewMode.Text:
      case FileTypeInfo.PreviewMode.Code:
      case FileTypeInfo.PreviewMode.Markup:
      case FileTypeInfo.PreviewMode.Document:
        return new WebPreview(this, size, fileType.Type, path);
      default:
        return new PreviewBase(this);
      }
    }

    /// <summary>
    /// The preview fills the width over the control bar (shown when something plays) and the
    /// information box.
    /// </summary>
    private void ArrangeLayout() {
      int previewHeight = Math.Max(Height - BarHeight - InfoHeight, 0);
      Preview.SetBounds(0, 0, Width, previewHeight);
      ControlBar.SetBounds(0, previewHeight, Width, ControlBar.Height);
      ControlBar.Visible = BarHeight > 0;
      infoBox?.SetBounds(0, previewHeight + BarHeight, Width, InfoHeight);
    }

    private int BarHeight => Player != null && ControlBar.Parent == this ? ControlBar.Height : 0;

    /// <summary>
    /// Sizes this control, and so the window, to content of the given size plus the control bar
    /// and, when shown and not collapsed, the information box.
    /// </summary>
    private void ResizeClient(int width, int height) {
      InfoHeight = ShowInformation && infoBox.Height > 0 ? DefaultInfoHeight : 0;
      Size = new Size(width, height + BarHeight + InfoHeight);
      ArrangeLayout();
    }

    protected override void OnSizeChanged(EventArgs e) {
      base.OnSizeChanged(e);
      if (Metrics != null)
        ArrangeLayout();
    }

    /// <summary>
    /// Starts dragging the window by its content: it follows the cursor until the button is up.
    /// </summary>
    private void HandleMouseDown(object sender, MouseEventArgs e) {
      if (e.Button != MouseButtons.Left)
        return;
      dragStart = lastMousePosition = Cursor.Position;
      Capture = true;
      MouseMove += HandleMouseMove;
      MouseUp += HandleMouseUp;
    }

    private void HandleMouseMove(object sender, MouseEventArgs e) {
      Point cursor = Cursor.Position;
      Form window = FindForm();
      window.Location = new Point(window.Left + cursor.X - lastMousePosition.X, window.Top + cursor.Y - lastMousePosition.Y);
      lastMousePosition = cursor;
    }

    private void HandleMouseUp(object sender, MouseEventArgs e) {
      dragStart = null;
      Capture = false;
      MouseMove -= HandleMouseMove;
      MouseUp -= HandleMouseUp;
    }
    #endregion
  }

  #endregion
}
