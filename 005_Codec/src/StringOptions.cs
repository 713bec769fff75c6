/*
 * String encoding choices; Auto (-1) sits apart from the three concrete encodings numbered 0 to 2.
 */
namespace Codec {
    public class StringOptions {
        public enum StringEncoding : int {
            Auto = -1,
            Ascii = 0,
            Utf8 = 1,
            Unicode = 2,
        }
    }
}
