/*
 * Protobuf contract holding remaining and maximum fuel as shorts, along with a fuel timestamp.
 */
using System;
using ProtoBuf;

[ProtoContract]
public class FuelData
{
    [ProtoMember(2)]
    public short RestFuel { get; set; }

    [ProtoMember(3)]
    public short MaxFuel { get; set; }

    [ProtoMember(4)]
    public DateTime FuelDate { get; set; }
}
