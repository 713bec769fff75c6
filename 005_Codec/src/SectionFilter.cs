namespace Codec {
    public partial class SectionFilter {}
}
