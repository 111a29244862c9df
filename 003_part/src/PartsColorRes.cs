/*
 * Response returning one PartsData and one InventoryData, the same shape as PartsUpgradeRes.
 */
using ProtoBuf;

[ProtoContract]
public class PartsColorRes : Protocol
{
	[ProtoMember(1)]
	public PartsData Parts { get; set; }

	[ProtoMember(2)]
	public InventoryData Inventory { get; set; }

    public PartsColorRes() : base(ProtocolID.PartsColor) {}
}
