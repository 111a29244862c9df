/*
 * Empty request under the GetInventoryList ID; it sends no fields.
 */
using ProtoBuf;

[ProtoContract]
public class GetInventoryListReq : Protocol
{
	public GetInventoryListReq() : base(ProtocolID.GetInventoryList) {}
}
