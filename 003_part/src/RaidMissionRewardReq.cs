/*
 * Request naming, by serial number, the raid mission whose reward data is wanted.
 */
using ProtoBuf;

[ProtoContract]
public class RaidMissionRewardReq : Protocol
{
	/// <summary>
	/// レイドミッションSN
	/// </summary>
	[ProtoMember(1)]
	public long RaidMissionSn { get; set; }

	public RaidMissionRewardReq() : base(ProtocolID.RaidMissionReward) {}
}
