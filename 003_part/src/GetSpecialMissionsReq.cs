/*
 * Special-mission query with no fields beyond the GetSpecialMissions protocol ID.
 */
using ProtoBuf;


[ProtoContract]
public class GetSpecialMissionsReq : Protocol
{
	public GetSpecialMissionsReq()
		: base(ProtocolID.GetSpecialMissions)
	{

	}
}
