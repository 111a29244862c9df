/*
 * Protobuf request for UpdateTutorialSequence that carries one Int32, Sequence, as member 1.
 */
using ProtoBuf;

/// <summary>
/// チュートリアルシーケンスリクエスト
/// </summary>
[ProtoContract]
public class UpdateTutorialSequenceReq : Protocol 
{
	public UpdateTutorialSequenceReq()
		: base(ProtocolID.UpdateTutorialSequence)
    { }

	/// <summary>
	/// チュートリアルシーケンス
	/// </summary>
	[ProtoMember( 1 )]
	public System.Int32 Sequence { get; set; }

}
