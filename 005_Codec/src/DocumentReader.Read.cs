using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Codec {
    public partial class DocumentReader {
        /// <summary>
        /// Reads a document into a root block, positions set; without signatures its signature
        /// fields are left out of the tree.
        /// </summary>
        public static DataElement Read(byte[] data, bool includeSignatures) {
            DataElement root = new ParserState().Parse(new TagReader(new MemoryStream(data)));

            if (!includeSignatures) {
                foreach (var element in Descendants(root).Append(root).ToList()) {
                    element.Elements.RemoveAll(child => child is SignatureField);
                }
            }
            return root;
        }

        /// <summary>
        /// One marker per section, in document order; the block is the whole section, tag to end.
        /// </summary>
        public static SectionMarker[] GetSectionMarkers(DataElement root) {
            return Descendants(root).OfType<SectionElement>()
                .Select(s => new SectionMarker(s.Section.SectionType, s.TagStart, s.DataStart, (int)(s.DataStart - s.TagStart) + s.DataSize))
                .ToArray();
        }

        internal static IEnumerable<DataElement> Descendants(DataElement element) {
            foreach (var child in element.Elements) {
                yield return child;
                foreach (var below in Descendants(child)) {
                    yield return below;
                }
            }
        }
    }
}
