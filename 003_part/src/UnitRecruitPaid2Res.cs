using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// Reply to a paid draw: units gained plus every balance and ticket count after paying, so the
/// client can replace its totals.
/// </summary>
[ProtoContract]
public class UnitRecruitPaid2Res : Protocol
{
	/// <summary>
	/// ガチャの結果、入手したユニット
	/// </summary>
	[ProtoMember(1)]
	public List<UnitData> GetUnits { get; set; }

	/// <summary>
	/// 所持タマハガネ（有料)
	/// </summary>
	[ProtoMember(2)]
	public int CurrentPaidTamahagane { get; set; }

	/// <summary>
	/// 所持無料タマハガネ
	/// </summary>
	[ProtoMember(3)]
	public int CurrentFreeTamahagane { get; set; }

	/// <summary>
	/// 所持氏族力
	/// </summary>
	[ProtoMember(4)]
	public int CurrentFP { get; set; }

	/// <summary>
	/// 所有ガチャチケット記録
	/// </summary>
	[ProtoMember(5)]
	public int CurrentGatyaTicket { get; set; }

	/// <summary>
	/// 所有ゴールドチケット記録
	/// </summary>
	[ProtoMember(6)]
	public int CurrentSSRGatyaTicket { get; set; }

	/// <summary>
	/// 所持名声
	/// </summary>
	[ProtoMember(7)]
	public int CurrentFame { get; set; }

	/// <summary>
	/// ＳＳＲ累計枚数
	/// </summary>
	[ProtoMember(8)]
	public byte SSRCount { get; set; }

	/// <summary>
	/// 購入回数
	/// </summary>
	[ProtoMember(9)]
	public int BuyCount { get; set; }

	/// <summary>
	/// ガチャID
	/// </summary>
	[ProtoMember(10)]
	public int GatyaId { get; set; }

	/// <summary>
	/// ガチャマスターの更新フラグ
	/// </summary>
	[ProtoMember(11)]
	public bool GatyaUpdateFlag { get; set; }

	/// <summary>
	/// Shares the UnitRecruitPaid2Req id with the request.
	/// </summary>
	public UnitRecruitPaid2Res() : base(ProtocolID.UnitRecruitPaid2) { }
}
