/*
 * Sends LegionSn and TargetSuid as longs on tags 1 and 2, the same layout as LegionAcceptReq; the
 * response declares no fields.
 */
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class LegionRejectReq : Protocol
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
	public LegionRejectReq() : base(ProtocolID.LegionReject) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionRejectRes : Protocol
{
	public LegionRejectRes() : base(ProtocolID.LegionReject) { }
}
