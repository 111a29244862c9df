/*
 * Protobuf contract for extra slot counts for units, parts, training and items, each stored as a
 * short.
 */
using ProtoBuf;

[ProtoContract]
public class SlotExtensionData
{
    [ProtoMember(2)]
    public short UnitExSlot { get; set; }

    [ProtoMember(3)]
    public short PartsExSlot { get; set; }

    [ProtoMember(4)]
    public short TrainingExSlot { get; set; }

    [ProtoMember(5)]
    public short ItemExSlot { get; set; }
}
