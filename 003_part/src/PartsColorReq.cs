/*
 * Request pairing a base parts serial number with an inventory serial number, tags 1 and 2.
 */
using ProtoBuf;

[ProtoContract]
public class PartsColorReq : Protocol
{
	[ProtoMember(1)]
	public long BasePartsSn { get; set; }
	[ProtoMember(2)]
	public long InventorySn { get; set; }

    public PartsColorReq() : base(ProtocolID.PartsColor) {}
}
