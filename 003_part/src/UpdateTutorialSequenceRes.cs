/*
 * Protobuf response for UpdateTutorialSequence, declaring no fields of its own.
 */
using ProtoBuf;

/// <summary>
/// チュートリアルシーケンスレスポンス
/// </summary>
[ProtoContract]
public class UpdateTutorialSequenceRes : Protocol 
{
	public UpdateTutorialSequenceRes()
		: base(ProtocolID.UpdateTutorialSequence)
	{ }
}
