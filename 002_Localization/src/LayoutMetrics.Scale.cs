#nullable disable

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Localization {
  #region Class

  public partial class LayoutMetrics {
    #region Public Methods and Operators

    /// <summary>
    /// ZoomRatio becomes the DPI scale times the preview's zoom. With fit, content larger than the
    /// target screen less its margins (top and bottom, and with MarginAll also left and right) is
    /// scaled down to fit. A monitor index past the last screen takes the last one.
    /// </summary>
    public void UpdateScale(float dpiScale, bool fit) {
      Screen[] screens = Screen.AllScreens;
      Screen screen = screens[Math.Min(MonitorIndex, screens.Length - 1)];
      ScreenSize = (ScreenKind == ScreenTelevision ? screen.Bounds : screen.WorkingArea).Size;
      BaseSize = Preview.ContentSize;
      ZoomRatio = (float)(dpiScale * Preview.ZoomFactor);
      int width = ScreenSize.Width - (MarginMode == MarginAll ? 2 * MarginSize : 0);
      int height = ScreenSize.Height - 2 * MarginSize;
      if (fit && BaseSize.Width > 0 && BaseSize.Height > 0)
        ZoomRatio = Math.Min(ZoomRatio, Math.Min((float)width / BaseSize.Width, (float)height / BaseSize.Height));
      ViewSize = new Size((int)(BaseSize.Width * ZoomRatio), (int)(BaseSize.Height * ZoomRatio));
    }
    #endregion
  }

  #endregion
}
