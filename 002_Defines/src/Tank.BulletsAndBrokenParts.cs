/*
 * Resolves a tank's queued shots each frame and tracks the timed breakage of its legs, top and
 * weapon. UpdateBullet counts down each queued bullet, and when one expires it applies
 * single-target or area damage. _skillPerk hooks bracket every resolved bullet, and misses against
 * a single target are recorded through the per-target table that SetCheckMissedAttack arms. The
 * three broken-part setters share one pattern: scale the duration by a perk percentage, start or
 * end effects, tint and icons, then overwrite the current and total timers and send a log entry.
 * The rest of the file builds the capability objects and combines crew-member bonuses into
 * weighted totals.
 */
using UnityEngine;
using System.Collections.Generic;

using ga.util;

using Defines;


public partial class Tank : BaseMonoBehaviour
{
    /// <summary>
    /// Called with the frame time. Each queued bullet's fDeltaTime works as a countdown, and the
    /// bullet resolves on the frame it reaches zero or below. For example, 0.05 left with a 0.016
    /// frame takes four frames. A resolved bullet does area damage when fDamageArea is positive;
    /// otherwise it hits its targetTank or targetFieldObject directly. If it has neither, only the
    /// perk hooks run, and it is still removed.
    /// </summary>
    private void UpdateBullet(float fDeltaTime)
    {
        // These locals are reused for every bullet. isPenetration is filled by each
        // CalcAttackDamage call through its out parameter.
        Tank.BulletData bulletData = null;
        bool isPenetration = false;
        bool isMissAttack = false;
        for (int idx = 0; idx < this._bulletList.Count; idx++)
        {
            bulletData = this._bulletList[idx];

            bulletData.fDeltaTime -= fDeltaTime;
            if (bulletData.fDeltaTime <= 0f)
            {
                // OnAttack runs before any damage and OnAttack_After runs after removal, so the
                // perk sees one matched pair per resolved bullet, whether or not anything was hit.
                this._skillPerk.OnAttack();

                int iSetDamage = 0;
                if (bulletData.fDamageArea > 0f)
                {
                    // The blast origin is moved 1 unit back from the hit point toward this tank's
                    // top object. For a top at (0,0,0) and a hit at (10,0,0), the direction is
                    // (1,0,0) and the origin becomes (9,0,0). Both the range checks and the
                    // raycasts below start from this point, so they do not begin inside the struck
                    // surface.
                    Vector3 vDirDelta = bulletData.vHitPos - this._goTopObject.transform.position;
                    Vector3 vDirDeltaNormalized = vDirDelta.normalized;
                    vDirDelta = bulletData.vHitPos - vDirDeltaNormalized * 1f;

                    SoundEffectSetData.Param param = SoundEffectSetDataMgr.Get(this._stWeaponData.iSndEffWpnIndex);
                    // Only one hit effect is played. With no targetTank, the code uses
                    // targetFieldObject, so an area bullet must carry one of the two targets.
                    if(bulletData.targetTank != null)
                    {
                        bulletData.targetTank._subLeg.PlayHitEffectSound(param.strEffect3, param.iSound3, bulletData.fPlayTime, true, bulletData.fDamageArea, true, this);
                    }
                    else
                    {
                        bulletData.targetFieldObject.PlayHitAreaEffectSound(bulletData.fDamageArea, bulletData.fPlayTime, this);
                    }

                    // Genre 2 switches to split damage: hits are gathered first, and the base
                    // attack is divided among them afterwards. Any other genre applies full damage
                    // to each hit as soon as it is found.
                    bool isApplyDamage = this._stWeaponData.iGenre == 2 ? true : false;
                    if (isApplyDamage)
                    {
                        // The shared hit lists are cleared only in split mode, because only that
                        // mode fills and reads them.
                        _hitFieldObjectList.Clear();
                        _hitFieldObjectPosList.Clear();
                        _hitTankList.Clear();
                    }

                    // This is the squared radius, so it can be compared with sqrMagnitude without
                    // a square root. A 3-unit area gives 9.
                    float fRoundDis = bulletData.fDamageArea * bulletData.fDamageArea;
                    Vector3 vDir = Vector3.zero;

                    // Player tanks search side value 2, and every other side searches side value
                    // 1. Both loops below only consider objects and tanks on that side.
                    Defines.E_TANK_SIDE eFindSide = (Defines.E_TANK_SIDE)(_eTankSide == Defines.E_TANK_SIDE.PLAYER ? 2 : 1);
                 
                    // 필드 오브젝트 처리.
                    Vector3 vHitPos = Vector3.zero;
                    // vHitPos and fNormalSide are passed by ref to the AI checks. They keep the
                    // values left by the previous field object until a check overwrites them.
                    float fNormalSide = 0f;
                    bool isFieldObjectOnTheWall = false;
                    List<BattleTankManager.BattleFieldObjectInfo> infoList = SingletonMono<BattleTankManager>.instance.GetFieldObjectList();
                    for (int idx_field = 0; idx_field < infoList.Count; idx_field++)
                    {
                        // Dead field objects are skipped before the side test, so they take no
                        // damage and no hit effect.
                        if (infoList[idx_field].fieldObject.IsDead())
                        {
                            continue;
                        }

                        if(infoList[idx_field].eSide == eFindSide)
                        {
                            // 주 피격지점
                            if(bulletData.targetFieldObject != null && bulletData.targetFieldObject == infoList[idx_field].fieldObject)
                            {
                                // The bullet's own target field object is always hit at the
                                // bullet's stored hit point, with no range or visibility check.
                                vHitPos = bulletData.vHitPos;
                                if (isApplyDamage)
                                {
                                    this._hitFieldObjectList.Add(infoList[idx_field].fieldObject);
                                    this._hitFieldObjectPosList.Add(vHitPos);
                                }
                                else
                                {
                                    // Field objects are never tested for a miss. CalcAttackDamage
                                    // gets a null target, and SetDamage returns the amount
                                    // actually applied, which is what the perk is told.
                                    iSetDamage = this.CalcAttackDamage(out isPenetration, this._stWeaponData.iRounds, this, null);
                                    iSetDamage = infoList[idx_field].fieldObject.SetDamage(iSetDamage, this._stWeaponData.iRounds, isPenetration, bulletData.fPlayTime, this, null, vHitPos);
                                    this._skillPerk.OnAttackDamaged(iSetDamage);
                                }
                            }
                            // 연쇄 피격지점
                            else
                            {
                                // Any other field object on the searched side is hit only if two
                                // checks both pass. The first is the range-by-raycast check from
                                // the blast origin within fDamageArea. The second is the
                                // ball-stick check, which can also update vHitPos, so the damage
                                // lands at the position it reports.
                                isFieldObjectOnTheWall = this._AiController.IsInRange_FieldObject_By_RaysCast(ref vHitPos, ref fNormalSide, vDirDelta, bulletData.fDamageArea, 0f, infoList[idx_field].fieldObject, true);
                                if(isFieldObjectOnTheWall == true)
                                {
                                    if(this._AiController.IsAttackable_FieldObject_By_BallStickCheck(ref vHitPos, ref fNormalSide, vDirDelta, infoList[idx_field].fieldObject, true))
                                    {
                                        if (isApplyDamage)
                                        {
                                            this._hitFieldObjectList.Add(infoList[idx_field].fieldObject);
                                            this._hitFieldObjectPosList.Add(vHitPos);
                                        }
                                        else
                                        {
                                            iSetDamage = this.CalcAttackDamage(out isPenetration, this._stWeaponData.iRounds, this, null);
                                            iSetDamage = infoList[idx_field].fieldObject.SetDamage(iSetDamage, this._stWeaponData.iRounds, isPenetration, bulletData.fPlayTime, this, null, vHitPos);
                                            this._skillPerk.OnAttackDamaged(iSetDamage);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // 탱크 처리
                    List<Tank> mainTankList = SingletonMono<BattleTankManager>.instance.GetTankList(eFindSide);
                    // Tanks are checked separately from field objects. The bullet's targetTank
                    // gets no special treatment here, so it is damaged only if it passes the same
                    // radius and line checks as any other tank.
                    for (int idx_Damage = 0; idx_Damage < mainTankList.Count; idx_Damage++)
                    {
                        if (mainTankList[idx_Damage].IsDead)
                        {
                            continue;
                        }

                        // Tanks for which IsNetTank is true are excluded from area damage computed
                        // here.
                        if (mainTankList[idx_Damage].IsNetTank() == true)
                        {
                            continue;
                        }

                        // The distance test zeroes y, so height differences do not matter for
                        // range. A tank 2 units to the side and 10 units above the origin is
                        // inside a 3-unit radius, since 4 <= 9.
                        vDir = mainTankList[idx_Damage]._goTopObject.transform.position;
                        Vector3 vDirTemp = vDir - vDirDelta;
                        vDirTemp.y = 0f;
                        if (vDirTemp.sqrMagnitude <= fRoundDis)
                        {
                            Vector3 vDirSub = vDir - vDirDelta;

                            // Only colliders on the background and the two cover layers can block
                            // the line from the blast origin to the tank.
                            int iLayerMask = (1 << Define.LAYER_BG | 1 << Define.LAYER_FIELDOBJECT_COVER | 1 << Define.LAYER_NO_RENDER_FIELDOBJECT_COVER);
                            RaycastHit hit;
                            // The raycast length is the full 3D distance, even though the range
                            // test above ignored height.
                            bool isResult = Physics.Raycast(vDirDelta, vDirSub, out hit, vDirSub.magnitude, iLayerMask);
                            // A tank counts as exposed when nothing blocks the ray, or when the
                            // first blocking collider is a direct child of that tank's own
                            // transform, so its own cover collider does not shield it.
                            if (false == isResult
                                || hit.collider.gameObject.transform.parent == mainTankList[idx_Damage].gameObject.transform)
                            {
                                if (isApplyDamage)
                                {
                                    this._hitTankList.Add(mainTankList[idx_Damage]);
                                }
                                else
                                {
                                    // In immediate mode, each tank rolls its own miss. A miss
                                    // plays the weapon's fifth effect and sound through SetMiss,
                                    // but unlike the single-target branch below, it does not call
                                    // SetMissedAttack.
                                    isMissAttack = this.CalcMissAttack(mainTankList[idx_Damage]);
                                    if (false == isMissAttack)
                                    {
                                        iSetDamage = this.CalcAttackDamage(out isPenetration, this._stWeaponData.iRounds, this, mainTankList[idx_Damage]);
                                        iSetDamage = mainTankList[idx_Damage].SetDamage(iSetDamage, this._stWeaponData.iRounds, isPenetration, bulletData.fPlayTime, this, null);
                                        this._skillPerk.OnAttackDamaged(iSetDamage);
                                    }
                                    else
                                    {
                                        mainTankList[idx_Damage].SetMiss(this._stWeaponData.iRounds, bulletData.fPlayTime, param.strEffect5, param.iSound5, this);
                                    }
                                }
                            }
                        }
                    }

                    // Split mode runs after both searches, so the divisor counts every tank and
                    // field object that qualified.
                    if (isApplyDamage)
                    {
                        int iAttackValue1 = this._hitTankList.Count + this._hitFieldObjectList.Count;
                        if (iAttackValue1 > 0)
                        {
                            int iAttackValue = this._attack.GetBaseAttackValue(true);
                            // Integer division truncates. A base of 300 over 2 tanks and 1 field
                            // object gives 100 each, and a base of 100 over 3 hits gives 33 each.
                            // When nothing qualified, the count is 0 and this whole block is
                            // skipped, so there is no division by zero.
                            iAttackValue = iAttackValue / iAttackValue1;

                            for (int idx_Damage = 0; idx_Damage < this._hitFieldObjectList.Count; idx_Damage++)
                            {
                                iSetDamage = this.CalcAttackDamage(out isPenetration, this._stWeaponData.iRounds, this, null, iAttackValue);
                                iSetDamage = this._hitFieldObjectList[idx_Damage].SetDamage(iSetDamage, this._stWeaponData.iRounds, isPenetration, bulletData.fPlayTime, this, null, this._hitFieldObjectPosList[idx_Damage]);
                                this._skillPerk.OnAttackDamaged(iSetDamage);
                            }

                            // Tanks in split mode still roll a miss each. A missed tank loses its
                            // share rather than passing it on, because the share was fixed before
                            // the rolls.
                            for (int idx_Damage = 0; idx_Damage < this._hitTankList.Count; idx_Damage++)
                            {
                                isMissAttack = this.CalcMissAttack(this._hitTankList[idx_Damage]);
                                if (false == isMissAttack)
                                {
                                    iSetDamage = this.CalcAttackDamage(out isPenetration, this._stWeaponData.iRounds, this, this._hitTankList[idx_Damage], iAttackValue);
                                    iSetDamage = this._hitTankList[idx_Damage].SetDamage(iSetDamage, this._stWeaponData.iRounds, isPenetration, bulletData.fPlayTime, this, null);
                                    this._skillPerk.OnAttackDamaged(iSetDamage);
                                }
                                else
                                {
                                    this._hitTankList[idx_Damage].SetMiss(this._stWeaponData.iRounds, bulletData.fPlayTime, param.strEffect5, param.iSound5, this);
                                }
                            }
                        }
                    }
                }
                else if(bulletData.targetTank != null)
                {
                    // A single target tank rolls a miss first. Only the miss path here also
                    // records the miss against that tank's id through SetMissedAttack.
                    isMissAttack = this.CalcMissAttack(bulletData.targetTank);
                    if (false == isMissAttack)
                    {
                        iSetDamage = this.CalcAttackDamage(out isPenetration, this._stWeaponData.iRounds, this, bulletData.targetTank);
                        iSetDamage = bulletData.targetTank.SetDamage(iSetDamage, this._stWeaponData.iRounds, isPenetration, bulletData.fPlayTime, this, null);
                        this._skillPerk.OnAttackDamaged(iSetDamage);
                    }
                    else
                    {
                        SoundEffectSetData.Param param = SoundEffectSetDataMgr.Get(this._stWeaponData.iSndEffWpnIndex);
                        bulletData.targetTank.SetMiss(this._stWeaponData.iRounds, bulletData.fPlayTime, param.strEffect5, param.iSound5, this);
                        SetMissedAttack(bulletData.targetTank._iTankId);
                    }
                }
                else if (bulletData.targetFieldObject != null)
                {
                    // A single target field object takes full damage at the stored hit point, with
                    // no miss roll.
                    iSetDamage = this.CalcAttackDamage(out isPenetration, this._stWeaponData.iRounds, this, null);
                    iSetDamage = bulletData.targetFieldObject.SetDamage(iSetDamage, this._stWeaponData.iRounds, isPenetration, bulletData.fPlayTime, this, null, bulletData.vHitPos);
                    this._skillPerk.OnAttackDamaged(iSetDamage);
                }                
                // After RemoveAt, the next bullet shifts into the current index, so idx is stepped
                // back to visit it. With [A,B,C] and A expiring at 0, idx becomes -1, the loop
                // increment brings it back to 0, and B is processed in the same frame.
                this._bulletList.RemoveAt(idx);
                idx--;
                this._skillPerk.OnAttack_After();
            }
        }
    }

    public SkillPerk GetSkillPerk()
    {
        return this._skillPerk;
    }

    //Boss스킬(초 중반 적)
    public void SetBossSkillMgr(BossSkillMgr mgr)
    {
        _bossSkillMgr = mgr;
    }

    public BossSkillMgr GetBossSkillMgr()
    {
        return _bossSkillMgr;
    }
    //Boss스킬(초 중반 적) End

    public bool IsUsedSkill
    {
        get
        {
            // For player tanks the getter always reports false, whatever was stored. The setter
            // still writes the field for every tank.
            if (this.IsPlayerTank() == true)
            {
                return false;
            }
            return this._bIsUsedSkill;
        }
        set
        {
            this._bIsUsedSkill = value;
        }
    }

    public bool CheckUsedSkill
    {
        get
        {
            return this._bCheckUsedSkill;
        }
        set
        {
            this._bCheckUsedSkill = value;
            // Turning the check flag off also clears the used flag, so a later check starts from
            // an unused state.
            if (this._bCheckUsedSkill == false)
            {
                _bIsUsedSkill = false;
            }
        }
    }

    /// <summary>
    /// Arms or disarms miss tracking for one target id, and creates the entry the first time the id
    /// is seen. Disarming also clears any recorded miss. SetMissedAttack only flags entries that
    /// are already armed.
    /// </summary>
    public void SetCheckMissedAttack(int iTargetTankID, bool bIsCheck)
    {
        MissedAttackData data = null;
        if (_checkMissedAttackDataList.ContainsKey(iTargetTankID) == false)
        {
            data = new MissedAttackData();
            _checkMissedAttackDataList.Add(iTargetTankID, data);
        }
        data = _checkMissedAttackDataList[iTargetTankID];
        data.bCheckMissedAttack = bIsCheck;
        if (bIsCheck == false)
        {
            data.bIsMissedAttack = false;
        }
    }

    public bool IsMissedAttack(int iTargetTankID)
    {
        // Unknown ids report false instead of throwing.
        if (_checkMissedAttackDataList.ContainsKey(iTargetTankID) == false)
        {
            return false;
        }
        return _checkMissedAttackDataList[iTargetTankID].bIsMissedAttack;
    }

    public void SetMissedAttack(int iTargetTankID)
    {
        // The entry under key -1 works as a catch-all. When it is armed, a miss against any target
        // marks it, in addition to the target's own armed entry. Ids with no entry are ignored,
        // and no entry is created here.
        if (_checkMissedAttackDataList.ContainsKey(-1) == true && _checkMissedAttackDataList[-1].bCheckMissedAttack == true)
        {
            _checkMissedAttackDataList[-1].bIsMissedAttack = true;
        }

        if (_checkMissedAttackDataList.ContainsKey(iTargetTankID) == true && _checkMissedAttackDataList[iTargetTankID].bCheckMissedAttack == true)
        {
            _checkMissedAttackDataList[iTargetTankID].bIsMissedAttack = true;
        }
    }

    public bool IsNonTargetting
    {
        get
        {
            return _bIsNonTargetting;
        }
        set
        {
            _bIsNonTargetting = value;
        }
    }

    public int GetCurrentMissionLevel()
    {
        // A stored level of zero or below means this tank has none of its own, so the battle's
        // current mission level is used.
        if (_iCurrentMissionLevel <= 0)
        {
            return SBattle._this.GetCurrentMissionLevel();
        }
        return _iCurrentMissionLevel;
    }

    /// <summary>
    /// Write-only. The stored value is read back through GetLegBroken_Capa.
    /// </summary>
    public int CurLegBroken_Capa
    {
        set
        {
            _iCurLegBroken_Capa = value;
        }
    }

    /// <summary>
    /// Returns the current leg timer divided by the duration last set, where 0.5 means half
    /// remains. A non-positive duration returns 0 so there is no division by zero. Right after
    /// SetLegBrokenTime both values are equal, so the rate is 1.
    /// </summary>
    public float GetCurrentLgeBrokenTimeRate()
    {
        if (this._fLegBrokenTime <= 0f)
        {
            return 0f;
        }
        return this._fCurLegBrokenTime / this._fLegBrokenTime;
    }

    /// <summary>
    /// Ends leg breakage: zeroes the timer, stops both leg effects and resets their slots to -1. It
    /// restores the white leg tint only for a living tank and removes the leg icon.
    /// </summary>
    protected void __repairLegBroken()
    {
        this._fCurLegBrokenTime = 0f;
        SingletonMono<EffectManager>.instance.StopEffect(this._iLegBrokenEffectLSlot, true);
        SingletonMono<EffectManager>.instance.StopEffect(this._iLegBrokenEffectRSlot, true);
        this._iLegBrokenEffectLSlot = -1;
        this._iLegBrokenEffectRSlot = -1;
        if (this.IsDead == false)
        {
            this.SetMaterialColor_Leg(new Color(1f, 1f, 1f, 1f));
        }
        _tankBuffGroup.RemoveBuffIcon(null, TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Leg);
    }

    /// <summary>
    /// Starts, refreshes or ends leg breakage. A positive time is first lengthened by the perk
    /// percentage for code 4, so 10 seconds at 20 percent becomes 10 + 10 * 20 * 0.01 = 12. A time
    /// of zero or below repairs the leg when the current timer is not negative.
    /// </summary>
    public void SetLegBrokenTime(float fTime)
    {
        if (fTime > 0f)
        {
            int iLegBrokenPer = this._skillPerk.GetBrokenAddTimePercentage(4);
            fTime += fTime * iLegBrokenPer * 0.01f;
        }

        // Three cases are handled. Repair applies when the new time is not positive and the
        // current timer is not negative. The start visuals play when the leg was not broken and
        // the new time is positive. Otherwise the leg is already broken and is being refreshed, so
        // the icon is only kept.
        if (this._fCurLegBrokenTime >= 0f && fTime <= 0f)
        {
            this.__repairLegBroken();
        }
        else if (this._fCurLegBrokenTime <= 0f && fTime > 0f)
        {
            // Each effect plays only when its node exists. A missing node leaves that slot
            // unchanged.
            GameObject goNode = this.GetNode_GameObject(Tank.GameObjectNodeType.eLeg_EffL);
            if (goNode != null)
            {
                this._iLegBrokenEffectLSlot = SingletonMono<EffectManager>.instance.PlayEffect(Singleton<CoefficientDataMgr>.instance.LegBrokenEffect, true, goNode, 1f, false, false);
            }
            goNode = this.GetNode_GameObject(Tank.GameObjectNodeType.eLeg_EffR);
            if (goNode != null)
            {
                this._iLegBrokenEffectRSlot = SingletonMono<EffectManager>.instance.PlayEffect(Singleton<CoefficientDataMgr>.instance.LegBrokenEffect, true, goNode, 1f, false, false);
            }

            // The leg is tinted with all three colour channels set to Tank._Define_Hitstop_Time;
            // repair restores white.
            this.SetMaterialColor_Leg(new Color(Tank._Define_Hitstop_Time, Tank._Define_Hitstop_Time, Tank._Define_Hitstop_Time, 1f));
            _tankBuffGroup.AddBuffIcon(null, TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Leg);
        }
        else
        {
            _tankBuffGroup.KeepBrokenIcon(TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Leg);
        }
        // The battle-wide broken icon is added on every positive call, including refreshes of an
        // already broken leg.
        if (fTime > 0)
        {
            SBattle._this._tankBrokenIconGroup.AddBrokenIcon(this, TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Leg);
        }

        // Both timers are overwritten rather than added to, so re-breaking restarts the full
        // scaled duration. This runs after repair too, leaving the timers equal to the given time.
        this._fCurLegBrokenTime = fTime;
        this._fLegBrokenTime = fTime;

        // The part code 4 passed to the log is the same code used for the perk percentage above.
        Singleton<BattleNetManager>.instance.AddLog_BrokenData(this, 4, this._fCurLegBrokenTime);
    }

    public float GetLegBrokenTime()
    {
        return this._fCurLegBrokenTime;
    }

    public int GetLegBroken_Capa()
    {
        return this._iCurLegBroken_Capa;
    }

    public int CurTopBroken_Capa
    {
        set
        {
            this._iCurTopBroken_Capa = value;
        }
    }

    /// <summary>
    /// Same ratio as the leg version, computed for the top timer.
    /// </summary>
    public float GetCurrentTopBrokenTimeRate()
    {
        if (this._fTopBrokenTime <= 0f)
        {
            return 0f;
        }
        return this._fCurTopBrokenTime / this._fTopBrokenTime;
    }

    /// <summary>
    /// Same steps as the leg repair, but the top has a single effect slot.
    /// </summary>
    protected void __repairTopBroken()
    {
        this._fCurTopBrokenTime = 0f;
        SingletonMono<EffectManager>.instance.StopEffect(this._iTopBrokenEffectSlot, true);
        this._iTopBrokenEffectSlot = -1;
        if (this.IsDead == false)
        {
            this.SetMaterialColor_Top(new Color(1f, 1f, 1f, 1f));
        }
        _tankBuffGroup.RemoveBuffIcon(null, TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Top);
    }

    /// <summary>
    /// Same flow as SetLegBrokenTime, using part code 3 for the perk percentage and the log. A
    /// single effect is played at the eLeg_PosTop node.
    /// </summary>
    public void SetTopBrokenTime(float fTime)
    {
        if (fTime > 0f)
        {
            int iCoolTimePer = this._skillPerk.GetBrokenAddTimePercentage(3);
            fTime += fTime * iCoolTimePer * 0.01f;
        }
        if (this._fCurTopBrokenTime >= 0f && fTime <= 0f)
        {
            this.__repairTopBroken();
        }
        else if (this._fCurTopBrokenTime <= 0f && fTime > 0f)
        {
            GameObject goEffectNode = this.GetNode_GameObject(Tank.GameObjectNodeType.eLeg_PosTop);
            if (goEffectNode != null)
            {
                this._iTopBrokenEffectSlot = SingletonMono<EffectManager>.instance.PlayEffect(Singleton<CoefficientDataMgr>.instance.TopBrokenEffect, true, goEffectNode, 1f, false, false);
            }

            this.SetMaterialColor_Top(new Color(Tank._Define_Hitstop_Time, Tank._Define_Hitstop_Time, Tank._Define_Hitstop_Time, 1f));
            _tankBuffGroup.AddBuffIcon(null, TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Top);
        }
        else
        {
            _tankBuffGroup.KeepBrokenIcon(TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Top);
        }

        if (fTime > 0)
        {
            SBattle._this._tankBrokenIconGroup.AddBrokenIcon(this, TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Top);
        }

        this._fCurTopBrokenTime = fTime;
        this._fTopBrokenTime = fTime;

        Singleton<BattleNetManager>.instance.AddLog_BrokenData(this, 3, this._fCurTopBrokenTime);
    }

    public float GetTopBrokenTime()
    {
        return this._fCurTopBrokenTime;
    }

    public int GetTopBroken_Capa()
    {
        return this._iCurTopBroken_Capa;
    }

    public int CurWeaponBroken_Capa
    {
        set
        {
            this._iCurWeaponBroken_Capa = value;
        }
    }

    /// <summary>
    /// Same ratio as the leg version, computed for the weapon timer.
    /// </summary>
    public float GetCurrentWeaponBrokenTimeRate()
    {

        if (this._fWeaponBrokenTime <= 0f)
        {
            return 0f;
        }
        return this._fCurWeaponBrokenTime / this._fWeaponBrokenTime;
    }

    /// <summary>
    /// Same steps as the leg repair, for the two weapon effect slots.
    /// </summary>
    protected void __repairWeaponBroken()
    {
        this._fCurWeaponBrokenTime = 0f;
        SingletonMono<EffectManager>.instance.StopEffect(this._iWeaponBrokenEffectLSlot, true);
        SingletonMono<EffectManager>.instance.StopEffect(this._iWeaponBrokenEffectRSlot, true);
        this._iWeaponBrokenEffectLSlot = -1;
        this._iWeaponBrokenEffectRSlot = -1;
        if (this.IsDead == false)
        {
            this.SetMaterialColor_Weapon(new Color(1f, 1f, 1f, 1f));
        }
        _tankBuffGroup.RemoveBuffIcon(null, TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Weapon);
    }

    /// <summary>
    /// Same flow as SetLegBrokenTime, using part code 2. Two effects are played, at the
    /// eWeapon_Effe and eWeaponR_Effe nodes.
    /// </summary>
    public void SetWeaponBrokenTime(float fTime)
    {
        if (fTime > 0f)
        {
            int iWeaponBrokenPer = this._skillPerk.GetBrokenAddTimePercentage(2);
            fTime += fTime * iWeaponBrokenPer * 0.01f;
        }
        if (this._fCurWeaponBrokenTime >= 0f && fTime <= 0f)
        {
            this.__repairWeaponBroken();
        }
        else if (this._fCurWeaponBrokenTime <= 0f && fTime > 0f)
        {
            GameObject goNode = this.GetNode_GameObject(Tank.GameObjectNodeType.eWeapon_Effe);
            if (goNode != null)
            {
                this._iWeaponBrokenEffectLSlot = SingletonMono<EffectManager>.instance.PlayEffect(Singleton<CoefficientDataMgr>.instance.WeaponBrokenEffect, true, goNode, 1f, false, false);
            }
            goNode = this.GetNode_GameObject(Tank.GameObjectNodeType.eWeaponR_Effe);
            if (goNode != null)
            {
                this._iWeaponBrokenEffectRSlot = SingletonMono<EffectManager>.instance.PlayEffect(Singleton<CoefficientDataMgr>.instance.WeaponBrokenEffect, true, goNode, 1f, false, false);
            }

            this.SetMaterialColor_Weapon(new Color(Tank._Define_Hitstop_Time, Tank._Define_Hitstop_Time, Tank._Define_Hitstop_Time, 1f));
            _tankBuffGroup.AddBuffIcon(null, TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Weapon);
        }
        else
        {
            _tankBuffGroup.KeepBrokenIcon(TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Weapon);
        }

        if (fTime > 0)
        {
            SBattle._this._tankBrokenIconGroup.AddBrokenIcon(this, TankBuffGroup.eBuffType_NonSkillPerkEff.eBroken_Weapon);
        }

        this._fCurWeaponBrokenTime = fTime;
        this._fWeaponBrokenTime = fTime;

        Singleton<BattleNetManager>.instance.AddLog_BrokenData(this, 2, this._fCurWeaponBrokenTime);
    }

    public float GetWeaponBrokenTime()
    {
        return this._fCurWeaponBrokenTime;
    }

    public int GetWeaponBroken_Capa()
    {
        return this._iCurWeaponBroken_Capa;
    }

    /// <summary>
    /// True while any of the three part timers is positive; a zero or negative timer counts as not
    /// broken.
    /// </summary>
    public bool IsBroken()
    {
        if (this._fCurLegBrokenTime > 0f || this._fCurTopBrokenTime > 0f || this._fCurWeaponBrokenTime > 0f)
        {
            return true;
        }
        return false;
    }

    public bool IsTopBroken()
    {
        if (this._fCurTopBrokenTime > 0f)
        {
            return true;
        }
        return false;
    }

    public bool IsWeaponBroken()
    {
        if (this._fCurWeaponBrokenTime > 0f)
        {
            return true;
        }
        return false;
    }

    public bool IsLegBroken()
    {
        if (this._fCurLegBrokenTime > 0f)
        {
            return true;
        }
        return false;
    }
    
    // AI에서 사용한다.
    public void AddSkillPerkEff(SkillPerk.SkillPerkEff eff)
    {
        // CurLife값을 계산해준다.
        eff.fCurLife = this._skillPerk.GetCurLife_Eff(eff);

        // 기타 값 초기화 시켜준다.
        eff.fCurAge = 0f;
        eff.fTimeInterval = 0f;
        eff.fCurTimeInterval = 0f;
        eff.iCurValue1 = 0;
        eff.iCurCount = 0;

        _skillPerk.ApplyWhat_SkillPerk(eff, true);
    }

    public void AddSkillPerkEff_EffectSound(SkillData.Param data, SkillPerk.SkillPerkEff eff)
    {
        _skillPerk.AddSkillPerkEffectSound(data, eff);
    }

    /// <summary>
    /// Each named capability field and its slot in _capaList hold the same object, so changes made
    /// through either are seen by both. Three separate Troubleproof instances fill slots 8, 9 and
    /// 10. The loop then sets every slot's owner to this tank.
    /// </summary>
    protected void __createCapa()
    {
        this._capaList = new TankCapability[19];
        
        this._resist = new Capa_Resist();
        this._capaList[0] = this._resist;
        this._HP = new Capa_HP();
        this._capaList[1] = this._HP;
        this._searchRange = new Capa_SearchRange();
        this._capaList[2] = this._searchRange;
        this._weight = new Capa_Weight();
        this._capaList[3] = this._weight;
        this._reduction = new Capa_Reduction();
        this._capaList[4] = this._reduction;
        this._radius = new Capa_Radius();
        this._capaList[5] = this._radius;
        this._speed = new Capa_Speed();
        this._capaList[6] = this._speed;
        this._accel = new Capa_Accel();
        this._capaList[7] = this._accel;
        this._tpWeapon = new Capa_Troubleproof();
        this._capaList[8] = this._tpWeapon;
        this._tpTop = new Capa_Troubleproof();
        this._capaList[9] = this._tpTop;
        this._tpLeg = new Capa_Troubleproof();
        this._capaList[10] = this._tpLeg;
        this._attackRange = new Capa_AttackRange();
        this._capaList[11] = this._attackRange;
        this._damageArea = new Capa_DamageArea();
        this._capaList[12] = this._damageArea;
        this._reload = new Capa_Reload();
        this._capaList[13] = this._reload;
        this._attack = new Capa_Attack();
        this._capaList[14] = this._attack;
        this._criticalPercent = new Capa_CriticalPercent();
        this._capaList[15] = this._criticalPercent;
        this._critical = new Capa_Critical();
        this._capaList[16] = this._critical;
        this._accuracy = new Capa_Accuracy();
        this._capaList[17] = this._accuracy;
        this._skillRange = new Capa_SkillRange();
        this._capaList[18] = this._skillRange;
        for (int i = 0; i < this._capaList.Length; i++)
            this._capaList[i]._ownerTank = this;

        // 어빌리티, 공격명중 수치
        this._iAvoidance = 0;
        this._iAvoidance_Once = 0;
        this._bEnemyTankAllSearched = false;
        this._iEnemyTankSearchedType = 0;
        this._bEnemyFieldObjectAllSearched = false;
        this._iAntiSlidingPer = 0;

        this._fAddBuffTimeRate = 0f;
        this._fSubtractDeBuffTimeRate = 0f;
        this._iCriticalPercent_Add = 0;
        this._iSkillCoolTime_ReducePer = 0;

    }

    /// <summary>
    /// In each three-slot array, slot 0 belongs to _stCommander, slot 1 to _stAttacker and slot 2
    /// to _stDriver, matching the reads in the GetUnitsCapa methods. All flat and percent bonuses
    /// are zeroed first. Only members that exist and have maximum friendship then get their percent
    /// slots from SharedData; flat slots stay at zero.
    /// </summary>
    protected void Reset_UnitsCapa_AddValue()
    {
        for (int iIdx = 0; iIdx < 3; iIdx++)
        {
            this._iCurAttackAdd[iIdx] = 0;
            this._iCurAttackAddPer[iIdx] = 0;

            this._iCurAccuracyAdd[iIdx] = 0;
            this._iCurAccuracyAddPer[iIdx] = 0;

            this._iCurHPAdd[iIdx] = 0;
            this._iCurHPAddPer[iIdx] = 0;

            this._iCurHitstopReductionAdd[iIdx] = 0;
            this._iCurHitstopReductionAddPer[iIdx] = 0;

            this._iCurAccelAdd[iIdx] = 0;
            this._iCurAccelAddPer[iIdx] = 0;

            this._iCurCriticalPercentAdd[iIdx] = 0;
            this._iCurCriticalPercentAddPer[iIdx] = 0;
        }

        // 정비사
        if (this._stCommander != null && this._stCommander.IsMaxFriendShipPoint() == true)
        {
            int cIdx = 0;
            this._iCurAttackAddPer[cIdx] = SharedData.GetFriendship_UnitAddCapaPer(Defines.TankCapabilityType.Attack);
            this._iCurAccuracyAddPer[cIdx] = SharedData.GetFriendship_UnitAddCapaPer(Defines.TankCapabilityType.Accuracy);
            this._iCurHPAddPer[cIdx] = SharedData.GetFriendship_UnitAddCapaPer(Defines.TankCapabilityType.HP);
            this._iCurHitstopReductionAddPer[cIdx] = SharedData.GetFriendship_UnitAddCapaPer(Defines.TankCapabilityType.Reduction);
            this._iCurAccelAddPer[cIdx] = SharedData.GetFriendship_UnitAddCapaPer(Defines.TankCapabilityType.Accel);
            this._iCurCriticalPercentAddPer[cIdx] = SharedData.GetFriendship_UnitAddCapaPer(Defines.TankCapabilityType.CriticalPercent);
        }

        // 운전사
        if (this._stDriver != null && this._stDriver.IsMaxFriendShipPoint() == true)
        {
            int cIdx = 2;
            this._iCurAttackAddPer[cIdx] = SharedData.GetFriendship_UnitAddCapaPer(Defines.TankCapabilityType.Attack);
            this._iCurAccuracyAddPer[cIdx] = SharedData.GetFriendship_UnitAddCapaPer(Defines.TankCapabilityType.Accuracy);
            this._iCurHPAddPer[cIdx] = SharedData.GetFriendship_UnitAddCapaPer(Defines.TankCapabilityType.HP);
            this._iCurHitstopReductionAddPer[cIdx] = SharedData.GetFriendship_UnitAddCapaPer(Defines.TankCapabilityType.Reduction);
            this._iCurAccelAddPer[cIdx] = SharedData.GetFriendship_UnitAddCapaPer(Defines.TankCapabilityType.Accel);
            this._iCurCriticalPercentAddPer[cIdx] = SharedData.GetFriendship_UnitAddCapaPer(Defines.TankCapabilityType.CriticalPercent);
        }

        // 포수
        if (this._stAttacker != null && this._stAttacker.IsMaxFriendShipPoint() == true)
        {
            int aIdx = 1;
            this._iCurAttackAddPer[aIdx] = SharedData.GetFriendship_UnitAddCapaPer(Defines.TankCapabilityType.Attack);
            this._iCurAccuracyAddPer[aIdx] = SharedData.GetFriendship_UnitAddCapaPer(Defines.TankCapabilityType.Accuracy);
            this._iCurHPAddPer[aIdx] = SharedData.GetFriendship_UnitAddCapaPer(Defines.TankCapabilityType.HP);
            this._iCurHitstopReductionAddPer[aIdx] = SharedData.GetFriendship_UnitAddCapaPer(Defines.TankCapabilityType.Reduction);
            this._iCurAccelAddPer[aIdx] = SharedData.GetFriendship_UnitAddCapaPer(Defines.TankCapabilityType.Accel);
            this._iCurCriticalPercentAddPer[aIdx] = SharedData.GetFriendship_UnitAddCapaPer(Defines.TankCapabilityType.CriticalPercent);
        }
    }

    /// <summary>
    /// IsOnlyCommander returns _stCommander's value alone. Otherwise the three members' values are
    /// combined with weights and truncated to int, and all three members must be set because each
    /// one is called without a null check.
    /// </summary>
    public int GetUnitsCapa_Attack(bool IsOnlyCommander = false)
    {
        #region 전투부대 어빌리티에 의한 공격력
        if (IsOnlyCommander == false)
        {
            float fCalcTemp = 0.15f;

            int iRetTemp = this._stCommander.GetTotalUnitsCapa_Attack(this._iCurAttackAdd[0], this._iCurAttackAddPer[0]);
            int iRetTemp1 = this._stDriver.GetTotalUnitsCapa_Attack(this._iCurAttackAdd[2], this._iCurAttackAddPer[2]);
            int iRetTemp2 = this._stAttacker.GetTotalUnitsCapa_Attack(this._iCurAttackAdd[1], this._iCurAttackAddPer[1]);
            // For attack, _stAttacker counts in full and the other two count at 15 percent.
            // Commander 200, driver 100 and attacker 400 give 30 + 15 + 400 = 445.
            int iRetTotal = (int) ((float) iRetTemp * fCalcTemp + (float) iRetTemp1 * fCalcTemp + (float) iRetTemp2);

            return iRetTotal;
        }
        #endregion

        int iSRetValue_Attack = this._stCommander.GetTotalUnitsCapa_Attack(this._iCurAttackAdd[0], this._iCurAttackAddPer[0]);
        return iSRetValue_Attack;
    }

    public int GetUnitsCapa_Accuracy(bool IsOnlyCommander = false)
    {
        #region 전투부대 어빌리티에 의한 명중
        if (IsOnlyCommander == false)
        {
            float fCalcTemp = 0.15f;

            int iRetTemp = this._stCommander.GetTotalUnitsCapa_Accuracy(this._iCurAccuracyAdd[0], this._iCurAccuracyAddPer[0]);
            int iRetTemp1 = this._stDriver.GetTotalUnitsCapa_Accuracy(this._iCurAccuracyAdd[2], this._iCurAccuracyAddPer[2]);
            int iRetTemp2 = this._stAttacker.GetTotalUnitsCapa_Accuracy(this._iCurAccuracyAdd[1], this._iCurAccuracyAddPer[1]);
            // Accuracy uses the same weights as attack: _stAttacker in full, the other two at 15
            // percent.
            int iRetTotal = (int) ((float) iRetTemp * fCalcTemp + (float) iRetTemp1 * fCalcTemp + (float) iRetTemp2);

            return iRetTotal;
        }
        #endregion

        int iSRetValue_Accuracy = this._stCommander.GetTotalUnitsCapa_Accuracy(this._iCurAccuracyAdd[0], this._iCurAccuracyAddPer[0]);
        return iSRetValue_Accuracy;
    }

    public int GetUnitsCapa_HP(bool IsOnlyCommander = false)
    {
        #region 전투부대 어빌리티에 의한 HP
        if (IsOnlyCommander == false)
        {
            float fCalcTemp = 0.15f;

            int iRetTemp = this._stCommander.GetTotalUnitsCapa_HP(this._iCurHPAdd[0], this._iCurHPAddPer[0]);
            int iRetTemp1 = this._stDriver.GetTotalUnitsCapa_HP(this._iCurHPAdd[2], this._iCurHPAddPer[2]);
            int iRetTemp2 = this._stAttacker.GetTotalUnitsCapa_HP(this._iCurHPAdd[1], this._iCurHPAddPer[1]);
            // For HP, _stCommander counts in full and the other two at 15 percent. Commander 1000,
            // driver 200 and attacker 200 give 1000 + 30 + 30 = 1060.
            int iRetTotal = (int) ((float) iRetTemp + (float) iRetTemp1 * fCalcTemp + (float) iRetTemp2 * fCalcTemp);

            return iRetTotal;
        }
        #endregion

        int iSRetValue_HP = this._stCommander.GetTotalUnitsCapa_HP(this._iCurHPAdd[0], this._iCurHPAddPer[0]);
        return iSRetValue_HP;
    }

    public int GetUnitsCapa_HitstopReduction(bool IsOnlyCommander = false)
    {
        #region 전투부대 어빌리티에 의한 경직성
        if (IsOnlyCommander == false)
        {
            float fCalcTemp = 0.15f;

            int iRetTemp = this._stCommander.GetTotalUnitsCapa_HitstopReduction(this._iCurHitstopReductionAdd[0], this._iCurHitstopReductionAddPer[0]);
            int iRetTemp1 = this._stDriver.GetTotalUnitsCapa_HitstopReduction(this._iCurHitstopReductionAdd[2], this._iCurHitstopReductionAddPer[2]);
            int iRetTemp2 = this._stAttacker.GetTotalUnitsCapa_HitstopReduction(this._iCurHitstopReductionAdd[1], this._iCurHitstopReductionAddPer[1]);
            // For hitstop reduction, _stDriver counts in full and the other two at 15 percent.
            int iRetTotal = (int) ((float) iRetTemp * fCalcTemp + (float) iRetTemp1 + (float) iRetTemp2 * fCalcTemp);

            return iRetTotal;
        }
        #endregion

        int iSRetValue_HitstopReduction = this._stCommander.GetTotalUnitsCapa_HitstopReduction(this._iCurHitstopReductionAdd[0], this._iCurHitstopReductionAddPer[0]);
        return iSRetValue_HitstopReduction;
    }

    public int GetUnitsCapa_Accel(bool IsOnlyCommander = false)
    {
        #region 전투부대 어빌리티에 의한 가속
        if (IsOnlyCommander == false)
        {
            float fCalcTemp = 0.15f;

            int iRetTemp = this._stCommander.GetTotalUnitsCapa_Accel(this._iCurAccelAdd[0], this._iCurAccelAddPer[0]);
            int iRetTemp1 = this._stDriver.GetTotalUnitsCapa_Accel(this._iCurAccelAdd[2], this._iCurAccelAddPer[2]);
            int iRetTemp2 = this._stAttacker.GetTotalUnitsCapa_Accel(this._iCurAccelAdd[1], this._iCurAccelAddPer[1]);
            // Accel uses the same weights as hitstop reduction. Commander 10, driver 50 and
            // attacker 10 give 1.5 + 50 + 1.5 = 53 after truncation.
            int iRetTotal = (int) ((float) iRetTemp * fCalcTemp + (float) iRetTemp1 + (float) iRetTemp2 * fCalcTemp);

            return iRetTotal;
        }
        #endregion

        int iSRetValue_Accel = this._stCommander.GetTotalUnitsCapa_Accel(this._iCurAccelAdd[0], this._iCurAccelAddPer[0]);
        return iSRetValue_Accel;
    }

    public int GetUnitCapa_CriticalPercent(bool IsOnlyCommander = false)
    {
        #region 전투부대 어빌리티에 의한 크리티컬 확률
        if (IsOnlyCommander == false)
        {
            float fCalcTemp = 0.15f;

            int iRetTemp = this._stCommander.GetTotalUnitsCapa_CriticalPercent(this._iCurCriticalPercentAdd[0], this._iCurCriticalPercentAddPer[0]);
            int iRetTemp1 = this._stDriver.GetTotalUnitsCapa_CriticalPercent(this._iCurCriticalPercentAdd[2], this._iCurCriticalPercentAddPer[2]);
            int iRetTemp2 = this._stAttacker.GetTotalUnitsCapa_CriticalPercent(this._iCurCriticalPercentAdd[1], this._iCurCriticalPercentAddPer[1]);
            // For critical percent, _stCommander counts in full and the other two at 15 percent,
            // the same weighting as HP.
            int iRetTotal = (int) ((float) iRetTemp + (float) iRetTemp1 * fCalcTemp + (float) iRetTemp2 * fCalcTemp);

            return iRetTotal;
        }
        #endregion

        int iSRetValue_CriticalPer = this._stCommander.GetTotalUnitsCapa_CriticalPercent(this._iCurCriticalPercentAdd[0], this._iCurCriticalPercentAddPer[0]);
        return iSRetValue_CriticalPer;
    }
}
