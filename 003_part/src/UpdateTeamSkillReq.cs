/*
 * Sends a TeamSn together with the TeamSkill array for that team.
 */
using ProtoBuf;

[ProtoContract]
public class UpdateTeamSkillReq : Protocol
{
	public UpdateTeamSkillReq() : base(ProtocolID.UpdateTeamSkill) {}

    [ProtoMember(1)]
   	public long TeamSn { get; set; }

    [ProtoMember(2)]
   	public TeamSkill[] TeamSkills { get; set; }

}
