/*
 * Drives timed playback for a preview through a 30 ms WinForms timer that starts in the
 * constructor.
 */
using System.Windows.Forms;

namespace Localization {
  #region Class

  public partial class PlaybackController {
    #region Static Fields

    /// <summary>
    /// Step sizes in milliseconds: 1/30 s (about 33.3), 1/6 s, 1 s, 10 s, 1 min and 10 min.
    /// </summary>
    public double[] StepIntervals = new[] { 1000.0 / 30.0, 1000.0 / 6.0, 1000.0, 1000.0 * 10.0, 1000.0 * 60.0, 1000.0 * 60.0 * 10.0 };
    #endregion

    #region Fields

    public PreviewServices Services;

    public PreviewBase Preview;

    public Timer Ticker;

    public PreviewLoader Loader;

    public double StartTime;

    public double Elapsed;

    public bool IsRunning;
    #endregion

    #region Constructors

    public PlaybackController(PreviewServices services) {
      Services = services;
      // Read once, so this keeps the preview that is current at construction.
      Preview = services.Preview;
      Ticker = new Timer();
      Ticker.Tick += OnTick;
      Ticker.Interval = 30; // 単位はミリ秒
      Ticker.Enabled = true; // Timerの処理を有効にする
    }
    #endregion
  }
  #endregion
}
