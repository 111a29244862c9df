using ProtoBuf;

/// <summary>
/// チュートリアルバトルリクエスト
/// </summary>
[ProtoContract]
public class UpdateTutorialBattleReq : Protocol 
{
	/// <summary>
	/// Battle holds the battle information as an opaque byte array in protobuf field 1.
	/// </summary>
	public UpdateTutorialBattleReq()
		: base(ProtocolID.UpdateTutorialBattle)
    { }

	/// <summary>
	/// バトル情報
	/// </summary>
	[ProtoMember( 1 )]
	public System.Byte[] Battle { get; set; }

}
