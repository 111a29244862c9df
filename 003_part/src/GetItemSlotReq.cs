/*
 * Requests the item slot of one party, identified by a byte PartyNo.
 */
using ProtoBuf;
using System;

[ProtoContract]
public class GetItemSlotReq : Protocol
{
	public GetItemSlotReq() : base(ProtocolID.GetItemSlot) {}

    [ProtoMember(1)]
   	public Byte PartyNo { get; set; }

}
