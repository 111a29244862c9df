/*
 * Story-mission query with no fields beyond the GetStoryMissions protocol ID.
 */
using ProtoBuf;

[ProtoContract]
public class GetStoryMissionsReq : Protocol
{
    public GetStoryMissionsReq()
        : base(ProtocolID.GetStoryMissions)
    {

    }
}
