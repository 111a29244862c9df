/*
 * Protobuf contract linking a slot number to a unit serial and its experience.
 */
using ProtoBuf;

[ProtoContract]
public class TrainingUnitData
{

    [ProtoMember(1)]
    public byte SlotNumber { get; set; }

    [ProtoMember(2)]
    public long UnitSn { get; set; }

    [ProtoMember(3)]
    public int UnitExp { get; set; }
}
