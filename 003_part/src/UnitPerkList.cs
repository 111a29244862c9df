/*
 * Requests the perks of one unit by its long UnitSn and receives a list of UnitPerkData entries.
 */
using System.Collections.Generic;
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class UnitPerkListReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public long UnitSn
	{
		get;
		set;
	}
	public UnitPerkListReq() : base(ProtocolID.UnitPerkList) { }
}
[ProtoBuf.ProtoContractAttribute]
public class UnitPerkListRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(2)]
	public List<UnitPerkData> PerkIdList
	{
		get;
		set;
	}
	public UnitPerkListRes() : base(ProtocolID.UnitPerkList) { }
}
