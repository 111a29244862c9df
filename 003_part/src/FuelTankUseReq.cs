/*
 * Asks to use Count items from the inventory entry identified by InventorySn.
 */
using ProtoBuf;

[ProtoContract]
public class FuelTankUseReq : Protocol
{
	public FuelTankUseReq() : base(ProtocolID.FuelTankUse) {}

    [ProtoMember(1)]
   	public long InventorySn { get; set; }

    [ProtoMember(2)]
   	public int Count { get; set; }

}
