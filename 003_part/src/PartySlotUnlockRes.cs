using ProtoBuf;

/// <summary>
/// Reply with paid and free balances after the unlock and the updated party.
/// </summary>
[ProtoContract]
public class PartySlotUnlockRes : Protocol
{
	/// <summary>
	/// 所持タマハガネ
	/// </summary>
	[ProtoMember(1)]
	public int CurrentPaidTamahagane { get; set; }

	/// <summary>
	/// 所持無料タマハガネ
	/// </summary>
	[ProtoMember(2)]
	public int CurrentFreeTamahagane { get; set; }

	/// <summary>
	/// スロット番号
	/// </summary>
	[ProtoMember(3)]
	public byte SlotNumber { get; set; }

	/// <summary>
	/// アンロック後のパーティ情報
	/// </summary>
	[ProtoMember(4)]
	public PartyData Party { get; set; }

	/// <summary>
	/// Shares the PartySlotUnlockReq id with the request.
	/// </summary>
	public PartySlotUnlockRes() : base(ProtocolID.PartySlotUnlock) {}
}
