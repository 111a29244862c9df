/*
 * Reply to GetSpecialMissionsReq that reuses EventMissionData for each special-mission episode.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class GetSpecialMissionsRes : Protocol
{
    [ProtoMember(1)]
    public List<EventMissionData> Missions { get; set; }

    public GetSpecialMissionsRes()
        : base(ProtocolID.GetSpecialMissions)
    {
    }
}
