/*
 * Builds the WinForms playback toolbar for a preview. The constructor stores the options, the
 * shared PanelState and the owning PreviewServices, copies the owner's mode and creates an
 * ExtensionCatalog for it. Only then does it call InitializeControls, which can rely on those
 * fields.
 */
using System.Windows.Forms;

namespace Localization {
  #region Class

  public partial class ControlPanel : UserControl {
    #region Constant Fields

    private const int LeftMargin = 0;

    private const int ButtonSize = 22;

    private const int LabelOffset = 9;

    private const int Spacing = 6;

    private const int RowHeight = 24;

    private const int DefaultSliderWidth = 50;

    private const int MaxSliderWidth = 100;

    private const int FontHeight = 12;

    private const int IconSize = 32;
    #endregion

    #region Fields

    private PreviewOptions options;

    private Button menuButton;

    public Button PlayButton;

    public Button StepBackButton;

    public Button StepForwardButton;

    private Button loopButton;

    private Label timeLabel;

    private Label durationLabel;

    private Label sizeLabel;

    private Label zoomLabel;

    private Label nameLabel;

    public int PanelHeight;

    private Label speedLabel;

    private Label infoLabel;

    private int sliderWidth = DefaultSliderWidth;

    private FileTypeInfo.PreviewMode mode;

    private PreviewServices services;

    private ExtensionCatalog catalog;

    /// <summary>
    /// This is the same object as PreviewServices.State, so the panel and its owner read and write
    /// the same playback values.
    /// </summary>
    private PanelState state;
    #endregion

    #region Constructors

    public ControlPanel(PreviewServices owner, PreviewOptions previewOptions, PanelState panelState) {
      options = previewOptions;
      // The mode is copied once, so a later change to the owner's Mode is not seen here.
      mode = owner.Mode;
      state = panelState;
      services = owner;
      catalog = new ExtensionCatalog(owner);
      InitializeControls();
    }
    #endregion
  }
  #endregion
}
