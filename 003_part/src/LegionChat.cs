/*
 * The request carries one chat string, and the response returns a list of LegionChatData under the
 * same ProtocolID.LegionChat.
 */
using System.Collections.Generic;
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class LegionChatReq : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public string Chat
	{
		get;
		set;
	}
	public LegionChatReq() : base(ProtocolID.LegionChat) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionChatRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public List<LegionChatData> ChatList
	{
		get;
		set;
	}
	public LegionChatRes() : base(ProtocolID.LegionChat) { }
}
