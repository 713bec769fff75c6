/*
 * An immutable record of one section's type, tag offset, data offset and block size, as returned
 * by DocumentReader.GetSectionMarkers.
 */
namespace Codec {
    public class SectionMarker {
        public SectionMarker(SectionType sectionType, long tagStart, long dataStart, int blockSize) {
            SectionType = sectionType;
            TagStart = tagStart;
            DataStart = dataStart;
            BlockSize = blockSize;
        }

        public long TagStart { get; }
        public long DataStart { get; }
        public int BlockSize { get; }
        public SectionType SectionType { get; }
    }
}
