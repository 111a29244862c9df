/*
 * Legion ranking request and response share one ProtocolID, and neither declares any field.
 */
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class LegionRankingReq : Protocol
{
	public LegionRankingReq() : base(ProtocolID.LegionRanking) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionRankingRes : Protocol
{
	public LegionRankingRes() : base(ProtocolID.LegionRanking) { }
}
