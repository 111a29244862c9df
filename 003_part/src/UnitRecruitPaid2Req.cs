/*
 * Request for a paid recruit draw that names the gatya id and the PaymentType; the response
 * reports the units gained and the new currency totals.
 */
using ProtoBuf;

[ProtoContract]
public class UnitRecruitPaid2Req : Protocol
{
	/// <summary>
	/// ガチャ番号（EN_DATABASE.gatya_pool.gatya_id）
	/// </summary>
	[ProtoMember(1)]
	public int GatyaId { get; set; }

	/// <summary>
	/// 支払タイプ（0:タマハガネ 1:箱） 
	/// </summary>
	[ProtoMember(2)]
	public PaymentType PaymentType { get; set; }

	public UnitRecruitPaid2Req() : base(ProtocolID.UnitRecruitPaid2) { }
}
