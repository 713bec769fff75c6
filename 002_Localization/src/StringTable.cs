// Stand-in for the viewer's hidden string table: its text is not decoded here. Each member returns
// a distinct opaque token (its own name), so the code runs without the hidden text.
namespace Localization {
  #region Class

  /// <summary>
  /// Each member returns its own name as text through nameof, fixed at compile time. Every value
  /// therefore differs from the others, and renaming a member changes the text it returns.
  /// </summary>
  internal static class StringTable {
    #region Public Methods and Operators

    /// <summary>
    /// Every member follows this one-line pattern; a new entry must take nameof of itself to keep
    /// the values unique.
    /// </summary>
    public static string ReadTextAt42Len46() => nameof(ReadTextAt42Len46);
    public static string ReadTextAt66Len6() => nameof(ReadTextAt66Len6);
    public static string ReadTextAt92Len8() => nameof(ReadTextAt92Len8);
    public static string ReadTextAt100Len28() => nameof(ReadTextAt100Len28);
    public static string ReadTextAt120Len4() => nameof(ReadTextAt120Len4);
    public static string ReadTextAt144Len6() => nameof(ReadTextAt144Len6);
    public static string ReadTextAt150Len146() => nameof(ReadTextAt150Len146);
    public static string ReadTextAt150Len2() => nameof(ReadTextAt150Len2);
    public static string ReadTextAt294Len2() => nameof(ReadTextAt294Len2);
    public static string ReadTextAt296Len8() => nameof(ReadTextAt296Len8);
    public static string ReadTextAt344Len88() => nameof(ReadTextAt344Len88);
    public static string ReadTextAt410Len16() => nameof(ReadTextAt410Len16);
    public static string ReadTextAt426Len4() => nameof(ReadTextAt426Len4);
    public static string ReadTextAt444Len8() => nameof(ReadTextAt444Len8);
    public static string ReadTextAt452Len20() => nameof(ReadTextAt452Len20);
    public static string ReadTextAt472Len10() => nameof(ReadTextAt472Len10);
    public static string ReadTextAt490Len8() => nameof(ReadTextAt490Len8);
    public static string ReadTextAt562Len8() => nameof(ReadTextAt562Len8);
    public static string ReadTextAt578Len6() => nameof(ReadTextAt578Len6);
    public static string ReadTextAt578Len8() => nameof(ReadTextAt578Len8);
    public static string ReadTextAt616Len10() => nameof(ReadTextAt616Len10);
    public static string ReadTextAt616Len22() => nameof(ReadTextAt616Len22);
    public static string ReadTextAt640Len8() => nameof(ReadTextAt640Len8);
    public static string ReadTextAt652Len12() => nameof(ReadTextAt652Len12);
    public static string ReadTextAt690Len8() => nameof(ReadTextAt690Len8);
    public static string ReadTextAt704Len38() => nameof(ReadTextAt704Len38);
    public static string ReadTextAt778Len8() => nameof(ReadTextAt778Len8);
    public static string ReadTextAt798Len8() => nameof(ReadTextAt798Len8);
    public static string ReadTextAt836Len8() => nameof(ReadTextAt836Len8);
    public static string ReadTextAt866Len12() => nameof(ReadTextAt866Len12);
    public static string ReadTextAt916Len8() => nameof(ReadTextAt916Len8);
    public static string ReadTextAt926Len4() => nameof(ReadTextAt926Len4);
    public static string ReadTextAt942Len38() => nameof(ReadTextAt942Len38);
    public static string ReadTextAt1040Len10() => nameof(ReadTextAt1040Len10);
    public static string ReadTextAt1114Len10() => nameof(ReadTextAt1114Len10);
    public static string ReadTextAt1124Len20() => nameof(ReadTextAt1124Len20);
    public static string ReadTextAt1144Len4() => nameof(ReadTextAt1144Len4);
    public static string ReadTextAt1182Len10() => nameof(ReadTextAt1182Len10);
    public static string ReadTextAt1198Len4() => nameof(ReadTextAt1198Len4);
    public static string ReadTextAt1202Len12() => nameof(ReadTextAt1202Len12);
    public static string ReadTextAt1236Len6() => nameof(ReadTextAt1236Len6);
    public static string ReadTextAt1260Len10() => nameof(ReadTextAt1260Len10);
    public static string ReadTextAt1282Len126() => nameof(ReadTextAt1282Len126);
    public static string ReadTextAt1298Len8() => nameof(ReadTextAt1298Len8);
    public static string ReadTextAt1408Len6() => nameof(ReadTextAt1408Len6);
    public static string ReadTextAt1414Len8() => nameof(ReadTextAt1414Len8);
    public static string ReadTextAt1444Len14() => nameof(ReadTextAt1444Len14);
    public static string ReadTextAt1494Len10() => nameof(ReadTextAt1494Len10);
    public static string ReadTextAt1560Len2() => nameof(ReadTextAt1560Len2);
    public static string ReadTextAt1574Len2() => nameof(ReadTextAt1574Len2);
    public static string ReadTextAt1616Len10() => nameof(ReadTextAt1616Len10);
    public static string ReadTextAt1634Len126() => nameof(ReadTextAt1634Len126);
    public static string ReadTextAt1764Len6() => nameof(ReadTextAt1764Len6);
    public static string ReadTextAt1792Len14() => nameof(ReadTextAt1792Len14);
    public static string ReadTextAt1792Len16() => nameof(ReadTextAt1792Len16);
    public static string ReadTextAt1792Len8() => nameof(ReadTextAt1792Len8);
    public static string ReadTextAt1808Len106() => nameof(ReadTextAt1808Len106);
    public static string ReadTextAt1920Len10() => nameof(ReadTextAt1920Len10);
    public static string ReadTextAt2008Len10() => nameof(ReadTextAt2008Len10);
    public static string ReadTextAt2018Len62() => nameof(ReadTextAt2018Len62);
    public static string ReadTextAt2080Len18() => nameof(ReadTextAt2080Len18);
    public static string ReadTextAt2098Len4() => nameof(ReadTextAt2098Len4);
    public static string ReadTextAt2120Len56() => nameof(ReadTextAt2120Len56);
    public static string ReadTextAt2176Len114() => nameof(ReadTextAt2176Len114);
    public static string ReadTextAt2290Len24() => nameof(ReadTextAt2290Len24);
    public static string ReadTextAt2498Len6() => nameof(ReadTextAt2498Len6);
    public static string ReadTextAt2504Len12() => nameof(ReadTextAt2504Len12);
    public static string ReadTextAt2538Len56() => nameof(ReadTextAt2538Len56);
    public static string ReadTextAt2624Len64() => nameof(ReadTextAt2624Len64);
    public static string ReadTextAt2730Len46() => nameof(ReadTextAt2730Len46);
    public static string ReadTextAt2782Len16() => nameof(ReadTextAt2782Len16);
    public static string ReadTextAt2842Len110() => nameof(ReadTextAt2842Len110);
    public static string ReadTextAt3014Len30() => nameof(ReadTextAt3014Len30);
    public static string ReadTextAt3094Len44() => nameof(ReadTextAt3094Len44);
    public static string ReadTextAt3166Len24() => nameof(ReadTextAt3166Len24);
    public static string ReadTextAt3178Len12() => nameof(ReadTextAt3178Len12);
    public static string ReadTextAt3244Len18() => nameof(ReadTextAt3244Len18);
    public static string ReadTextAt3262Len18() => nameof(ReadTextAt3262Len18);
    public static string ReadTextAt3280Len4() => nameof(ReadTextAt3280Len4);
    public static string ReadTextAt3296Len8() => nameof(ReadTextAt3296Len8);
    public static string ReadTextAt3304Len16() => nameof(ReadTextAt3304Len16);
    public static string ReadTextAt3326Len36() => nameof(ReadTextAt3326Len36);
    public static string ReadTextAt3384Len70() => nameof(ReadTextAt3384Len70);
    public static string ReadTextAt3584Len68() => nameof(ReadTextAt3584Len68);
    public static string ReadTextAt3660Len10() => nameof(ReadTextAt3660Len10);
    public static string ReadTextAt3728Len12() => nameof(ReadTextAt3728Len12);
    public static string ReadTextAt3816Len80() => nameof(ReadTextAt3816Len80);
    public static string ReadTextAt3912Len14() => nameof(ReadTextAt3912Len14);
    public static string ReadTextAt4064Len76() => nameof(ReadTextAt4064Len76);
    public static string ReadTextAt4232Len70() => nameof(ReadTextAt4232Len70);
    public static string ReadTextAt4302Len146() => nameof(ReadTextAt4302Len146);
    public static string ReadTextAt4480Len6() => nameof(ReadTextAt4480Len6);
    public static string ReadTextAt4486Len84() => nameof(ReadTextAt4486Len84);
    public static string ReadTextAt4596Len16() => nameof(ReadTextAt4596Len16);
    public static string ReadTextAt4612Len16() => nameof(ReadTextAt4612Len16);
    #endregion
  }

  #endregion
}
