/*
 * Fetches legion members with an empty request and receives a list of LegionMemberData on tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class LegionMemberReq : Protocol
{
	public LegionMemberReq() : base(ProtocolID.LegionMember) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionMemberRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public List<LegionMemberData> MemberList
	{
		get;
		set;
	}
	public LegionMemberRes() : base(ProtocolID.LegionMember) { }
}
