/*
 * Pairs a long UnitSn with an int SkillId.
 */
using ProtoBuf;

[ProtoContract]
public class TeamSkill
{
    [ProtoMember(1)]
    public long UnitSn { get; set; }

    [ProtoMember(2)]
    public int SkillId { get; set; }

}
