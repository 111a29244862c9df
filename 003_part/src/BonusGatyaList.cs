/*
 * Requests the bonus gatya entries of one group, keyed by an int GroupID, and receives
 * BonusGatyaData rows holding an ID with open and new flags.
 */
using System.Collections.Generic;
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class BonusGatyaListReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public int GroupID
	{
		get;
		set;
	}
	public BonusGatyaListReq() : base(ProtocolID.BonusGatyaList) { }
}
[ProtoBuf.ProtoContractAttribute]
public class BonusGatyaListRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public List<BonusGatyaData> BonusGatyaList
	{
		get;
		set;
	}
	public BonusGatyaListRes() : base(ProtocolID.BonusGatyaList) { }
}
/// <summary>
/// Same shape as BonusGatyaGroupData, but tag 1 here carries a BonusGatyaId rather than a GroupID.
/// </summary>
[ProtoBuf.ProtoContractAttribute]
public class BonusGatyaData
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public int BonusGatyaId
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(2)]
	public bool OpenFlag
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(3)]
	public bool NewFlag
	{
		get;
		set;
	}
}
