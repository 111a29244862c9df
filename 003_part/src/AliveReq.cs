/*
 * Protobuf request for the Alive protocol, declaring no fields.
 */
using ProtoBuf;

/// <summary>
/// サーバ生存確認リクエスト
/// </summary>
[ProtoContract]
public class AliveReq : Protocol
{
	public AliveReq()
		: base(ProtocolID.Alive)
	{ }
}
