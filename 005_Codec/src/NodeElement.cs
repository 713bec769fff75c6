/*
 * Defines the node element, which is nullable by default, and the per-section info object that
 * points back to its section.
 */
namespace Codec {
    public class NodeElement : DataElement {
        public NullableKind NullableType { get; set; }

        public NodeElement() : base(0) {
            NullableType = NullableKind.Nullable;

            IsNode = true;
        }

        /// <summary>
        /// this() calls base(0) first, so Position is set to zero and then overwritten with the
        /// given value.
        /// </summary>
        public NodeElement(long position) : this() {
            Position = position;
        }
    }

    public class SectionInfo {
        private SectionElement header;
        private ushort flag;

        /// <summary>
        /// Holds a back-reference to the SectionElement that created it; SectionType defaults to
        /// BlockSectionFamily (0).
        /// </summary>
        public SectionInfo(SectionElement parent) {
            header = parent;
        }

        public SectionType SectionType { get; set; }
    }
}
