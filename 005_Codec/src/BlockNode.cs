/*
 * A block-level node that adds nothing to NodeElement, so it inherits IsNode and a Nullable
 * NullableType.
 */
namespace Codec {
    public class BlockNode : NodeElement {}
}
