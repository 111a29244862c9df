/*
 * Protobuf response for UpdateTutorialBattle, declaring no fields of its own.
 */
using ProtoBuf;

/// <summary>
/// チュートリアルバトルレスポンス
/// </summary>
[ProtoContract]
public class UpdateTutorialBattleRes : Protocol 
{
	public UpdateTutorialBattleRes()
		: base(ProtocolID.UpdateTutorialBattle)
	{ }
}
