/*
 * Sends a long LegionSn and a long TargetSuid on tags 1 and 2 under ProtocolID.LegionAccept; the
 * response declares no fields of its own.
 */
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class LegionAcceptReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public long LegionSn
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(2)]
	public long TargetSuid
	{
		get;
		set;
	}
	public LegionAcceptReq() : base(ProtocolID.LegionAccept) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionAcceptRes : Protocol
{
	public LegionAcceptRes() : base(ProtocolID.LegionAccept) { }
}
