using System;
using ProtoBuf;
using System.Collections.Generic;

/// <summary>
/// レイドミッション失敗更新リクエスト
/// </summary>
[ProtoContract]
public class UpdateRaidMissionFailedReq : UpdateMissionFailedReq 
{
	/// <summary>
	/// Tags start at 5 here, leaving the base UpdateMissionFailedReq its own field numbers below
	/// that.
	/// </summary>
	public UpdateRaidMissionFailedReq()
		: base(ProtocolID.UpdateRaidMissionFailed)
    { }

	/// <summary>
	/// This overload lets a derived failure request send a different ProtocolID while keeping these
	/// raid fields.
	/// </summary>
	public UpdateRaidMissionFailedReq(ProtocolID protocolId)
		: base(protocolId)
	{ }

	/// <summary>
	/// レイドSN
	/// クリア時は0
	/// </summary>
	[ProtoMember( 5 )]
	public System.Int64 RaidMissionSn { get; set; }
	/// <summary>
	/// レイド参加SN
	/// </summary>
	[ProtoMember( 6 )]
	public System.Int64 RaidJoinSn { get; set; }
	/// <summary>
	/// プレイヤーから勝利したターゲットの討伐ダメージ加算を行うint値
	/// Dictionary&lt;TargetId, Damage&gt;
	/// </summary>
	[ProtoMember( 7 )]
	public Dictionary<System.Int32, System.Int32> TargetDamage { get; set; }
}
