namespace Localization {
  #region Class

  /// <summary>
  /// The display language. The texts of the viewer's keys are hidden (see StringTable) and none
  /// are held here, so a key stands for its own text.
  /// </summary>
  public static class LanguageModeSetting {
    #region Static Fields

    public static LanguageTexts Language { get; } = new LanguageTexts();
    #endregion
  }

  #endregion
  #region Class

  public class LanguageTexts {
    #region Public Methods and Operators

    public string GetString(string key) {
      return key;
    }
    #endregion
  }

  #endregion
}
