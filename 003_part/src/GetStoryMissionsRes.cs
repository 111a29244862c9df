/*
 * Reply to GetStoryMissionsReq that groups MissionData lists under sbyte keys, which range from
 * -128 to 127, and adds a VeryHardFlag.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class GetStoryMissionsRes : Protocol
{
    [ProtoMember(1)]
    public Dictionary<sbyte, List<MissionData>> Missions { get; set; }

    [ProtoMember(2)]
    public bool VeryHardFlag { get; set; }

    public GetStoryMissionsRes()
        : base(ProtocolID.GetStoryMissions)
    {

    }
}
