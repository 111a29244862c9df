using ProtoBuf;

/// <summary>
/// Request to start a raid mission; tags begin at 2, and those numbers must stay fixed on the wire.
/// </summary>
[ProtoContract]
public class StartRaidMissionReq : Protocol
{
	/// <summary>
	/// レイドミッションSN
	/// </summary>
	[ProtoMember(2)]
	public long RaidMissionSn { get; set; }

	/// <summary>
	/// エピソード番号
	/// </summary>
	[ProtoMember(3)]
	public int EpisodeId { get; set; }

	/// <summary>
	/// Difficulty as a byte, unlike the short in StartDailyMissionReq.
	/// </summary>
	[ProtoMember(4)]
	public byte Difficulty { get; set; }

	/// <summary>
	/// フレンドユーザー番号（マルチプレイ時、0でマルチシングル）
	/// </summary>
	[ProtoMember(5)]
	public long FriendSuid { get; set; }

	/// <summary>
	/// 出陣パーティ番号
	/// </summary>
	[ProtoMember(6)]
	public byte PartyNo { get; set; }
	/// <summary>
	/// Routed by the StartRaidMissionReq id.
	/// </summary>
	public StartRaidMissionReq() : base(ProtocolID.StartRaidMission) {}
}
