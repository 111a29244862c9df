/*
 * Searches legions by a Name string, a PlayStyle byte and a PlayTime byte, and receives LegionData
 * entries. PlayStyle is tag 2 and PlayTime tag 3 here, unlike in LegionJoinConditionReq.
 */
using System.Collections.Generic;
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class LegionSearchReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public string Name
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(2)]
	public byte PlayStyle
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(3)]
	public byte PlayTime
	{
		get;
		set;
	}
	public LegionSearchReq() : base(ProtocolID.LegionSearch) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionSearchRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public List<LegionData> LegionList
	{
		get;
		set;
	}
	public LegionSearchRes() : base(ProtocolID.LegionSearch) { }
}
