/*
 * Looks up one legion by its long LegionSn and returns a single LegionDetailData, the same type
 * LegionInfoRes carries on tag 2.
 */
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class LegionDetailInfoReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public long LegionSn
	{
		get;
		set;
	}
	public LegionDetailInfoReq() : base(ProtocolID.LegionDetailInfo) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionDetailInfoRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public LegionDetailData DetailInfo
	{
		get;
		set;
	}
	public LegionDetailInfoRes() : base(ProtocolID.LegionDetailInfo) { }
}
