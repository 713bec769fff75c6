/*
 * An immutable float value; the default constructor leaves 0 and sets no ValueBase flag.
 */
namespace Codec {
    public class SingleValue : ValueBase {
        public SingleValue() { }
        public SingleValue(float value) { Value = value; }

        public float Value { get; }
    }
}
