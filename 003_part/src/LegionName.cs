/*
 * Sends a Name string under ProtocolID.LegionName; the response declares no fields of its own.
 */
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class LegionNameReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public string Name
	{
		get;
		set;
	}
	public LegionNameReq() : base(ProtocolID.LegionName) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionNameRes : Protocol
{
	public LegionNameRes() : base(ProtocolID.LegionName) { }
}
