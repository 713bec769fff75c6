using System;
using System.Diagnostics;
using ImageMagick;

namespace Localization {
  #region Class

  public partial class AnimatedImagePreview {
    #region Static Fields

    private static readonly Stopwatch clock = Stopwatch.StartNew();
    #endregion

    #region Fields

    /// <summary>
    /// The play position kept while the frame timer is stopped.
    /// </summary>
    private double pausedAt;
    #endregion

    #region Public Methods and Operators

    public override double Position {
      get { return frameTimer != null && frameTimer.Enabled && startTime > 0 ? clock.Elapsed.TotalMilliseconds - startTime : pausedAt; }
      set {
        pausedAt = Math.Max(0, Math.Min(value, Duration));
        startTime = clock.Elapsed.TotalMilliseconds - pausedAt;
        ShowFrame(frameTable[(int)pausedAt]);
      }
    }

    public override bool IsPlaying => frameTimer != null && frameTimer.Enabled;

    public override void Play() {
      if (frameTimer == null)
        return;
      startTime = clock.Elapsed.TotalMilliseconds - pausedAt;
      frameTimer.Enabled = true;
    }

    public override void Pause() {
      if (frameTimer == null)
        return;
      pausedAt = Position;
      frameTimer.Enabled = false;
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Draws the frames after the one shown up to index over the canvas (from frame 0, or going
    /// back, the canvas starts clear) and shows the result.
    /// </summary>
    private void ShowFrame(int index) {
      if (index == 0 || index < frameIndex) {
        canvas.Alpha(AlphaOption.Transparent);
        frameIndex = -1;
      }
      for (int i = frameIndex + 1; i <= index; i++)
        canvas.Composite(frames[i], frames[i].Page.X, frames[i].Page.Y, CompositeOperator.Over);
      frameIndex = index;
      frameImage?.Dispose();
      frameImage = new MagickImage(canvas);
      using (System.Drawing.Bitmap bitmap = frameImage.ToBitmap<byte>())
        ImageControl.Source = new BitmapConverter().ToImageSource(bitmap);
    }

    /// <summary>
    /// The frame's delay in milliseconds; a delay of 0 plays as 100 ms, as browsers do.
    /// </summary>
    private int GetFrameDelay(int index) {
      IMagickImage<byte> frame = frames[index];
      int delay = (int)(frame.AnimationDelay * 1000L / Math.Max(frame.AnimationTicksPerSecond, 1));
      return delay > 0 ? delay : 100;
    }

    /// <summary>
    /// Shows the frame for the time since the first tick. Past the end an endless animation
    /// (IsReady) starts a new pass and counts it; a finite one stays on its last frame.
    /// </summary>
    private void OnFrameTimerTick(object sender, EventArgs e) {
      double now = clock.Elapsed.TotalMilliseconds;
      if (startTime == 0)
        startTime = now;
      double elapsed = now - startTime;
      if (elapsed > Duration) {
        if (!IsReady) {
          ShowFrame(frameTable[(int)Duration]);
          pausedAt = Duration;
          frameTimer.Enabled = false;
          return;
        }
        int passes = (int)(elapsed / (Duration + 1));
        loopCount += passes;
        startTime += passes * (Duration + 1);
        elapsed -= passes * (Duration + 1);
      }
      int index = frameTable[(int)elapsed];
      if (index != frameIndex)
        ShowFrame(index);
    }
    #endregion
  }

  #endregion
}
