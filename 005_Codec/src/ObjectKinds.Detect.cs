/*
 * Sorts an object type into one ObjectKind by testing rules in a fixed order and returning the
 * first match, so earlier rules win. For example, a Guid? is Nullable before anything else about
 * it is checked.
 */
using System;
using System.Collections;
using System.Linq;
using System.Runtime.Serialization;

namespace Codec {
    public partial class ObjectKinds {
        /// <summary>
        /// The kind of an object type (TypeDetector asks only for types that are not plain
        /// values, Guids or time spans).
        /// </summary>
        public static ObjectKind Detect(Type type) {
            if (Nullable.GetUnderlyingType(type) != null) {
                return ObjectKind.Nullable;
            }
            if (type == typeof(byte[])) {
                return ObjectKind.ByteArray;
            }
            if (type == typeof(BitArray)) {
                return ObjectKind.Binary;
            }
            if (typeof(Delegate).IsAssignableFrom(type)) {
                return ObjectKind.Delegate;
            }
            // This comes before the property checks, so a serializable type with public properties
            // is Serializable, not Properties.
            if (typeof(ISerializable).IsAssignableFrom(type)) {
                return ObjectKind.Serializable;
            }

            var properties = type.GetProperties();
            // A public indexer that takes exactly one string, like this[string], gives
            // StringIndexable even when the type has other properties.
            if (properties.Any(p => p.GetIndexParameters().Select(i => i.ParameterType).SequenceEqual(new[] { typeof(string) }))) {
                return ObjectKind.StringIndexable;
            }
            if (properties.Length > 0) {
                return ObjectKind.Properties;
            }
            // Only public fields count. A type with neither public properties nor public fields is
            // Object.
            return type.GetFields().Length > 0 ? ObjectKind.Fields : ObjectKind.Object;
        }
    }
}
