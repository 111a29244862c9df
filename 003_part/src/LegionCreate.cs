/*
 * Creates a legion from a single Name string on tag 1; the response declares no fields of its own.
 */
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
	public LegionCreateReq() : base(ProtocolID.LegionCreate) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionCreateRes : Protocol
{
	public LegionCreateRes() : base(ProtocolID.LegionCreate) { }
}
