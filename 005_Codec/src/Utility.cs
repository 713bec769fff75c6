/*
 * An empty public class with no members.
 */
namespace Codec {
    public class Utility {}
}
