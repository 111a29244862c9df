/*
 * Protobuf contract for int counts of material, fame, Fp, paid and free Tamahagane, GatyaTicket,
 * SSRGatyaTicket and event points.
 */
using ProtoBuf;

[ProtoContract]
public class PropertyData
{
    [ProtoMember(2)]
    public int Material { get; set; }

    [ProtoMember(3)]
    public int Fame { get; set; }

    [ProtoMember(4)]
    public int Fp { get; set; }

    [ProtoMember(5)]
    public int PaidTamahagane { get; set; }

    [ProtoMember(6)]
    public int FreeTamahagane { get; set; }

    [ProtoMember(7)]
    public int GatyaTicket { get; set; }

    [ProtoMember(8)]
    public int SSRGatyaTicket { get; set; }

    [ProtoMember(9)]
    public int EventPoint { get; set; }
}
