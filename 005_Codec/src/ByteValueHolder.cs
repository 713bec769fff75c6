/*
 * A mutable holder for a single byte; Value starts at zero.
 */
namespace Codec {
    public class ByteValueHolder {
        public byte Value { get; set; }
    }
}
