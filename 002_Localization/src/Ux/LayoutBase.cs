namespace Ux {
  #region Class

  /// <summary>
  /// Base of the viewer's layout (LayoutMetrics); the slider holds it as its Painter. The files
  /// call no member of it.
  /// </summary>
  public class LayoutBase {
  }

  #endregion
}
