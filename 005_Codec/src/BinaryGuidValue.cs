/*
 * Wraps a Guid as raw bytes for a ValueBase value; the Guid constructor stores the 16 bytes from
 * ToByteArray.
 */
namespace Codec {
    public class BinaryGuidValue : ValueBase {
        public BinaryGuidValue() { }
        public BinaryGuidValue(System.Guid value) { Value = value.ToByteArray(); }
        /// <summary>
        /// The array is stored as given, with no length check, and the default constructor leaves
        /// Value null.
        /// </summary>
        public BinaryGuidValue(byte[] value) { Value = value; }

        public byte[] Value { get; }
    }
}
