/// <summary>
/// Skill type BossSkillMgr creates for every index, adding nothing to BossSkillBase.
/// </summary>
public class BossSkill_Default : BossSkillBase
{
	public BossSkill_Default() :
		base()
	{
	}
}
