/*
 * A node carrying the Signature tag (0x55) and a three-byte ASCII type code.
 */
using System.Text;

namespace Codec {
    public class SignatureElement : NodeElement {
        public byte[] TypeCode { get; protected set; }

        public SignatureElement() {
            IsSignature = true;
            SetTag(TagCode.Signature);
            // Encoding.ASCII turns "P00" into exactly three bytes, one per character.
            TypeCode = Encoding.ASCII.GetBytes("P00");
        }
    }
}
