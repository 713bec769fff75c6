namespace Codec {
    public partial class Reflection2 {}
}
