/*
 * Protobuf contract for three training positions, where each position has a unit serial in UnitSn1
 * to UnitSn3 and its experience in UnitExp1 to UnitExp3 at a tag three higher.
 */
using ProtoBuf;

[ProtoContract]
public class TrainingData
{

    [ProtoMember(2)]
    public long UnitSn1 { get; set; }

    [ProtoMember(3)]
    public long UnitSn2 { get; set; }

    [ProtoMember(4)]
    public long UnitSn3 { get; set; }

    [ProtoMember(5)]
    public int UnitExp1 { get; set; }

    [ProtoMember(6)]
    public int UnitExp2 { get; set; }

    [ProtoMember(7)]
    public int UnitExp3 { get; set; }
}
