/*
 * Builds a signed integer value from any built-in integer type, choosing a bit-setting helper by
 * the argument's type.
 */
namespace Codec {
    public class SignedInteger : NumberValueBase {
        /// <summary>
        /// IsSigned is true for every overload, including the unsigned ones.
        /// </summary>
        public SignedInteger() {
            IsSigned = true;
        }

        /// <summary>
        /// SByte, Int16 and Byte go to SetSmallBits, Int32 to SetInt32Bits, UInt32 to
        /// SetUInt32Bits, and Int64, UInt16 and UInt64 to SetBits.
        /// </summary>
        public SignedInteger(System.SByte value) : this() { this.SetSmallBits(value); }
        public SignedInteger(System.Int16 value) : this() { this.SetSmallBits(value); }
        public SignedInteger(System.Int32 value) : this() { SetInt32Bits(value); }
        public SignedInteger(System.Int64 value) : this() { SetBits(value); }
        public SignedInteger(System.Byte value) : this() { this.SetSmallBits(value); }
        public SignedInteger(System.UInt16 value) : this() { SetBits(value); }
        public SignedInteger(System.UInt32 value) : this() { SetUInt32Bits(value); }
        public SignedInteger(System.UInt64 value) : this() { SetBits(value); }
    }
}
