/*
 * A node that marks a section, with its tag offset, data offset, data size and section info.
 */
namespace Codec {
    public class SectionElement : NodeElement {
        public long TagStart { get; set; }
        public long DataStart { get; set; }
        public int DataSize { get; set; }
        public SectionInfo Section { get; set; }

        /// <summary>
        /// base(position) sets IsNode and Position; then the SectionInfo back-reference is created
        /// and the tag is set to Preamble (0x23) before IsSection is raised.
        /// </summary>
        public SectionElement(long position = 0) : base(position) {
            Section = new SectionInfo(this);
            SetTag(TagCode.Preamble);

            IsSection = true;
        }
    }
}
