/*
 * An immutable double value; the default constructor leaves 0.0 and sets no ValueBase flag.
 */
namespace Codec {
    public class DoubleValue : ValueBase {
        public DoubleValue() { }
        public DoubleValue(double value) { Value = value; }

        public double Value { get; }
    }
}
