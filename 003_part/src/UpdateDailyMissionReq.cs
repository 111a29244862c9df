using System;
using ProtoBuf;
using System.Collections.Generic;

/// <summary>
/// デイリークエスト更新リクエスト
/// </summary>
[ProtoContract]
public class UpdateDailyMissionReq : UpdateMissionReq 
{
	/// <summary>
	/// Fields 2 to 4 are left out here because the base UpdateMissionReq may hold them, and a
	/// subclass reusing one would clash with it.
	/// </summary>
	public UpdateDailyMissionReq()
		: base(ProtocolID.UpdateDailyMission)
    { }

	/// <summary>
	/// デイリーミッションのID
	/// </summary>
	[ProtoMember( 1 )]
	public System.Byte DailyId { get; set; }
	/// <summary>
	/// リザルトで取得したドロップオブジェクトのリスト
	/// </summary>
	[ProtoMember( 5 )]
	public System.Collections.Generic.List<System.Int64> DropSns { get; set; }

	/// <summary>
	/// プレイヤーが使用したチーム構成リスト（2つ）
	/// </summary>
	[ProtoMember( 6 )]
	public System.Collections.Generic.List<TeamData> Teams { get; set; }

	/// <summary>
	/// ボーナスクエストSNリスト
	/// </summary>
	[ProtoMember( 7 )]
	public System.Collections.Generic.List<System.Int32> BonusSns { get; set; }

	/// <summary>
	/// フレンドユーザー使用チーム構成リスト（2つ）
	/// </summary>
	[ProtoMember( 8 )]
	public System.Collections.Generic.List<BattleFriendDetailData> FriendTeams { get; set; }

	/// <summary>
	/// デイリー用 プレイ時間
	/// </summary>
	[ProtoMember( 9 )]
	public System.Int32 PlayTime { get; set; }

	/// <summary>
	/// 貢献ランキング用.各チームが与えた被ダメージ.
	/// </summary>
	[ProtoMember( 10 )]
	public System.Collections.Generic.List<TeamResultData> EpisodeResult { get; set; }

}
