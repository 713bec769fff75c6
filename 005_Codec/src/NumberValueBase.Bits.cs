namespace Codec {
    public partial class NumberValueBase {
        /// <summary>
        /// The stored bits; an unsigned value keeps its bit pattern, so cast to ulong to read it.
        /// </summary>
        public long Bits => IsSigned ? bytes : unchecked((long)unsignedBytes);

        // NumberType takes the width of the argument and the sign of the value. A signed value
        // given an unsigned argument takes the next wider kind, so every value of the argument
        // fits (a UInt64 keeps 64 bits and wraps).
        protected void SetSmallBits(sbyte value) => Store(value, NumberKind.SByte);
        protected void SetSmallBits(byte value) => Store(value, IsSigned ? NumberKind.Int16 : NumberKind.Byte);
        protected void SetSmallBits(short value) => Store(value, NumberKind.Int16);
        protected void SetBits(ushort value) => Store(value, IsSigned ? NumberKind.Int32 : NumberKind.UInt16);
        protected void SetInt32Bits(int value) => Store(value, NumberKind.Int32);
        protected void SetUInt32Bits(uint value) => Store(value, IsSigned ? NumberKind.Int64 : NumberKind.UInt32);
        protected void SetBits(long value) => Store(value, NumberKind.Int64);
        protected void SetBits(ulong value) => Store(unchecked((long)value), NumberKind.UInt64);

        private void Store(long value, NumberKind kind) {
            // Signed kinds are even, unsigned kinds odd.
            NumberType = (NumberKind)(IsSigned ? (int)kind & ~1 : (int)kind | 1);

            if (IsSigned) {
                bytes = value;
            } else {
                unsignedBytes = unchecked((ulong)value);
            }
        }
    }
}
