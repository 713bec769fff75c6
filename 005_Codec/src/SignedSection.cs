/*
 * Pairs a section's raw bytes with its SignatureField; both are stored as given and never change.
 */
namespace Codec {
    public class SignedSection {
        public SignedSection(byte[] sectionBytes, SignatureField signData) {
            SectionBytes = sectionBytes;
            SignData = signData;
        }

        public byte[] SectionBytes { get; }
        public SignatureField SignData { get; }
    }
}
