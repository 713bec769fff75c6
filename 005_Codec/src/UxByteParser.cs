/*
 * Thin BinaryReader and BinaryWriter subclasses for tag streams, the holders that keep one of
 * them, tag info derived from a tag code, and a writer whose disposal closes its stream.
 */
using System;
using System.IO;

namespace Codec {
    /// <summary>
    /// Inherits all reading from BinaryReader; the stream must be non-null and readable, or the
    /// base constructor throws.
    /// </summary>
    public class TagReader : BinaryReader {
        public TagReader(Stream input) : base(input) { }
    }

    /// <summary>
    /// Inherits all writing from BinaryWriter; the stream must be non-null and writable.
    /// </summary>
    public class TagWriter : BinaryWriter {
        public TagWriter(Stream output) : base(output) { }
    }

    /// <summary>
    /// Creates its own TagWriter over the output stream at construction.
    /// </summary>
    public class TagStreamWriter {
        private TagWriter _binaryWriter;

        public TagStreamWriter(Stream output) {
            _binaryWriter = new TagWriter(output);
        }
    }

    /// <summary>
    /// ReaderHolder, WriterFacade and WriterHolder each keep the reader or writer they are given,
    /// and create none of their own.
    /// </summary>
    internal class ReaderHolder {
        private TagReader _binaryReader;

        public ReaderHolder(TagReader input) {
            _binaryReader = input;
        }
    }

    internal class WriterFacade {
        private TagWriter _binaryWriter;

        public WriterFacade(TagWriter output) {
            _binaryWriter = output;
        }
    }

    internal class WriterHolder {
        private readonly TagWriter _writer;

        public WriterHolder(TagWriter writer) {
            _writer = writer;
        }
    }

    /// <summary>
    /// TypeTag is computed once at construction by TypeTagHelper.GetTypeTag and never changes, like
    /// Tag.
    /// </summary>
    public class TagInfo {
        public TagInfo(TagCode code) {
            Tag = code;
            TypeTag = TypeTagHelper.GetTypeTag(code);
        }

        public TagCode Tag { get; }
        public TagCode TypeTag { get; }
    }

    /// <summary>
    /// Keeps the reader it is given; Tag starts null and can only be set inside this class.
    /// </summary>
    public class TagTracker {
        private TagReader _reader;

        public TagInfo Tag { get; private set; }
        public TagTracker(TagReader reader) {
            _reader = reader;
        }
    }

    /// <summary>
    /// Wraps the stream in a writer, so the stream must be writable even though the parameter is
    /// named input.
    /// </summary>
    public class TagDisposer : IDisposable {
        public TagDisposer(Stream input) {
            _binaryWriter = new TagWriter(input);
        }

        private TagWriter _binaryWriter;

        /// <summary>
        /// BinaryWriter.Dispose by default also closes the underlying stream, so the stream is
        /// unusable after this call.
        /// </summary>
        public void Dispose() {
            _binaryWriter.Dispose();
        }
    }
}
