/*
 * Empty request under the GetGalleryList ID; it sends no fields.
 */
using ProtoBuf;

[ProtoContract]
public class GetGalleryListReq : Protocol
{
	public GetGalleryListReq() : base(ProtocolID.GetGalleryList) {}
}
