/*
 * Returns the units obtained and the current totals: unit slot, paid and free Tamahagane, FP,
 * Gatya tickets and fame.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class UnitRecruitPaidRes : Protocol
{
	public UnitRecruitPaidRes() : base(ProtocolID.UnitRecruitPaid) {}
    [ProtoMember(1)]
   	public List<UnitData> GetUnits { get; set; }

    /// <summary>
    /// Tags 2 and 3 are not used; CurrentUnitSlot is a short, so its maximum is 32767.
    /// </summary>
    [ProtoMember(4)]
   	public short CurrentUnitSlot { get; set; }

    [ProtoMember(5)]
   	public int CurrentPaidTamahagane { get; set; }

    [ProtoMember(6)]
   	public int CurrentFreeTamahagane { get; set; }

    [ProtoMember(7)]
   	public int CurrentFP { get; set; }

    [ProtoMember(8)]
   	public int CurrentGatyaTicket { get; set; }

    [ProtoMember(9)]
   	public int CurrentFame { get; set; }

}
