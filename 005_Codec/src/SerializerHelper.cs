namespace Codec {
    public partial class SerializerHelper {}
}
