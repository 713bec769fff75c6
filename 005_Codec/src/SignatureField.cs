using System;

namespace Codec;

public partial class SignatureField : DataElement
{
	public int Method { get; set; }

	public DateTime SignDate { get; set; }

	public DateTime SignExpirationDate { get; set; }

	public int TargetType { get; set; }

	public long TargetStartPoint { get; set; }

	public ulong TargetLength { get; set; }

	public string SignerName { get; set; }

	public Guid SignerGuid { get; set; }

	public byte[] KeyData { get; set; }

	public byte[] Sign { get; set; }

	public ByteValueHolder Info { get; set; } = new ByteValueHolder();


	public long SignPosition { get; internal set; }

	/// <summary>
	/// Lets new SignatureField() bind here and forward position 0.
	/// </summary>
	public SignatureField()
		: this(0L)
	{
	}

	public SignatureField(long position = 0L)
		: base(position)
	{
		// Every new field gets the End tag, is marked as signature data, and starts with Method and
		// TargetType 1 and Info 252.
		SetTag(TagCode.End);
		Method = 1;
		TargetType = 1;
		IsSignData = true;
		Info.Value = 252;
	}
}
