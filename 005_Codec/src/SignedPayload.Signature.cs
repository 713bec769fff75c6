using System.Linq;

namespace Codec {
    public partial class SignedPayload {
        /// <summary>
        /// The Sign of the first signature field in the document, or null when it has none.
        /// </summary>
        private static byte[] ReadSignatureBytes(DataElement root) {
            return DocumentReader.Descendants(root).OfType<SignatureField>().FirstOrDefault()?.Sign;
        }
    }
}
