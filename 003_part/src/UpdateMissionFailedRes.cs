/*
 * Returns fuel state after a mission failure: rest and max fuel as Int16 values, and the next
 * charge time.
 */
using ProtoBuf;
using System;

[ProtoContract]
[ProtoInclude(14112, typeof(UpdateRaidMissionFailedRes))]
public class UpdateMissionFailedRes : Protocol
{
    public UpdateMissionFailedRes() : base(ProtocolID.UpdateMissionFailed) {}
	/// <summary>
	/// Lets the subclass included under tag 14112 pass its own ProtocolID.
	/// </summary>
	public UpdateMissionFailedRes(ProtocolID protocolID) : base(protocolID) {}
    [ProtoMember(1)]
   	public Int16 RestFuel { get; set; }

    [ProtoMember(2)]
   	public Int16 MaxFuel { get; set; }

    [ProtoMember(3)]
   	public DateTime NextCharge { get; set; }

}
