/*
 * Sends one Intro string under ProtocolID.LegionIntro; the response declares no fields of its own.
 */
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
	public LegionIntroReq() : base(ProtocolID.LegionIntro) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionIntroRes : Protocol
{
	public LegionIntroRes() : base(ProtocolID.LegionIntro) { }
}
