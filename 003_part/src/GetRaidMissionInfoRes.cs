/*
 * Response wrapping a single RaidMissionInfoData object under tag 1.
 */
using ProtoBuf;

[ProtoContract]
public class GetRaidMissionInfoRes : Protocol
{
	[ProtoMember(1)]
	public RaidMissionInfoData RaidMission { get; set; }

	public GetRaidMissionInfoRes() : base(ProtocolID.GetRaidMissionInfo) {}
}
