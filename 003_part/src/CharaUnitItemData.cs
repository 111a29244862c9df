/*
 * Item slot update pair on ProtocolID.ItemSlotUpdate: the request carries one ItemSlotData plus a
 * party number byte, and the response has no fields of its own.
 */
using ProtoBuf;

[ProtoContract]
public class ItemSlotUpdateReq : Protocol
{
	public ItemSlotUpdateReq()
		: base(ProtocolID.ItemSlotUpdate)
	{
	}

	[ProtoMember(1)]
	public ItemSlotData ItemSlot { get; set; }

	[ProtoMember(2)]
	public byte PartyNo { get; set; }
}

[ProtoContract]
public class ItemSlotUpdateRes : Protocol
{
	public ItemSlotUpdateRes()
		: base(ProtocolID.ItemSlotUpdate)
	{
	}
}
