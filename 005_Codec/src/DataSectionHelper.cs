namespace Codec {
    public static partial class DataSectionHelper {}
}
