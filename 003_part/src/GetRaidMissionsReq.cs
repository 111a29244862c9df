/*
 * Empty request sent with ProtocolID.GetRaidMissions to fetch the raid mission list.
 */
using ProtoBuf;

[ProtoContract]
public class GetRaidMissionsReq : Protocol
{
	public GetRaidMissionsReq() : base(ProtocolID.GetRaidMissions) {}
}
