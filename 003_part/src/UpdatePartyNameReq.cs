/*
 * Request renaming the party selected by PartySn to PartyName; its response type carries no
 * fields.
 */
using ProtoBuf;

[ProtoContract]
public class UpdatePartyNameReq : Protocol
{
	/// <summary>
	/// パーティ識別情報
	/// </summary>
	[ProtoMember(1)]
	public long PartySn { get; set; }

	/// <summary>
	/// パーティ名
	/// </summary>
	[ProtoMember(2)]
	public string PartyName { get; set; }

	public UpdatePartyNameReq() : base(ProtocolID.UpdatePartyName) {}
}
