/*
 * Declares the numeric codes used to classify objects, sections, keys, nullability and integer
 * widths; each enum is int-backed with explicit values.
 */
namespace Codec {
    public partial class ObjectKinds {
        public enum ObjectKind : int {
            Binary              = 0,            // bit/byte array
            DateTime            = 1,            // datetime
            TimeSpan            = 2,            // timespan
            Object              = 3,            // uuid
            Simple              = 4,            // string, number or other values
            Serializable        = 5,            // object with _ISerializable or other ISerializable inherited object
            StringIndexable     = 6,            // indexer
            ByteArray           = 7,
            Properties          = 8,
            Fields              = 9,
            Nullable            = 10,
            Delegate            = 11
        }
    }

    /// <summary>
    /// Values 2 and 5 are unassigned, so casting those integers gives unnamed SectionType values.
    /// </summary>
    public enum SectionType : int {
        BlockSectionFamily  = 0,
        Inform              = 1,
        Reserved            = 3,
        DataStream          = 4,
        Class               = 6,
        LineSection         = 7,
    }

    public enum KeyKind : int {
        None    = 0,
        Element = 1,
        Pair    = 2,
    }

    public enum NullableKind : int {
        None     = 0,
        NotNull  = 1,
        Nullable = 2,
    }

    /// <summary>
    /// Members come in signed/unsigned pairs per width, so an even value is signed and the byte
    /// size is 1 &lt;&lt; (value &gt;&gt; 1); for example Int32 = 4 gives 1 &lt;&lt; 2 = 4 bytes,
    /// and UInt64 = 7 gives 1 &lt;&lt; 3 = 8.
    /// </summary>
    public enum NumberKind : int {
        SByte  = 0,
        Byte   = 1,
        Int16  = 2,
        UInt16 = 3,
        Int32  = 4,
        UInt32 = 5,
        Int64  = 6,
        UInt64 = 7,
    }
}
