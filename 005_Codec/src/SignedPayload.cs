/*
 * Builds the bytes a signature is computed over: parse the document, cut out its user data,
 * serialize the signature field pointing back at that data, and join the two.
 */
using System.IO;

namespace Codec {
    public partial class SignedPayload {
        private SectionElement signSection;

        public SignedPayload(byte[] data, SignatureField signData) {
            DataBytes = data;

            // Section markers from the parsed root tell ExtractUserData which byte ranges of data
            // form the user data.
            DataElement root = DocumentReader.Read(data, true);
            SectionMarker[] markers = DocumentReader.GetSectionMarkers(root);
            SignatureBytes = ReadSignatureBytes(root);

            byte[] userData = DataSectionHelper.ExtractUserData(data, markers);
            UserDataBytes = userData;
            SignData = signData;

            signSection = SerializerHelper.Serialize(signData, null);
            SerializerHelper.Complete(signSection);

            // The target start is negative, counting back from the signature field; with 100
            // user-data bytes and Position 12 it is -112, and TargetLength is 100.
            signData.TargetStartPoint = -(userData.Length + signData.Position);
            signData.TargetLength = (ulong)userData.Length;

            // This second serialization runs after the target fields are assigned, so the bytes
            // made from signData are produced with those values in place.
            byte[] signBytes = SerializerHelper.Serialize(new DataElement[] { signData });
            DataBeforeSign = SectionFilter.Filter(signBytes, signData);

            // User data comes first and the filtered signature bytes follow, so the signed bytes
            // are userData then DataBeforeSign.
            using (var stream = new MemoryStream()) {
                stream.Write(userData);
                stream.Write(DataBeforeSign);
                DataBytesForSign = stream.ToArray();
            }
        }

        public byte[] UserDataBytes { get; }
        public byte[] DataBeforeSign { get; }
        public byte[] DataBytesForSign { get; }
        public byte[] DataBytes { get; }
        public SignatureField SignData { get; }
        public byte[] SignatureBytes { get; }
    }
}
