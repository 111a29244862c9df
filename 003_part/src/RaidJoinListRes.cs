/*
 * Response listing participants as RaidUnitedFriendListData in tag 1, a different element type
 * from RaidInviteListRes.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class RaidJoinListRes : Protocol
{
	/// <summary>
	/// 参加者情報一覧
	/// </summary>
	[ProtoMember(1)]
	public List<RaidUnitedFriendListData> RaidJoinList { get; set; }

	public RaidJoinListRes() : base(ProtocolID.RaidJoinList) {}
}
