/*
 * Reply to GetFuelReq with current and maximum fuel, the next natural recovery time, the count of
 * recovery items held and the recovery interval.
 */
using System;
using ProtoBuf;

[ProtoContract]
public class GetFuelRes : Protocol
{
    [ProtoMember(1)]
    public short RestFuel { get; set; }                     // 現在のfuel

    [ProtoMember(2)]
    public short MaxFuel { get; set; }                      // 最大fuel

    [ProtoMember(3)]
    public DateTime NextCharge { get; set; }            // 次の自然回復

    [ProtoMember(4)]
    public int FuelTankCount { get; set; }  	    // 回復アイテムを保有する数

    /// <summary>
    /// Because the interval is a byte, it cannot exceed 255 minutes.
    /// </summary>
    [ProtoMember(5)]
    public byte FuelChargeMinute { get; set; }  // 自然回復時間

    public GetFuelRes()
        : base(ProtocolID.GetFuel)
    {

    }
}
