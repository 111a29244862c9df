using System;
using ProtoBuf;
using System.Collections.Generic;

/// <summary>
/// デイリー詳細データ
/// </summary>
[ProtoContract]
public class DailyMissionData
{
	/// <summary>
	/// レアジャンル 未定 0
	/// </summary>
	[ProtoMember( 1 )]
	public System.Byte Genre { get; set; }

	/// <summary>
	/// デイリーミッションのID
	/// </summary>
	[ProtoMember( 2 )]
	public System.Byte DailyId { get; set; }

	/// <summary>
	/// 実行中のミッション
	/// </summary>
	[ProtoMember( 3 )]
	public System.Int32 EpisodeId { get; set; }

	/// <summary>
	/// 現在のステージ提督ランク（流れたランク） 0:清掃以下 1:嗜み 2:勇士 3:練達 4:海将（海将補以上）
	/// </summary>
	[ProtoMember( 4 )]
	public System.Collections.Generic.List<System.Byte> Rank { get; set; }

	/// <summary>
	/// 任務クリアフラグ 1難易度-1〜n（存在しうる）難易度, 0:1難易度〜4:5難易度
	/// </summary>
	[ProtoMember( 5 )]
	public System.Collections.Generic.List<System.Boolean> ClearState { get; set; }

	/// <summary>
	/// 1：オープン　2：公開　3：終了
	/// </summary>
	[ProtoMember( 6 )]
	public System.Byte State { get; set; }

	/// <summary>
	/// 終了日時
	/// </summary>
	[ProtoMember( 7 )]
	public System.DateTime EndDate { get; set; }

	/// <summary>
	/// 燃料消費量
	/// </summary>
	[ProtoMember( 8 )]
	public System.Collections.Generic.List<System.Int16> NeedFuel { get; set; }

	/// <summary>
	/// 全任務クリア報酬　0未回収　1回収済
	/// </summary>
	[ProtoMember( 9 )]
	public System.Boolean AllClearRewardFlag { get; set; }

	/// <summary>
	/// 全任務Sクリア報酬　0未回収　1回収済
	/// </summary>
	[ProtoMember( 10 )]
	public System.Boolean AllSRankClearRewardFlag { get; set; }

	/// <summary>
	/// ゲームマスターバフから生成されたデイリー恒常バフ
	/// </summary>
	[ProtoMember( 11 )]
	public System.Collections.Generic.List<GMBuffDiffList> GMBuffDiffList { get; set; }

}
