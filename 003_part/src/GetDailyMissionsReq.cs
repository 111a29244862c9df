/*
 * Request with no payload, sent under ProtocolID.GetDailyMissions to ask for daily mission data.
 */
using ProtoBuf;

[ProtoContract]
public class GetDailyMissionsReq : Protocol
{

	public GetDailyMissionsReq() : base(ProtocolID.GetDailyMissions) {}
}
