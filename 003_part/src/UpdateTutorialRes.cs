/*
 * Protobuf response for UpdateTutorial, declaring no fields of its own.
 */
using ProtoBuf;

/// <summary>
/// チュートリアルレスポンス
/// </summary>
[ProtoContract]
public class UpdateTutorialRes : Protocol 
{
	public UpdateTutorialRes()
		: base(ProtocolID.UpdateTutorial)
	{ }
}
