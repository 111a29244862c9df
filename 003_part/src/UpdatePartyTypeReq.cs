/*
 * Request with a byte party type and three serial numbers: the party before and after the change
 * and a friend team, in tags 1 to 4.
 */
using ProtoBuf;

[ProtoContract]
public class UpdatePartyTypeReq : Protocol
{
	/// <summary>
	/// パーティ番号
	/// </summary>
	[ProtoMember(1)]
	public byte PartyType { get; set; }

	[ProtoMember(2)]
	public long beforePartySn { get; set; }

	/// <summary>
	/// 変更後っぽいパーティ
	/// </summary>
	[ProtoMember(3)]
	public long PartySn { get; set; }

	[ProtoMember(4)]
	public long friendTeamSn { get; set; }

	public UpdatePartyTypeReq() : base(ProtocolID.UpdatePartyType) {}
}
