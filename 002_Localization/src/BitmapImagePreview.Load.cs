using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Localization {
  #region Class

  public partial class BitmapImagePreview {
    #region Private Methods

    /// <summary>
    /// Decodes the whole file at once, so it is not held open; a file WPF can't decode gives null.
    /// </summary>
    private BitmapImage LoadBitmap(string path) {
      try {
        var image = new BitmapImage();
        image.BeginInit();
        image.CacheOption = BitmapCacheOption.OnLoad;
        image.UriSource = new Uri(path, UriKind.RelativeOrAbsolute);
        image.EndInit();
        return image;
      } catch (Exception) {
        return null;
      }
    }

    /// <summary>
    /// The first time only: a size not given takes the image's pixel size, and the host lays out.
    /// </summary>
    private void OnImageLoaded(object sender, RoutedEventArgs e) {
      if (loaded)
        return;
      loaded = true;
      if ((ContentSize.Width == 0 || ContentSize.Height == 0) && ImageControl.Source != null) {
        if (ImageControl.Source is BitmapSource pixels)
          SetContentSize(new System.Drawing.Size(pixels.PixelWidth, pixels.PixelHeight));
        else
          SetContentSize(new System.Drawing.Size((int)ImageControl.Source.Width, (int)ImageControl.Source.Height));
      }
      RefreshLayout();
    }

    private void OnImageFailed(object sender, ExceptionRoutedEventArgs e) {
      ShowLoadError();
    }
    #endregion
  }

  #endregion
}
