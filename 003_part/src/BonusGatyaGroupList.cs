/*
 * Lists bonus gatya groups: an empty request goes out under ProtocolID.BonusGatyaGroupList and the
 * response returns BonusGatyaGroupData rows, each a group ID with open and new flags.
 */
using System.Collections.Generic;
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class BonusGatyaGroupListReq : Protocol
{
	public BonusGatyaGroupListReq() : base(ProtocolID.BonusGatyaGroupList) { }
}
[ProtoBuf.ProtoContractAttribute]
public class BonusGatyaGroupListRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public List<BonusGatyaGroupData> GroupList
	{
		get;
		set;
	}
	public BonusGatyaGroupListRes() : base(ProtocolID.BonusGatyaGroupList) { }
}
/// <summary>
/// Fields are matched on the wire by tags 1 to 3, so property names may change but renumbering the
/// tags breaks decoding.
/// </summary>
[ProtoBuf.ProtoContractAttribute]
public class BonusGatyaGroupData
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public int GroupID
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
