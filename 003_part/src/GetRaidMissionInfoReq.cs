/*
 * Request selecting one raid mission by its serial number, tag 1, under
 * ProtocolID.GetRaidMissionInfo.
 */
using ProtoBuf;

[ProtoContract]
public class GetRaidMissionInfoReq : Protocol
{
	/// <summary>
	/// レイドミッションSN
	/// </summary>
	[ProtoMember(1)]
	public long RaidMissionSn { get; set; }

	public GetRaidMissionInfoReq() : base(ProtocolID.GetRaidMissionInfo) {}
}
