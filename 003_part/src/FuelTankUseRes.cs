/*
 * Returns FuelData, a NextCharge time and the remaining fuel-tank InventoryData; that last field
 * uses tag 6, directly after tag 2.
 */
using ProtoBuf;
using System;

[ProtoContract]
public class FuelTankUseRes : Protocol
{
	public FuelTankUseRes() : base(ProtocolID.FuelTankUse) {}
    [ProtoMember(1)]
   	public FuelData Fuel { get; set; }

    [ProtoMember(2)]
   	public DateTime NextCharge { get; set; }

    [ProtoMember(6)]
   	public InventoryData RemainFuelTank { get; set; }

}
