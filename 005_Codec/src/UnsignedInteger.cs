/*
 * Builds an unsigned integer value, turning signed arguments into the same-width unsigned bits.
 */
namespace Codec {
    public class UnsignedInteger : NumberValueBase {
        /// <summary>
        /// IsSigned is false for every overload.
        /// </summary>
        public UnsignedInteger() {
            IsSigned = false;
        }

        /// <summary>
        /// The unchecked cast keeps the bits: (byte)(sbyte)-1 is 255; in a checked context this
        /// conversion would throw OverflowException.
        /// </summary>
        public UnsignedInteger(System.SByte value) : this() { unchecked { this.SetSmallBits((System.Byte)value); } }
        /// <summary>
        /// Same bit reinterpretation at 16 bits: -2 becomes 65534.
        /// </summary>
        public UnsignedInteger(System.Int16 value) : this() { unchecked { SetBits((System.UInt16)value); } }
        /// <summary>
        /// At 32 bits -1 becomes 4294967295 before SetUInt32Bits is called.
        /// </summary>
        public UnsignedInteger(System.Int32 value) : this() { unchecked { SetUInt32Bits((System.UInt32)value); } }
        /// <summary>
        /// At 64 bits -1 becomes 18446744073709551615.
        /// </summary>
        public UnsignedInteger(System.Int64 value) : this() { unchecked { SetBits((System.UInt64)value); } }
        public UnsignedInteger(System.Byte value) : this() { this.SetSmallBits(value); }
        public UnsignedInteger(System.UInt16 value) : this() { SetBits(value); }
        public UnsignedInteger(System.UInt32 value) : this() { SetUInt32Bits(value); }
        public UnsignedInteger(System.UInt64 value) : this() { SetBits(value); }
    }
}
