/*
 * Sends one long TartgetSuid on tag 1 under ProtocolID.LegionScout; only the tag travels on the
 * wire, and the response is empty.
 */
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class LegionScoutReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public long TartgetSuid
	{
		get;
		set;
	}
	public LegionScoutReq() : base(ProtocolID.LegionScout) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionScoutRes : Protocol
{
	public LegionScoutRes() : base(ProtocolID.LegionScout) { }
}
