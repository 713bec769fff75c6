/*
 * Plays a multi-frame image file decoded by ImageMagick inside a uniformly stretched WPF Image
 * control. The constructor loads every frame and, when no size was given, grows the content size
 * to the largest frame. It then shows frame 0, sums the frame delays into Duration and builds
 * frameTable, a per-millisecond lookup from elapsed time to frame index, before starting a 1 ms
 * WinForms timer whose tick handler drives playback. IsReady is true only for endless animations,
 * and PreviewServices uses it to decide whether its PlaybackController starts at once. A load
 * failure goes to ShowLoadError.
 */
using ImageMagick;
using System;
using System.Drawing;
using System.Threading.Tasks;

using WinForms = System.Windows.Forms;

namespace Localization {

  #region Class

  public partial class AnimatedImagePreview : PreviewHostBase, IDisposable {
    #region Instance Fields

    public System.Windows.Controls.Image ImageControl;

    private MagickImage canvas;

    private MagickImage frameImage;

    private MagickImageCollection frames;

    private int frameIndex;

    private int loopCount;

    private WinForms.Timer frameTimer;

    private double startTime;

    /// <summary>
    /// Each index is a whole millisecond from the start of playback, counted across all
    /// repetitions, and each value is the frame shown at that moment.
    /// </summary>
    private int[] frameTable; // 経過時間(ミリ秒) -> frames の 添字に変換する
    #endregion
    #region Constructors
    public AnimatedImagePreview(PreviewServices services, BitmapConverter source, Size size) : base(services) {
      Mode = FileTypeInfo.PreviewMode.Animation;
      Size = size;
      SetContentSize(size);
      FilePath = source.Files?[0]; // 背景色の取得のため、System.Drawing よりも速く画像のファイル名を入れておく
      // Duration holds the total play time in milliseconds and is built up from 0 below.
      Duration = 0; // 不正な値で初期化しておく
      try {
        ImageControl = new System.Windows.Controls.Image {
          StretchDirection = System.Windows.Controls.StretchDirection.Both,
          Stretch = System.Windows.Media.Stretch.Uniform
        };

        if (size.Width != -1)
          ImageControl.Width = size.Width;
        if (size.Height != -1)
          ImageControl.Height = size.Height;

        if (source.Files[0] != null) {
          frames = new MagickImageCollection(source.Files[0]);

          // フレームのうち、最も大きなサイズを取得する
          if (size.Width == -1 || size.Height == -1) {
            if (frames.Count > 0) {
              foreach (IMagickImage<byte> image in frames)
                SetContentSize(new Size(Math.Max(ContentSize.Width, (int)image.BaseWidth), Math.Max(ContentSize.Height, (int)image.BaseHeight)));
            }
          }

          canvas = new MagickImage(MagickColors.Transparent, (uint)ContentSize.Width, (uint)ContentSize.Height);

          ShowFrame(0);
          IsFileBacked = true;

          double[] endTimes = new double[frames.Count];
          for (int i = 0; i < frames.Count; i++) {
            Duration += GetFrameDelay(i);
            endTimes[i] = Duration;
          }
          // An AnimationIterations of 0 means endless looping, so the table covers one pass;
          // otherwise it spans every repetition, e.g. 150 ms per pass with 2 iterations gives 300
          // entries.
          int iterations = (int)frames[0].AnimationIterations;
          if (iterations == 0)
            IsReady = true;
          else {
            IsReady = false;
            Duration *= iterations;
          }

          int total = (int)Duration;
          frameTable = new int[total];
          int current = 0;
          int offset = 0;
          // With delays of 100 and 50, endTimes is 100,150, so entries 0-99 map to frame 0 and
          // 100-149 to frame 1; offset then becomes 150, so entries 150-249 map to frame 0 again.
          for (int i = 0; i < total; i++) {
            frameTable[i] = current;
            if (i + 1 >= endTimes[current] + offset) { // 添字から時刻に変換する
              current++; // 次のフレーム
              if (current >= frames.Count) {
                current = 0;
                offset = i + 1; // 繰り返しのときの時刻の記録
              }
            }
          }
          // Makes Duration the last valid index into frameTable.
          Duration--;

          frameTimer = new WinForms.Timer {
            Interval = 1
          };
          frameTimer.Tick += OnFrameTimerTick;
          frameTimer.Enabled = true;
        }
        SetContent(ImageControl, null, true);
        UpdateSizeLater();
      } catch (Exception) {
        ShowLoadError();
      }
    }
    #endregion

    #region Public Methods and Operators

    public override void Dispose() {
      HostElement?.Dispose();
      frames?.Dispose();
      frameTimer?.Dispose();
      canvas?.Dispose();
      frameImage?.Dispose();
      base.Dispose();
    }

    #endregion

    #region Private Methods

    private async void UpdateSizeLater() {
      await Task.Delay(1);
      if (ContentSize.Width == 0)
        ContentSize.Width = (int)ImageControl.Width;
      if (ContentSize.Height == 0)
        ContentSize.Height = (int)ImageControl.Height;
      RefreshLayout();
    }

    #endregion
  }

  #endregion
}
