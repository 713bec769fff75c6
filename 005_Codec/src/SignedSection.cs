using SignatureData = Codec.SignatureField;
namespace Codec {
    public class SignedSection {
        /// <summary>
        /// Stores both arguments by reference, without copying or validation.
        /// </summary>
        public SignedSection(byte[] sectionBytes, SignatureData signData) {
            SectionBytes = sectionBytes;
            SignData = signData;
        }

        public byte[] SectionBytes { get; }
        public SignatureData SignData { get; }
    }
}
