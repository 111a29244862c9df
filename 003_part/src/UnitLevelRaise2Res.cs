/*
 * Response returning the unit's UnitData together with a list of InventoryData entries, in tags 1
 * and 2.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class UnitLevelRaise2Res : Protocol
{
	[ProtoMember(1)]
	public UnitData UnitData { get; set; }

	[ProtoMember(2)]
	public List<InventoryData> ItemList { get; set; }

	public UnitLevelRaise2Res() : base(ProtocolID.UnitLevelRaise2) { }
}
