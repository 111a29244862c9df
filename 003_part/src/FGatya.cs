/*
 * Holds two exchanges: FGatyaList fetches the available FGatyaData entries with an empty request,
 * and FGatya draws from one entry given its ID and a round. The draw response returns the price,
 * the draw results, the remaining buy count, and lists of inventory, event buffs, parts, units and
 * reward objects.
 */
using System.Collections.Generic;
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class FGatyaReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public int FGatyaId
	{
		get;
		set;
	}
	/// <summary>
	/// Round is a 16-bit short, so it cannot carry values above 32767.
	/// </summary>
	[ProtoBuf.ProtoMemberAttribute(2)]
	public short Round
	{
		get;
		set;
	}
	public FGatyaReq() : base(ProtocolID.FGatya) { }
}
[ProtoBuf.ProtoContractAttribute]
public class FGatyaRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public RewardObjectData PriceObjectData
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(2)]
	public List<FGatyaResultData> ResultList
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(3)]
	public int RemainBuyCount
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(4)]
	public List<InventoryData> Inventory
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(5)]
	public List<EventBuffData> EventBuff
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(6)]
	public List<PartsData> Parts
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(7)]
	public List<UnitData> Unit
	{
		get;
		set;
	}
	/// <summary>
	/// Tag 8 is a list of RewardObjectData, while tag 1 holds a single one as the price.
	/// </summary>
	[ProtoBuf.ProtoMemberAttribute(8)]
	public List<RewardObjectData> ObjectData
	{
		get;
		set;
	}
	public FGatyaRes() : base(ProtocolID.FGatya) { }
}
[ProtoBuf.ProtoContractAttribute]
public class FGatyaListReq : Protocol
{
	public FGatyaListReq() : base(ProtocolID.FGatyaList) { }
}
[ProtoBuf.ProtoContractAttribute]
public class FGatyaListRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public List<FGatyaData> FGatyaList
	{
		get;
		set;
	}
	public FGatyaListRes() : base(ProtocolID.FGatyaList) { }
}
