/*
 * Builds and hosts one preview inside a WinForms control. The constructor gathers a name, file
 * type and metadata from a BitmapConverter, then settles the preview size and options from the
 * settings and PreviewOptions. It creates the matching preview, plus a PlaybackController when
 * that preview is file backed, and then wires the ControlPanel, SliderController, LayoutMetrics
 * and an information text box. A metadata error or a preview title replaces the content with a
 * LabelPreview. Dispose stops playback before disposing the preview, and DownloadFileAsync streams
 * a URL into a file using one shared HttpClient.
 */
#nullable disable

using System;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using MediaViewer;

namespace Localization {
  #region Class

  public partial class PreviewServices : UserControl, IDisposable, HostContext {
    #region Static Fields

    /// <summary>
    /// A single HttpClient is reused for every download instead of creating one per request.
    /// </summary>
    private static readonly HttpClient httpClient = new();
    #endregion

    #region Fields

    public PreviewBase Preview;

    public ControlPanel ControlBar;

    public PanelState State;

    public LayoutMetrics Metrics;

    public PlaybackController Player;

    public MenuTexts MenuLabels;

    public FileTypeInfo.PreviewMode Mode;

    public FileTypeInfo.ViewKind View;

    public string FileName;

    public string CurrentPath;

    private PreviewOptions options;

    public bool ShowInformation;

    public int InfoHeight;

    public int? MarginColorNumber;

    private const int DefaultInfoHeight = 60; // 画像下に表示する情報の高さの既定値（伸縮可）

    private TextBox infoBox;

    private Point? dragStart;

    private Point lastMousePosition;

    private bool sizePending;
    #endregion

    #region Constructors

    public PreviewServices(ViewerWindow window, BitmapConverter source, MediaViewerSetting setting, PreviewOptions previewOptions = null) {
      Size = new Size(0, 0);
      double interval = 0.0;
      double scale = 1.0; // 拡大、縮小の倍率
      bool isTransparent = false;
      bool isAnimated = false;
      bool isCentered = false;
      int marginSize = 0;
      State = new PanelState();
      System.Windows.Media.ImageSource image = source.Source;

      // An empty extension never matches, so this is the table's fallback entry until a source
      // sets a real type.
      FileTypeInfo fileType = FileTypeInfo.FromExtension(string.Empty);
      FileMetadata info = new(null);
      // In-memory images get a fixed name and file type, and their size comes from the
      // ImageSource.
      if (image != null) {
        FileName = StringTable.ReadTextAt616Len10();
        fileType = FileTypeInfo.FromExtension(StringTable.ReadTextAt798Len8());
        info.Dimensions.Width = (int)image.Width;
        info.Dimensions.Height = (int)image.Height;
      }
      if (source.Files != null) {
        source.Files[0] = PreviewDefaults.NormalizePath(source.Files[0]);
        FileName = Path.GetFileName(source.Files[0]);
        fileType = FileTypeInfo.FromExtension(Path.GetExtension(source.Files[0]));
        info = ReadFileInfo(source.Files[0]);

        // A metadata error creates a plain PreviewBase with a title. This skips CreatePreview
        // below, and the preview later becomes a LabelPreview.
        if (info.ErrorMessage != null) {
          Preview = new PreviewBase(this);
          if (info.ErrorMessage.StartsWith(StringTable.ReadTextAt704Len38()))
            Preview.Title = LanguageModeSetting.Language.GetString(StringTable.ReadTextAt452Len20());
          else
            Preview.Title = LanguageModeSetting.Language.GetString(StringTable.ReadTextAt100Len28());
        } else
          source.Files[0] = CurrentPath;
      }

      // -1 means no size. Later assignments win, so the order is LastSize, then the crop area
      // minus the window border or else the metadata size, then MaxSize.
      System.Drawing.Size size = new(-1, -1);
      if (fileType.View == FileTypeInfo.ViewKind.LastSize)
        size = new Size(setting.LastWidth, setting.LastHeight);
      if (previewOptions != null && previewOptions.CropArea != null)
        size = previewOptions.CropArea.Value.Size - window.GetBorderSize();
      else if (info.HasSize())
        size = info.Dimensions;

      ShowInformation = setting.DisplayInformation;
      marginSize = setting.MarginSize;
      MarginColorNumber = setting.MarginColorNumber;
      if (previewOptions != null) {
        if (previewOptions.Interval != null)
          interval = previewOptions.Interval.Value.TotalMilliseconds;
        if (previewOptions.IsTransparent)
          isTransparent = true;
        if (previewOptions.IsAnimated)
          isAnimated = true;
        if (previewOptions.IsCentered)
          isCentered = true;
        // Page is a percentage, e.g. 150 gives a scale of 1.5.
        if (previewOptions.Page != null)
          scale = previewOptions.Page.Value / 100.0;
        if (previewOptions.MaxSize != null)
          size = previewOptions.MaxSize.Value;
        if (previewOptions.Rows != null)
          marginSize = previewOptions.Rows.Value;
        if (previewOptions.MinHeight != null) {
          // A positive MinHeight overrides the setting: 2 shows the information and any other
          // positive value hides it. Zero, negative values and null keep the setting.
          if ((previewOptions.MinHeight ?? 0) > 0) {
            ShowInformation = (previewOptions.MinHeight ?? 0) == 2;
          }
        }
      } else {
        previewOptions = new PreviewOptions {
          UseDarkTheme = false
        };
      }

      options = previewOptions;

      Mode = fileType.Type;
      View = fileType.View;

      if (Preview == null) {
        Preview = CreatePreview(source, size, fileType, interval, scale);
        // The created preview may report a different mode than the extension table, and the
        // preview's mode wins.
        Mode = Preview.Mode;
      }

      if (Mode == FileTypeInfo.PreviewMode.None) {
        if (Preview.Title == "" || Preview.Title == null)
          Preview.Title = LanguageModeSetting.Language.GetString(StringTable.ReadTextAt4596Len16());
      }

      // A preview that is not already ready to play becomes ready only when the options request
      // animation. A ready, file-backed preview starts its player at once.
      if (!Preview.IsReady)
        Preview.IsReady = isAnimated;

      Preview.ShowToolbar = true;

      if (Preview.IsFileBacked) {
        Player = new PlaybackController(this);
        if (Preview.IsReady)
          Player.Start();
      }

      if (isCentered)
        Preview.SetContentSize(Screen.PrimaryScreen.WorkingArea.Size);

      // The metadata duration wins when it is positive; otherwise the preview's own value is
      // copied back so both agree.
      if (info.Duration > 0.0)
        Preview.Duration = info.Duration;
      else
        info.Duration = Preview.Duration;

      ControlBar = new ControlPanel(this, previewOptions, State);
      ArrangeLayout();

      SliderController slider = new(this, Preview.Size, Size, Location, true);
      Preview.AttachSlider(slider);
      slider.Painter = Metrics = new LayoutMetrics(Preview, slider, marginSize, previewOptions.MinWidth, previewOptions.MarginTop, setting.MarginMode);

      if (!previewOptions.UseDarkTheme && ControlBar != null) {
        ControlBar.Visible = false;
        Controls.Add(ControlBar);
        if (Player != null) {
          if (isTransparent)
            Player.ApplyAlternateMode();
          else
            Player.ApplyDefaultMode();
        }
      }

      infoBox = new TextBox {
        Multiline = true,
        BorderStyle = BorderStyle.None,
        ReadOnly = true
      };

      if (info != null)
        infoBox.Text = info.Describe();

      MenuLabels = new MenuTexts(this, Mode != FileTypeInfo.PreviewMode.Video);
      MouseDown += HandleMouseDown;

      if (Preview.Title != null) {
        // A title means the content is only a message. The LabelPreview replaces the preview, the
        // info box and control bar collapse to zero height, and the client area fits the label.
        Preview = new LabelPreview(this, Preview.Title);
        Metrics.Preview.Dispose(); // the replaced preview, still held by Metrics
        Metrics.Preview = Preview;
        infoBox.Height = 0;
        ControlBar.Height = 0;
        ResizeClient(Preview.Width, Preview.Height);
      } else {
        System.Drawing.Size contentSize = Preview.ContentSize;
        if (contentSize.Width > 0 && contentSize.Height > 0) {
          Metrics.UpdateScale(Preview.DpiScale, true);
          // Content is scaled by the zoom set by UpdateScale, e.g. 400x300 at 1.5 gives 600x450. A
          // zero dimension defers sizing by setting sizePending instead.
          contentSize.Width = (int)(Metrics.ZoomRatio * contentSize.Width);
          contentSize.Height = (int)(Metrics.ZoomRatio * contentSize.Height);
          ResizeClient(contentSize.Width, contentSize.Height);
        } else
          sizePending = true;
      }

      Controls.Add(Preview);
      Controls.Add(infoBox);
    }
    #endregion

    #region Public Methods and Operators

    public void Dispose() {
      // Playback stops before the preview it drives is disposed.
      Player?.Stop();
      Preview.Dispose();
      base.Dispose();
    }
    #endregion

    #region Private Methods

    private static async Task DownloadFileAsync(string url, string path) {
      using HttpResponseMessage response = await httpClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false);
      response.EnsureSuccessStatusCode();
      // File.Create overwrites any existing file at path.
      using (FileStream file = File.Create(path)) {
        using (Stream stream = await response.Content.ReadAsStreamAsync()) {
          stream.CopyTo(file);
          file.Flush();
        }
      }
    }
    #endregion
  }
  #endregion
}
