using System;
using ProtoBuf;

/// <summary>
/// ガチャ有償石解放レスポンス
/// </summary>
[ProtoContract]
public class UnitRecruitPaidUnlockRes : Protocol 
{
	/// <summary>
	/// RemainedCount is a Byte, so the remaining purchase count sent back can only be 0 to 255.
	/// </summary>
	public UnitRecruitPaidUnlockRes()
		: base(ProtocolID.UnitRecruitPaidUnlock)
	{ }

	/// <summary>
	/// ガチャフラグ（4個）
	/// </summary>
	[ProtoMember( 1 )]
	public GatyaUnlockFlag UnlockFlag { get; set; }
	/// <summary>
	/// ガチャ残り購入数
	/// </summary>
	[ProtoMember( 2 )]
	public System.Byte RemainedCount { get; set; }

}
