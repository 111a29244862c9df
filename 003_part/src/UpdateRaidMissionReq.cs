using System;
using ProtoBuf;
using System.Collections.Generic;

/// <summary>
/// レイドミッション更新リクエスト
/// </summary>
[ProtoContract]
public class UpdateRaidMissionReq : UpdateStoryMissionReq 
{
	/// <summary>
	/// The fields here use tags 1 to 3, so the base UpdateStoryMissionReq must not use them too.
	/// TargetDamage is a map from TargetId to Damage.
	/// </summary>
	public UpdateRaidMissionReq()
		: base(ProtocolID.UpdateRaidMission)
    { }

	/// <summary>
	/// レイドSN
	/// クリア時は0
	/// </summary>
	[ProtoMember( 1 )]
	public System.Int64 RaidMissionSn { get; set; }
	/// <summary>
	/// レイド参加SN
	/// </summary>
	[ProtoMember( 2 )]
	public System.Int64 RaidJoinSn { get; set; }
	/// <summary>
	/// プレイヤーから勝利したターゲットの討伐ダメージ加算を行うint値
	/// Dictionary&lt;TargetId, Damage&gt;
	/// </summary>
	[ProtoMember( 3 )]
	public Dictionary<System.Int32, System.Int32> TargetDamage { get; set; }
}
