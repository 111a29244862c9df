/*
 * Legion break request and response share one ProtocolID, and neither declares any field.
 */
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class LegionBreakReq : Protocol
{
	public LegionBreakReq() : base(ProtocolID.LegionBreak) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionBreakRes : Protocol
{
	public LegionBreakRes() : base(ProtocolID.LegionBreak) { }
}
