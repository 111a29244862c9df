/*
 * Protobuf response for UpdateSawDrama, declaring no fields of its own.
 */
using ProtoBuf;

/// <summary>
/// SAWDRAMAレスポンス
/// </summary>
[ProtoContract]
public class UpdateSawDramaRes : Protocol 
{
	public UpdateSawDramaRes()
		: base(ProtocolID.UpdateSawDrama)
	{ }
}
