/*
 * Asks for the levels of one bonus gatya by its int BonusGatyaId and gets back a list giving, for
 * each level, a remaining count and an open flag.
 */
using System.Collections.Generic;
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class BonusGatyaLevelListReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public int BonusGatyaId
	{
		get;
		set;
	}
	public BonusGatyaLevelListReq() : base(ProtocolID.BonusGatyaLevelList) { }
}
[ProtoBuf.ProtoContractAttribute]
public class BonusGatyaLevelListRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public List<BonusGatyaLevelData> BonusGatyaLevelList
	{
		get;
		set;
	}
	public BonusGatyaLevelListRes() : base(ProtocolID.BonusGatyaLevelList) { }
}
/// <summary>
/// One level row; protobuf-net matches these fields by tags 1 to 3, so the names can change while
/// the tags must not.
/// </summary>
[ProtoBuf.ProtoContractAttribute]
public class BonusGatyaLevelData
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public int Level
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(2)]
	public int RemainedCount
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(3)]
	public bool OpenFlag
	{
		get;
		set;
	}
}
