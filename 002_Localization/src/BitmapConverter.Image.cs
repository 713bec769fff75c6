using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Localization {
  #region Class

  public partial class BitmapConverter {
    #region Public Methods and Operators

    /// <summary>
    /// Copies a System.Drawing bitmap into a WPF source through a GDI bitmap handle, which is
    /// deleted once copied.
    /// </summary>
    public ImageSource ToImageSource(System.Drawing.Bitmap bitmap) {
      IntPtr handle = bitmap.GetHbitmap();
      try {
        return System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(handle, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
      } finally {
        DeleteObject(handle);
      }
    }
    #endregion
  }

  #endregion
}
