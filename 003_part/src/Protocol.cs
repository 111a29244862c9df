using ProtoBuf;

/// <summary>
/// Base of every request and response message; ProtocolReq and ProtocolRes carry one. On the wire
/// the subtype's fields come first, under the subtype's own field number, then field 1, the id.
/// </summary>
[ProtoContract]
public class Protocol
{
	/// <summary>
	/// Which message this is; the client dispatches a response on it.
	/// </summary>
	[ProtoMember(1)]
	public ProtocolID ProtocolID { get; set; }

	/// <summary>
	/// Deserialization builds messages through this constructor, then fills ProtocolID from field
	/// 1.
	/// </summary>
	public Protocol()
	{
	}

	public Protocol(ProtocolID protocolId)
	{
		ProtocolID = protocolId;
	}
}
