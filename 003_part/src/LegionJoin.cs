/*
 * Asks to join the legion identified by a long LegionSn; the response declares no fields.
 */
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class LegionJoinReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public long LegionSn
	{
		get;
		set;
	}
	public LegionJoinReq() : base(ProtocolID.LegionJoin) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionJoinRes : Protocol
{
	public LegionJoinRes() : base(ProtocolID.LegionJoin) { }
}
