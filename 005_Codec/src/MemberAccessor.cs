/*
 * Gives one handle over a reflected property or field, exposing the member's declared type.
 */
using System.Reflection;

namespace Codec {
    public class MemberAccessor {
        private PropertyInfo property;
        private FieldInfo field;
        private MemberInfo member;

        /// <summary>
        /// Only one of property or field is set per instance, the other stays null, and member
        /// always holds the one given; a null argument throws when PropertyType is read.
        /// </summary>
        public MemberAccessor(PropertyInfo propertyInfo) {
            property = propertyInfo;
            member = propertyInfo;
            MemberType = propertyInfo.PropertyType;
        }

        /// <summary>
        /// Same pattern for fields: MemberType comes from FieldType.
        /// </summary>
        public MemberAccessor(FieldInfo fieldInfo) {
            field = fieldInfo;
            member = fieldInfo;
            MemberType = fieldInfo.FieldType;
        }

        public System.Type MemberType { get; }
    }
}
