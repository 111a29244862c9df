/*
 * Request under the UnitRecruitPaid ID that sends one int GatyaId.
 */
using ProtoBuf;

[ProtoContract]
public class UnitRecruitPaidReq : Protocol
{
	public UnitRecruitPaidReq() : base(ProtocolID.UnitRecruitPaid) {}

    [ProtoMember(1)]
   	public int GatyaId { get; set; }

}
