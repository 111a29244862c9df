using System;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// Reply at raid start with fuel and buffs, ghosts, join and notice serials, targets, shared HP and
/// the discoverer's chat.
/// </summary>
[ProtoContract]
public class StartRaidMissionRes : Protocol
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
	/// レイドゴーストリスト
	/// </summary>
	[ProtoMember(5)]
	public List<long> RaidGhost { get; set; }

	/// <summary>
	/// ミッション募集SN
	/// </summary>
	[ProtoMember(6)]
	public long raidMissionJoinSn { get; set; }

	/// <summary>
	/// 最新の告知SN
	/// </summary>
	[ProtoMember(7)]
	public long raidNoticeSn { get; set; }

	/// <summary>
	/// ターゲット型判定敵リスト
	/// </summary>
	[ProtoMember(8)]
	public List<RaidMissionEnemyData> TargetEnemyList { get; set; }

	/// <summary>
	/// 現在HP
	/// </summary>
	[ProtoMember(9)]
	public int HpCur { get; set; }

	/// <summary>
	/// HP同期フラグ
	/// </summary>
	[ProtoMember(10)]
	public byte HpSyncFlag { get; set; }

	/// <summary>
	/// エピソードSN
	/// </summary>
	[ProtoMember(11)]
	public long EpisodeSn { get; set; }

	/// <summary>
	/// 発見者のチャット
	/// </summary>
	[ProtoMember(12)]
	public RaidMissionChat DiscovererChat { get; set; }

	/// <summary>
	/// 発見者のユーザー名
	/// </summary>
	[ProtoMember(13)]
	public string DiscovererName { get; set; }

	/// <summary>
	/// Event buffs granted by the server for this raid run.
	/// </summary>
	[ProtoMember(14)]
	public List<GMEventBuffData> GMBuffList { get; set; }

	/// <summary>
	/// Shares the StartRaidMissionReq id with the request.
	/// </summary>
	public StartRaidMissionRes() : base(ProtocolID.StartRaidMission) {}
}
