/*
 * Stores the viewer's saved options: information display, margin mode, size and color, theme, and
 * last preview size.
 */
#nullable disable

namespace MediaViewer {
  #region Class

  public class MediaViewerSetting {
    #region Fields

    public bool DisplayInformation;

    public int MarginMode;

    public int MarginSize;

    public int? MarginColorNumber;


    public int ColorTheme;


    public int LastWidth;
    public int LastHeight;
    #endregion
  }
  #endregion
}
