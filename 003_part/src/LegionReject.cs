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
	public LegionRejectReq() : base(ProtocolID.PID_LEGION_REJECT) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionRejectRes : Protocol
{
	public LegionRejectRes() : base(ProtocolID.PID_LEGION_REJECT) { }
}
