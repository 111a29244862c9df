/*
 * Response with a raw byte raid status and a list of RaidUnitedFriendData entries under tags 1 and
 * 2.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class RaidInviteListRes : Protocol
{
	/// <summary>
	/// レイド状態
	/// </summary>
	[ProtoMember(1)]
	public byte RaidStatus { get; set; }

	[ProtoMember(2)]
	public List<RaidUnitedFriendData> RaidUnitedFriends { get; set; }

	public RaidInviteListRes() : base(ProtocolID.RaidInviteList) {}
}
