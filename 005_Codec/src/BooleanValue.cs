/*
 * Holds a boolean value and sets IsBoolean; unlike the other value types, Value stays writable
 * after construction and defaults to false.
 */
namespace Codec {
    public class BooleanValue : ValueBase {
        public bool Value { get; set; }

        public BooleanValue() {
            IsBoolean = true;
        }

        public BooleanValue(bool value) : this() {
            Value = value;
        }
    }
}
