using ProtoBuf;

/// <summary>
/// Paid recruit request, ID 708, naming the GatyaId.
/// </summary>
[ProtoContract]
public class UnitRecruitPaidReq : Protocol
{
	public UnitRecruitPaidReq() : base((ProtocolID)708) {}

    [ProtoMember(1)]
   	public int GatyaId { get; set; }

}
