/*
 * Response returning the raid mission list with the server date; its members use tags 3 and 4,
 * leaving 1 and 2 unassigned in this class.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class GetRaidMissionsRes : Protocol
{
	/// <summary>
	/// レイドミッション情報一覧
	/// </summary>
	[ProtoMember(3)]
	public List<RaidMissionListData> RaidMissionList { get; set; }

	/// <summary>
	/// サーバーPC日付
	/// </summary>
	[ProtoMember(4)]
	public DateTime CurrentDate { get; set; }

	public GetRaidMissionsRes() : base(ProtocolID.GetRaidMissions) {}
}
