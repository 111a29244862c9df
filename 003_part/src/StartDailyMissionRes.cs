using System;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// Reply at daily mission start with buffs, fuel state and the new episode serial.
/// </summary>
[ProtoContract]
public class StartDailyMissionRes : Protocol
{
	/// <summary>
	/// 使用バフIDリスト
	/// </summary>
	[ProtoMember(1)]
	public List<int> EventBuffIds { get; set; }

	/// <summary>
	/// かがり火
	/// </summary>
	[ProtoMember(2)]
	public ItemSlotData Item { get; set; }

	/// <summary>
	/// 現在の燃料数
	/// </summary>
	[ProtoMember(3)]
	public short RestFuel { get; set; }

	/// <summary>
	/// 次回を燃料回復予定日
	/// </summary>
	[ProtoMember(4)]
	public DateTime NextCharge { get; set; }

	/// <summary>
	/// エピソードSN
	/// </summary>
	[ProtoMember(5)]
	public long EpisodeSn { get; set; }

	/// <summary>
	/// Event buffs granted by the server for this run.
	/// </summary>
	[ProtoMember(6)]
	public List<GMEventBuffData> GMBuffList { get; set; }

	/// <summary>
	/// Shares the StartDailyMissionReq id with the request.
	/// </summary>
	public StartDailyMissionRes() : base(ProtocolID.StartDailyMission) {}
}
