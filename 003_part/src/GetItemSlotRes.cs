/*
 * Response that carries one ItemSlotData on tag 1.
 */
using ProtoBuf;

[ProtoContract]
public class GetItemSlotRes : Protocol
{
	public GetItemSlotRes() : base(ProtocolID.GetItemSlot) {}
    [ProtoMember(1)]
   	public ItemSlotData ItemSlot { get; set; }

}
