/*
 * Keeps a read-only reference to the ValueBase it is given.
 */
namespace Codec {
    public class ValueHolder {
        private readonly ValueBase value;

        public ValueHolder(ValueBase source) {
            value = source;
        }
    }
}
