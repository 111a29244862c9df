/*
 * Request sending a unit's serial number and a list of UnitPerkData for perk positions; the
 * response returns the same list type.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class UnitPerkPosUpdateReq : Protocol
{
	[ProtoMember(1)]
	public long UnitSn { get; set; }

	/// <summary>
	/// perkの位置
	/// </summary>
	[ProtoMember(2)]
	public List<UnitPerkData> PerkIdList { get; set; }

    public UnitPerkPosUpdateReq() : base(ProtocolID.UnitPerkPosUpdate) {}
}
