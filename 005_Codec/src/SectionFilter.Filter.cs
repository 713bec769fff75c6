using System.IO;

namespace Codec {
    public partial class SectionFilter {
        /// <summary>
        /// The field's bytes (from its Position) without its Sign value, which is its last value,
        /// with the field's length set to match: what a signature covers stays the same once the
        /// Sign is filled in.
        /// </summary>
        public static byte[] Filter(byte[] sectionBytes, SignatureField field) {
            byte[] filtered = sectionBytes[(int)field.Position..(int)field.SignPosition];

            using (var writer = new TagWriter(new MemoryStream(filtered))) {
                writer.Seek(1, SeekOrigin.Begin);
                writer.Write(filtered.Length - 5);
            }
            return filtered;
        }
    }
}
