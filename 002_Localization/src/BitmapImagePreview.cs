/*
 * Shows a still image in a WPF Image control that fills its area from the top-left corner. The
 * image is loaded from the first file path or taken from a ready ImageSource. For file input it
 * also keeps an ImageHolderForm, whose PictureBox holds a System.Drawing copy of the same file,
 * and Dispose releases both that copy and its form.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Media.Imaging;
using WinForms = System.Windows.Forms;

namespace Localization {
  #region Class

  public partial class BitmapImagePreview : PreviewHostBase, IDisposable {
    #region Instance Fields

    public System.Windows.Controls.Image ImageControl;

    public ImageHolderForm Holder;
    #endregion
    #region Fields

    private bool loaded;

    private BitmapImage bitmap;

    #endregion
    #region Constructors

    public BitmapImagePreview(PreviewServices services, BitmapConverter source, System.Drawing.Size size) : base(services) {
      Mode = FileTypeInfo.PreviewMode.Image;
      SetContentSize(size);
      FilePath = source.Files == null ? null : source.Files[0];
      ImageControl = new System.Windows.Controls.Image {
        HorizontalAlignment = HorizontalAlignment.Left,
        VerticalAlignment = VerticalAlignment.Top,
        StretchDirection = System.Windows.Controls.StretchDirection.Both,
        Stretch = System.Windows.Media.Stretch.Fill
      };
      ImageControl.Loaded += OnImageLoaded;
      ImageControl.ImageFailed += OnImageFailed;
      SetContent(ImageControl, null, true);
      if (source.Files != null) {
        bitmap = LoadBitmap(source.Files[0]);
        if (bitmap != null) {
          ImageControl.Source = bitmap;
          Holder = new ImageHolderForm(source.Files[0]);
        }
      }
      // This runs after the file branch, so a supplied Source replaces any bitmap loaded from
      // Files.
      if (source.Source != null)
        ImageControl.Source = source.Source;
    }
    #endregion

    #region Public Methods and Operators

    public override void Dispose() {
      HostElement.Dispose();
      Holder?.Picture?.Dispose();
      Holder?.Dispose();
    }
    #endregion
  }
  #endregion
  #region Class

  public class ImageHolderForm : WinForms.Form {
    #region Fields

    public Image Picture;
    #endregion
    #region Constructors

    public ImageHolderForm(string path) {
      // WaitOnLoad makes assigning ImageLocation load synchronously, so pictureBox.Image is
      // already set when Picture reads it. A load exception is swallowed, and Picture then keeps
      // whatever the box holds.
      var pictureBox = new WinForms.PictureBox {
        WaitOnLoad = true
      };
      try {
        pictureBox.ImageLocation = path;
      } catch (Exception) {
      }
      Picture = pictureBox.Image;
      Controls.Add(pictureBox);
    }
    #endregion
  }
  #endregion
}
