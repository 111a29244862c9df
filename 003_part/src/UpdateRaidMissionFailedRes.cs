using System;
using ProtoBuf;

/// <summary>
/// レイドミッション失敗更新レスポンス
/// </summary>
[ProtoContract]
public class UpdateRaidMissionFailedRes : UpdateMissionFailedRes 
{
	/// <summary>
	/// Here the raid fields take tags 1 to 4, so they must not clash with the tags the base
	/// UpdateMissionFailedRes uses.
	/// </summary>
	public UpdateRaidMissionFailedRes()
		: base(ProtocolID.UpdateRaidMissionFailed)
	{ }

	/// <summary>
	/// This overload lets a derived failure reply carry a different ProtocolID while keeping these
	/// raid fields.
	/// </summary>
	public UpdateRaidMissionFailedRes(ProtocolID protocolId)
		: base(protocolId)
	{ }

	/// <summary>
	/// 討伐で与えたダメージ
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
