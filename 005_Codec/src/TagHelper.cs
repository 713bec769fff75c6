/*
 * Lists the tag codes of the format: negative pseudo-tags, then byte-sized codes grouped by range
 * for structure, files, sections, elements, values, segments, metadata, compression and crypto,
 * plus extended and reserved tag sets. All non-negative TagCode values fit in one byte, 0x23 to
 * 0xff, and no two TagCode members share a value. SectionElement uses Preamble and
 * SignatureElement uses Signature through SetTag.
 */
namespace Codec {
    public enum TagCode : int {
        /// <summary>
        /// These four are negative, so they lie outside 0 to 255 and cannot collide with any
        /// byte-sized code.
        /// </summary>
        Length                  = -4,
        Step                    = -3,
        Indexer                 = -2,
        Immediate               = -1,

        /// <summary>
        /// Preamble 0x23 and End 0x25 bracket content, Signature 0x55 sits just below Section 0x56,
        /// and Reserved 0xff is the top byte value.
        /// </summary>
        Preamble                = 0x23,
        End                     = 0x25,
        Signature               = 0x55,
        Reserved                = 0xff,

        /// <summary>
        /// File tags run without gaps from 0x40 to 0x4e, fifteen codes ending in FileEnd.
        /// </summary>
        File                    = 0x40,
        FileDirectory           = 0x41,
        FileData                = 0x42,
        FileMimeType            = 0x43,
        FileName                = 0x44,
        FilePerms               = 0x45,
        FileCompressType        = 0x46,
        FileEncryptType         = 0x47,
        UxFormatData            = 0x48,
        FileCreationTime        = 0x49,
        FileUpdateTime          = 0x4a,
        FileInfo                = 0x4b,
        FileSize                = 0x4c,
        FileHash                = 0x4d,
        FileEnd                 = 0x4e,

        /// <summary>
        /// Section tags take 0x56 to 0x59 plus 0x5e and 0x5f, leaving 0x5a to 0x5d unused.
        /// </summary>
        Section                 = 0x56,
        SectionData             = 0x57,
        SectionDomain           = 0x58,
        SectionPad              = 0x59,
        SectionVersion          = 0x5e,
        SectionType             = 0x5f,

        /// <summary>
        /// Element tags 0x61 to 0x63 are followed by content tags 0x64 to 0x67 and 0x6b.
        /// </summary>
        Element                 = 0x61,
        ElementValue            = 0x62,
        ElementKey              = 0x63,

        ContentLocation         = 0x64,
        ContentResidence        = 0x65,
        ContentMass             = 0x66,
        ContentSource           = 0x67,
        ContentVolume           = 0x6b,

        /// <summary>
        /// Value-type tags begin at 0x80; Bit to Array (0x8b to 0x8e) share their numbers with
        /// ExtendedTag.
        /// </summary>
        Number                  = 0x80,
        Integer                 = 0x81,
        UnsignedInteger         = 0x82,
        SignedInteger           = 0x83,
        SignedByte              = 0x84,
        DateTime                = 0x85,
        TimeSpan                = 0x86,
        Float                   = 0x87,
        Double                  = 0x88,
        Boolean                 = 0x89,
        String                  = 0x8a,
        Bit                     = 0x8b,
        Uuid                    = 0x8c,
        Binary                  = 0x8d,
        Array                   = 0x8e,
        /// <summary>
        /// Null and empty markers, 0x97 to 0x99, are kept apart from the value codes so they can
        /// stand in for a value.
        /// </summary>
        Delegate                = 0x96,
        Nothing                 = 0x97,
        LitNull                 = 0x98,
        NullOrEmpty             = 0x99,
        ClassRef                = 0x9e,
        StringIndexed           = 0x9f,

        /// <summary>
        /// Segment, string-pool and locale tags fill 0xa1 to 0xa7, with LocaleData at 0xab.
        /// </summary>
        SegmentData             = 0xa1,
        SegmentHeader           = 0xa2,
        SegmentOption           = 0xa3,
        SegmentSign             = 0xa4,
        StringPool              = 0xa5,
        StringPoolData          = 0xa6,
        Locale                  = 0xa7,
        LocaleData              = 0xab,

        /// <summary>
        /// Metadata and boot/entry/index tags run without gaps from 0xc0 to 0xce.
        /// </summary>
        AppTag                  = 0xc0,
        MacTag                  = 0xc1,
        HashTag                 = 0xc2,
        CrcTag                  = 0xc3,
        KeyTag                  = 0xc4,
        IvTag                   = 0xc5,
        NameTag                 = 0xc6,
        VersionTag              = 0xc7,
        TypeTag                 = 0xc8,
        Boot                    = 0xc9,
        BootData                = 0xca,
        Entry                   = 0xcb,
        EntryData               = 0xcc,
        Index                   = 0xcd,
        IndexData               = 0xce,

        /// <summary>
        /// Compression tags take 0xd6 to 0xd9 plus 0xde and 0xdf.
        /// </summary>
        Gzip                    = 0xd6,
        BZip2                   = 0xd7,
        ZLib                    = 0xd8,
        Brotli                  = 0xd9,
        LZMA                    = 0xde,
        LZ4                     = 0xdf,

        /// <summary>
        /// Crypto and signing tags run without gaps from 0xe1 to 0xe7.
        /// </summary>
        ASE256ECB               = 0xe1,
        ASE256GCM               = 0xe2,
        ChaCha20Poly1305        = 0xe3,
        RSASignSHA256           = 0xe4,
        JWE                     = 0xe5,
        HmacSHA256              = 0xe6,
        Ed25519                 = 0xe7,

        /// <summary>
        /// Terminator 0xeb lies above every crypto code and below the ReservedTag range starting at
        /// 0xfa.
        /// </summary>
        Terminator              = 0xeb,
    }

    /// <summary>
    /// Extended 0x8f comes right after Array 0x8e, and the other four members equal the TagCode
    /// values of the same names, so casts between the two enums keep their meaning.
    /// </summary>
    public enum ExtendedTag : int {
        Extended                = 0x8f,
        Bit                     = 0x8b,
        Uuid                    = 0x8c,
        Binary                  = 0x8d,
        Array                   = 0x8e,
    }

    /// <summary>
    /// Reserved 0xff equals TagCode.Reserved; the rest fill 0xfa and 0xfc to 0xfe.
    /// </summary>
    public enum ReservedTag : int {
        Reserved                = 0xff,
        Padding                 = 0xfa,
        Escape                  = 0xfc,
        Continuation            = 0xfd,
        Extension               = 0xfe,
    }

    internal partial class TypeTagHelper {}
}
