/*
 * Response returning teams plus unit and parts lists in tags 1 to 3; a list with no items on the
 * wire stays null after deserialization.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class GetTeamRes : Protocol
{
	/// <summary>
	/// チーム情報一覧
	/// </summary>
	[ProtoMember(1)]
	public List<TeamData> TeamList { get; set; }

	/// <summary>
	/// ユニット情報一覧
	/// </summary>
	[ProtoMember(2)]
	public List<UnitData> Units { get; set; }

	[ProtoMember(3)]
	public List<PartsData> PartsList { get; set; }

	public GetTeamRes() : base(ProtocolID.GetTeam) {}
}
