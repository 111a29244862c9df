/*
 * Request body with no fields, tagged only by ProtocolID.CheckShopBuyCount through the base
 * constructor.
 */
using ProtoBuf;

[ProtoContract]
public class CheckShopBuyCountReq : Protocol
{
	public CheckShopBuyCountReq() : base(ProtocolID.CheckShopBuyCount) {}
}
