/*
 * Reply to GetEventMissionsReq that shares its protocol ID and lists EventMissionData entries.
 */
using System.Collections.Generic;
using ProtoBuf;


[ProtoContract]
public class GetEventMissionsRes : Protocol
{
    [ProtoMember(1)]
    public List<EventMissionData> Missions { get; set; }

	public GetEventMissionsRes()
		: base(ProtocolID.GetEventMissions)	
	{		
	}	
}
