/*
 * Response returning only NextInviteTime, a DateTime in tag 1.
 */
using System;
using ProtoBuf;

[ProtoContract]
public class RaidInviteRes : Protocol
{
	[ProtoMember(1)]
	public DateTime NextInviteTime { get; set; }

	public RaidInviteRes() : base(ProtocolID.RaidInvite) {}
}
