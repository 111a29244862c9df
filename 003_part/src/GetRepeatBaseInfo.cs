/*
 * Fetches recurring base info with an empty request. The response carries a new-notice count,
 * gatya unlock flags, a list of premium IDs with expiry dates, five slot counts and a unit
 * succession rate.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class GetRepeatBaseInfoReq : Protocol
{
	public GetRepeatBaseInfoReq() : base(ProtocolID.GetRepeatBaseInfo) { }
}
[ProtoBuf.ProtoContractAttribute]
public class GetRepeatBaseInfoRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public int NewNoticeCount
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(2)]
	public GatyaUnlockFlag GatyaInfo
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(3)]
	public List<PremiumFlag> PremiumInfo
	{
		get;
		set;
	}
	/// <summary>
	/// The five slot counts on tags 4 to 8 are shorts, so each is limited to 32767.
	/// </summary>
	[ProtoBuf.ProtoMemberAttribute(4)]
	public short UnitSlot
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(5)]
	public short PartsSlot
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(6)]
	public short FriendSlot
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(7)]
	public short PartsKeepSlot
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(8)]
	public short UnitKeepSlot
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(9)]
	public int UnitSuccessionRate
	{
		get;
		set;
	}
	public GetRepeatBaseInfoRes() : base(ProtocolID.GetRepeatBaseInfo) { }
}
/// <summary>
/// Pairs a premium ID with a DateTime expiry; it is nested in GetRepeatBaseInfoRes rather than
/// being a Protocol of its own.
/// </summary>
[ProtoBuf.ProtoContractAttribute]
public class PremiumFlag
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public int PremiumId
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(2)]
	public DateTime ExpireDate
	{
		get;
		set;
	}
}
