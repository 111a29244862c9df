/*
 * Protobuf contract for five item slots, where ItemSlot1 to ItemSlot5 hold int values and
 * ItemSlotState1 to ItemSlotState5 hold matching states.
 */
using ProtoBuf;

[ProtoContract]
public class ItemSlotData
{
    [ProtoMember(2)]
    public int ItemSlot1 { get; set; }

    [ProtoMember(3)]
    public int ItemSlot2 { get; set; }
    
    [ProtoMember(4)]
    public int ItemSlot3 { get; set; }

    [ProtoMember(5)]
    public int ItemSlot4 { get; set; }

    [ProtoMember(6)]
    public int ItemSlot5 { get; set; }

    /// <summary>
    /// The states use tags 7 to 11, so slot N's state sits at tag N plus 6: slot 1 is at tag 7 and
    /// slot 5 at tag 11.
    /// </summary>
    [ProtoMember(7)]
    public ItemSlotState ItemSlotState1 { get; set; }

    [ProtoMember(8)]
    public ItemSlotState ItemSlotState2 { get; set; }
    
    [ProtoMember(9)]
    public ItemSlotState ItemSlotState3 { get; set; }

    [ProtoMember(10)]
    public ItemSlotState ItemSlotState4 { get; set; }

    [ProtoMember(11)]
    public ItemSlotState ItemSlotState5 { get; set; }
}
