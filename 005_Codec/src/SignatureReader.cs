/*
 * Wraps a signature stream in a tag reader and tracker, then parses it fully while constructing;
 * Dispose disposes the tag reader.
 */
using System;
using System.IO;

namespace Codec;

public partial class SignatureReader : IDisposable
{
	private TagReader tagReader;

	private TagTracker tagTracker;

	private ParserState parserState;

	public SignatureReader(string filePath)
		: this(new FileStream(filePath, FileMode.Open, FileAccess.Read))
	{
	}

	public SignatureReader(Stream stream)
	{
		tagReader = new TagReader(stream);
		tagTracker = new TagTracker(tagReader);
		parserState = new ParserState();
		// Parsing happens here, so any read or format error surfaces from the constructor.
		parserState.Parse(tagReader);
	}

	public void Dispose()
	{
		tagReader.Dispose();
	}
}
