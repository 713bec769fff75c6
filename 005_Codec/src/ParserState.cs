/*
 * Tracks parser position: the current block, node and element, the list of blocks seen so far, and
 * a stack of reference frames.
 */
using System.Collections.Generic;

namespace Codec {
    public partial class ParserState {
        private TagReader reader;
        private Stack<StackFrame> referenceStack;
        private StackFrame currentReference;

        public BlockNode Block { get; set; }
        public NodeElement Node { get; set; }
        public DataElement Element { get; set; }

        public List<BlockNode> blocks = new();

        /// <summary>
        /// The stack starts empty and the current frame starts as StackFrame.Unbounded, so parsing
        /// begins with no size limit in force.
        /// </summary>
        public ParserState() {
            referenceStack = new Stack<StackFrame>();
            currentReference = StackFrame.Unbounded;
        }
    }
}
