/*
 * A SkillPerk whose per-frame update is empty and whose condition test always returns false; it
 * only plays perk effects and sounds on its owner tank.
 */
using UnityEngine;

public class SkillPerk_NetTank : SkillPerk
{
	public SkillPerk_NetTank()
	{
	}

	public override void UpdateSkillPerk(float fDeltaTime)
	{
	}

	protected override bool __testWhen(UnitSkillPerkData data, bool bNoLimits = true, eApplyWhatType applyType = eApplyWhatType.All)
	{
		return false;
	}

	public void PlayPerkEffectSound(Tank.GameObjectNodeType nodeType, string strEffect, int iSoundClipId, float fEffectScale)
	{
		__playPerkEffectSound(_ownerTank, nodeType, strEffect, iSoundClipId, fEffectScale, null);
	}
}
