using System;

namespace Localization {
  #region Class

  public partial class PlaybackController {
    #region Public Methods and Operators

    public void Start() {
      Preview.Play();
      IsRunning = true;
      Ticker.Start();
    }

    /// <summary>
    /// Pauses the preview and stops the ticker, so no tick reaches it afterwards.
    /// </summary>
    public void Stop() {
      Ticker.Stop();
      Preview.Pause();
      IsRunning = false;
      UpdateState();
    }

    /// <summary>
    /// Default mode plays once and stops at the end.
    /// </summary>
    public void ApplyDefaultMode() {
      Services.State.IsLooping = false;
    }

    /// <summary>
    /// Alternate mode starts again from the beginning at the end.
    /// </summary>
    public void ApplyAlternateMode() {
      Services.State.IsLooping = true;
    }

    /// <summary>
    /// Moves the play position by the step length the panel state selects (State.Position is an
    /// index into StepIntervals): forward for a positive direction, kept within the length.
    /// </summary>
    public void Step(int direction) {
      double target = Preview.Position + direction * StepIntervals[Services.State.Position];
      Preview.Position = Math.Max(0, Math.Min(target, Preview.Duration));
      UpdateState();
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// A running preview that stopped by itself has reached its end: it starts again when looping,
    /// else playback ends.
    /// </summary>
    private void OnTick(object sender, EventArgs e) {
      if (IsRunning && !Preview.IsPlaying) {
        if (Services.State.IsLooping) {
          Preview.Position = 0;
          Preview.Play();
        } else
          IsRunning = false;
      }
      UpdateState();
    }

    private void UpdateState() {
      Elapsed = Preview.Position;
      Services.State.Time = Elapsed;
      Services.State.Duration = Preview.Duration;
      Services.State.IsPlaying = IsRunning;
      Services.ControlBar?.UpdateLabels();
    }
    #endregion
  }

  #endregion
}
