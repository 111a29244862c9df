/*
 * SetRaidChat sends one RaidChat, which is an index byte and a message, together with the chat
 * unit's serial and ID. GetRaidChat returns a list of RaidChat entries with the same two unit
 * fields. The two exchanges use separate ProtocolIDs.
 */
using System.Collections.Generic;
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class RaidChat
{
	/// <summary>
	/// ChatIndex is a byte, so it can address at most 256 index values.
	/// </summary>
	[ProtoBuf.ProtoMemberAttribute(1)]
	public byte ChatIndex
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(2)]
	public string Message
	{
		get;
		set;
	}
}
[ProtoBuf.ProtoContractAttribute]
public class SetRaidChatReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public RaidChat ChatInfo
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(2)]
	public long ChatUnitSn
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(3)]
	public int ChatUnitId
	{
		get;
		set;
	}
	public SetRaidChatReq() : base(ProtocolID.SetRaidChat) { }
}
[ProtoBuf.ProtoContractAttribute]
public class SetRaidChatRes : Protocol
{
	public SetRaidChatRes() : base(ProtocolID.SetRaidChat) { }
}
[ProtoBuf.ProtoContractAttribute]
public class GetRaidChatReq : Protocol
{
	public GetRaidChatReq() : base(ProtocolID.GetRaidChat) { }
}
[ProtoBuf.ProtoContractAttribute]
public class GetRaidChatRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public List<RaidChat> ChatList
	{
		get;
		set;
	}
	/// <summary>
	/// Tags 2 and 3 mirror SetRaidChatReq with the same types, so the unit serial and ID come back
	/// in the shape they were sent.
	/// </summary>
	[ProtoBuf.ProtoMemberAttribute(2)]
	public long ChatUnitSn
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(3)]
	public int ChatUnitId
	{
		get;
		set;
	}
	public GetRaidChatRes() : base(ProtocolID.GetRaidChat) { }
}
