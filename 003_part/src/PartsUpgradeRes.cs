/*
 * Response with the same layout as PartsColorRes, told apart only by ProtocolID.PartsUpgrade.
 */
using ProtoBuf;

[ProtoContract]
public class PartsUpgradeRes : Protocol
{
	[ProtoMember(1)]
	public PartsData Parts { get; set; }

	[ProtoMember(2)]
	public InventoryData Inventory { get; set; }

    public PartsUpgradeRes() : base(ProtocolID.PartsUpgrade) {}
}
