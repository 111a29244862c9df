/*
 * Returns the TeamSkill array on tag 1 under the UpdateTeamSkill ID.
 */
using ProtoBuf;

[ProtoContract]
public class UpdateTeamSkillRes : Protocol
{
	public UpdateTeamSkillRes() : base(ProtocolID.UpdateTeamSkill) {}
    [ProtoMember(1)]
   	public TeamSkill[] TeamSkills { get; set; }

}
