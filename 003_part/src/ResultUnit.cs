/*
 * One unit's level and experience before and after a change, keyed by unit serial and used by
 * UpdateStoryMissionRes and UseItemUnitRes.
 */
using ProtoBuf;

[ProtoContract]
public class ResultUnit
{
    [ProtoMember(1)]
    public long UnitSn { get; set; }

    [ProtoMember(2)]
    public int BeforeLevel { get; set; }

    [ProtoMember(3)]
    public int BeforeExp { get; set; }

    [ProtoMember(4)]
    public int AfterLevel { get; set; }

    [ProtoMember(5)]
    public int AfterExp { get; set; }
}
