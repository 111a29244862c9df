/*
 * Fetches legions with an empty request; the entries are LegionJoinData, whereas LegionSearchRes
 * returns LegionData.
 */
using System.Collections.Generic;
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class LegionListReq : Protocol
{
	public LegionListReq() : base(ProtocolID.LegionList) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionListRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public List<LegionJoinData> LegionList
	{
		get;
		set;
	}
	public LegionListRes() : base(ProtocolID.LegionList) { }
}
