using System;
using System.Collections.Generic;

namespace Codec;

public partial class SignatureField
{
	/// <summary>
	/// The properties in the order they are written, Sign last (SectionFilter leaves it out).
	/// </summary>
	internal ValueBase[] Values()
	{
		return new ValueBase[]
		{
			new SignedInteger(Method), new DateTimeValue(SignDate), new DateTimeValue(SignExpirationDate),
			new SignedInteger(TargetType), new SignedInteger(TargetStartPoint), new UnsignedInteger(TargetLength),
			new StringValue(SignerName), new BinaryGuidValue(SignerGuid), new BinaryValue(KeyData),
			new UnsignedInteger(Info.Value), new BinaryValue(Sign),
		};
	}

	/// <summary>
	/// Sets the properties from values read in the order of Values(); a null reads as null.
	/// </summary>
	internal void SetValues(List<ValueBase> values)
	{
		Method = (int)((NumberValueBase)values[0]).Bits;
		SignDate = ((DateTimeValue)values[1]).DateTime;
		SignExpirationDate = ((DateTimeValue)values[2]).DateTime;
		TargetType = (int)((NumberValueBase)values[3]).Bits;
		TargetStartPoint = ((NumberValueBase)values[4]).Bits;
		TargetLength = (ulong)((NumberValueBase)values[5]).Bits;
		SignerName = (values[6] as StringValue)?.Value;
		SignerGuid = new Guid(((BinaryGuidValue)values[7]).Value);
		KeyData = (values[8] as BinaryValue)?.Value;
		Info.Value = (byte)((NumberValueBase)values[9]).Bits;
		Sign = (values[10] as BinaryValue)?.Value;
	}
}
