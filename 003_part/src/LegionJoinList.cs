/*
 * The request is empty and the response returns two FriendData lists, JoinList on tag 1 and
 * ScoutList on tag 2, under ProtocolID.LegionJoinList.
 */
using System.Collections.Generic;
using ProtoBuf;
[ProtoBuf.ProtoContractAttribute]
public class LegionJoinListReq : Protocol
{
	public LegionJoinListReq() : base(ProtocolID.LegionJoinList) { }
}
[ProtoBuf.ProtoContractAttribute]
public class LegionJoinListRes : Protocol
{
	[ProtoBuf.ProtoMemberAttribute(1)]
	public List<FriendData> JoinList
	{
		get;
		set;
	}
	[ProtoBuf.ProtoMemberAttribute(2)]
	public List<FriendData> ScoutList
	{
		get;
		set;
	}
	public LegionJoinListRes() : base(ProtocolID.LegionJoinList) { }
}
