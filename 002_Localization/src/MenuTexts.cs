/*
 * Builds four localized label sets for menus from string-table keys through
 * LanguageModeSetting.Language. It also keeps the owning PreviewServices and a flag for the
 * default items.
 */
namespace Localization {
  #region Class

  public class MenuTexts {
    #region Fields

    private PreviewServices owner;

    private bool useDefaultItems;

    private string[] firstLabels;

    private string[] secondLabels;

    private string[] thirdLabels;

    private string[] fourthLabels;

    private int[] indexes;
    #endregion

    #region Constructors

    /// <summary>
    /// Labels are resolved once here, so a later language change does not update them.
    /// </summary>
    public MenuTexts(PreviewServices services, bool useDefault = true) {
      // The first and second sets start with the same localized entry, as do the third and fourth
      // sets.
      firstLabels = new[] {
        LanguageModeSetting.Language.GetString(StringTable.ReadTextAt1764Len6()),
        LanguageModeSetting.Language.GetString(StringTable.ReadTextAt1574Len2()),
        LanguageModeSetting.Language.GetString(StringTable.ReadTextAt1560Len2()),
        LanguageModeSetting.Language.GetString(StringTable.ReadTextAt4480Len6())
      };
      secondLabels = new[] {
        LanguageModeSetting.Language.GetString(StringTable.ReadTextAt1764Len6()),
        LanguageModeSetting.Language.GetString(StringTable.ReadTextAt1408Len6()),
        LanguageModeSetting.Language.GetString(StringTable.ReadTextAt1236Len6())
      };
      thirdLabels = new[] {
        LanguageModeSetting.Language.GetString(StringTable.ReadTextAt926Len4()),
        LanguageModeSetting.Language.GetString(StringTable.ReadTextAt1144Len4()),
        LanguageModeSetting.Language.GetString(StringTable.ReadTextAt3280Len4())
      };
      fourthLabels = new[] {
        LanguageModeSetting.Language.GetString(StringTable.ReadTextAt926Len4()),
        LanguageModeSetting.Language.GetString(StringTable.ReadTextAt120Len4())
      };
      indexes = new[] { 0, 1, 2 };
      owner = services;
      // PreviewServices passes false only for video mode.
      useDefaultItems = useDefault;
    }
    #endregion
  }
  #endregion
}
