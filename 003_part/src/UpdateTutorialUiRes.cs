/*
 * Protobuf response for UpdateTutorialUi, declaring no fields of its own.
 */
using ProtoBuf;

/// <summary>
/// チュートリアルUIレスポンス
/// </summary>
[ProtoContract]
public class UpdateTutorialUiRes : Protocol 
{
	public UpdateTutorialUiRes()
		: base(ProtocolID.UpdateTutorialUi)
	{ }
}
