using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// Reply with draw unlock settings and the unlock, open and visibility flag lists.
/// </summary>
[ProtoContract]
public class GetGatyaSetting2Res : Protocol
{
	/// <summary>
	/// アンロック情報
	/// </summary>
	[ProtoMember(1)]
	public UnlockSetting UnlockSetting { get; set; }

	/// <summary>
	/// アンロックフラグ
	/// </summary>
	[ProtoMember(2)]
	public List<GatyaUnlockFlag> UnlockFlag { get; set; }

	/// <summary>
	/// 公開フラグ
	/// </summary>
	[ProtoMember(3)]
	public List<GatyaUnlockFlag> OpenFlag { get; set; }

	/// <summary>
	/// 可視フラグ
	/// </summary>
	[ProtoMember(4)]
	public List<GatyaUnlockFlag> EventFlag { get; set; }

	/// <summary>
	/// Shares the GetGatyaSetting2Req id with the request.
	/// </summary>
	public GetGatyaSetting2Res() : base(ProtocolID.GetGatyaSetting2) { }
}
