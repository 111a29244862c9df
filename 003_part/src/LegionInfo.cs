/*
 * Fetches the legion status with an empty request. The response combines LegionData and
 * LegionDetailData with chat, join and buff counts, weekly and monthly ranks, a position byte, and
 * point and material figures, each with an MVP name and value.
 */
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class LegionInfoReq : Protocol
{
	public LegionInfoReq() : base(ProtocolID.LegionInfo) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionInfoRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public LegionData MyLegionInfo
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(2)]
	public LegionDetailData DetailInfo
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(3)]
	public int ChatCount
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(4)]
	public int JoinCount
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(5)]
	public int BuffCount
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(6)]
	public int RankWeekly
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(7)]
	public int RankMonthly
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(8)]
	public byte MyLegionPosition
	{
		get;
		set;
	}
	/// <summary>
	/// Points and materials come in parallel sets of own value, unprefixed value, MVP name and MVP
	/// value, but tags 13 and 14 put Lmaterial before MyLMaterial, the reverse of tags 9 and 10.
	/// </summary>
	[ProtoBuf.ProtoMemberAttribute(9)]
	public int MyLPoint
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(10)]
	public int LPoint
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(11)]
	public string MVPLPointName
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(12)]
	public int MVPLPoint
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(13)]
	public int Lmaterial
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(14)]
	public int MyLMaterial
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(15)]
	public string MVPLMaterialName
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(16)]
	public int MVPLMaterial
	{
		get;
		set;
	}
	public LegionInfoRes() : base(ProtocolID.LegionInfo) { }
}
