/*
 * Response returning the perk list as UnitPerkData under tag 1, while the request carries it under
 * tag 2.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class UnitPerkPosUpdateRes : Protocol
{

	/// <summary>
	/// perkの位置
	/// </summary>
	[ProtoMember(1)]
	public List<UnitPerkData> PerkIdList { get; set; }

    public UnitPerkPosUpdateRes() : base(ProtocolID.UnitPerkPosUpdate) {}
}
