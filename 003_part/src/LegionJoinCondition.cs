/*
 * Sends join conditions as a play-time byte, a play-style byte and an int LimitLevel; the response
 * declares no fields. PlayTime is tag 1 here but tag 3 in LegionSearchReq.
 */
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class LegionJoinConditionReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public byte PlayTime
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
	public int LimitLevel
	{
		get;
		set;
	}
	public LegionJoinConditionReq() : base(ProtocolID.LegionJoinCondition) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionJoinConditionRes : Protocol
{
	public LegionJoinConditionRes() : base(ProtocolID.LegionJoinCondition) { }
}
