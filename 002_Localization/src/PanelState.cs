/*
 * Shared, mutable playback and view state for the control panel: position, a percent value, time
 * range, rate, volume and flags.
 */
namespace Localization {
  #region Class

  public class PanelState {
    #region Static Fields

    public int DefaultPercent = 100;

    public int MaximumPercent = 200;
    #endregion

    #region Fields

    public int Position;

    public int Percent;

    public PreviewLoader Loader;

    public int Start;

    public int End;

    public double Time;

    public double Duration;

    public double Rate;

    public float Volume;

    public bool IsPlaying;

    public bool IsMuted;

    public bool IsLooping;

    public bool IsDragging;
    #endregion

    #region Constructors

    public PanelState() {
      // Percent starts at DefaultPercent, which is 100.
      Percent = DefaultPercent;
    }
    #endregion
  }
  #endregion
}
