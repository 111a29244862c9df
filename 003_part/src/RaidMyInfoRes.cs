using System;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// Reply with the player's event points, invite timer, joined raids and shop state.
/// </summary>
[ProtoContract]
public class RaidMyInfoRes : Protocol
{
	/// <summary>
	/// イベントポイント
	/// </summary>
	[ProtoMember(1)]
	public int EventPoint { get; set; }

	/// <summary>
	/// 次の誘い時刻
	/// </summary>
	[ProtoMember(2)]
	public DateTime NextInviteTime { get; set; }

	/// <summary>
	/// 素材集め中のレイド
	/// </summary>
	[ProtoMember(3)]
	public List<long> JoinRaidSN { get; set; }

	/// <summary>
	/// ショップは開いているか
	/// </summary>
	[ProtoMember(4)]
	public bool ShopOpen { get; set; }

	/// <summary>
	/// Shares the RaidMyInfoReq id with the request.
	/// </summary>
	public RaidMyInfoRes() : base(ProtocolID.RaidMyInfo) {}
}
