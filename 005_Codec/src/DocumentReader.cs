namespace Codec {
    public partial class DocumentReader {}
}
