#nullable disable

using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using MediaViewer;

namespace Localization {
  #region Class

  /// <summary>
  /// The viewer's main window: it hosts one PreviewServices for a file and takes its size. The
  /// setting is read from the user's data folder at the start and saved there on closing.
  /// </summary>
  public class ViewerWindow : Form {
    #region Static Fields

    private static readonly string SettingPath = Path.Combine(Toolkit.Storage.Toolkit.GetDataPath("MediaViewer", null), "MediaViewerSetting.xml");
    #endregion

    #region Fields

    private readonly MediaViewerSetting setting;

    private PreviewServices services;
    #endregion

    #region Constructors

    public ViewerWindow(string path) {
      setting = File.Exists(SettingPath) ? LoadSetting() : new MediaViewerSetting();
      Open(new BitmapConverter(path));
    }
    #endregion

    #region Public Methods and Operators

    /// <summary>
    /// The size of the frame around the client area.
    /// </summary>
    public Size GetBorderSize() {
      return Size - ClientSize;
    }

    /// <summary>
    /// Shows another file in place of the current one.
    /// </summary>
    public void Open(BitmapConverter source) {
      PreviewServices previous = services;
      services = new PreviewServices(this, source, setting);
      services.SizeChanged += (sender, e) => ClientSize = ((Control)sender).Size;
      Controls.Add(services);
      ClientSize = services.Size;
      Text = services.FileName;
      if (previous != null) {
        Controls.Remove(previous);
        previous.Dispose();
      }
    }
    #endregion

    #region Methods

    /// <summary>
    /// A resize by the user resizes the content with it.
    /// </summary>
    protected override void OnClientSizeChanged(System.EventArgs e) {
      base.OnClientSizeChanged(e);
      if (services != null)
        services.Size = ClientSize;
    }

    /// <summary>
    /// Keeps the size for the types shown at the last size, then saves the setting.
    /// </summary>
    protected override void OnFormClosed(FormClosedEventArgs e) {
      if (services.View == FileTypeInfo.ViewKind.LastSize) {
        setting.LastWidth = services.Preview.Width;
        setting.LastHeight = services.Preview.Height;
      }
      Directory.CreateDirectory(Path.GetDirectoryName(SettingPath));
      using (FileStream stream = File.Create(SettingPath))
        new XmlSerializer(typeof(MediaViewerSetting)).Serialize(stream, setting);
      base.OnFormClosed(e);
    }

    private static MediaViewerSetting LoadSetting() {
      using (FileStream stream = File.OpenRead(SettingPath))
        return (MediaViewerSetting)new XmlSerializer(typeof(MediaViewerSetting)).Deserialize(stream);
    }
    #endregion
  }

  #endregion
}
