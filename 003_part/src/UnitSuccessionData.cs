/*
 * Record naming a unit by serial, a perk position byte and the perk id placed there.
 */
using ProtoBuf;

[ProtoContract]
public class UnitSuccessionData
{
	[ProtoMember(1)]
	public long UnitSn { get; set; }

	[ProtoMember(2)]
	public byte PerkNumber { get; set; }

	[ProtoMember(3)]
	public int PerkId { get; set; }
}
