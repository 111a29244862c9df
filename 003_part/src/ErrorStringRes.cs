/*
 * Protobuf response for ErrorString, declaring no fields of its own.
 */
using ProtoBuf;

/// <summary>
/// ErrorString情報
/// </summary>
[ProtoContract]
public class ErrorStringRes : Protocol 
{
	public ErrorStringRes()
		: base(ProtocolID.ErrorString)
	{ }
}
