/*
 * Holds a string value with a preferred encoding and its length in UTF-16 characters, flagging a
 * null string.
 */
namespace Codec {
    public class StringValue : ValueBase {
        public int charLength;

        public StringValue() {
            charLength = 0;
            IsString = true;
        }

        public StringValue(string value, StringOptions.StringEncoding encoding = StringOptions.StringEncoding.Auto) : this() {
            PreferedEncoding = encoding;
            Value = value;

            // A null string sets IsNull and leaves charLength at 0, the same as an empty string.
            if (Value == null) {
                IsNull = true;
                return;
            }

            // Length counts UTF-16 code units: "abc" gives 3, while one character outside the
            // Basic Multilingual Plane counts as 2.
            charLength = value.Length;
        }

        public StringOptions.StringEncoding PreferedEncoding { get; set; }

        public string Value { get; }
    }
}
