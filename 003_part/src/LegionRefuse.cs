/*
 * Sends only a long LegionSn; unlike LegionRejectReq, no TargetSuid goes with it, and the response
 * declares no fields.
 */
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class LegionRefuseReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public long LegionSn
	{
		get;
		set;
	}
	public LegionRefuseReq() : base(ProtocolID.LegionRefuse) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionRefuseRes : Protocol
{
	public LegionRefuseRes() : base(ProtocolID.LegionRefuse) { }
}
