/*
 * Protobuf response for UpdatePartner, declaring no fields of its own.
 */
using ProtoBuf;

/// <summary>
/// パートナー更新レスポンス
/// </summary>
[ProtoContract]
public class UpdatePartnerRes : Protocol
{
    public UpdatePartnerRes()
		: base(ProtocolID.UpdatePartner)
	{ }
}
