namespace Localization {
  #region Class

  /// <summary>
  /// What a preview asks of the control that hosts it (PreviewServices).
  /// </summary>
  public interface HostContext {
    /// <summary>
    /// Lays the preview out again once its content size is known, or shows its Title after a
    /// failed load.
    /// </summary>
    void RefreshLayout();

    /// <summary>
    /// Opens another file, such as one dropped on the preview, in the host's window.
    /// </summary>
    void Open(BitmapConverter source);
  }

  #endregion
}
