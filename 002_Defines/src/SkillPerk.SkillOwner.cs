public partial class SkillPerk
{	
    /// <summary>
    /// 攻击效果
    /// </summary>
    public void OnAttack_SkillOwner(Tank skillownerTank)
    {
        // A null owner returns at once, so no entry's counter changes.
        if (skillownerTank == null)
		{
            return;
		}

        SkillPerkEff spe = null;
        // Every current entry is checked, and entries owned by other tanks are skipped.
        for (int i = 0; i < _curIfSkillPerkEff.Count; i++)
        {
            spe = _curIfSkillPerkEff[i];
            if (spe.ownerTank != skillownerTank)
                continue; 

            //進攻協定
            if (spe.iSkillPerkIndex == 641 || spe.iSkillPerkIndex == 642)
            {
                // Perks 641 and 642 each lose one count per attack. For example, a count of 2
                // reaches 0 on the second attack and releases the group.
                spe.iCurCount--;
                // Release fires at zero or below, not only at exactly zero.
                if (spe.iCurCount <= 0 )
                { 
                    __releaseSkillGroup(spe);
                }
            }   
		}
    }

    /// <summary>
    /// 主動技能影響下的攻擊效果
    /// </summary>
    public void OnActiveSkill_SkillOwner(Tank skillownerTank)
    {
        if (skillownerTank == null)
		{
            return;
		}

        SkillPerkEff spe = null;
        for (int i = 0; i < _curIfSkillPerkEff.Count; i++)
        {
            spe = _curIfSkillPerkEff[i];
            if (spe.ownerTank != skillownerTank)
                continue;
            //進攻協定
            if (spe.iSkillPerkIndex == 642)
            {
                // Only perk 642 counts down under an active skill, while 641 counts down only in
                // OnAttack_SkillOwner.
                spe.iCurCount--;
                if (spe.iCurCount <= 0 )
                {
                    __releaseSkillGroup(spe);

                }
            }   
		}
    }
}
