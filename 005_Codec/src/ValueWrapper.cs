/*
 * Wraps a value with its optional field names and classifies its runtime type for serialization.
 */
using System;

namespace Codec {
    public sealed class ValueWrapper {
        public object Value { get; }
        public string[] FieldName { get; }
        public TypeDetector TypeDetect { get; }
        public bool IsElement { get; }
        public bool IsUxValue { get; }

        public ValueWrapper(Type type, object value, string[] fields = null) {
            Value = value;
            FieldName = fields;

            // Data elements return early, so TypeDetect stays null for them and callers must test
            // IsElement first.
            if (Value is DataElement) {
                IsElement = true;
                return;
            }

            // Codec values are flagged but still get a TypeDetector.
            if (Value is ValueBase) {
                IsUxValue = true;
            }

            // The runtime type wins over the declared one: a boxed int passed with type object is
            // detected as int, and only a null value falls back to type.
            var typeOf = value?.GetType() ?? type;

            TypeDetect = new TypeDetector(typeOf);
        }
    }

    public sealed partial class TypeDetector {
        /// <summary>
        /// Classifies a type as a plain value, a nullable or a byte array by its TypeCode and
        /// ObjectKinds.Detect.
        /// </summary>
        public TypeDetector(Type valueType) {
            ValueType = valueType;
            InspectType(valueType);
            Code = Type.GetTypeCode(valueType);

            // Primitives, string, DateTime and decimal have non-Object type codes, and enums
            // report their underlying type's code; Guid and TimeSpan report Object and need the
            // IsUuid and IsTimeSpan checks to count as values.
            if (Code != TypeCode.Object || IsUuid || IsTimeSpan) {
                IsValue = true;
                return;
            }

            ObjectType = ObjectKinds.Detect(valueType);

            // Type.GetTypeCode gives Object for Nullable<T>, so the code is taken again from the
            // underlying type: int? ends with Code Int32.
            if (ObjectType == ObjectKinds.ObjectKind.Nullable) {
                IsValue = true;
                IsNullable = true;

                var underlyingType = Nullable.GetUnderlyingType(valueType);
                Code = Type.GetTypeCode(underlyingType);
                InspectType(underlyingType);
                return;
            }

            // Any other object type is not a value, and only the ByteArray kind sets a further
            // flag.
            if (ObjectType == ObjectKinds.ObjectKind.ByteArray) {
                IsByteArray = true;
            }
        }

        public Type ValueType { get; }
        public bool IsFile { get; private set; }
        public bool IsUxValue { get; private set; }
        public bool IsUuid { get; private set; }
        public bool IsTimeSpan { get; private set; }
        public TypeCode Code { get; }
        public bool IsValue { get; }
        public bool IsNullable { get; }
        public ObjectKinds.ObjectKind ObjectType { get; }
        public bool IsByteArray { get; }
    }
}
