/*
 * Keeps message text as one static UTF-16 byte table and decodes a fixed slice of it on each
 * request.
 */
using System.Text;

namespace Codec {
    internal sealed class ErrorMessages {
        /// <summary>
        /// The table is 148 bytes and is decoded with Encoding.Unicode, two bytes per character, so
        /// every offset and length used below is even.
        /// </summary>
        private static readonly byte[] data;
        private static readonly Encoding encoding;

        /// <summary>
        /// Each getter decodes a new string on every call from a fixed offset and length; this
        /// slice, 112 to 148, ends exactly at the end of the table.
        /// </summary>
        internal static object GetMessage112() => encoding.GetString(data, 112, 36);
        internal static object GetTypeCodeMessage() => encoding.GetString(data, 0, 18);
        internal static object GetMessage18() => encoding.GetString(data, 18, 36);
        /// <summary>
        /// Bytes 8 to 18 lie inside the 0 to 18 slice of GetTypeCodeMessage, so this text is the
        /// tail of that one.
        /// </summary>
        internal static object GetMessage8() => encoding.GetString(data, 8, 10);
        internal static object GetMessage64() => encoding.GetString(data, 64, 20);
        internal static object GetMessage84() => encoding.GetString(data, 84, 10);
        internal static object GetMessage106() => encoding.GetString(data, 106, 6);
        internal static object GetMessage54() => encoding.GetString(data, 54, 10);
        internal static object GetMessage94() => encoding.GetString(data, 94, 12);

        /// <summary>
        /// The static constructor fills data and encoding before any getter can run, so no getter
        /// sees either one unset.
        /// </summary>
        static ErrorMessages() {
            data = new byte[] {
                84, 0, 121, 0, 112, 0, 101, 0, 67, 0, 111, 0, 100, 0, 101, 0, 58, 0, 32, 0,
                105, 0, 115, 0, 32, 0, 110, 0, 111, 0, 116, 0, 32, 0, 115, 0, 117, 0, 112, 0,
                112, 0, 111, 0, 114, 0, 116, 0, 101, 0, 100, 0, 33, 0, 86, 0, 97, 0, 108, 0,
                117, 0, 101, 0, 32, 0, 78, 0, 117, 0, 108, 0, 108, 0, 97, 0, 98, 0, 108, 0,
                101, 0, 58, 0, 84, 0, 121, 0, 112, 0, 101, 0, 58, 0, 79, 0, 98, 0, 106, 0,
                101, 0, 99, 0, 116, 0, 75, 0, 101, 0, 121, 0, 32, 0, 105, 0, 115, 0, 32, 0,
                110, 0, 111, 0, 116, 0, 32, 0, 115, 0, 117, 0, 112, 0, 112, 0, 111, 0, 114, 0,
                116, 0, 101, 0, 100, 0, 46, 0
            };
            encoding = Encoding.Unicode;
        }
    }
}
