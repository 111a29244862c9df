/*
 * Protobuf response for UpdateRaidGhost, declaring no fields of its own.
 */
using ProtoBuf;

/// <summary>
/// バトルレポート保存レスポンス
/// </summary>
[ProtoContract]
public class UpdateRaidGhostRes : Protocol 
{
	public UpdateRaidGhostRes()
		: base(ProtocolID.UpdateRaidGhost)
	{ }
}
