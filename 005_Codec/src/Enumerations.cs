/*
 * Two nested enums, BlockKind and RecordKind, each with five members numbered 0 through 4.
 */
namespace Codec {
    public class Enumerations {
        public enum BlockKind : int {
            Kind0 = 0,
            Kind1 = 1,
            Kind2 = 2,
            Kind3 = 3,
            Kind4 = 4,
        }

        public enum RecordKind : int {
            Kind0 = 0,
            Kind1 = 1,
            Kind2 = 2,
            Kind3 = 3,
            Kind4 = 4,
        }
    }
}
