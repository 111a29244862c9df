using ProtoBuf;

/// <summary>
/// ガチャ有償石解放リクエスト
/// </summary>
[ProtoContract]
public class UnitRecruitPaidUnlockReq : Protocol 
{
	/// <summary>
	/// GatyaId goes out as protobuf field 1, and that number must stay fixed for the server to read
	/// it.
	/// </summary>
	public UnitRecruitPaidUnlockReq()
		: base(ProtocolID.UnitRecruitPaidUnlock)
    { }

	/// <summary>
	/// ガチャマスタID
	/// </summary>
	[ProtoMember( 1 )]
	public System.Int32 GatyaId { get; set; }

}
