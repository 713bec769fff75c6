using System.IO;

namespace Codec {
    public static partial class DataSectionHelper {
        /// <summary>
        /// The bytes of the marked sections, one after the other, leaving out each section whose
        /// first item is a signature.
        /// </summary>
        public static byte[] ExtractUserData(byte[] data, SectionMarker[] markers) {
            using (var stream = new MemoryStream()) {
                foreach (var marker in markers) {
                    bool signature = marker.DataStart < marker.TagStart + marker.BlockSize
                        && data[marker.DataStart] == (byte)TagCode.Signature;
                    if (!signature) {
                        stream.Write(data, (int)marker.TagStart, marker.BlockSize);
                    }
                }
                return stream.ToArray();
            }
        }
    }
}
