/*
 * The flag properties start false and only subclasses can set them; for example StringValue raises
 * IsString and raises IsNull for a null string, while DoubleValue raises none.
 */
namespace Codec {
    /// <summary>Ux 값 포멧의 최상위 클래스</summary>
    public class ValueBase {
        public bool IsNull { get; protected set; }
        public bool IsNothing { get; protected set; }
        public bool IsNumber { get; protected set; }
        public bool IsBinary { get; protected set; }
        public bool IsString { get; protected set; }
        public bool IsBoolean { get; protected set; }
    }
}
