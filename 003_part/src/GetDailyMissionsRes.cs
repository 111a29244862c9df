/*
 * Response pairing the server date in tag 1 with the daily mission list and unlock settings in
 * tags 2 and 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class GetDailyMissionsRes : Protocol
{
	/// <summary>
	/// サーバーPC日付
	/// </summary>
	[ProtoMember(1)]
	public DateTime CurrentDate { get; set; }

	[ProtoMember(2)]
	public List<DailyMissionData> Missions { get; set; }

	[ProtoMember(3)]
	public List<UnlockSetting> Unlocks { get; set; }

	public GetDailyMissionsRes() : base(ProtocolID.GetDailyMissions) {}
}
