/*
 * Holds the sizes, zoom ratio, offsets, margin settings and screen choice used to lay out a
 * preview and its slider.
 */
#nullable disable

using System;
using System.Drawing;
using Ux;

namespace Localization {
  #region Class

  public partial class LayoutMetrics : LayoutBase {
    #region Static Fields

    public const int MarginVertical = 0; // 上下余白

    public const int MarginAll = 1; // 上下左右余白

    public const int ScreenMonitor = 0;

    public const int ScreenTelevision = 1;
    #endregion

    #region Fields

    public Size BaseSize;

    public Size ViewSize;

    public Size ScreenSize;

    public PreviewBase Preview;

    public SliderController Slider;

    public int ScreenKind;

    public int MarginSize;

    /// <summary>
    /// Stays at 1.0 until UpdateScale changes it. PreviewServices multiplies the content size by
    /// this ratio.
    /// </summary>
    public float ZoomRatio = 1.0f; // 拡大、縮小の倍率

    public int HorizontalOffset;

    public int MonitorIndex;

    public int VerticalOffset;

    public int MarginMode;
    #endregion

    #region Constructors

    public LayoutMetrics(PreviewBase preview, SliderController slider, int marginSize = 0, int? monitorNumber = null, int? screenTarget = null, int marginMode = MarginAll) {
      Preview = preview;
      Slider = slider;
      MarginSize = marginSize;
      MarginMode = marginMode;
      // monitorNumber is 1-based and becomes a 0-based index clamped at 0, so 1 gives 0 and 3
      // gives 2.
      if (monitorNumber != null)
        MonitorIndex = Math.Max(monitorNumber.Value - 1, 0);
      else
        MonitorIndex = 0;
      if (screenTarget != null) {
        // Targets 0 and 1 both select ScreenMonitor, and 2 selects ScreenTelevision. A null target
        // or any other value leaves ScreenKind at 0, which equals ScreenMonitor.
        switch (screenTarget ?? 0) {
        case 0: // ワークエリア（タスクバーを含む）
          ScreenKind = ScreenMonitor;
          break;
        case 1: // メインモニター
          ScreenKind = ScreenMonitor;
          break;
        case 2: // テレビ画面
          ScreenKind = ScreenTelevision;
          break;
        }
      }
    }
    #endregion
  }
  #endregion
}
