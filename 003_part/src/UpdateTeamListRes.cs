/*
 * Reply to UpdateTeamListReq that returns the updated TeamData list and the resulting PartyData.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class UpdateTeamListRes : Protocol
{
    [ProtoMember(1)]
    public List<TeamData> UpdatedTeams { get; set; }

    [ProtoMember(2)]
    public PartyData Party { get; set; }

    public UpdateTeamListRes()
        : base(ProtocolID.UpdateTeamList)
    {
    }
}
