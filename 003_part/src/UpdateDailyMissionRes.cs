using System;
using ProtoBuf;
using System.Collections.Generic;

/// <summary>
/// デイリークエスト更新レスポンス
/// </summary>
[ProtoContract]
public class UpdateDailyMissionRes : UpdateMissionRes 
{
	/// <summary>
	/// Tags 1 to 17 here sit beside the base UpdateMissionRes contract, so a new field must take a
	/// number neither of them uses. Rank 0 is a valid reply value, not a missing field. RestFuel,
	/// MaxFuel, UnitSlot and PartsSlot are Int16, so each is capped at 32767.
	/// </summary>
	public UpdateDailyMissionRes()
		: base(ProtocolID.UpdateDailyMission)
	{ }

	/// <summary>
	/// デイリーミッション詳細
	/// </summary>
	[ProtoMember( 1 )]
	public System.Collections.Generic.List<DailyMissionData> DailyMissionList { get; set; }

	/// <summary>
	/// ドロップオブジェクト要確認フラグ(1以上のエンドロールコード)
	/// </summary>
	[ProtoMember( 2 )]
	public System.Boolean DropObjectToCheck { get; set; }

	/// <summary>
	/// 獲得アイテム詳細リスト
	/// </summary>
	[ProtoMember( 3 )]
	public System.Collections.Generic.List<ResultGainItem> ResultGainItem { get; set; }

	/// <summary>
	/// リザルトにて表示するプレイヤー詳細
	/// </summary>
	[ProtoMember( 4 )]
	public ResultPlayer ResultPlayerData { get; set; }

	/// <summary>
	/// リザルトにて表示する経験値獲得ユニット詳細
	/// </summary>
	[ProtoMember( 5 )]
	public System.Collections.Generic.List<ResultUnit> ResultUnits { get; set; }

	/// <summary>
	/// 経験値アップ発生
	/// </summary>
	[ProtoMember( 6 )]
	public System.Int32 CharacterExpUp { get; set; }

	/// <summary>
	/// プレイヤー経験値アップ
	/// </summary>
	[ProtoMember( 7 )]
	public System.Int32 PlayerExpUp { get; set; }

	/// <summary>
	/// 資源アップ発生
	/// </summary>
	[ProtoMember( 8 )]
	public System.Int32 MaterialUp { get; set; }

	/// <summary>
	/// マテリアルフィーバー
	/// </summary>
	[ProtoMember( 9 )]
	public System.Boolean OccurMaterialFever { get; set; }

	/// <summary>
	/// マテリアル増加量
	/// </summary>
	[ProtoMember( 10 )]
	public System.Int32 GainMaterial { get; set; }

	/// <summary>
	/// 残り燃料
	/// </summary>
	[ProtoMember( 11 )]
	public System.Int16 RestFuel { get; set; }

	/// <summary>
	/// 最大燃料
	/// </summary>
	[ProtoMember( 12 )]
	public System.Int16 MaxFuel { get; set; }

	/// <summary>
	/// 次回燃料追加時間
	/// </summary>
	[ProtoMember( 13 )]
	public System.DateTime NextCharge { get; set; }

	/// <summary>
	/// ユニットスロット数
	/// </summary>
	[ProtoMember( 14 )]
	public System.Int16 UnitSlot { get; set; }

	/// <summary>
	/// パーツスロット数
	/// </summary>
	[ProtoMember( 15 )]
	public System.Int16 PartsSlot { get; set; }

	/// <summary>
	/// 獲得報酬オブジェクトリスト
	/// </summary>
	[ProtoMember( 16 )]
	public System.Collections.Generic.List<RewardObjectData> RewardObject { get; set; }

	/// <summary>
	/// サーバーが返した提督ランク
	/// 0の場合サーバーがそのクエストに対応していないか
	/// str_rankに対応する値がcharacter.xlsmのmasterKeyにないことを意味します。
	/// </summary>
	[ProtoMember( 17 )]
	public System.Byte Rank { get; set; }

}
