using System;
using ProtoBuf;

/// <summary>
/// レイドミッション更新レスポンス
/// </summary>
[ProtoContract]
public class UpdateRaidMissionRes : UpdateStoryMissionRes 
{
	/// <summary>
	/// The fields here use tags 1 to 4, which must not clash with the tags in the base
	/// UpdateStoryMissionRes. AttackHP and RemainHP are Int32.
	/// </summary>
	public UpdateRaidMissionRes()
		: base(ProtocolID.UpdateRaidMission)
	{ }

	/// <summary>
	/// 今回与えたダメージ
	/// </summary>
	[ProtoMember( 1 )]
	public System.Int32 AttackHP { get; set; }
	/// <summary>
	/// 残りHP
	/// </summary>
	[ProtoMember( 2 )]
	public System.Int32 RemainHP { get; set; }
	/// <summary>
	/// 獲得ポイント
	/// </summary>
	[ProtoMember( 3 )]
	public System.Int32 GetPoint { get; set; }
	/// <summary>
	/// クリアflag
	/// </summary>
	[ProtoMember( 4 )]
	public System.Boolean Clear { get; set; }
}
