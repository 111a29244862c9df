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
	public LegionRefuseReq() : base(ProtocolID.PID_LEGION_REFUSE) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionRefuseRes : Protocol
{
	public LegionRefuseRes() : base(ProtocolID.PID_LEGION_REFUSE) { }
}
