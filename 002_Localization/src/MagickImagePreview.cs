/*
 * Shows a single still image decoded by ImageMagick in a uniformly stretched WPF Image control.
 * The file is loaded into a MagickImage, and the content size takes the image's size when no size
 * was given. The pixels then pass through a System.Drawing Bitmap into an ImageSource. Duration
 * stays 0, load failures go to ShowLoadError, and UpdateSizeLater fills any zero content size
 * after construction.
 */
using ImageMagick;
using System;
using System.Drawing;
using System.Threading.Tasks;

namespace Localization {

  #region Class

  public partial class MagickImagePreview : PreviewHostBase, IDisposable {
    #region Instance Fields

    public System.Windows.Controls.Image ImageControl;

    private MagickImage image;
    #endregion
    #region Constructors

    public MagickImagePreview(PreviewServices services, BitmapConverter source, Size size) : base(services) {
      Mode = FileTypeInfo.PreviewMode.Image;
      Size = size;
      SetContentSize(size);
      FilePath = source.Files[0]; // 背景色の取得のため、System.Drawing よりも速く画像のファイル名を入れておく
      // Duration starts at 0 because a still image has no play time.
      Duration = 0; // 不正な値で初期化しておく
      try {
        ImageControl = new System.Windows.Controls.Image {
          StretchDirection = System.Windows.Controls.StretchDirection.Both,
          Stretch = System.Windows.Media.Stretch.Uniform
        };

        if (size.Width != -1)
          ImageControl.Width = size.Width;
        if (size.Height != -1)
          ImageControl.Height = size.Height;

        if (source.Files[0] != null) {
          image = new MagickImage(source.Files[0]);

          // フレームのうち、最も大きなサイズを取得する
          if (size.Width == -1 || size.Height == -1) {
            SetContentSize(new Size(Math.Max(ContentSize.Width, (int)image.BaseWidth), Math.Max(ContentSize.Height, (int)image.BaseHeight)));
          }
          // The GDI+ bitmap is needed only for the conversion, and the using block disposes it
          // once the ImageSource exists.
          using (Bitmap bitmap = image.ToBitmap<byte>())
            ImageControl.Source = new BitmapConverter().ToImageSource(bitmap);
        }
        SetContent(ImageControl, null, true);
        UpdateSizeLater();
      } catch (Exception) {
        ShowLoadError();
      }
    }
    #endregion

    #region Public Methods and Operators
    public override void Dispose() {
      HostElement?.Dispose();
      image?.Dispose();
      base.Dispose();
    }

    #endregion

    #region Private Methods

    private async void UpdateSizeLater() {
      // The await returns control to the caller, so the rest runs after the constructor finishes.
      // At that point ImageControl's set size can fill any zero content dimensions before
      // RefreshLayout runs.
      await Task.Delay(1);
      if (ContentSize.Width == 0)
        ContentSize.Width = (int)ImageControl.Width;
      if (ContentSize.Height == 0)
        ContentSize.Height = (int)ImageControl.Height;
      RefreshLayout();
    }

    #endregion
  }

  #endregion
}
