/*
 * Applies incoming hits, heals, HP losses, death and revival to a tank, and runs its firing cycle.
 * SetDamage turns a hit away and returns 0 when the sequence has ended, the tank is dying or dead,
 * there is no attacker, or a boss no-damage state is active. Otherwise skill perks may cancel or
 * rescale the damage, a normal tank hit also rolls hitstop and part-break chances, and each
 * accepted hit plays sound and UI feedback and writes a BattleNetManager log record. UpdateAttack
 * counts down _fCurReloadTime, checks whether the tank may attack, and steps a sub-state machine
 * (None, Preliminary, Fire, Fired, then back to Preliminary). ChangeAttackSubState swaps three
 * delegates to move between those states, and the reload time set when Preliminary starts is what
 * Fired waits on before the next shot.
 */
using System;
using UnityEngine;
using ga.util;

public partial class Tank : BaseMonoBehaviour {
    /// <summary>
    /// Returns the final damage after avoidance, perk scaling, clamping and destroy override, or 0
    /// for an ignored hit. No branch here lowers _HP, so the caller has to apply the returned
    /// amount.
    /// </summary>
    public virtual int SetDamage(int iDamage, int iRounds, bool bIsCritical, float fPlayTime, Tank tankAttacker, FieldObject fieldObjectAttacker, DamageType eDamageType = DamageType.Common, bool bIsDestroy = false, int iDamageApplyType = 0 )
    {
        if (Singleton<SequenceManager>.instance.IsEnd || Singleton<SequenceManager>.instance.IsFailed)
        {
            return 0;
        }

        // A tank already in its death delay or fully dead ignores further hits.
        if (_eState == E_TANK_STATE.DEAD_DAMAGE ||
            _eState == E_TANK_STATE.DEAD)
        {
            return 0;
        }

        // At least one attacker is required because the front/back test below reads the position
        // of whichever attacker is set.
        if (tankAttacker == null && fieldObjectAttacker == null)
        {
            return 0;
        }

        if (_bossSkillMgr != null && _bossSkillMgr.IsNoDamage())
        {
            return 0;
        }

        // Branch order sets the treatment. A destroy hit skips every modifier, and its damage is
        // later replaced by current HP. Sequence damage passes through unchanged. Other non-common
        // types only get skill avoidance and perk scaling. Common hits get the full treatment.
        if (bIsDestroy) {
        }
        else if (eDamageType == DamageType.SequenceDamage)
        {
        }
        else if (eDamageType != DamageType.Common)
        {
            
            // An avoided hit is zeroed and loses its critical flag, but the method keeps going, so
            // sound, UI, perk hooks and the log still run with 0.
            if (_skillPerk.OnAvoid_For_OtherAttack_What(eDamageType))
            {
                bIsCritical = false;
                iDamage = 0;
            }
            else
            {
                // Apply type 1 skips only the perk scaling, and OnDamaged_When below is still told
                // about the hit.
                if (iDamageApplyType != 1) // Target・SelfのスキルでかかるDamageはスルー
                {
                    __calcTatalDamage_By_SkillPerk(ref iDamage, iRounds, tankAttacker, eDamageType);
                }
                _skillPerk.OnDamaged_When(iDamage, iRounds);
            }
        }
        else
        {
            // Disappearでは当たり処理しない
            if (IsDisAppear())
            {
                return 0;
            }

            // A common hit from a field object alone skips avoidance, perk scaling, aggro, hitstop
            // and break rolls, and goes straight to feedback.
            if (tankAttacker != null)
            {
                if (_skillPerk.OnAvoid_For_NormalAttack_What(tankAttacker))
                {
                    bIsCritical = false;
                    iDamage = 0;
                }
                else
                {
                    if (tankAttacker != null)
                    {
                        _skillPerk._attackMeTankList.Add(tankAttacker);
                    }

                    // The boss hook can swallow a positive hit completely, returning before perks,
                    // aggro, UI or logging see it.
                    if (iDamage > 0 && _bossSkillMgr != null && _bossSkillMgr.OnDamaged_PreDamage(tankAttacker, iDamage))
                    {
                        return 0;
                    }

                    // Scaling is done by ref, so aggro, hitstop and the break chances below all
                    // use the adjusted damage.
                    __calcTatalDamage_By_SkillPerk(ref iDamage, iRounds, tankAttacker, eDamageType);
                    _skillPerk.OnDamaged_When(iDamage, iRounds);

                    if (tankAttacker != null)
                    {
                        _aggroMgr.AddAggroValue(tankAttacker._iTankId, iDamage);
                    }

                    int iHitStopValueUp_Defender = 0;
                    _skillPerk.OnHitStopCalc(ref iHitStopValueUp_Defender);

                    int iHitStopValueUp_Attacker = 0;
                    tankAttacker.GetSkillPerk().OnHitStopCalc_Attacker(ref iHitStopValueUp_Attacker);

                    // Chance out of 100 that hitstop happens. For example, reduction 20 and
                    // defender bonus 10 give 70. The integer Random.Range(1, 100) returns 1 to 99,
                    // so 100 or more always passes and 0 or less never does.
                    int iHitStopPercentage = 100 - _reduction.Get() - iHitStopValueUp_Defender;
                    int iHitStopRandValue;
                    float fResultHitStopTime = 0f;
                    iHitStopRandValue = UnityEngine.Random.Range(1, 100);
                    if (iHitStopRandValue <= iHitStopPercentage)
                    {
                        fResultHitStopTime += _Define_Hitstop_Time;
                    }

                    if (fResultHitStopTime > 0f)
                    {
                        // The attacker bonus lengthens hitstop by that percentage, so a bonus of
                        // 50 makes it 1.5 times the base time.
                        _fCurHitstopTime = fResultHitStopTime + fResultHitStopTime * iHitStopValueUp_Attacker * 0.01f;
                        _skillPerk.OnHitStop();
                        Singleton<BattleNetManager>.instance.AddLog_HitstopData(this, _fCurHitstopTime);
                    }

                    int iBrokenValue_LegAdd = 0;
                    int iBrokenValue_TopAdd = 0;
                    int iBrokenValue_WeaponAdd = 0;
                    tankAttacker.GetSkillPerk().OnBrokenCalc_Attacker(ref iBrokenValue_LegAdd, ref iBrokenValue_TopAdd, ref iBrokenValue_WeaponAdd);
                    // This bullet type adds 50 to all three break bonuses on top of the attacker's
                    // perk values.
                    if (tankAttacker._stWeaponData.bullType == Defines.E_WEAPON_BULLETTYPE.DefeatMunition)
                    {
                        iBrokenValue_LegAdd += 50;
                        iBrokenValue_TopAdd += 50;
                        iBrokenValue_WeaponAdd += 50;
                    }
                    // The break chance is damage times 5, times one plus bonus over 100, divided
                    // by the part's toughness and Coef_debuff. For example, damage 100 with bonus
                    // 50 gives 750, and with toughness 3000 and coefficient 1 that is 0.25, a 25%
                    // chance. Any value of 1 or more always breaks.
                    float fProvalueLeg = iDamage * 5f * (1f + iBrokenValue_LegAdd * 0.01f);
                    float fLegBrokenChance = fProvalueLeg / _tpLeg.Get() / Singleton<CoefficientDataMgr>.instance.Coef_debuff;
                    float fLotLeg = UnityEngine.Random.Range(0f, 1f);
                    if (fLotLeg < fLegBrokenChance)
                    {
                        // Each part is rolled on its own, so one hit can break legs, top and
                        // weapon together, each with a break time of 20.
                        SetLegBrokenTime(20f);
                    }

                    float fProvalueTop = iDamage * 5f * (1f + iBrokenValue_TopAdd * 0.01f);
                    float fTopBrokenChance = fProvalueTop / _tpTop.Get() / Singleton<CoefficientDataMgr>.instance.Coef_debuff;
                    float fLotTop = UnityEngine.Random.Range(0f, 1f);
                    if (fLotTop < fTopBrokenChance)
                    {
                        SetTopBrokenTime(20f);
                    }

                    float fProvalueWeapon = iDamage * 5f * (1f + iBrokenValue_WeaponAdd * 0.01f);
                    float fWeaponBrokenChance = fProvalueWeapon / _tpWeapon.Get() / Singleton<CoefficientDataMgr>.instance.Coef_debuff;
                    float fLotWeapon = UnityEngine.Random.Range(0f, 1f);
                    if (fLotWeapon < fWeaponBrokenChance)
                    {
                        SetWeaponBrokenTime(20f);
                    }

                    // The perk hears about a break whenever IsBroken reports true after the three
                    // rolls.
                    if (IsBroken())
                    {
                        _skillPerk.OnBroken();
                    }
                }
            }
        }

        // Clamping after the perk scaling keeps a negative adjusted value from healing the tank or
        // reaching the UI and log.
        iDamage = Mathf.Max(0, iDamage);

        if (bIsDestroy)
        {
            // A destroy hit reports exactly the remaining HP, whatever damage was passed in.
            iDamage = _HP.GetCurHP();
        }

        // Facing is the tank's local +Z rotated into world space and flattened onto the ground
        // plane.
        Vector3 vDir = new Vector3(0.0f, 0.0f, 1.0f);
        vDir = transform.rotation * vDir;
        vDir.y = 0.0f;
        Vector3 vToAttacker = tankAttacker != null ? transform.position - tankAttacker.gameObject.transform.position : transform.position - fieldObjectAttacker.gameObject.transform.position;
        vToAttacker.y = 0.0f;
        // vToAttacker points from the attacker to this tank, so a negative dot means the attacker
        // is ahead. For example, a tank at the origin facing +Z hit from z = 10 gets (0, 0, -10),
        // a dot of -1, so bIsFront is true.
        bool bIsFront = Vector3.Dot(vToAttacker.normalized, vDir.normalized) < 0 ? true : false;

        if (eDamageType == DamageType.Common && tankAttacker != null)
        {
            // The hit sound is the tank attacker's weapon's, so a field object's hit plays none.
            SoundEffectSetData.Param param = SoundEffectSetDataMgr.Get(tankAttacker._stWeaponData.iSndEffWpnIndex);
            // Pitch rises slowly with damage: 16700 damage gives (10 + 100) / 100 = 1.1, and 0
            // damage gives 1.0.
            float fPitch = (iDamage / 1670.0f + 100.0f) / 100.0f;
            _subLeg.PlayHitEffectSound(param.strEffect4, param.iSound4, fPlayTime, false, fPitch, bIsFront, tankAttacker);
        }

        // The critical sound is not tied to the attacker kind, so it can also play for
        // field-object hits.
        if (bIsCritical == true)
        {
            _subLeg.PlayCriticalHitSound(fPlayTime, tankAttacker);
        }

        bool bNeedAnim = false;
        if (iDamage >= 0)
        {
            // Fraction of max HP lost, with max HP 0 giving 0. For example, 300 damage on 1000 max
            // is 0.3, which is over 0.2 and so plays the damage action.
            float fDecrementRate = _HP.GetMaxHP() > 0 ? (float)(iDamage) / (float)(_HP.GetMaxHP()) : 0.0f;
            // やられモーションの条件を満たす場合
            if (fDecrementRate > 0.2f)
            {
                bNeedAnim = true;

                ChangeAction(E_ANIM_ACTION.DAMAGE, bIsFront);
            }

            // _fDamageRate keeps the largest fraction seen since ResetDamagedFlag last cleared
            // _bDamaged.
            if (_bDamaged != true)
            {
                _bDamaged = true;
                _fDamageRate = fDecrementRate;
            }
            else
            {
                if( fDecrementRate > _fDamageRate )
                {
                    _fDamageRate = fDecrementRate;
                }
            }

            DamageUIManager mgrDamageUI = SBattle._this.GetComponent<DamageUIManager>();
            mgrDamageUI.SetDamage(gameObject, iDamage, iRounds, bIsCritical, fPlayTime, false , false , false, bIsFront, tankAttacker, false);


            // Arrow
            if (IsPlayerTank())
            {
                // The incoming-direction arrow is shown only for the currently selected player
                // tank and only when a tank fired the shot.
                if (DmgDir._this != null && tankAttacker != null && this == SBattle._this._SelectTank)
                {
                    DmgDir._this.StartDamageDir(SBattle._this._SelectTank, tankAttacker.transform.position);
                }
            }

            if (Singleton<SequenceManager>.instance != null)
            {
                Singleton<SequenceManager>.instance.SetTankMaxDamage(this, iDamage);
            }

            if ( IsEnemyTank() )
            {
                // Enemy damage also feeds the raid total, passed with the tank's starting HP.
                Singleton<BattleNetManager>.instance.AddRaidDamage(_iEnemyDataId, iDamage, _HP.FirstHP);
            }


        }

        // The final perk hook runs for every hit that got past the early returns, including
        // avoided ones reported as 0.
        _skillPerk.OnSetDamage_Last(iDamage, tankAttacker, eDamageType);

        if (_skillCondition != null)
        {
            _skillCondition.OnDamaged_CheckConditionTrigger(tankAttacker);
        }

        NetTank_Damaged netDamaged = null;
        // BattleNetManager may hand back no record, so the fields are filled only when one was
        // provided.
        Singleton<BattleNetManager>.instance.AddLog_DamagedData(this, ref netDamaged);

        if (netDamaged != null)
        {
            netDamaged._iDamage = iDamage;
            netDamaged._iRounds = iRounds;
            // A field object's hit has no weapon and so no hit sound id.
            netDamaged._iSoundEffectSetdataID = tankAttacker != null ? tankAttacker._stWeaponData.iSndEffWpnIndex : 0;
            netDamaged._fPlayTime = fPlayTime;
            netDamaged._bIsDamageAni = bNeedAnim;
            netDamaged._bIsCritical = bIsCritical;
            // Any damage type other than normal, and a field object's hit, is logged as forced, so
            // its replay plays no hit sound.
            netDamaged._bIsForce = eDamageType == DamageType.Common && tankAttacker != null ? false : true;
            netDamaged._bIsDestroy = bIsDestroy;
            netDamaged._bIsFront = bIsFront;
        }

        return iDamage;
    }

    /// <summary>
    /// Starts death with a 0.5 delay and stores facing and killer for later handling. The state
    /// guard makes repeat calls do nothing, so the death log is written once until SetRevival
    /// returns the tank to MAIN.
    /// </summary>
    public virtual void SetDestroyed_By_Damage(bool bIsFront_Dead, Tank tankAttacker_Dead)
    {
        if (_eState == E_TANK_STATE.DEAD ||
            _eState == E_TANK_STATE.DEAD_DAMAGE)
        {
            return;
        }

        _eState = E_TANK_STATE.DEAD_DAMAGE;
        _fDeadDelayTime = 0.5f;

        _bIsFront_Dead = bIsFront_Dead;
        _tankAttacker_Dead = tankAttacker_Dead;

        Singleton<BattleNetManager>.instance.AddLog_DeadData(this, bIsFront_Dead);
    }

    //Miss命中音
    public void SetMiss(int iRounds, float fPlayTime, string strEffectName, int iSoundClipIndex, Tank attacker)
    {
        _subLeg.PlayMissEffectSound(iRounds, fPlayTime, strEffectName, iSoundClipIndex, attacker);
    }

    /// <summary>
    /// Ignored while dying or dead. Otherwise the same amount goes to the popup (heal flag set),
    /// the center HP UI, the tank HP bar and _HP, with no cap applied in this method.
    /// </summary>
    public void SetHeal(int iHeal, bool bTimeDelay = false)
    {
        if (_eState == E_TANK_STATE.DEAD_DAMAGE ||
            _eState == E_TANK_STATE.DEAD)
        {
            return;
        }

        DamageUIManager mgrDamageUI = SBattle._this.GetComponent<DamageUIManager>();
        mgrDamageUI.SetDamage(gameObject, iHeal, 1, false, 0, true, false, bTimeDelay, true, null, true);

        SBattle._this._centerHPUIMgr.SetHP(this, null, iHeal);

        _tankHP.SetHP(iHeal);
        _HP.AddCurHP(iHeal);

        Singleton<BattleNetManager>.instance.AddLog_HealData(this, iHeal);
    }

    /// <summary>
    /// This takes the same path as SetHeal with the amount negated, and the popup is shown without
    /// the heal flag.
    /// </summary>
    public void SetHPDecrease(int iDecreaseHP, bool bTimeDelay = false)
    {
        if (_eState == E_TANK_STATE.DEAD_DAMAGE ||
            _eState == E_TANK_STATE.DEAD)
        {
            return;
        }

        DamageUIManager mgrDamageUI = SBattle._this.GetComponent<DamageUIManager>();
        mgrDamageUI.SetDamage(gameObject, iDecreaseHP, 1, false, 0, false, false, bTimeDelay, true, null, true);

        SBattle._this._centerHPUIMgr.SetHP(this, null, -iDecreaseHP);

        _tankHP.SetHP(-iDecreaseHP);
        _HP.AddCurHP(-iDecreaseHP);

        // リアルタイムで反映したいため
        Singleton<BattleNetManager>.instance.AddLog_HPDecreaseData(this, iDecreaseHP);
    }

    /// <summary>
    /// Clears death, reload, hitstop and part-break state, restores the idle pose and shader,
    /// rebuilds capacity, and sets the state back to MAIN so hits and heals are accepted again.
    /// </summary>
    public void SetRevival()
    {
        _bIsEndedTank = false;
        _bDeadSequence = false;
        _fWaitDeadErase = 0.0f;
        _fCurReloadTime = 0.0f;
        IsEnableRenderer = true;
        _tankAttacker_Dead = null;
        _fCurHitstopTime = 0f;

        // Break times and break capacities are both zeroed, so the revived tank starts with no
        // broken parts.
        SetLegBrokenTime(0f);
        SetTopBrokenTime(0f);
        SetWeaponBrokenTime(0f);
        _iCurLegBroken_Capa = 0;
        _iCurTopBroken_Capa = 0;
        _iCurWeaponBroken_Capa = 0;

        CurDeadSearch_Capa = 0;

        ChangeAction(E_ANIM_ACTION.IDLE, false);

        PlayAnime(E_ANIME_ID.IDLE, E_ANIME_PARTS.ALL, true);

        ChangeOriginShader();

        ReBuildCapa(true);

        _eState = E_TANK_STATE.MAIN;

        // Battle counters are corrected by faction. The tank is counted alive again, and its
        // defeat counts are taken back only if _bIsRealDead is set. For example, an enemy revived
        // after counting as the fifth defeat leaves the defeat count at 4.
        if (IsEnemyTank())
        {
            Singleton<GameManager>.instance.BattleData._iEnemyCount++;
            if (_bIsRealDead)
            {
                Singleton<GameManager>.instance.BattleData._iCurrentEnemyDefeat--;
            }

            // Mission関係
            if (_bIsMissionCount)
            {
                Singleton<GameManager>.instance.BattleData._iMissionEnemyCount++;
                if (_bIsRealDead)
                {
                    Singleton<GameManager>.instance.BattleData._iCurrentMissionEnemyDefeat--;
                    Singleton<GameManager>.instance.BattleData._iCurrentMissionStepEnemyDefeat--;
                }
                // The header shows the restored mission target count at once.
                SBattle._this._uiHeader.SetTextTargetCount(Singleton<GameManager>.instance.BattleData._iMissionEnemyCount);
            }
        }
        else if (IsPlayerTank())
        {
            if (_bIsRealDead)
            {
                Singleton<GameManager>.instance.BattleData._iCurrentPlayerDefeat--;
            }
        }
        else
        {
            // Tanks that are neither enemy nor player are counted as NPCs.
            Singleton<GameManager>.instance.BattleData._iNPCCount++;
            if (_bIsRealDead)
            {
                Singleton<GameManager>.instance.BattleData._iCurrentNPCDefeat--;
            }

            // Mission関係
            if (_bIsMissionCount)
            {
                Singleton<GameManager>.instance.BattleData._iMissionNPCCount++;
                if (_bIsRealDead)
                {
                    Singleton<GameManager>.instance.BattleData._iCurrentMissionNPCDefeat--;
                }
            }
        }
    }

    public bool CheckOverMaxSpeed()
    {
        // Reaching the speed stat exactly already counts as over the maximum.
        return _tankPhysics._fCurTankSpeed - _speed.Get() >= 0 ? true : false;
    }

    /// <summary>
    /// The next SetDamage call then starts a fresh largest-fraction record.
    /// </summary>
    public void ResetDamagedFlag()
    {
        _bDamaged = false;
    }

    /// <summary>
    /// Keeps the selected player tank's reload sound in step with its reload. Sounds stop when no
    /// reload is pending, another tank is selected, the tank is dead, or the weapon is broken with
    /// no capacity left.
    /// </summary>
    public void PlayStopReloadSound()
    {
        if( IsPlayerTank() == false )
        {
            return;
        }

        if (_fCurReloadTime <= 0.0f || 
            SBattle._this._SelectTank != this || 
            IsDead )
        {
            if (_subWeapon != null) 
            {
                _subWeapon.StopSound_Reload();
            }

            if (_subWeaponR != null) 
            {
                _subWeaponR.StopSound_Reload();
            }
        }
        else
        {
            if (_fCurReloadTime > 0.0f && SBattle._this._SelectTank == this)
            {
                if (IsWeaponBroken() && GetWeaponBroken_Capa() <= 0f)
                {
                    if (_subWeapon != null)
                    {
                        _subWeapon.StopSound_Reload();
                    }

                    if (_subWeaponR != null)
                    {
                        _subWeaponR.StopSound_Reload();
                    }
                    return;
                }
                
                bool bIsPlay = false;
                // The sound plays only while the reload gauge is charging. It starts at the reload
                // time already elapsed, so with a max of 3 and 1 left it starts 2 in.
                if (SBattle._this._uiAttack._reloadGauge.IsCharging())
                {
                    if (_subWeapon != null && _subWeapon.IsPlayReloadSound() == false) 
                    {
                        float fTime = _fCurReloadTimeMax - _fCurReloadTime;
                        bIsPlay = _subWeapon.PlaySound_Reload(fTime);
                    }

                    // The right weapon plays only if the main weapon did not, so just one reload
                    // sound runs at a time.
                    if (_subWeaponR != null && bIsPlay == false && _subWeaponR.IsPlayReloadSound() == false )
                    {
                        float fTime = _fCurReloadTimeMax - _fCurReloadTime;
                        bIsPlay = _subWeaponR.PlaySound_Reload(fTime);
                    }
                }
                else
                {
                    if (_subWeapon != null)
                    {
                        _subWeapon.StopSound_Reload();
                    }

                    if (_subWeaponR != null)
                    {
                        _subWeaponR.StopSound_Reload();
                    }
                }
            }
        }
    }

    /// <summary>
    /// These empty handlers fill the delegate slots for None, and for the start and end of Fired.
    /// </summary>
    protected void StartBase_AttackSubState()
    {
    }
    protected void UpdateBase_AttackSubState(float fDeltaTime)
    {
    }
    protected void EndBase_AttackSubState()
    {
    }

    /// <summary>
    /// Requesting the current state does nothing, so a state's start handler is never rerun by a
    /// repeated request.
    /// </summary>
    protected void ChangeAttackSubState(eAttackSubState newState)
    {
        if (_curAttackSubState == newState) {
            return;
        }

        // The old state's end handler runs before the delegates are replaced, so it cleans up
        // under the old state.
        _endAttackSubState();

        _curAttackSubState = newState;
        switch (newState)
        {
            case eAttackSubState.None:
                {
                    _startAttackSubState = new StartAttackSub(StartBase_AttackSubState);
                    _updateAttackSubState = new UpdateAttackSub(UpdateBase_AttackSubState);
                    _endAttackSubState = new EndAttackSub(EndBase_AttackSubState);
                    break;
                }
            case eAttackSubState.Preliminary:
                {
                    _startAttackSubState = new StartAttackSub(StartPreliminary_AttackSubState);
                    _updateAttackSubState = new UpdateAttackSub(UpdatePreliminary_AttackSubState);
                    _endAttackSubState = new EndAttackSub(EndPreliminary_AttackSubState);
                    break;
                }
            case eAttackSubState.Fire:
                {
                    _startAttackSubState = new StartAttackSub(StartFire_AttackSubState);
                    _updateAttackSubState = new UpdateAttackSub(UpdateFire_AttackSubState);
                    _endAttackSubState = new EndAttackSub(EndFire_AttackSubState);
                    break;
                }
            case eAttackSubState.Fired:
                {
                    _startAttackSubState = new StartAttackSub(StartBase_AttackSubState);
                    _updateAttackSubState = new UpdateAttackSub(UpdateFired_AttackSubState);
                    _endAttackSubState = new EndAttackSub(EndBase_AttackSubState);
                    break;
                }
        }

        // _curAttackSubState is already updated here, so a start handler can itself trigger a
        // nested change to the next state.
        _startAttackSubState();
    }

    /// <summary>
    /// The new reload is added to what is left rather than replacing it, so overshoot carries over.
    /// For example, -0.1 left plus a reload of 3 gives 2.9. The max is set to the full reload.
    /// </summary>
    public void SetReloadTime()
    {
        float fMaxReload = _reload.GetReload();
        _fCurReloadTime += fMaxReload;
        _fCurReloadTimeMax = fMaxReload;
    }

    protected void StartPreliminary_AttackSubState()
    {
        ChangeAction(E_ANIM_ACTION.PRELIMINARY, false);

        // Reload overshoot below zero also shortens the wind-up: a preliminary of 1.0 with -0.2
        // left gives 0.8. This must be read before SetReloadTime adds the new reload to
        // _fCurReloadTime.
        _fCurPreliminaryTime = _reload.GetPreliminary() + (_fCurReloadTime < 0f ? _fCurReloadTime : 0f);
        SetReloadTime();

        bool bPlay = false;
        // Both weapons show the effect, but the right weapon's sound plays only if the main one
        // did not.
        if (_subWeapon != null)
        {
            _subWeapon.PlayEffect(1, true, false, _stWeaponData.fSize);
            bPlay = _subWeapon.PlaySound(1, false);
        }
        if (_subWeaponR != null) 
        {
            _subWeaponR.PlayEffect(1, true, false, _stWeaponData.fSize);
            if (bPlay == false)
            {
                _subWeaponR.PlaySound(1, false);
            }
        }

        Singleton<BattleNetManager>.instance.AddLog_AttackStateData(
            this,
            NetTank_AttackState.eAttackState.ePreliminary,
            false,
            0);

        // Running the update with zero time moves straight to Fire in the same call when the
        // wind-up is already zero or less.
        UpdatePreliminary_AttackSubState(0f);
    }
    protected void UpdatePreliminary_AttackSubState(float fDeltaTime)
    {
        _fCurPreliminaryTime -= fDeltaTime;
        if (_fCurPreliminaryTime <= 0f)
        {
            ChangeAttackSubState(eAttackSubState.Fire);
        }
    }
    protected void EndPreliminary_AttackSubState()
    {
    }

    protected void StartFire_AttackSubState()
    {
        ChangeAction(E_ANIM_ACTION.SHOT, false);

        // The first shot animation starts here, and the count is how many more times it will be
        // replayed. For example, a loop count of 3 gives 2 replays in the update.
        _iCurFireAniCount = _stWeaponData.iShotLoopCount - 1;
        _bIsMadeBullet = false;

        bool bPlay = false;
        // The effect loops only when more than one replay remains, so a loop count of 2 does not
        // loop it.
        bool bLoop = _iCurFireAniCount > 1 ? true : false;
        if (_subWeapon != null) 
        {
            _subWeapon.PlayEffect(2, bLoop, false, _stWeaponData.fSize);
            bPlay = _subWeapon.PlaySound(2, false);
        }
        if (_subWeaponR != null)
        {
            _subWeaponR.PlayEffect(2, bLoop, false, _stWeaponData.fSize);
            if (bPlay == false)
            {
                _subWeaponR.PlaySound(2, false);
            }
        }

        Singleton<BattleNetManager>.instance.AddLog_AttackStateData(
            this,
            NetTank_AttackState.eAttackState.eFire,
            true,
            _iCurFireAniCount
            );

        // The flag was cleared just above, so one bullet record is made on each entry to Fire.
        if (_bIsMadeBullet == false)
        {
            _bIsMadeBullet = true;

            BulletData newBullet = new BulletData();
            // The animation length comes from the main weapon's clip, or from the leg's if the
            // weapon has no Animation, and the right weapon's clip is taken instead when it is
            // longer.
            E_ANIME_ID eLength = _stWeaponData.bIsShotRapid ? E_ANIME_ID.SHOT_RAPID : E_ANIME_ID.SHOT_ONE;
            float fMaxAnimLength = 0;
            if (_subWeapon.GetComponent<Animation>() != null)
            {
                if (_subWeapon.GetComponent<Animation>()[ANIME_NAME[(int)eLength]] != null)
                {
                    fMaxAnimLength = _subWeapon.GetComponent<Animation>()[ANIME_NAME[(int)eLength]].length;
                }
            }
            else if (_subLeg.GetComponent<Animation>() != null)
            {
                if (_subLeg.GetComponent<Animation>()[ANIME_NAME[(int)eLength]] != null)
                {
                    fMaxAnimLength = _subLeg.GetComponent<Animation>()[ANIME_NAME[(int)eLength]].length;
                }
            }
            if (_subWeaponR != null && _subWeaponR.GetComponent<Animation>() != null &&
                _subWeaponR.GetComponent<Animation>()[ANIME_NAME[(int)eLength]] != null)
            {
                float fAnimLength = _subWeaponR.GetComponent<Animation>()[ANIME_NAME[(int)eLength]].length;
                fMaxAnimLength = Mathf.Max(fMaxAnimLength, fAnimLength);
            }
            // For example, 3 loops with a clip of 0.4 give 1.2. A single shot gets -1.
            newBullet.fPlayTime = _stWeaponData.iShotLoopCount > 1
                ? _stWeaponData.iShotLoopCount * fMaxAnimLength
                : -1.0f;// -1.0f is continue play time
            // The hit delay is stored in frames and converted at 30 per second, so 15 frames
            // become 0.5.
            newBullet.fDeltaTime = TankWeaponData.GetHitDelayFrame(_stWeaponData.iGenre) / 30.0f;

            newBullet.fDamageArea = _damageArea.Get();

            // A tank target takes priority over a field object. The hit point is its top object
            // when it has one, otherwise its root position.
            if (_tankAttackTarget)
            {
                newBullet.targetTank = _tankAttackTarget;
                newBullet.targetFieldObject = null;
                newBullet.vHitPos = newBullet.targetTank._goTopObject != null ? newBullet.targetTank._goTopObject.transform.position : newBullet.targetTank.transform.position;
            }
            else if (_fieldObjectTarget)
            {
                newBullet.targetTank = null;
                newBullet.targetFieldObject = _fieldObjectTarget;
                newBullet.vHitPos = _targetBulletHitPoint;
            }

            _bulletList.Add(newBullet);
        }
    }
    protected void UpdateFire_AttackSubState(float fDeltaTime)
    {
        // Each time the top animation ends, the shot action restarts and one replay is used up,
        // and each restart is logged.
        if (_iCurFireAniCount > 0)
        {
            if (!IsPlayAnime(E_ANIME_PARTS.TOP))
            {
                ChangeAction(E_ANIM_ACTION.SHOT, false);

                _iCurFireAniCount--;

                Singleton<BattleNetManager>.instance.AddLog_AttackStateData(
                    this,
                    NetTank_AttackState.eAttackState.eFire,
                    false,
                    0
                    );
            }
        }
        else
        {
            if (!IsPlayAnime(E_ANIME_PARTS.TOP))
            {
                if (_subWeapon != null) {
                    _subWeapon.StopEffect();
                }
                if (_subWeaponR != null) 
                {
                    _subWeaponR.StopEffect();
                }
            }

            // Once the replays are used up, the state moves to Fired, even while the last
            // animation may still be stopping its effects.
            if ( _bIsMadeBullet == true )
            {
                ChangeAttackSubState(eAttackSubState.Fired);

                Singleton<BattleNetManager>.instance.AddLog_AttackStateData(
                    this,
                    NetTank_AttackState.eAttackState.eFired,
                    false,
                    0
                    );
            }
        }
    }
    protected void EndFire_AttackSubState()
    {
        // 攻撃してるやつはOutViewの遠くに行かないようにする
        if (IsEnemyTank() || IsNetTank())
        {
            // Only AI in the approach-attack move mode is marked, and only when its current AI is
            // a TankAiNPC.
            if (_AiController.CurMoveAIType == TankAIController.AIMoveType.eApproachAttack_Move)
            {
                TankAiNPC ai = _AiController._currentAI as TankAiNPC;
                if (ai != null)
                {
                    ai._bIsAttacked_GoAttackMoving = true;
                }
            }
        }
    }
    /// <summary>
    /// Waits for the reload started in Preliminary to reach zero. A skill trigger that resets the
    /// reload keeps the tank in Fired for another full reload. Otherwise the next wind-up starts.
    /// </summary>
    protected void UpdateFired_AttackSubState(float fDeltaTime)
    {
        if (!IsPlayAnime(E_ANIME_PARTS.TOP))
        {
            if (_subWeapon != null)
            {
                _subWeapon.StopEffect();
            }
            if (_subWeaponR != null) 
            {
                _subWeaponR.StopEffect();
            }
        }
        
        if (_fCurReloadTime <= 0f)
        {
            if (_subWeapon != null)
            {
                _subWeapon.StopEffect();
            }
            if (_subWeaponR != null) 
            {
                _subWeaponR.StopEffect();
            }

            if (_skillCondition != null)
            {
                bool bResetReload = false;
                bool bIsTrigger = _skillCondition.OnAttack_CheckConditionTrigger(ref bResetReload);
                if (bIsTrigger && bResetReload)
                {
                    SetReloadTime();
                    return;
                }
            }

            ChangeAttackSubState(eAttackSubState.Preliminary);
        }
    }

    /// <summary>
    /// Reload counts down before the dead and skill checks, so a tank that may not attack still
    /// finishes reloading. A broken weapon with no capacity freezes both the countdown and
    /// attacking.
    /// </summary>
    protected virtual void UpdateAttack(float fDeltaTime)
    {
        if (_AiController == null) {
            return;
        }

        PlayStopReloadSound();

        if( IsWeaponBroken()
            && GetWeaponBroken_Capa() <= 0 )
        {
            return;
        }

        if( 0f < _fCurReloadTime )
        {
            // Reload speed scales with weapon capacity (100 when not broken, so 50 means half
            // speed) and with the stored max over the current reload stat. For example, a max of 4
            // against a current stat of 2 runs the countdown twice as fast, finishing in 2.
            int iCapa = IsWeaponBroken() ? GetWeaponBroken_Capa() : 100;
            float fApplySpeedRate = iCapa * 0.01f;

            float fDefaultTime = _reload.GetReload();
            float fRateTime = _fCurReloadTimeMax / fDefaultTime;

            _fCurReloadTime -= fDeltaTime * fApplySpeedRate * fRateTime;
        }

        if (IsDead)
        {
            return;
        }

        if (null != SBattle._this && SBattle._this.IsSkillSceneingTank(_iTankId))
        {
            return;
        }

        if (_bossSkillMgr != null && _bossSkillMgr.IsBossSkillAction() && _bossSkillMgr.IsBuffTypeBossSkill() == false )
        {
            return;
        }

        if (_skillPerk != null && _skillPerk.IsNotUse(SkillPerk.eActionValueType.Attack_NotUse))
        {
            return;
        }

        // While a setup target exists, the setup pose is played and logged once, but not while
        // either of the weapon's ANIME_NAME[5] or ANIME_NAME[6] clips is playing.
        if (_AiController._bHasAttackTargetForSetup == true)
        {
            if (_goWepObject.GetComponent<Animation>() != null)
            {
                if (_goWepObject.GetComponent<Animation>().IsPlaying(ANIME_NAME[5]) ||
                    _goWepObject.GetComponent<Animation>().IsPlaying(ANIME_NAME[6]))
                {
                    return;
                }
            }

            if (!_bIsSetupPosOn)
            {
                PlayAnime(E_ANIME_ID.SETUP, E_ANIME_PARTS.ALL, true);
                _bIsSetupPosOn = true;

                Singleton<BattleNetManager>.instance.AddLog_AttackStateData(
                    this,
                    NetTank_AttackState.eAttackState.eSetup,
                    false,
                    0
                    );
            }
        }
        else if (_bIsSetupPosOn == true && _eAnimeTop != _eAnimeLeg)
        {
            // With no setup target, a top still showing a shot or wind-up pose is returned to the
            // leg's animation, and the setup flag is cleared.
            if (_eAnimeTop == E_ANIME_ID.SHOT_RAPID || _eAnimeTop == E_ANIME_ID.SHOT_ONE || _eAnimeTop == E_ANIME_ID.PRELIMINARY)
            {
                PlayAnime(_eAnimeLeg, E_ANIME_PARTS.TOP, true);
                _bIsSetupPosOn = false;
            }
        }

        // Firing waits for the setup animation on the top to finish, except for weapon genre 1.
        if (_bIsSetupPosOn == true && _eAnimeTop == E_ANIME_ID.SETUP && _stWeaponData.iGenre != 1 && IsPlayAnime(E_ANIME_PARTS.TOP))
        {
            return;
        }

        // The cycle is dropped when the tank is not in attack mode, has no target, or its target's
        // renderer is off.
        if (_eAttackState != E_ATTACK_STATE.ATTACK || ((_tankAttackTarget == null && _fieldObjectTarget == null) || (_tankAttackTarget && false == _tankAttackTarget.IsEnableRenderer) || (_fieldObjectTarget && false == _fieldObjectTarget.IsEnableRenderer)))
        {
            if (_curAttackSubState == Tank.eAttackSubState.Preliminary)
            {
                // Leaving during Preliminary clears the reload SetReloadTime had added, so an
                // interrupted wind-up does not delay the next attack.
                _fCurReloadTime = 0.0f;
            }

            if (_subWeapon != null) 
            {
                _subWeapon.StopEffect();
            }
            if (_subWeaponR != null) 
            {
                _subWeaponR.StopEffect();
            }

            ChangeAttackSubState(eAttackSubState.None);

            // This log entry is written on every call that takes this branch, not only when the
            // state changes.
            Singleton<BattleNetManager>.instance.AddLog_AttackStateData(
                this,
                NetTank_AttackState.eAttackState.eNone,
                false,
                0
                );
        }
        else
        {
            // An idle tank still reloading just waits.
            if (0 < _fCurReloadTime && _curAttackSubState == eAttackSubState.None)
            {
                return;
            }

            // A skill trigger that resets the reload delays the first wind-up by a full reload
            // instead of starting it.
            if (_curAttackSubState == eAttackSubState.None && _fCurReloadTime <= 0.0f)
            {
                if (_skillCondition != null)
                {
                    bool bResetReload = false;
                    bool bIsTrigger = _skillCondition.OnAttack_CheckConditionTrigger(ref bResetReload);
                    if (bIsTrigger && bResetReload)
                    {
                        SetReloadTime();
                        return;
                    }
                }

                ChangeAttackSubState(eAttackSubState.Preliminary);
            }

            // This runs after any change just made, so a new Preliminary gets one real update in
            // addition to the zero-time one from its start.
            _updateAttackSubState(fDeltaTime);
        }
    }
}
