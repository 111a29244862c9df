/*
 * Runs one boss skill as a data-driven action chart. InitSkill loads the skill's BossSkillData by
 * index. StartSkill checks the skill's conditions and switches the tank into its boss-skill
 * action. UpdateSkill, called every frame, ticks the timers and walks the current list of
 * ActionValue entries, running each keyword until a gating keyword holds it for that frame.
 * Actions share per-run state: target positions, target tanks, bullet effects with their
 * colliders, effect slots, stoppable sounds and ground-sign icons, which later actions read by
 * one-based index. Running past the last entry calls EndSkill, StopSkill aborts the run, and
 * OnDamaged_PreDamage can switch to another chart partway through.
 */
using System.Collections.Generic;
using ga.util;
using UnityEngine;

public class BossSkillBase
{
	/// <summary>
	/// A ground marker drawn through a UnitIcon. __setCMSign fills in its size, centre and forward
	/// and links the icon back to it through unitIcon._bossSign.
	/// </summary>
	public class CMSign
	{
		public float fXSize;

		public float fZSize;

		public Vector3 vPos;

		public Vector3 vForward = Vector3.forward;

		public string strTexture;

		public UnitIcon icon;
	}

	/// <summary>
	/// Holds the slot and clip index returned when a sound was played, so StopSound_AbletoStop can
	/// confirm the slot still plays that clip before stopping it.
	/// </summary>
	public class Sound_AbletoStop
	{
		public int iSlotId;

		public int iClipIdx;
	}

	/// <summary>
	/// Cast from iValue1 of a Start_Check_Damaged action. With eGoNextActonChart, each
	/// OnDamaged_PreDamage call switches the running chart.
	/// </summary>
	public enum DamagedAction
	{
		eNone,
		eGoNextActonChart
	}

	/// <summary>
	/// One effect spawned as a bullet. __updateBulletEffect adds its physics components on one call
	/// and binds its BulletCollider on a later call. hitList is handed to the collider's Init and
	/// is read by the hit-effect, hit-sound and damage actions.
	/// </summary>
	public class BulletEffect
	{
		/// <summary>
		/// Marks that the Rigidbody and BulletCollider were already added, so the next pass fetches
		/// the collider instead of adding a second one.
		/// </summary>
		public bool bAddComponent;

		public BulletCollider bulletCol;

		/// <summary>
		/// Set by __StartMoveBullet as a flat unit direction, together with fMoveSpeed.
		/// </summary>
		public Vector3 vDir = Vector3.zero;

		public float fMoveSpeed;

		/// <summary>
		/// -1 means the bullet has no effect slot, and __updateBulletEffect skips such entries.
		/// </summary>
		public int iEffectSlot = -1;

		/// <summary>
		/// Side value passed through to BulletCollider.Init.
		/// </summary>
		public int iDamagedSide;

		public List<Tank> hitList = new List<Tank>();

		/// <summary>
		/// Stays -1 until the terrain-hit effect for this bullet has been spawned. After that,
		/// __updateTerrainRayHitEffect only moves that effect.
		/// </summary>
		public int iTerrainHitEffectSlot = -1;
	}

	public BossSkillMgr _skillMgr;

	public BossSkillData _bossSkillData;

	/// <summary>
	/// The chart being run. __reset loads chart 1, and __goActionChart replaces it with the
	/// damage-triggered chart.
	/// </summary>
	public List<BossSkillData.ActionValue> _curActionValue;

	/// <summary>
	/// Filled by __setTarget and read by the On_Target actions. Null entries are skipped where they
	/// are read.
	/// </summary>
	protected List<Tank> _targetTankList;

	/// <summary>
	/// Filled by __setTargetPos, which only appends. Two Set_TargetPos actions in one run therefore
	/// add to the same list. Actions pick an entry by a one-based value, passed on as value - 1.
	/// </summary>
	protected List<Vector3> _targetPosList;

	protected List<BulletEffect> _bulletEffectList;

	/// <summary>
	/// __reset does not clear this list. Icons are created once per index and reused by later
	/// shows.
	/// </summary>
	public List<CMSign> _cmSignList = new List<CMSign>();

	public SkillCondition.skillConditionData _conditionData;

	protected DamagedAction _damged_Action;

	/// <summary>
	/// Number of the chart that OnDamaged_PreDamage switches to, taken from iValue2 of
	/// Start_Check_Damaged.
	/// </summary>
	protected int _iDamged_Action_Value;

	protected Tank _attackerTank;

	/// <summary>
	/// Damage last passed to OnDamaged_PreDamage. Mode 2 of Set_Damage_On_Target returns a
	/// percentage of it.
	/// </summary>
	protected int _iDamged;

	/// <summary>
	/// Set and cleared by the Start_Check_Damaged and End_Check_Damaged actions, and exposed
	/// through IsCheckDamaged.
	/// </summary>
	protected bool _bIsCheckDamaged;

	protected bool _bIsNoDamage;

	protected bool _bIsAction;

	protected int _iCurActionIndex;

	/// <summary>
	/// Countdown in seconds. Check_TimeCountDown_End waits on it, and while it runs the boss
	/// countdown UI shows its whole-second value.
	/// </summary>
	protected float _fCurTimeCountDown;

	/// <summary>
	/// Delay in seconds, set from milliseconds by Set_DelayTime and waited on by
	/// Check_DelayTime_End.
	/// </summary>
	protected float _fCurDelayTime;

	/// <summary>
	/// True from the first pass of Bullet_Collision_Start until Bullet_Collision_End runs. It keeps
	/// the start step from firing twice.
	/// </summary>
	protected bool _bIsCollision;

	/// <summary>
	/// Minimum collision window. Bullet_Collision_Start sets it to 0.1 seconds, and
	/// Bullet_Collision_End waits until it reaches zero.
	/// </summary>
	protected float _fCollisionTime;

	/// <summary>
	/// Recomputed every UpdateSkill from __updateBulletEffect. Check_Bullet_Make_Complete waits on
	/// it.
	/// </summary>
	protected bool _bIsBulletMakeComplete;

	/// <summary>
	/// Tank action saved in StartSkill and restored by EndSkill and StopSkill.
	/// </summary>
	protected Tank.E_ANIM_ACTION _backupAction;

	/// <summary>
	/// Perk tree built once by __getBossSkillPerk and then reused.
	/// </summary>
	protected SkillPerk.UnitSkillPerkData _perkData;

	protected bool _bIsTopRot;

	/// <summary>
	/// World position the turret should face while _bIsTopRot is true. It is read through
	/// TopRotTargetPos.
	/// </summary>
	protected Vector3 _vTopRotTargetPos = Vector3.zero;

	/// <summary>
	/// Slots of effects this skill started. StopEffectFunc removes a slot when its effect ends, and
	/// StopAllEffect stops whatever remains.
	/// </summary>
	protected List<int> _bossSkillEffectPlayList = new List<int>();

	/// <summary>
	/// Keyed by the sound id given in iValue2 of Play_Sound, which Stop_Sound refers to later.
	/// </summary>
	protected Dictionary<int, Sound_AbletoStop> _sound_AbletoStopList = new Dictionary<int, Sound_AbletoStop>();

	/// <summary>
	/// Zero-based, with a bounds check. Out-of-range indices give null.
	/// </summary>
	protected Tank __getTargetTank(int iIndex)
	{
		if (iIndex < 0 || iIndex >= _targetTankList.Count)
		{
			return null;
		}
		return _targetTankList[iIndex];
	}

	/// <summary>
	/// bIsHave reports whether the index was valid, since the Vector3.zero returned on failure
	/// could also be a real position. Callers pass a one-based action value minus 1, so a value of
	/// 1 picks the first position.
	/// </summary>
	protected Vector3 __getTargetPos(ref bool bIsHave, int iIndex)
	{
		bIsHave = false;
		if (iIndex < 0 || iIndex >= _targetPosList.Count)
		{
			return Vector3.zero;
		}
		bIsHave = true;
		return _targetPosList[iIndex];
	}

	/// <summary>
	/// Zero-based. Gives null when the index is outside _bulletEffectList.
	/// </summary>
	protected BulletEffect __getBulletEffect(int iIndex)
	{
		if (iIndex < 0 || iIndex >= _bulletEffectList.Count)
		{
			return null;
		}
		return _bulletEffectList[iIndex];
	}

	public bool IsCheckDamaged()
	{
		return _bIsCheckDamaged;
	}

	public bool IsNoDamage()
	{
		return _bIsNoDamage;
	}

	public bool IsTopRot => _bIsTopRot;

	public Vector3 TopRotTargetPos => _vTopRotTargetPos;

	protected void __addEffectPlayList(int iEffSlot)
	{
		_bossSkillEffectPlayList.Add(iEffSlot);
	}

	/// <summary>
	/// Handed to EffectManager.PlayEffect as the end callback. It removes the first matching slot
	/// from the play list.
	/// </summary>
	public void StopEffectFunc(int iEffSlot)
	{
		_bossSkillEffectPlayList.Remove(iEffSlot);
	}

	/// <summary>
	/// Stops only slots that EffectManager still reports in use, then forgets all of them.
	/// </summary>
	public void StopAllEffect()
	{
		EffectManager effectManager = SingletonMono<EffectManager>.instance;
		for (int i = 0; i < _bossSkillEffectPlayList.Count; i++)
		{
			if (effectManager.IsUsingEffectSlot(_bossSkillEffectPlayList[i]))
			{
				effectManager.StopEffect(_bossSkillEffectPlayList[i], false);
			}
		}
		_bossSkillEffectPlayList.Clear();
	}

	/// <summary>
	/// A repeated sound id overwrites the stored slot and clip, so only the latest sound under that
	/// id can be stopped.
	/// </summary>
	public void AddSound_AbletoStop(int iSoundID, int iSlotId, int iClipIdx)
	{
		Sound_AbletoStop sound_AbletoStop = null;
		if (!_sound_AbletoStopList.ContainsKey(iSoundID))
		{
			sound_AbletoStop = new Sound_AbletoStop();
			_sound_AbletoStopList.Add(iSoundID, sound_AbletoStop);
		}
		else
		{
			sound_AbletoStop = _sound_AbletoStopList[iSoundID];
		}
		sound_AbletoStop.iSlotId = iSlotId;
		sound_AbletoStop.iClipIdx = iClipIdx;
	}

	/// <summary>
	/// Stops the slot only if it is still playing the recorded clip. A slot now playing another
	/// clip is left alone, and its entry stays in the dictionary. An unknown id does nothing.
	/// </summary>
	public void StopSound_AbletoStop(int iSoundID)
	{
		if (_sound_AbletoStopList.ContainsKey(iSoundID))
		{
			Sound_AbletoStop sound_AbletoStop = _sound_AbletoStopList[iSoundID];
			if (sound_AbletoStop != null)
			{
				SoundManager soundManager = SingletonMono<SoundManager>.instance;
				if (soundManager.GetClipIdx_Form_SoundSlot(sound_AbletoStop.iSlotId) == sound_AbletoStop.iClipIdx)
				{
					soundManager.Stop(sound_AbletoStop.iSlotId, -1f);
					_sound_AbletoStopList.Remove(iSoundID);
				}
			}
		}
	}

	/// <summary>
	/// Records who hit the boss and for how much, whatever _damged_Action is. Only
	/// eGoNextActonChart changes the flow: it resets the chart index, so the next UpdateSkill
	/// starts at the top of the new chart.
	/// </summary>
	public void OnDamaged_PreDamage(Tank attacker, int iDamage)
	{
		_attackerTank = attacker;
		_iDamged = iDamage;
		if (_damged_Action == DamagedAction.eGoNextActonChart)
		{
			__goActionChart(_iDamged_Action_Value);
		}
	}

	/// <summary>
	/// Must run before StartSkill, because __reset reads _bossSkillData to load chart 1. A
	/// BossSkillData already held is reused and refilled for the new index.
	/// </summary>
	public virtual void InitSkill(BossSkillMgr skillMgr, int iSkillIndex)
	{
		_skillMgr = skillMgr;
		if (_bossSkillData == null)
		{
			_bossSkillData = new BossSkillData();
		}
		_bossSkillData.GetBossSkillData(iSkillIndex);
		__reset();
	}

	protected virtual void __reset_ConditionValue()
	{
		if (_conditionData != null)
		{
			_conditionData.Reset_ConditionValue();
		}
	}

	/// <summary>
	/// Returns every per-run field to its idle value and empties the target, bullet and effect-slot
	/// lists, creating them on first use. It leaves the ground-sign icons, stoppable sounds, cached
	/// perk data and saved action untouched.
	/// </summary>
	protected virtual void __reset()
	{
		__reset_ConditionValue();
		_bIsAction = false;
		_iCurActionIndex = 0;
		_fCurTimeCountDown = 0f;
		_fCurDelayTime = 0f;
		_bIsCollision = false;
		_fCollisionTime = 0f;
		_bIsBulletMakeComplete = false;
		_bIsTopRot = false;
		_damged_Action = DamagedAction.eNone;
		_iDamged_Action_Value = 0;
		_bIsCheckDamaged = false;
		_attackerTank = null;
		_iDamged = 0;
		_bIsNoDamage = false;
		if (_targetPosList == null)
		{
			_targetPosList = new List<Vector3>();
		}
		else
		{
			_targetPosList.Clear();
		}
		if (_targetTankList == null)
		{
			_targetTankList = new List<Tank>();
		}
		else
		{
			_targetTankList.Clear();
		}
		if (_bulletEffectList == null)
		{
			_bulletEffectList = new List<BulletEffect>();
		}
		else
		{
			_bulletEffectList.Clear();
		}
		_bossSkillEffectPlayList.Clear();
		// Chart 1 is the starting chart of every run.
		_curActionValue = _bossSkillData.GetActionValueList(1);
	}

	/// <summary>
	/// Loads the chart numbered by _iDamged_Action_Value and points back at its first entry.
	/// </summary>
	protected void __goActionChart(int iActionChartNumber)
	{
		_curActionValue = _bossSkillData.GetActionValueList(_iDamged_Action_Value);
		_iCurActionIndex = 0;
	}

	public bool IsAction()
	{
		return _bIsAction;
	}

	/// <summary>
	/// Resets first, so nothing from an earlier run leaks into the condition check or the new run.
	/// On failure the tank's action is left unchanged and the skill stays idle. On success the
	/// current base action is saved before it is replaced with BOSSSKILL.
	/// </summary>
	public virtual bool StartSkill()
	{
		__reset();
		if (!__checkSkillCondition())
		{
			__reset_ConditionValue();
			return false;
		}
		_bIsAction = true;
		_backupAction = _skillMgr._tank._eBaseAction;
		_skillMgr._tank.ChangeAction(Tank.E_ANIM_ACTION.BOSSSKILL, false);
		return true;
	}

	/// <summary>
	/// Reached when the chart runs out. It only forgets the effect slots, so running effects play
	/// on, and ground signs stay visible unless a Hide_CM_Sign action ran. Lists are emptied by the
	/// next StartSkill's reset.
	/// </summary>
	public virtual void EndSkill()
	{
		_bossSkillEffectPlayList.Clear();
		__reset_ConditionValue();
		_bIsAction = false;
		_skillMgr._tank.ChangeAction(_backupAction, false);
	}

	/// <summary>
	/// Aborts a run: stops the tracked effects, resets state, restores the saved action and hides
	/// every ground sign.
	/// </summary>
	public virtual void StopSkill()
	{
		StopAllEffect();
		__reset();
		_skillMgr._tank.ChangeAction(_backupAction, false);
		__hide_CMSign();
	}

	/// <summary>
	/// True when there is no chart or the index is past its end. An empty chart therefore counts as
	/// finished straight away.
	/// </summary>
	protected bool __isEndAction(int iIndex)
	{
		if (_curActionValue == null || _curActionValue.Count <= iIndex)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Gives a percentage of the boss's own attack only for Self_Attack_Percentage, and 0 for any
	/// other attack type. For example, attack 1200 with _iBulletAttackDamage 150 gives 1200 * 150 /
	/// 100 = 1800. The multiply runs in int before the division truncates.
	/// </summary>
	protected int __getBuletDamage()
	{
		int iDamage = 0;
		if (_bossSkillData._bulletAttackType == BossSkillData.eBulletAttackDamageType.Self_Attack_Percentage)
		{
			iDamage = _skillMgr._tank.GetAttackDamage_For_SkillPerk(_skillMgr._tank, false, true);
			iDamage = iDamage * _bossSkillData._iBulletAttackDamage / 100;
		}
		return iDamage;
	}

	/// <summary>
	/// Maps 0 to BossSkill, 1 to Common and 2 to ETC. Any other value also gives BossSkill.
	/// </summary>
	protected Tank.DamageType __getBulletDamageType(int iValue)
	{
		Tank.DamageType result = Tank.DamageType.BossSkill;
		if (iValue == 0)
		{
			result = Tank.DamageType.BossSkill;
		}
		else if (iValue == 1)
		{
			result = Tank.DamageType.Common;
		}
		else if (iValue == 2)
		{
			result = Tank.DamageType.ETC;
		}
		return result;
	}

	/// <summary>
	/// An empty condition list passes. Only keyword 3 is checked here: it requires a tank at a slot
	/// index, where values 1 to 5 become indices 0 to 4 and larger values are used as they are. For
	/// example, iValue1 2 asks for GetTankIdx(1) and 7 asks for GetTankIdx(7). Other keywords pass.
	/// </summary>
	protected bool __checkSkillCondition()
	{
		if (_bossSkillData._conditionValueList.Count < 1)
		{
			return true;
		}
		for (int i = 0; i < _bossSkillData._conditionValueList.Count; i++)
		{
			BossSkillData.ConditionValue conditionValue = _bossSkillData._conditionValueList[i];
			if (conditionValue.iKeyWord == 3)
			{
				int iIndex = ((conditionValue.iValue1 <= 5) ? (conditionValue.iValue1 - 1) : conditionValue.iValue1);
				if (SingletonMono<BattleTankManager>.instance.GetTankIdx(iIndex) == null)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Attaches a collider to each bullet in two steps. The first call adds a kinematic Rigidbody
	/// and a BulletCollider and reports not ready. A later call fetches the collider, calls Init on
	/// it and stores it, after which that bullet is skipped. Returns true only when no bullet is
	/// still waiting for its GameObject or its collider.
	/// </summary>
	protected bool __updateBulletEffect()
	{
		bool result = true;
		EffectManager effectManager = SingletonMono<EffectManager>.instance;
		for (int i = 0; i < _bulletEffectList.Count; i++)
		{
			BulletEffect bulletEffect = _bulletEffectList[i];
			if (bulletEffect.iEffectSlot < 0)
			{
				continue;
			}
			GameObject effectGameObject = effectManager.GetEffectGameObject(bulletEffect.iEffectSlot);
			// The effect object is not available yet, so the bullet counts as not ready and is
			// retried on the next frame.
			if (!(effectGameObject != null))
			{
				result = false;
				continue;
			}
			if (bulletEffect.bulletCol == null)
			{
				if (!bulletEffect.bAddComponent)
				{
					Rigidbody rigidbody = effectGameObject.AddComponent<Rigidbody>();
					rigidbody.isKinematic = true;
					effectGameObject.AddComponent<BulletCollider>();
					bulletEffect.bAddComponent = true;
					result = false;
				}
				else
				{
					bulletEffect.bulletCol = effectGameObject.GetComponent<BulletCollider>();
					if (bulletEffect.bulletCol == null)
					{
						result = false;
						continue;
					}
					bulletEffect.bulletCol.Init(this, bulletEffect, bulletEffect.hitList, _bossSkillData._bRTTerrainRayHit, bulletEffect.iDamagedSide);
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Does nothing unless the skill data enables terrain ray hits. The first terrain hit of a
	/// bullet spawns the terrain-hit effect at the hit point, and later frames move that effect to
	/// the collider's latest hit position.
	/// </summary>
	protected void __updateTerrainRayHitEffect()
	{
		if (!_bossSkillData._bRTTerrainRayHit)
		{
			return;
		}
		EffectManager effectManager = SingletonMono<EffectManager>.instance;
		for (int i = 0; i < _bulletEffectList.Count; i++)
		{
			BulletEffect bulletEffect = _bulletEffectList[i];
			if (!(bulletEffect.bulletCol != null) || !bulletEffect.bulletCol._bIsTerrainHit)
			{
				continue;
			}
			if (bulletEffect.iTerrainHitEffectSlot < 0)
			{
				bulletEffect.iTerrainHitEffectSlot = SingletonMono<EffectManager>.instance.PlayEffect(_bossSkillData._strRTTerrainRayHitEffectName, bForceLooping: false, bulletEffect.bulletCol._vTerrainHitPos, _bossSkillData._fRTTerrainRayHitEffectScale);
				continue;
			}
			GameObject effectGameObject = effectManager.GetEffectGameObject(bulletEffect.iTerrainHitEffectSlot);
			if (effectGameObject != null)
			{
				effectGameObject.transform.position = bulletEffect.bulletCol._vTerrainHitPos;
			}
		}
	}

	/// <summary>
	/// Builds the perk tree only once and returns the cached root afterwards, whatever group index
	/// is passed later. It walks the group's skill indices until the first value of 0 or less or
	/// the first missing skill. The first valid skill becomes the root and every later one becomes
	/// a direct child of that root. If the group is missing, null is returned and nothing is
	/// cached. If its first skill is invalid, the cache stays null and the next call tries again.
	/// </summary>
	protected SkillPerk.UnitSkillPerkData __getBossSkillPerk(int iSkillGroupIndex)
	{
		if (_perkData != null)
		{
			return _perkData;
		}
		SkillGroupData.Param skillGroupData = Singleton<SkillManager>.instance.GetSkillGroupData(iSkillGroupIndex);
		if (skillGroupData == null)
		{
			return null;
		}
		SkillPerk.UnitSkillPerkData rootPerkData = null;
		SkillPerk.UnitSkillPerkData perkData = null;
		int i = 0;
		for (int iCount = skillGroupData.iSkillIndex.Length; i < iCount; i++)
		{
			if (skillGroupData.iSkillIndex[i] <= 0)
			{
				break;
			}
			SkillData.Param skillData = Singleton<SkillManager>.instance.GetSkillData(skillGroupData.iSkillIndex[i]);
			if (skillData == null)
			{
				break;
			}
			perkData = new SkillPerk.UnitSkillPerkData();
			perkData.iUnitIndex = 0;
			perkData.skillGroup = skillGroupData;
			perkData.skillData = skillData;
			perkData.fAge = 0f;
			perkData.bHasAgeIf = false;
			perkData.bUpdateEnable = false;
			perkData.bEnable = false;
			// Stores the position within the group's skill list, not the group index that was
			// passed in.
			perkData.iSkillGroupIndex = i;
			perkData.fCurLife = skillGroupData.fMonitoringTime;
			perkData.type = SkillPerk.UnitSkillPerkData.eType.BossSkill;
			perkData.iTypeValue = -1;
			if (i == 0)
			{
				perkData.parents = null;
				rootPerkData = perkData;
			}
			else
			{
				perkData.parents = rootPerkData;
				rootPerkData.childList.Add(perkData);
			}
		}
		_perkData = rootPerkData;
		return _perkData;
	}

	/// <summary>
	/// Timers tick before any action runs, so Check_ keywords see this frame's values. The loop
	/// then runs consecutive entries in the same frame. An entry that sets bContinue false leaves
	/// the index where it is, so it is evaluated again next frame. Advancing past the last entry
	/// calls EndSkill. Keywords missing from the switch are passed over.
	/// </summary>
	public virtual void UpdateSkill(float fDeltaTime)
	{
		if (_bossSkillData == null || _curActionValue == null || !_bIsAction)
		{
			return;
		}
		if (_fCurTimeCountDown > 0f)
		{
			_fCurTimeCountDown -= fDeltaTime;
			_fCurTimeCountDown = Mathf.Max(0f, _fCurTimeCountDown);
			if (_fCurTimeCountDown <= 0f)
			{
				SBattle._this._uiAttack.OnOffBossCountDown(bIsOn: false);
			}
			else
			{
				// The UI shows the whole-second part, so 3.7 seconds left displays as 3. The
				// countdown UI is switched off once the timer reaches 0.
				int iCountDown = (int)_fCurTimeCountDown;
				SBattle._this._uiAttack.SetNumber_BossCountDown(iCountDown);
			}
		}
		if (_fCurDelayTime > 0f)
		{
			_fCurDelayTime -= fDeltaTime;
			_fCurDelayTime = Mathf.Max(0f, _fCurDelayTime);
		}
		if (_fCollisionTime > 0f)
		{
			_fCollisionTime -= fDeltaTime;
			_fCollisionTime = Mathf.Max(0f, _fCollisionTime);
		}
		// Runs every frame, so bullets spawned by earlier actions get their colliders attached
		// even while a gate holds the chart.
		_bIsBulletMakeComplete = __updateBulletEffect();
		__updateTerrainRayHitEffect();
		if (_skillMgr._tank._AiController != null && _skillMgr._tank._AiController._currentAI != null)
		{
			_skillMgr._tank._AiController._currentAI.UpdateNodeTopRotate_For_BossTopRot(fDeltaTime);
		}
		// An index already at the end returns without calling EndSkill.
		if (__isEndAction(_iCurActionIndex))
		{
			return;
		}
		bool bContinue = true;
		BossSkillData.ActionValue actionValue = _curActionValue[_iCurActionIndex];
		while (bContinue)
		{
			switch ((BossSkillMgr.KeyWord)actionValue.iKeyWord)
			{
			case BossSkillMgr.KeyWord.Play_Ani:
				__playAnimation(actionValue.strName, bLoop: false);
				break;
			case BossSkillMgr.KeyWord.Play_Effect:
				__playEffect(actionValue, 0);
				break;
			case BossSkillMgr.KeyWord.Play_Hit_Effect:
				__playHitEffect(actionValue, actionValue.iValue4);
				break;
			case BossSkillMgr.KeyWord.Play_Effect_TargetPos:
				__playTargetPosEffect(actionValue, actionValue.iValue4);
				break;
			case BossSkillMgr.KeyWord.Play_Sound:
			{
				// Plays iValue1 on the boss's SubLeg. A positive iValue2 registers the returned
				// slot under that id so a later Stop_Sound can stop it.
				int iSoundSlot = SingletonMono<SoundManager>.instance.Play(actionValue.iValue1, _skillMgr._tank.SubLeg.gameObject);
				if (actionValue.iValue2 > 0)
				{
					AddSound_AbletoStop(actionValue.iValue2, iSoundSlot, actionValue.iValue1);
				}
				break;
			}
			case BossSkillMgr.KeyWord.Play_Hit_Sound:
				__playHitSound(actionValue);
				break;
			case BossSkillMgr.KeyWord.TimeCountDown_Start:
			{
				// iValue1 is whole seconds. iValue2 1 also shows the countdown UI with that number
				// and the text id given in iValue3.
				_fCurTimeCountDown = actionValue.iValue1;
				if (actionValue.iValue2 == 1)
				{
					SBattle._this._uiAttack.OnOffBossCountDown(bIsOn: true);
					SBattle._this._uiAttack.SetNumber_BossCountDown(actionValue.iValue1);
					SBattle._this._uiAttack.SetText_BossCountDown(actionValue.iValue3);
				}
				SequenceManager sequenceManager = Singleton<SequenceManager>.instance;
				if (sequenceManager.CheckStartBossSkillCountdown)
				{
					sequenceManager.IsStartBossSkillCountdown = true;
				}
				break;
			}
			case BossSkillMgr.KeyWord.Bullet_Collision_Start:
				// First pass: starts collision tests, opens a 0.1 second window and ends this
				// frame without advancing. The next pass finds _bIsCollision set, does nothing and
				// moves on.
				if (!_bIsCollision)
				{
					__bulletCollision_Start();
					bContinue = false;
					_fCollisionTime = 0.1f;
					_bIsCollision = true;
				}
				break;
			case BossSkillMgr.KeyWord.Bullet_Collision_End:
				// Holds the chart until the 0.1 second collision window has run out, then stops
				// collision tests on every bound bullet.
				if (_fCollisionTime <= 0f)
				{
					_bIsCollision = false;
					__bulletCollision_End();
				}
				else
				{
					bContinue = false;
				}
				break;
			case BossSkillMgr.KeyWord.Set_Damage:
				// While all 3D objects are paused, damage waits on this entry and is applied on
				// the first unpaused frame.
				if (Singleton<PauseManager>.instance != null && Singleton<PauseManager>.instance.IsOBJECT_3D_AllPause())
				{
					bContinue = false;
					break;
				}
				bContinue = true;
				__set_Damage_HitList();
				break;
			case BossSkillMgr.KeyWord.Set_TargetPos:
				__setTargetPos();
				break;
			case BossSkillMgr.KeyWord.Set_DelayTime:
				// Milliseconds to seconds, so 1500 becomes 1.5.
				_fCurDelayTime = (float)actionValue.iValue1 / 1000f;
				break;
			case BossSkillMgr.KeyWord.Reset_ReloadTime:
				_skillMgr._tank.SetReloadTime();
				break;
			case BossSkillMgr.KeyWord.Start_Move_Dir_Time:
				__start_Move_Time(actionValue);
				break;
			case BossSkillMgr.KeyWord.Stop_Move_Dir_Time:
				__stop_Move_Time();
				break;
			case BossSkillMgr.KeyWord.Change_Move_Ani:
			{
				bool bRun = actionValue.iValue1 == 1;
				_skillMgr._tank.SetMoveAni(bRun);
				break;
			}
			case BossSkillMgr.KeyWord.Change_AI_AttackType:
				// 0 restores the AI attack type used before the skill. Any other value is cast to
				// an AIAttackType and applied at once with the current targeting pattern.
				if (actionValue.iValue1 == 0)
				{
					_skillMgr._tank._AiController.ReChangeAIAttackType_BySkillEnding(true);
				}
				else
				{
					_skillMgr._tank._AiController.ChangeAIAttackType_BySkill((TankAIController.AIAttackType)actionValue.iValue1, _skillMgr._tank._AiController.CurTargetingPattern, bIsImmediateUpdate: true);
				}
				break;
			case BossSkillMgr.KeyWord.Using_Skill:
				__getBossSkillPerk(actionValue.iValue1);
				_skillMgr._tank.GetSkillPerk().OnUsing_From_BossSkill(_perkData);
				break;
			case BossSkillMgr.KeyWord.Pause_Move:
			{
				// Both branches stop the current movement. Only the flag passed to PauseTrace
				// differs.
				bool bPause = actionValue.iValue1 == 1;
				if (bPause)
				{
					_skillMgr._tank._tankPhysics.StopMovement();
					_skillMgr._tank._tankPhysics.GetWayPointSystem.PauseTrace(bPause);
				}
				else
				{
					_skillMgr._tank._tankPhysics.StopMovement();
					_skillMgr._tank._tankPhysics.GetWayPointSystem.PauseTrace(bPause);
				}
				break;
			}
			case BossSkillMgr.KeyWord.Set_AI_ONOFF:
			{
				// iValue1 0 passes true to SetAIPause, and any other value passes false.
				bool bEnable = actionValue.iValue1 == 0;
				_skillMgr._tank._AiController.SetAIPause(bEnable);
				break;
			}
			case BossSkillMgr.KeyWord.Play_Effect_Rotation_Y_TargetPos:
				__playEffect_Rotation_Y_TargetPos(actionValue, actionValue.iValue5);
				break;
			case BossSkillMgr.KeyWord.Start_Move_Bullet:
				__StartMoveBullet(actionValue);
				break;
			case BossSkillMgr.KeyWord.AppearDisappear_Model:
				if (actionValue.iValue1 == 0)
				{
					_skillMgr._tank.DisAppear();
				}
				else
				{
					_skillMgr._tank.Appear();
				}
				break;
			case BossSkillMgr.KeyWord.Warp_To_TargetPos:
				__warp_To_TargetPos(actionValue);
				break;
			case BossSkillMgr.KeyWord.Show_CM_Sign:
				__show_CMSign();
				break;
			case BossSkillMgr.KeyWord.Hide_CM_Sign:
				__hide_CMSign();
				break;
			case BossSkillMgr.KeyWord.Play_Effect_Rotation_All_TargetPos:
				__playEffect_Rotation_XY_TargetPos(actionValue, actionValue.iValue5);
				break;
			case BossSkillMgr.KeyWord.Start_Move_Dir_Distance:
				__start_Move_Distance(actionValue);
				break;
			case BossSkillMgr.KeyWord.Stop_Move_Dir_Distance:
				__stop_Move_Distance();
				break;
			case BossSkillMgr.KeyWord.Set_TankTop_Rotation:
				__set_Top_Rotation(actionValue);
				break;
			case BossSkillMgr.KeyWord.Play_Moving_Effect:
				__playMoveEffect(actionValue, 0);
				break;
			case BossSkillMgr.KeyWord.Start_Check_Damaged:
				// Arms damage checking. The earlier damage and attacker are cleared, so Set_Target
				// and mode 2 of Set_Damage_On_Target only see hits that arrive after this entry.
				_damged_Action = (DamagedAction)actionValue.iValue1;
				_iDamged_Action_Value = actionValue.iValue2;
				_bIsCheckDamaged = true;
				_iDamged = 0;
				_attackerTank = null;
				break;
			case BossSkillMgr.KeyWord.End_Check_Damaged:
				_bIsCheckDamaged = false;
				break;
			case BossSkillMgr.KeyWord.Set_No_Damage_OnOff:
				_bIsNoDamage = actionValue.iValue1 == 1;
				break;
			case BossSkillMgr.KeyWord.Set_Target:
				__setTarget();
				break;
			case BossSkillMgr.KeyWord.Set_Damage_On_Target:
				__set_Damage_On_Target(actionValue);
				break;
			case BossSkillMgr.KeyWord.Play_Effect_On_Target:
				__playEffect_On_Target(actionValue, 0);
				break;
			case BossSkillMgr.KeyWord.Play_Sound_On_Target:
				__playSound_On_Target(actionValue);
				break;
			case BossSkillMgr.KeyWord.TimeCountDown_Cancel:
				SBattle._this._uiAttack.OnOffBossCountDown(bIsOn: false);
				_fCurTimeCountDown = 0f;
				break;
			case BossSkillMgr.KeyWord.Stop_Sound:
				StopSound_AbletoStop(actionValue.iValue1);
				break;
			case BossSkillMgr.KeyWord.Change_Idle_Ani:
			{
				bool bIsIdleDefendMode = actionValue.iValue1 == 1;
				_skillMgr._tank.SetIdleAni(bIsIdleDefendMode);
				break;
			}
			case BossSkillMgr.KeyWord.Check_TimeCountDown_End:
				if (_fCurTimeCountDown > 0f)
				{
					bContinue = false;
				}
				break;
			case BossSkillMgr.KeyWord.Check_Ani_Frame_End:
				// Waits until the named clip reaches the frame in iValue1, or until nothing is
				// playing.
				if (!__check_AniFrameEnd(actionValue))
				{
					bContinue = false;
				}
				break;
			case BossSkillMgr.KeyWord.Check_Bullet_Make_Complete:
				if (!_bIsBulletMakeComplete)
				{
					bContinue = false;
				}
				break;
			case BossSkillMgr.KeyWord.Check_DelayTime_End:
				if (_fCurDelayTime > 0f)
				{
					bContinue = false;
				}
				break;
			case BossSkillMgr.KeyWord.Check_Move_Dir_Time_End:
			// Both movement kinds finish the same way: the chart waits until tank physics reports
			// the directed move has stopped.
			case BossSkillMgr.KeyWord.Check_Move_Dir_Distance_End:
				if (!_skillMgr._tank._tankPhysics.IsStopDirMove())
				{
					bContinue = false;
				}
				break;
			}
			if (!bContinue)
			{
				break;
			}
			_iCurActionIndex++;
			if (!__isEndAction(_iCurActionIndex))
			{
				actionValue = _curActionValue[_iCurActionIndex];
				continue;
			}
			EndSkill();
			break;
		}
	}

	/// <summary>
	/// Per-hit reaction: plays the configured hit effect on the hit tank's node, plays the hit
	/// sound there, and applies the bullet damage worked out from the skill data.
	/// </summary>
	public void OnRealTimeHit(Tank tank)
	{
		__playEffect(tank, _bossSkillData._strRTHitEffectName, (Tank.GameObjectNodeType)_bossSkillData._iRTHitEffectNodeType, _bossSkillData._fRTHitEffectScale, Quaternion.identity, bIsLocalRot: true, bIsBullet: false, 0);
		SingletonMono<SoundManager>.instance.Play(_bossSkillData._iRTHitSound, tank.SubLeg.gameObject);
		Tank.DamageType bulletDamageType = __getBulletDamageType(_bossSkillData._iBulletDamageType);
		int buletDamage = __getBuletDamage();
		tank.SetDamage(buletDamage, 1, bIsCritical: false, 0f, _skillMgr._tank, null, bulletDamageType, bIsDestroy: false);
	}

	protected void __playAnimation(string strName, bool bLoop)
	{
		_skillMgr._tank.PlayAnime(strName, bLoop, bRestart: true);
	}

	/// <summary>
	/// Registers the slot for StopAllEffect. A bullet effect also adds a BulletEffect and clears
	/// _bIsBulletMakeComplete, so Check_Bullet_Make_Complete waits until __updateBulletEffect has
	/// bound its collider.
	/// </summary>
	protected void __playEffect(Vector3 vPos, string strEffectName, float fScale, bool bIsBullet, int iSide)
	{
		int iEffectSlot = SingletonMono<EffectManager>.instance.PlayEffect(strEffectName, bForceLooping: false, vPos, fScale, bIsBullet, StopEffectFunc);
		__addEffectPlayList(iEffectSlot);
		if (bIsBullet)
		{
			BulletEffect bulletEffect = new BulletEffect();
			bulletEffect.iEffectSlot = iEffectSlot;
			bulletEffect.iDamagedSide = iSide;
			_bulletEffectList.Add(bulletEffect);
			_bIsBulletMakeComplete = false;
		}
	}

	/// <summary>
	/// Attaches the effect to the tank's node of nodeType when that node exists. Otherwise it
	/// spawns the effect at the tank's position with the same scale and rotation.
	/// </summary>
	protected void __playEffect(Tank tank, string strEffectName, Tank.GameObjectNodeType nodeType, float fScale, Quaternion qRot, bool bIsLocalRot, bool bIsBullet, int iSide)
	{
		int iEffectSlot = 0;
		GameObject node_GameObject = tank.GetNode_GameObject(nodeType);
		iEffectSlot = ((!(node_GameObject == null)) ? SingletonMono<EffectManager>.instance.PlayEffect(strEffectName, bForceLooping: false, node_GameObject, fScale, qRot, bIsLocalRot, bIsBullet, StopEffectFunc) : SingletonMono<EffectManager>.instance.PlayEffect(strEffectName, bForceLooping: false, tank.transform.position, fScale, qRot, bIsLocalRot, bIsBullet, StopEffectFunc));
		__addEffectPlayList(iEffectSlot);
		if (bIsBullet)
		{
			BulletEffect bulletEffect = new BulletEffect();
			bulletEffect.iEffectSlot = iEffectSlot;
			bulletEffect.iDamagedSide = iSide;
			_bulletEffectList.Add(bulletEffect);
			_bIsBulletMakeComplete = false;
		}
	}

	protected void __playEffect(BossSkillData.ActionValue actionValue, int iSide)
	{
		// Reads strName as the effect, iValue1 as the scale, iValue2 as the node type, and iValue3
		// equal to 1 as the bullet flag.
		__playEffect(_skillMgr._tank, actionValue.strName, (Tank.GameObjectNodeType)actionValue.iValue2, actionValue.iValue1, Quaternion.identity, bIsLocalRot: true, (actionValue.iValue3 == 1) ? true : false, iSide);
	}

	/// <summary>
	/// Plays one effect per non-null target tank, using the same value layout as the plain
	/// Play_Effect action.
	/// </summary>
	protected void __playEffect_On_Target(BossSkillData.ActionValue actionValue, int iSide)
	{
		Tank tank = null;
		for (int i = 0; i < _targetTankList.Count; i++)
		{
			tank = _targetTankList[i];
			if (tank == null)
			{
				continue;
			}
			__playEffect(tank, actionValue.strName, (Tank.GameObjectNodeType)actionValue.iValue2, actionValue.iValue1, Quaternion.identity, bIsLocalRot: true, (actionValue.iValue3 == 1) ? true : false, iSide);
		}
	}

	protected void __playSound_On_Target(BossSkillData.ActionValue actionValue)
	{
		Tank tank = null;
		for (int i = 0; i < _targetTankList.Count; i++)
		{
			tank = _targetTankList[i];
			if (tank == null)
			{
				continue;
			}
			SingletonMono<SoundManager>.instance.Play(actionValue.iValue1, tank.SubLeg.gameObject);
		}
	}

	/// <summary>
	/// Facing: the forward of node iValue3 is flattened and turned by iValue2 degrees of yaw. For
	/// example, a node forward of (0, 0.5, 1) becomes (0, 0, 1), and 90 degrees turns it to (1, 0,
	/// 0). Without that node the facing is a pure world yaw of iValue2. The spawn point is node
	/// iValue4, or the tank when that node is missing. iValue5 equal to 1 makes it a bullet.
	/// </summary>
	protected void __playMoveEffect(BossSkillData.ActionValue actionValue, int iSide)
	{
		Quaternion qRot = Quaternion.identity;
		GameObject dirNode = _skillMgr._tank.GetNode_GameObject((Tank.GameObjectNodeType)actionValue.iValue3);
		if (dirNode != null)
		{
			Vector3 vForward = dirNode.transform.forward;
			vForward.y = 0f;
			vForward.Normalize();
			qRot = Quaternion.Euler(0f, actionValue.iValue2, 0f);
			Vector3 vDir = qRot * vForward;
			qRot.SetLookRotation(vDir);
		}
		else
		{
			qRot = Quaternion.Euler(0f, actionValue.iValue2, 0f);
		}
		Vector3 position = _skillMgr._tank.transform.position;
		GameObject node_GameObject = _skillMgr._tank.GetNode_GameObject((Tank.GameObjectNodeType)actionValue.iValue4);
		if (node_GameObject != null)
		{
			position = node_GameObject.transform.position;
		}
		bool bIsBullet = actionValue.iValue5 == 1;
		int iEffectSlot = SingletonMono<EffectManager>.instance.PlayEffect(actionValue.strName, bForceLooping: false, position, actionValue.iValue1, qRot, bIsLocalRot: true, bIsBullet, StopEffectFunc);
		__addEffectPlayList(iEffectSlot);
		if (bIsBullet)
		{
			BulletEffect bulletEffect = new BulletEffect();
			bulletEffect.iEffectSlot = iEffectSlot;
			bulletEffect.iDamagedSide = iSide;
			_bulletEffectList.Add(bulletEffect);
			_bIsBulletMakeComplete = false;
		}
	}

	/// <summary>
	/// Plays one effect for each entry of each bullet's hit list, so a tank hit by two bullets gets
	/// two effects.
	/// </summary>
	protected void __playHitEffect(BossSkillData.ActionValue actionValue, int iSide)
	{
		bool bIsBullet = actionValue.iValue3 == 1;
		for (int i = 0; i < _bulletEffectList.Count; i++)
		{
			List<Tank> hitList = _bulletEffectList[i].hitList;
			for (int j = 0; j < hitList.Count; j++)
			{
				Tank tank = hitList[j];
				__playEffect(tank, actionValue.strName, (Tank.GameObjectNodeType)actionValue.iValue2, actionValue.iValue1, Quaternion.identity, bIsLocalRot: true, bIsBullet, iSide);
			}
		}
	}

	/// <summary>
	/// Plays sound iValue1 once per hit-list entry, counting repeats in the same way as
	/// __playHitEffect.
	/// </summary>
	protected void __playHitSound(BossSkillData.ActionValue actionValue)
	{
		Tank tank = null;
		for (int i = 0; i < _bulletEffectList.Count; i++)
		{
			List<Tank> hitList = _bulletEffectList[i].hitList;
			for (int j = 0; j < hitList.Count; j++)
			{
				tank = hitList[j];
				SingletonMono<SoundManager>.instance.Play(actionValue.iValue1, tank.SubLeg.gameObject);
			}
		}
	}

	protected void __playTargetPosEffect(BossSkillData.ActionValue actionValue, int iSide)
	{
		// iValue1 is the scale. One effect is spawned at each stored target position.
		float fScale = actionValue.iValue1;
		bool bIsBullet = actionValue.iValue3 == 1;
		for (int i = 0; i < _targetPosList.Count; i++)
		{
			__playEffect(_targetPosList[i], actionValue.strName, fScale, bIsBullet, iSide);
		}
	}

	protected void __bulletCollision_Start()
	{
		for (int i = 0; i < _bulletEffectList.Count; i++)
		{
			if (_bulletEffectList[i].bulletCol != null)
			{
				_bulletEffectList[i].bulletCol.StartCollisionTest();
			}
		}
	}

	protected void __bulletCollision_End()
	{
		for (int i = 0; i < _bulletEffectList.Count; i++)
		{
			if (_bulletEffectList[i].bulletCol != null)
			{
				_bulletEffectList[i].bulletCol.StopCollisionTest();
			}
		}
	}

	/// <summary>
	/// Damages each hit-list entry of each bullet, so a tank found in two bullets' lists is damaged
	/// twice. The damage value is worked out again for each entry. This method does not clear the
	/// hit lists.
	/// </summary>
	protected void __set_Damage_HitList()
	{
		int iDamage = 0;
		Tank tank = null;
		for (int i = 0; i < _bulletEffectList.Count; i++)
		{
			List<Tank> hitList = _bulletEffectList[i].hitList;
			for (int j = 0; j < hitList.Count; j++)
			{
				tank = hitList[j];
				Tank.DamageType bulletDamageType = __getBulletDamageType(_bossSkillData._iBulletDamageType);
				iDamage = __getBuletDamage();
				tank.SetDamage(iDamage, 1, bIsCritical: false, 0f, _skillMgr._tank, null, bulletDamageType, bIsDestroy: false);
			}
		}
	}

	/// <summary>
	/// Mode in iValue1. Mode 1 gives a percentage of the boss's attack. Mode 2 gives a percentage
	/// of the last damage taken: for example, 500 taken with iValue2 50 deals 250. Any other mode
	/// skips the tank. iValue3 chooses the damage type. Returns how many tanks were damaged.
	/// </summary>
	protected int __set_Damage_On_Target(BossSkillData.ActionValue actionValue)
	{
		int iCount = 0;
		int iDamage = 0;
		Tank tank = null;
		for (int i = 0; i < _targetTankList.Count; i++)
		{
			tank = _targetTankList[i];
			if (tank == null)
			{
				continue;
			}
			if (actionValue.iValue1 == 1)
			{
				iDamage = _skillMgr._tank.GetAttackDamage_For_SkillPerk(_skillMgr._tank, false, true);
				iDamage = iDamage * actionValue.iValue2 / 100;
			}
			else
			{
				if (actionValue.iValue1 != 2)
				{
					continue;
				}
				iDamage = _iDamged * actionValue.iValue2 / 100;
			}
			Tank.DamageType bulletDamageType = __getBulletDamageType(actionValue.iValue3);
			tank.SetDamage(iDamage, 1, bIsCritical: false, 0f, _skillMgr._tank, null, bulletDamageType, bIsDestroy: false);
			iCount++;
		}
		return iCount;
	}

	/// <summary>
	/// The distance is a whole number from 0 to iRange inclusive, since the int Random.Range
	/// excludes its max, and the angle is a uniform yaw on the XZ plane. Because the distance is
	/// drawn uniformly rather than by area, points cluster toward the centre.
	/// </summary>
	protected Vector3 __getRandomPos_In_Range(Vector3 vCenterPos, int iRange)
	{
		int iDistance = Random.Range(0, iRange + 1);
		float fAngle = Random.Range(0f, 360f);
		Vector3 vDir = (Quaternion.Euler(new Vector3(0f, fAngle, 0f)) * Vector3.forward).normalized;
		return vCenterPos + vDir * iDistance;
	}

	/// <summary>
	/// The pivot's forward is flattened, turned by iAngle degrees of yaw and scaled by iDistance.
	/// For example, a pivot at (10,0,0) facing +Z with angle 90 and distance 5 gives (15,0,0). The
	/// result keeps the pivot's height.
	/// </summary>
	protected Vector3 __getPos_By_Transform_Angle_Distance(Transform trPivot, int iAngle, int iDistance)
	{
		Vector3 vDir = trPivot.forward;
		vDir.y = 0f;
		vDir = vDir.normalized;
		vDir = Quaternion.Euler(0f, iAngle, 0f) * vDir;
		vDir = vDir.normalized;
		return trPivot.position + vDir * iDistance;
	}

	/// <summary>
	/// The same calculation with an explicit forward. Callers pass Vector3.forward to measure
	/// angles from world +Z.
	/// </summary>
	protected Vector3 __getPos_By_Transform_Angle_Distance(Vector3 vPos, Vector3 vForward, int iAngle, int iDistance)
	{
		Vector3 vDir = vForward;
		vDir.y = 0f;
		vDir = vDir.normalized;
		vDir = Quaternion.Euler(0f, iAngle, 0f) * vDir;
		vDir = vDir.normalized;
		return vPos + vDir * iDistance;
	}

	/// <summary>
	/// Only appends to _targetPosList. The enum's zero value places positions around the boss
	/// itself. Any other target type first chooses a single tank or a list of tanks and derives
	/// positions from them.
	/// </summary>
	protected void __setTargetPos()
	{
		if (_bossSkillData._targetType_For_TargetPos == default(BossSkillData.eTargetType_For_TargetPos))
		{
			if (_bossSkillData._targetPosCondi == BossSkillData.eTargetPosConditionType.Range)
			{
				if (_bossSkillData._targetPosType == BossSkillData.eTargetPosType.Random)
				{
					// Adds _iTargetPosCount random points within _iTargetPosCondiValue2 of the
					// boss.
					for (int i = 0; i < _bossSkillData._iTargetPosCount; i++)
					{
						Vector3 vPos = __getRandomPos_In_Range(_skillMgr._tank.transform.position, _bossSkillData._iTargetPosCondiValue2);
						_targetPosList.Add(vPos);
					}
				}
				else
				{
					if (_bossSkillData._targetPosType != BossSkillData.eTargetPosType.Random_Distance_Pos)
					{
						return;
					}
					// Tries up to five times for a pair at least _iTargetPosValue1 apart, compared
					// squared. For example, a value of 8 needs a squared gap of 64 or more.
					Vector3 vFirstPos = __getRandomPos_In_Range(_skillMgr._tank.transform.position, _bossSkillData._iTargetPosCondiValue2);
					for (int j = 0; j < 5; j++)
					{
						Vector3 vSecondPos = __getRandomPos_In_Range(_skillMgr._tank.transform.position, _bossSkillData._iTargetPosCondiValue2);
						Vector3 vDiff = vSecondPos - vFirstPos;
						if (vDiff.sqrMagnitude >= (float)(_bossSkillData._iTargetPosValue1 * _bossSkillData._iTargetPosValue1))
						{
							_targetPosList.Add(vFirstPos);
							_targetPosList.Add(vSecondPos);
							break;
						}
					}
					if (_targetPosList.Count > 0)
					{
						return;
					}
					// Fallback: two points mirrored through the boss along a random direction,
					// each half the range away. A range of 20 gives points 10 on either side, 20
					// apart.
					Vector3 position = _skillMgr._tank.transform.position;
					float fHalfRange = (float)_bossSkillData._iTargetPosCondiValue2 * 0.5f;
					float fAngle = Random.Range(0f, 360f);
					Vector3 vDir = (Quaternion.Euler(new Vector3(0f, fAngle, 0f)) * Vector3.forward).normalized;
					vFirstPos = position - vDir * fHalfRange;
					Vector3 vOppositePos = position + vDir * fHalfRange;
					_targetPosList.Add(vFirstPos);
					_targetPosList.Add(vOppositePos);
				}
			}
			else
			{
				if (_bossSkillData._targetPosCondi != BossSkillData.eTargetPosConditionType.Using_TargetPosList)
				{
					return;
				}
				if (_bossSkillData._targetPosType == BossSkillData.eTargetPosType.TargetPosList_Count)
				{
					// Each entry gives an angle and distance from the boss's facing or from world
					// +Z. Entries with any other pivot are ignored.
					for (int k = 0; k < _bossSkillData._targetPosDataList.Count; k++)
					{
						BossSkillData.TargetPosData targetPosData = _bossSkillData._targetPosDataList[k];
						if (targetPosData.pivot == BossSkillData.TargetPosData.ePivot.BossSelf)
						{
							Vector3 vPos = __getPos_By_Transform_Angle_Distance(_skillMgr._tank.transform, targetPosData.iAngle, targetPosData.iDistance);
							_targetPosList.Add(vPos);
						}
						else if (targetPosData.pivot == BossSkillData.TargetPosData.ePivot.WorldCoordinate)
						{
							Vector3 vPos = __getPos_By_Transform_Angle_Distance(_skillMgr._tank.transform.position, Vector3.forward, targetPosData.iAngle, targetPosData.iDistance);
							_targetPosList.Add(vPos);
						}
					}
				}
				else
				{
					Debug.LogError("Boss Skill Script : Use Target Pos List Type in TargetPos_Count!!");
				}
			}
		}
		else
		{
			Tank targetTank = null;
			List<Tank> targetList = null;
			if (_bossSkillData._targetType_For_TargetPos == BossSkillData.eTargetType_For_TargetPos.ConditionTarget)
			{
				targetTank = null;
				targetList = _skillMgr.ConditionTargetList;
			}
			else if (_bossSkillData._targetType_For_TargetPos == BossSkillData.eTargetType_For_TargetPos.AttackTarget_Tank)
			{
				targetTank = _skillMgr._tank._tankAttackTarget;
				targetList = null;
			}
			else if (_bossSkillData._targetType_For_TargetPos == BossSkillData.eTargetType_For_TargetPos.PosID)
			{
				// Uses the same slot mapping as the skill condition check: values 1 to 5 become
				// indices 0 to 4, and larger values stay as they are.
				int iIndex = ((_bossSkillData._iTargetPosCondiValue2 <= 5) ? (_bossSkillData._iTargetPosCondiValue2 - 1) : _bossSkillData._iTargetPosCondiValue2);
				targetTank = SingletonMono<BattleTankManager>.instance.GetTankIdx(iIndex);
				targetList = null;
			}
			else if (_bossSkillData._targetType_For_TargetPos == BossSkillData.eTargetType_For_TargetPos.BossSelf)
			{
				targetTank = _skillMgr._tank;
				targetList = null;
			}
			else if (_bossSkillData._targetType_For_TargetPos == BossSkillData.eTargetType_For_TargetPos.BossSelf_SearchRange)
			{
				targetTank = null;
				// If the AI's local search list holds no more than _iTargetPosCondiValue2 tanks,
				// that list itself is used. Otherwise a copy is trimmed by random removals down to
				// that many: for example, 5 tanks with a limit of 2 loses 3.
				if (_skillMgr._tank._AiController._listLocalSearchTarget_Tank.Count <= _bossSkillData._iTargetPosCondiValue2)
				{
					targetList = _skillMgr._tank._AiController._listLocalSearchTarget_Tank;
				}
				else
				{
					targetList = new List<Tank>();
					for (int l = 0; l < _skillMgr._tank._AiController._listLocalSearchTarget_Tank.Count; l++)
					{
						targetList.Add(_skillMgr._tank._AiController._listLocalSearchTarget_Tank[l]);
					}
					int count = targetList.Count;
					for (int m = 0; m < count - _bossSkillData._iTargetPosCondiValue2; m++)
					{
						int index = Random.Range(0, targetList.Count);
						targetList.RemoveAt(index);
					}
				}
			}
			// A single chosen tank gives either offsets from it, through the position list, or
			// just its own position. A single tank always wins over a list.
			if (targetTank != null)
			{
				if (_bossSkillData._targetPosType == BossSkillData.eTargetPosType.TargetPosList_Count)
				{
					for (int n = 0; n < _bossSkillData._targetPosDataList.Count; n++)
					{
						BossSkillData.TargetPosData targetPosData = _bossSkillData._targetPosDataList[n];
						if (targetPosData.pivot == BossSkillData.TargetPosData.ePivot.TargetTank_Self)
						{
							Vector3 vPos = __getPos_By_Transform_Angle_Distance(targetTank.transform, targetPosData.iAngle, targetPosData.iDistance);
							_targetPosList.Add(vPos);
						}
						else if (targetPosData.pivot == BossSkillData.TargetPosData.ePivot.TargetTank_WorldCoordinate)
						{
							Vector3 vPos = __getPos_By_Transform_Angle_Distance(targetTank.transform.position, Vector3.forward, targetPosData.iAngle, targetPosData.iDistance);
							_targetPosList.Add(vPos);
						}
					}
				}
				else
				{
					_targetPosList.Add(targetTank.transform.position);
				}
				return;
			}
			if (targetList == null)
			{
				return;
			}
			if (_bossSkillData._targetPosType == BossSkillData.eTargetPosType.Default)
			{
				Tank tank = null;
				int listCount = targetList.Count;
				// Takes the positions of the first _iTargetPosCount tanks, skipping null entries
				// without replacing them, so fewer positions can result.
				for (int i = 0; i < _bossSkillData._iTargetPosCount; i++)
				{
					if (listCount > i)
					{
						tank = targetList[i];
						if (tank != null)
						{
							_targetPosList.Add(tank.transform.position);
						}
					}
				}
			}
			else if (_bossSkillData._targetPosType == BossSkillData.eTargetPosType.Random)
			{
				// Picks without repeats by removing each chosen tank from targetList. It stops
				// adding once the list is empty.
				for (int i = 0; i < _bossSkillData._iTargetPosCount; i++)
				{
					if (targetList.Count > 0)
					{
						int randomIndex = Random.Range(0, targetList.Count);
						Vector3 position = targetList[randomIndex].transform.position;
						_targetPosList.Add(position);
						targetList.RemoveAt(randomIndex);
					}
				}
			}
			else if (_bossSkillData._targetPosType == BossSkillData.eTargetPosType.ShortDistance)
			{
				Tank nearestTank = null;
				// Starting from 1E+08 squared means tanks more than 10000 units away are never
				// picked. On ties the earlier tank is kept.
				float fMinSqrDistance = 1E+08f;
				Vector3 bossPosition = _skillMgr._tank.transform.position;
				for (int i = 0; i < targetList.Count; i++)
				{
					Vector3 vDiff = targetList[i].transform.position - bossPosition;
					float sqrMagnitude = vDiff.sqrMagnitude;
					if (sqrMagnitude < fMinSqrDistance)
					{
						fMinSqrDistance = sqrMagnitude;
						nearestTank = targetList[i];
					}
				}
				if (nearestTank != null)
				{
					_targetPosList.Add(nearestTank.transform.position);
				}
			}
			else
			{
				if (_bossSkillData._targetPosType != BossSkillData.eTargetPosType.TargetPosList_Count)
				{
					return;
				}
				// Adds one position per tank per list entry, so 3 tanks with 2 entries give 6
				// positions.
				Tank listTank = null;
				for (int i = 0; i < targetList.Count; i++)
				{
					listTank = targetList[i];
					for (int j = 0; j < _bossSkillData._targetPosDataList.Count; j++)
					{
						BossSkillData.TargetPosData targetPosData = _bossSkillData._targetPosDataList[j];
						if (targetPosData.pivot == BossSkillData.TargetPosData.ePivot.TargetTank_Self)
						{
							Vector3 vPos = __getPos_By_Transform_Angle_Distance(listTank.transform, targetPosData.iAngle, targetPosData.iDistance);
							_targetPosList.Add(vPos);
						}
						else if (targetPosData.pivot == BossSkillData.TargetPosData.ePivot.TargetTank_WorldCoordinate)
						{
							Vector3 vPos = __getPos_By_Transform_Angle_Distance(listTank.transform.position, Vector3.forward, targetPosData.iAngle, targetPosData.iDistance);
							_targetPosList.Add(vPos);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Appends the recorded attacker only for this exact data setup. The attacker can be null if no
	/// hit has arrived since Start_Check_Damaged; On_Target actions skip null entries.
	/// </summary>
	protected void __setTarget()
	{
		if (_bossSkillData._targetType_For_Target == BossSkillData.eTargetType_For_Target.AttackerTank && _bossSkillData._targetType == BossSkillData.eTargetType.Default && _bossSkillData._iTargetCount > 0)
		{
			_targetTankList.Add(_attackerTank);
		}
	}

	/// <summary>
	/// iValue1 1 aims at target position iValue4, one-based; any other iValue1 leaves the direction
	/// zero. Only the body's yaw is replaced, and the turret is reset to face along the body.
	/// iValue2 and iValue3 go to StartDirMove in the time and speed positions. Returns false
	/// without moving when the index is invalid, and UpdateSkill ignores the result.
	/// </summary>
	protected bool __start_Move_Time(BossSkillData.ActionValue actionValue)
	{
		Vector3 forward = Vector3.zero;
		if (actionValue.iValue1 == 1)
		{
			if (_targetPosList.Count < actionValue.iValue4 || actionValue.iValue4 <= 0)
			{
				return false;
			}
			forward = _targetPosList[actionValue.iValue4 - 1] - _skillMgr._tank.transform.position;
		}
		Vector3 vDir = forward.normalized;
		Quaternion quaternion = Quaternion.FromToRotation(Vector3.forward, vDir);
		Vector3 eulerAngles = _skillMgr._tank.transform.localRotation.eulerAngles;
		eulerAngles.y = quaternion.eulerAngles.y;
		quaternion = Quaternion.Euler(eulerAngles);
		_skillMgr._tank.transform.localRotation = quaternion;
		_skillMgr._tank._goNodeTopRotate.transform.localRotation = Quaternion.identity;
		_skillMgr._tank._tankPhysics.StartDirMove(forward, actionValue.iValue2, actionValue.iValue3);
		return true;
	}

	protected void __stop_Move_Time()
	{
		_skillMgr._tank._tankPhysics.StopDirMove();
	}

	/// <summary>
	/// The speed is iValue2. iValue3 0 takes the distance from iValue5, and iValue3 1 takes the
	/// flat distance to target position iValue5, one-based. Time is distance divided by speed: 30
	/// units at speed 10 moves for 3 seconds. Facing and turret reset follow __start_Move_Time.
	/// </summary>
	protected bool __start_Move_Distance(BossSkillData.ActionValue actionValue)
	{
		Vector3 forward = Vector3.zero;
		if (actionValue.iValue1 == 1)
		{
			if (_targetPosList.Count < actionValue.iValue4 || actionValue.iValue4 <= 0)
			{
				return false;
			}
			forward = _targetPosList[actionValue.iValue4 - 1] - _skillMgr._tank.transform.position;
		}
		float fSpeed = actionValue.iValue2;
		float fDistance = 0f;
		float fTime = 0f;
		if (actionValue.iValue3 == 0)
		{
			fDistance = actionValue.iValue5;
		}
		else if (actionValue.iValue3 == 1)
		{
			if (_targetPosList.Count < actionValue.iValue5 || actionValue.iValue5 <= 0)
			{
				return false;
			}
			Vector3 vDiff = _targetPosList[actionValue.iValue5 - 1] - _skillMgr._tank.transform.position;
			vDiff.y = 0f;
			fDistance = vDiff.magnitude;
		}
		fTime = fDistance / fSpeed;
		Vector3 vDir = forward.normalized;
		Quaternion quaternion = Quaternion.FromToRotation(Vector3.forward, vDir);
		Vector3 eulerAngles = _skillMgr._tank.transform.localRotation.eulerAngles;
		eulerAngles.y = quaternion.eulerAngles.y;
		quaternion = Quaternion.Euler(eulerAngles);
		_skillMgr._tank.transform.localRotation = quaternion;
		_skillMgr._tank._goNodeTopRotate.transform.localRotation = Quaternion.identity;
		_skillMgr._tank._tankPhysics.StartDirMove(forward, fTime, fSpeed);
		return true;
	}

	protected void __stop_Move_Distance()
	{
		_skillMgr._tank._tankPhysics.StopDirMove();
	}

	/// <summary>
	/// iValue1 0, or no target positions, turns turret tracking off. iValue2 chooses the point: 1
	/// the nearest, 2 the farthest, 3 the entry at iValue3 (one-based). Any other value turns
	/// tracking off. With strict comparisons, ties keep the earlier position.
	/// </summary>
	protected void __set_Top_Rotation(BossSkillData.ActionValue actionValue)
	{
		if (actionValue.iValue1 == 0)
		{
			_bIsTopRot = false;
			return;
		}
		if (_targetPosList.Count < 1)
		{
			_bIsTopRot = false;
			return;
		}
		if (actionValue.iValue2 == 1)
		{
			if (_targetPosList.Count == 1)
			{
				_vTopRotTargetPos = _targetPosList[0];
			}
			else
			{
				float fMinSqrDistance = 1E+08f;
				Vector3 position = _skillMgr._tank.transform.position;
				for (int i = 0; i < _targetPosList.Count; i++)
				{
					Vector3 vDiff = _targetPosList[i] - position;
					float sqrMagnitude = vDiff.sqrMagnitude;
					if (!(sqrMagnitude >= fMinSqrDistance))
					{
						fMinSqrDistance = sqrMagnitude;
						_vTopRotTargetPos = _targetPosList[i];
					}
				}
			}
			_bIsTopRot = true;
		}
		else if (actionValue.iValue2 == 2)
		{
			if (_targetPosList.Count == 1)
			{
				_vTopRotTargetPos = _targetPosList[0];
			}
			else
			{
				float fMaxSqrDistance = -1E+08f;
				Vector3 position = _skillMgr._tank.transform.position;
				for (int j = 0; j < _targetPosList.Count; j++)
				{
					Vector3 vDiff = _targetPosList[j] - position;
					float sqrMagnitude = vDiff.sqrMagnitude;
					if (!(sqrMagnitude <= fMaxSqrDistance))
					{
						fMaxSqrDistance = sqrMagnitude;
						_vTopRotTargetPos = _targetPosList[j];
					}
				}
			}
			_bIsTopRot = true;
		}
		else if (actionValue.iValue2 == 3)
		{
			bool bIsHave = false;
			_vTopRotTargetPos = __getTargetPos(ref bIsHave, actionValue.iValue3 - 1);
			_bIsTopRot = (bIsHave ? true : false);
		}
		else
		{
			_bIsTopRot = false;
		}
	}

	/// <summary>
	/// Turns the effect toward target position iValue4 (one-based) by yaw only, using the flat
	/// direction from the boss. The rotation is applied in world space.
	/// </summary>
	protected bool __playEffect_Rotation_Y_TargetPos(BossSkillData.ActionValue actionValue, int iSide)
	{
		bool bIsHave = false;
		Vector3 vTargetPos = __getTargetPos(ref bIsHave, actionValue.iValue4 - 1);
		if (!bIsHave)
		{
			return false;
		}
		Vector3 vDir = vTargetPos - _skillMgr._tank.transform.position;
		vDir.y = 0f;
		vDir.Normalize();
		Quaternion qRot = Quaternion.identity;
		qRot.SetLookRotation(vDir);
		bool bIsBullet = actionValue.iValue3 == 1;
		__playEffect(_skillMgr._tank, actionValue.strName, (Tank.GameObjectNodeType)actionValue.iValue2, actionValue.iValue1, qRot, bIsLocalRot: false, bIsBullet, iSide);
		return true;
	}

	/// <summary>
	/// Like the Y-only version, but the direction runs from effect node iValue2, or from the tank,
	/// to the target without flattening, so the effect can also pitch.
	/// </summary>
	protected bool __playEffect_Rotation_XY_TargetPos(BossSkillData.ActionValue actionValue, int iSide)
	{
		bool bIsHave = false;
		Vector3 vTargetPos = __getTargetPos(ref bIsHave, actionValue.iValue4 - 1);
		if (!bIsHave)
		{
			return false;
		}
		GameObject node_GameObject = _skillMgr._tank.GetNode_GameObject((Tank.GameObjectNodeType)actionValue.iValue2);
		Vector3 vDir = vTargetPos - ((node_GameObject != null) ? node_GameObject.transform.position : _skillMgr._tank.transform.position);
		vDir.Normalize();
		Quaternion qRot = Quaternion.identity;
		qRot.SetLookRotation(vDir);
		bool bIsBullet = actionValue.iValue3 == 1;
		__playEffect(_skillMgr._tank, actionValue.strName, (Tank.GameObjectNodeType)actionValue.iValue2, actionValue.iValue1, qRot, bIsLocalRot: false, bIsBullet, iSide);
		return true;
	}

	/// <summary>
	/// iValue1 is a one-based bullet index, and the same zero-based index picks the bullet data.
	/// Only the target-position type moves. Its _iValue1 goes straight to __getTargetPos, so it is
	/// zero-based, unlike the action values. The direction runs from the collider to that point,
	/// turned by _iValue2 degrees of yaw. Returns false when the bullet's collider is not bound
	/// yet.
	/// </summary>
	protected bool __StartMoveBullet(BossSkillData.ActionValue actionValue)
	{
		bool bIsHave = false;
		int iBulletIndex = actionValue.iValue1 - 1;
		BulletEffect bulletEffect = __getBulletEffect(iBulletIndex);
		if (bulletEffect == null)
		{
			return false;
		}
		if (bulletEffect.bulletCol == null)
		{
			return false;
		}
		BossSkillData.BulletData bulletData = _bossSkillData.GetBulletData(iBulletIndex);
		if (bulletData == null)
		{
			return false;
		}
		if (bulletData._type == BossSkillData.BulletData.Type.eTargetPos_Type)
		{
			Vector3 vTargetPos = __getTargetPos(ref bIsHave, bulletData._iValue1);
			if (!bIsHave)
			{
				return false;
			}
			bulletEffect.vDir = vTargetPos - bulletEffect.bulletCol.transform.position;
			bulletEffect.vDir.Normalize();
			bulletEffect.vDir = Quaternion.Euler(0f, bulletData._iValue2, 0f) * bulletEffect.vDir;
			bulletEffect.vDir.Normalize();
			bulletEffect.fMoveSpeed = _bossSkillData._fBulletSpeed;
		}
		else
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Tries five random points within iValue2 of target position iValue1 (one-based) and keeps the
	/// first that passes the battle mask check, falling back to the target itself. The point is
	/// then dropped to ground with a radius-3 sphere cast from 1000 units above on the background
	/// layer. If that cast fails, the random offset is discarded and the raw target position is
	/// used.
	/// </summary>
	protected bool __warp_To_TargetPos(BossSkillData.ActionValue actionValue)
	{
		int iIndex = actionValue.iValue1 - 1;
		bool bIsHave = false;
		Vector3 vTargetPos = __getTargetPos(ref bIsHave, iIndex);
		if (!bIsHave)
		{
			return false;
		}
		Vector3 worldPos = Vector3.zero;
		bool isSafe = false;
		for (int i = 0; i < 5; i++)
		{
			int iDistance = Random.Range(0, actionValue.iValue2 + 1);
			float fAngle = Random.Range(0f, 360f);
			Vector3 vDir = (Quaternion.Euler(new Vector3(0f, fAngle, 0f)) * Vector3.forward).normalized;
			worldPos = vTargetPos + vDir * iDistance;
			isSafe = SBattle._this.IsPosMaskSafe_By_Masking(worldPos);
			if (isSafe)
			{
				break;
			}
		}
		if (!isSafe)
		{
			worldPos = vTargetPos;
		}
		if (!AppUtil.GetGroundPosition_By_SphereCast(worldPos + Vector3.up * 1000f, 3f, out worldPos, 1 << Defines.Define.LAYER_BG))
		{
			worldPos = vTargetPos;
		}
		_skillMgr._tank.transform.localPosition = worldPos;
		return true;
	}

	/// <summary>
	/// Facing comes from the rotation type and stays world +Z when its positions are missing. The
	/// icon at iIndex is reused, or a new one is created and linked both ways with its CMSign.
	/// Sizes start at 0 and only the configured modes fill them. For example,
	/// Boss_To_TargetPos_Plus with the first target 12 away, _iCMSizeX 4 and _iCMSizeY 6 gives 16
	/// by 18.
	/// </summary>
	protected void __setCMSign(int iIndex, Vector3 vPos, Vector3 vCenterPos)
	{
		Vector3 vForward = Vector3.forward;
		if (_bossSkillData._cmRotType == BossSkillData.eCMSignRotType.TargetPos_Type)
		{
			if (_targetPosList.Count > 0)
			{
				Vector3 vDir = _targetPosList[0] - vPos;
				vDir.y = 0f;
				vForward = vDir.normalized;
			}
		}
		else if (_bossSkillData._cmRotType == BossSkillData.eCMSignRotType.TargetPos1_RotTo_TargetPos2)
		{
			if (_targetPosList.Count >= 2)
			{
				Vector3 vDir = _targetPosList[1] - _targetPosList[0];
				vDir.y = 0f;
				vForward = vDir.normalized;
			}
		}
		else if (_bossSkillData._cmRotType == BossSkillData.eCMSignRotType.BossSelf_RotTo_TargetPos)
		{
			Vector3 vDir = vPos - _skillMgr._tank.transform.position;
			vDir.y = 0f;
			vForward = vDir.normalized;
		}
		BattleUICommand uICommand = SBattle._this._uiCommand;
		UnitIcon unitIcon = null;
		CMSign cmSign = null;
		if (iIndex < _cmSignList.Count)
		{
			unitIcon = _cmSignList[iIndex].icon;
			cmSign = _cmSignList[iIndex];
		}
		else
		{
			cmSign = new CMSign();
			cmSign.strTexture = _bossSkillData._strCMTexture;
			_cmSignList.Add(cmSign);
			GameObject goIcon = uICommand.CreateTankIconGameObject();
			goIcon.name = "bosssign" + iIndex;
			unitIcon = goIcon.GetComponent<UnitIcon>();
			unitIcon._iconType = UnitIcon.IconType.BossSign;
			unitIcon._bossSign = cmSign;
			unitIcon.BattleUICommand = uICommand;
			unitIcon._imgTank.sprite = null;
			cmSign.icon = unitIcon;
		}
		cmSign.fXSize = 0f;
		cmSign.fZSize = 0f;
		if (_bossSkillData._cmWidthSizeType == BossSkillData.eCMSignSize_Width_Type.Default && _bossSkillData._cmHeightSizeType == BossSkillData.eCMSignSize_Height_Type.Default)
		{
			if (_bossSkillData._cmSizeType == BossSkillData.eCMSignSizeType.Value)
			{
				cmSign.fXSize = _bossSkillData._iCMSizeX;
				cmSign.fZSize = _bossSkillData._iCMSizeY;
			}
			else if (_bossSkillData._cmSizeType == BossSkillData.eCMSignSizeType.Boss_To_TargetPos_Plus && _targetPosList.Count > 0)
			{
				Vector3 vDiff = _targetPosList[0] - _skillMgr._tank.transform.position;
				vDiff.y = 0f;
				float magnitude = vDiff.magnitude;
				cmSign.fXSize = magnitude + (float)_bossSkillData._iCMSizeX;
				cmSign.fZSize = magnitude + (float)_bossSkillData._iCMSizeY;
			}
		}
		else
		{
			// In the split width and height modes, width is set only by the Size type. Height can
			// also be half the flat gap between the first two positions: 20 apart gives 10.
			if (_bossSkillData._cmWidthSizeType == BossSkillData.eCMSignSize_Width_Type.Size)
			{
				cmSign.fXSize = _bossSkillData._iCMSizeX;
			}
			if (_bossSkillData._cmHeightSizeType == BossSkillData.eCMSignSize_Height_Type.Size)
			{
				cmSign.fZSize = _bossSkillData._iCMSizeY;
			}
			else if (_bossSkillData._cmHeightSizeType == BossSkillData.eCMSignSize_Height_Type.TargetPos1_To_TargetPos2 && _targetPosList.Count >= 2)
			{
				Vector3 vDiff = _targetPosList[1] - _targetPosList[0];
				vDiff.y = 0f;
				cmSign.fZSize = vDiff.magnitude * 0.5f;
			}
		}
		cmSign.vForward = vForward;
		cmSign.vPos = vCenterPos;
		unitIcon._bEnableSetActive = true;
		unitIcon.SetActive(bActive: true);
	}

	/// <summary>
	/// The position type decides how many signs are placed and where. Icons with indices beyond
	/// those set here keep whatever state they already had.
	/// </summary>
	protected void __show_CMSign()
	{
		if (_bossSkillData._cmPosType == BossSkillData.eCMSignPosType.TargetPos_Type)
		{
			for (int i = 0; i < _targetPosList.Count; i++)
			{
				__setCMSign(i, _targetPosList[i], _targetPosList[i]);
			}
		}
		else if (_bossSkillData._cmPosType == BossSkillData.eCMSignPosType.BossSelf)
		{
			__setCMSign(0, _skillMgr._tank.transform.position, _skillMgr._tank.transform.position);
		}
		else if (_bossSkillData._cmPosType == BossSkillData.eCMSignPosType.TargetPos1_TargetPos2_Center)
		{
			if (_targetPosList.Count >= 2)
			{
				Vector3 vDiff = _targetPosList[1] - _targetPosList[0];
				Vector3 vCenterPos = _targetPosList[0] + vDiff * 0.5f;
				__setCMSign(0, vCenterPos, vCenterPos);
			}
		}
		else if (_bossSkillData._cmPosType == BossSkillData.eCMSignPosType.BossSelf_TargetPos_Center)
		{
			for (int j = 0; j < _targetPosList.Count; j++)
			{
				Vector3 vDiff = _targetPosList[j] - _skillMgr._tank.transform.position;
				Vector3 vCenterPos = _skillMgr._tank.transform.position + vDiff * 0.5f;
				__setCMSign(j, _targetPosList[j], vCenterPos);
			}
		}
		else if (_bossSkillData._cmPosType == BossSkillData.eCMSignPosType.BossSelf_CMHeightSize_Center)
		{
			// Centres each sign _iCMSizeY units from the boss along the flat direction to each
			// target, so a value of 10 places it 10 units out.
			for (int k = 0; k < _targetPosList.Count; k++)
			{
				Vector3 vDir = _targetPosList[k] - _skillMgr._tank.transform.position;
				vDir.y = 0f;
				vDir.Normalize();
				Vector3 vCenterPos = _skillMgr._tank.transform.position + vDir * _bossSkillData._iCMSizeY;
				__setCMSign(k, _targetPosList[k], vCenterPos);
			}
		}
	}

	/// <summary>
	/// Clears _bEnableSetActive as well as deactivating each icon, matching the flag that
	/// __setCMSign sets before showing it.
	/// </summary>
	protected void __hide_CMSign()
	{
		for (int i = 0; i < _cmSignList.Count; i++)
		{
			_cmSignList[i].icon._bEnableSetActive = false;
			_cmSignList[i].icon.SetActive(bActive: false);
		}
	}

	/// <summary>
	/// The frame is counted at 30 per second within the current loop: a 2-second clip at time 2.5
	/// is at frame (0.5 * 30) = 15, which meets an iValue1 of 15. If another clip plays instead,
	/// this keeps waiting. If no clip plays at all, it finishes.
	/// </summary>
	protected bool __check_AniFrameEnd(BossSkillData.ActionValue actionValue)
	{
		if (_skillMgr._tank._goLegObject.GetComponent<Animation>().IsPlaying(actionValue.strName))
		{
			AnimationState animationState = _skillMgr._tank._goLegObject.GetComponent<Animation>()[actionValue.strName];
			int iFrame = (int)(animationState.time % animationState.length * 30f);
			if (iFrame >= actionValue.iValue1)
			{
				return true;
			}
		}
		else if (!_skillMgr._tank._goLegObject.GetComponent<Animation>().isPlaying)
		{
			return true;
		}
		return false;
	}
}
