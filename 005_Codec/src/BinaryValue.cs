/*
 * Holds a byte array as a value and flags it binary, marking it null when no array is given.
 */
namespace Codec {
    public class BinaryValue : ValueBase {
        public byte[] Value { get; }

        public BinaryValue() {
            IsBinary = true;
        }

        public BinaryValue(byte[] value) : this() {
            Value = value;

            // A null array still keeps IsBinary true from the chained constructor, so readers must
            // check IsNull first.
            if (value == null) {
                IsNull = true;
                return;
            }
        }
    }
}
