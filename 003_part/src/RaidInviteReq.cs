/*
 * Request for one raid mission that carries the RaidInviteList of long values in tag 2.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class RaidInviteReq : Protocol
{
	/// <summary>
	/// レイドミッションSN
	/// </summary>
	[ProtoMember(1)]
	public long RaidMissionSn { get; set; }
	[ProtoMember(2)]
	public List<long> RaidInviteList { get; set; }

	public RaidInviteReq() : base(ProtocolID.RaidInvite) {}
}
