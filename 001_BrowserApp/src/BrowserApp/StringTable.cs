// Stand-in for the program's hidden string table: its text is not decoded here. Each member returns
// a distinct opaque token (its own name), so the code runs without the hidden text.
namespace BrowserApp
{
    internal static class StringTable
    {
        public static string DecodeSegment154Len2() => nameof(DecodeSegment154Len2);
        public static string DecodeSegment536Len18() => nameof(DecodeSegment536Len18);
        public static string DecodeSegment554Len30() => nameof(DecodeSegment554Len30);
        public static string DecodeSegment650Len8() => nameof(DecodeSegment650Len8);
        public static string DecodeSegment1018Len14() => nameof(DecodeSegment1018Len14);
        public static string DecodeSegment1018Len24() => nameof(DecodeSegment1018Len24);
        public static string DecodeSegment1966Len6() => nameof(DecodeSegment1966Len6);
        public static string DecodeSegment2986Len564() => nameof(DecodeSegment2986Len564);
        public static string DecodeSegment3582Len10() => nameof(DecodeSegment3582Len10);
        public static string DecodeSegment3592Len320() => nameof(DecodeSegment3592Len320);
        public static string DecodeSegment4166Len8() => nameof(DecodeSegment4166Len8);
        public static string DecodeSegment4238Len2() => nameof(DecodeSegment4238Len2);
        public static string DecodeSegment4322Len28() => nameof(DecodeSegment4322Len28);
    }
}
