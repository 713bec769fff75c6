using System.IO;

namespace Codec {
    public partial class StackFrame {
        /// <summary>
        /// The shared frame of the top level, which ends only with the stream.
        /// </summary>
        public static StackFrame Unbounded { get; } = new StackFrame();

        /// <summary>
        /// Whether the stream has reached the end of this frame.
        /// </summary>
        internal bool IsRead(Stream stream) {
            return stream.Position >= (_unbounded ? stream.Length : _streamInnerIndex + _size);
        }
    }
}
