/*
 * Request sending a unit serial number and perk ids as plain ints, unlike the UnitPerkData used by
 * the position update.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class UnitPerkUpdateReq : Protocol
{
	[ProtoMember(1)]
	public long UnitSn { get; set; }

	[ProtoMember(2)]
	public List<int> PerkIdList { get; set; }

    public UnitPerkUpdateReq() : base(ProtocolID.UnitPerkUpdate) {}
}
