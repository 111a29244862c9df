/*
 * Request with the same two fields and tags as PartsColorReq, sent instead under
 * ProtocolID.PartsUpgrade.
 */
using ProtoBuf;

[ProtoContract]
public class PartsUpgradeReq : Protocol
{
	[ProtoMember(1)]
	public long BasePartsSn { get; set; }
	[ProtoMember(2)]
	public long InventorySn { get; set; }

    public PartsUpgradeReq() : base(ProtocolID.PartsUpgrade) {}
}
