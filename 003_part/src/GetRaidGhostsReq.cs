/*
 * Request naming a raid mission; its only field sits under tag 2, not tag 1.
 */
using ProtoBuf;

[ProtoContract]
public class GetRaidGhostsReq : Protocol
{
	/// <summary>
	/// レイドミッションSN
	/// </summary>
	[ProtoMember(2)]
	public long RaidMissionSn { get; set; }

	public GetRaidGhostsReq() : base(ProtocolID.GetRaidGhosts) {}
}
