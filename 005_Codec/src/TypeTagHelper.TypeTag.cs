using System.Linq;

namespace Codec {
    internal partial class TypeTagHelper {
        private static readonly TagCode[] ranges = {
            TagCode.File, TagCode.Section, TagCode.Element, TagCode.Number,
            TagCode.SegmentData, TagCode.AppTag, TagCode.Gzip, TagCode.ASE256ECB,
        };

        /// <summary>
        /// The first code of the range the code falls in (file, section, element, value, segment,
        /// metadata, compression, crypto); the codes outside the ranges (the negative markers,
        /// Preamble, End, Signature, Terminator, Reserved) are their own type.
        /// </summary>
        internal static TagCode GetTypeTag(TagCode code) {
            if (code < TagCode.File || code == TagCode.Signature || code >= TagCode.Terminator) {
                return code;
            }

            return ranges.Last(range => range <= code);
        }
    }
}
