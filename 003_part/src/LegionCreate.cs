using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class LegionCreateReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public string Name
	{
		get;
		set;
	}
	public LegionCreateReq() : base(ProtocolID.PID_LEGION_CREATE) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionCreateRes : Protocol
{
	public LegionCreateRes() : base(ProtocolID.PID_LEGION_CREATE) { }
}
