using System.Collections.Generic;
using System.Linq;

namespace Codec;

public partial class SignatureReader
{
	/// <summary>
	/// The signature fields read from the stream, in the order they stand.
	/// </summary>
	public IReadOnlyList<SignatureField> Signatures => DocumentReader.Descendants(parserState.Block).OfType<SignatureField>().ToList();
}
