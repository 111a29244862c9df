using ProtoBuf;

/// <summary>
/// Request to start a daily mission with a chosen episode, difficulty, friend and party.
/// </summary>
[ProtoContract]
public class StartDailyMissionReq : Protocol
{
	/// <summary>
	/// デイリーミッション番号 （MissionID ※月毎に１～５）
	/// </summary>
	[ProtoMember(1)]
	public byte DailyId { get; set; }

	/// <summary>
	/// エピソード番号
	/// </summary>
	[ProtoMember(2)]
	public int EpisodeId { get; set; }

	/// <summary>
	/// Difficulty is a short here but a byte in StartRaidMissionReq.
	/// </summary>
	[ProtoMember(3)]
	public short Difficulty { get; set; }

	/// <summary>
	/// フレンドユーザー番号（マルチプレイ時、0でマルチシングル）
	/// </summary>
	[ProtoMember(4)]
	public long FriendSuid { get; set; }

	/// <summary>
	/// 出陣パーティ番号
	/// </summary>
	[ProtoMember(5)]
	public byte PartyNo { get; set; }

	/// <summary>
	/// Routed by the StartDailyMissionReq id.
	/// </summary>
	public StartDailyMissionReq() : base(ProtocolID.StartDailyMission) {}
}
