/*
 * Base for integer values; sets IsNumber, while subclasses set IsSigned and fill the bit fields.
 */
namespace Codec {
    public partial class NumberValueBase : ValueBase {
        private long bytes;
        private ulong unsignedBytes;
        public NumberKind NumberType { get; protected set; }

        public bool IsSigned { get; protected set; }

        /// <summary>
        /// The constructor is protected, so only subclasses such as SignedInteger and
        /// UnsignedInteger create instances.
        /// </summary>
        protected NumberValueBase() : base() {
            IsNumber = true;
        }
    }
}
