/*
 * Request naming the raid mission whose invite list is wanted.
 */
using ProtoBuf;

[ProtoContract]
public class RaidInviteListReq : Protocol
{
	/// <summary>
	/// レイドミッションSN
	/// </summary>
	[ProtoMember(1)]
	public long RaidMissionSn { get; set; }

	public RaidInviteListReq() : base(ProtocolID.RaidInviteList) {}
}
