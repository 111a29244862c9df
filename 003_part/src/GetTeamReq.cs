/*
 * Request for teams by serial number; an empty list and a null list both put no tag-1 entries on
 * the wire.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class GetTeamReq : Protocol
{
	/// <summary>
	/// チームSN一覧（空リストで所有全情報取得）
	/// </summary>
	[ProtoMember(1)]
	public List<long> TeamSnList { get; set; }

	public GetTeamReq() : base(ProtocolID.GetTeam) {}
}
