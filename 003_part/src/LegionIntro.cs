using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class LegionIntroReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public string Intro
	{
		get;
		set;
	}
	public LegionIntroReq() : base(ProtocolID.PID_LEGION_INTRO) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionIntroRes : Protocol
{
	public LegionIntroRes() : base(ProtocolID.PID_LEGION_INTRO) { }
}
