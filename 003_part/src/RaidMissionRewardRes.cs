/*
 * Response with the event points gained this time, the running total and the reward objects under
 * tags 1 to 3; GetEventPoint is a property name, not a method.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class RaidMissionRewardRes : Protocol
{
	/// <summary>
	/// 今回獲得イベントポイント
	/// </summary>
	[ProtoMember(1)]
	public int GetEventPoint { get; set; }

	/// <summary>
	/// 今回獲得トータルイベントポイント
	/// </summary>
	[ProtoMember(2)]
	public int TotalEventPoint { get; set; }
	[ProtoMember(3)]
	public List<RewardObjectData> RewardItems { get; set; }

	public RaidMissionRewardRes() : base(ProtocolID.RaidMissionReward) {}
}
