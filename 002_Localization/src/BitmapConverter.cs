/*
 * Carries the input for a preview, either file paths in Files or an in-memory ImageSource in
 * Source. Constructors fill one of the two from a path, a path array, an image, or WinForms or WPF
 * drag-and-drop data. The default constructor leaves a single null path slot.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Media;
using WM = System.Windows.Media;

namespace Localization {
  #region Class

  public partial class BitmapConverter {
    #region Public Properties

    public string[] Files;

    public ImageSource Source;
    #endregion
    #region Public Methods and Operators

    /// <summary>
    /// Win32 GDI call that frees a GDI object handle, such as an HBITMAP.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
    public static extern bool DeleteObject(IntPtr handle);
    #endregion
    #region Constructors

    public BitmapConverter() {
      Files = new string[1];
    }

    public BitmapConverter(string path) {
      Files = new string[1];
      Files[0] = path;
    }

    public BitmapConverter(string[] paths) {
      Files = new string[paths.Length];
      Files = paths;
    }

    public BitmapConverter(ImageSource source) {
      Source = source;
    }

    public BitmapConverter(DragEventArgs e) {
      // A dropped file list wins. Bitmap data is read only when no files were dropped, and when
      // there is neither, both fields keep their defaults.
      string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
      if (files != null) {
        Files = files;
      }
      else {
        var bitmap = e.Data.GetData(DataFormats.Bitmap, true);
        if (bitmap != null)
          Source = ToImageSource((System.Drawing.Bitmap)bitmap);
      }
    }

    public BitmapConverter(System.Windows.DragEventArgs e) {
      string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
      if (files != null) {
        Files = files;
      }
      else {
        ImageSource image = (ImageSource)e.Data.GetData(DataFormats.Bitmap, true);
        if (image != null)
          Source = image;
      }
    }
    #endregion
  }
  #endregion
}
