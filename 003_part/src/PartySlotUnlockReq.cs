/*
 * Request naming a party slot by a byte number, so its values range from 0 to 255.
 */
using ProtoBuf;

[ProtoContract]
public class PartySlotUnlockReq : Protocol
{
	/// <summary>
	/// スロット番号
	/// </summary>
	[ProtoMember(1)]
	public byte SlotNumber { get; set; }

	public PartySlotUnlockReq() : base(ProtocolID.PartySlotUnlock) {}
}
