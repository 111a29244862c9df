/*
 * Empty request under the GetLoginBonus ID; it sends no fields.
 */
using ProtoBuf;

[ProtoContract]
public class GetLoginBonusReq : Protocol
{
	public GetLoginBonusReq() : base(ProtocolID.GetLoginBonus) {}
}
