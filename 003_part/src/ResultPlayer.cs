/*
 * Player level and experience before and after a result, as used by UpdateStoryMissionRes.
 */
using ProtoBuf;

[ProtoContract]
public class ResultPlayer
{
    [ProtoMember(1)]
    public int BeforeLevel { get; set; }

    [ProtoMember(2)]
    public int BeforeExp { get; set; }

    [ProtoMember(3)]
    public int AfterLevel { get; set; }

    [ProtoMember(4)]
    public int AfterExp { get; set; }
}
