/*
 * Request and response for ProtocolID.GetMissionTeams: the request carries an episode id at tag 1,
 * and the response returns a list of ForcedTeamData at tag 1. Both constructors pass the same ID
 * to Protocol, so one ID names both directions.
 */
using System.Collections.Generic;using ProtoBuf;using System;

[ProtoContract(Name=@"GetMissionTeamsReq")]
public class GetMissionTeamsReq : Protocol
{
  
    private int _EpisodeId;
    [ProtoMember(1, Name=@"EpisodeId", DataFormat = DataFormat.TwosComplement)]
    public int EpisodeId
    {
        get { return _EpisodeId; }
        set { _EpisodeId = value; }
    }
    
    public GetMissionTeamsReq() : base(ProtocolID.GetMissionTeams)
    {
    }
}

[ProtoContract(Name=@"GetMissionTeamsRes")]
public class GetMissionTeamsRes : Protocol
{
  
    private List<ForcedTeamData> _MissionTeam;
    [ProtoMember(1, Name=@"MissionTeam", DataFormat = DataFormat.Default)]
    public List<ForcedTeamData> MissionTeam
    {
        get { return _MissionTeam; }
        set { _MissionTeam = value; }
    }
    
    public GetMissionTeamsRes() : base(ProtocolID.GetMissionTeams)
    {
    }
}
