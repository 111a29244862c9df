/*
 * Drives a tank whose state is replayed from received data rather than simulated. SetParams stores
 * a NetTank_Start record, and the creation, part-ID and AI-setup overrides build the crew, the
 * parts and a paused net AI from it. After that, each Set..._NetTank or ..._By_Data method applies
 * one incoming event to the base Tank: waypoints, orders, move or stop, damage, part breakage,
 * attack phases, capability values, heal, death or announcements. The local damage, destroy,
 * attack and skill-perk overrides are empty, so their effects come from these event methods
 * instead. _netTankData must be stored by SetParams before any accessor or override reads it.
 */
using UnityEngine;

public class NetTank : Tank
{
    /// <summary>
    /// Start record taken from the fourth SetParams argument. It holds the player name, announce
    /// texts, crew IDs and levels, part and texture IDs, and the initial order.
    /// </summary>
    protected NetTank_Start	_netTankData;

    public NetTank() {}

    public override bool IsNetTank()
    {
        return true;
    }

    /// <summary>
    /// These accessors read the start record directly, so they throw NullReferenceException if
    /// SetParams has not stored it yet.
    /// </summary>
    public string GetNetTankPlayerName()
    {
        return _netTankData._strName;
    }

    public int GetNetTankUnitID_For_NetAnnounce()
    {
        return _netTankData._iUnitID_For_Announce;
    }

    public string GetNetTankStartAnnounce()
    {
        return _netTankData._strStartMessage;
    }

    public string GetNetTankSmallDamageAnnounce()
    {
        return _netTankData._strSmallDamageMessage;
    }

    public string GetNetTankBigDamageAnnounce()
    {
        return _netTankData._strBigDamageMessage;
    }

    /// <summary>
    /// Copies the three texture IDs from the start record into the caller's variables.
    /// </summary>
    public void GetPartsTextureNumber(ref int iLeg, ref int iTop, ref int iWeapon)
    {
        iLeg    = _netTankData._iLegTextureId;
        iTop    = _netTankData._iTopTextureId;
        iWeapon = _netTankData._iWeaponTextureId;
    }

    public override void SetParams(params object[] aParam)
	{
		base.SetParams(aParam);	
        // Reads index 3 of _aoParam after the base call has run. A value that is not a
        // NetTank_Start throws InvalidCastException, and an array that is too short throws
        // IndexOutOfRangeException.
        _netTankData = (NetTank_Start)_aoParam[3];
	}

    protected override void __setCreating()
    {
        _bIsMissionCount = false;

        // Each crew member is built from the unit looked up by ID with 0 passed to the
        // constructor, and its level is then overwritten with the level from the start record.
        _stCommander = new Defines.STUnitData(TeamDatabase.GetUnit(_netTankData._iCommanderID), 0);
        _stCommander.iLevel = _netTankData._iCommanderLevel;

        _stAttacker = new Defines.STUnitData(TeamDatabase.GetUnit(_netTankData._iAttackerID), 0);
        _stAttacker.iLevel = _netTankData._iAttackerLevel;

        _stDriver = new Defines.STUnitData(TeamDatabase.GetUnit(_netTankData._iDriverID), 0);
        _stDriver.iLevel = _netTankData._iDriverLevel;

        if (null == _stCommander)
        {
            Debug.Log("Commander is Null");
        }
        if (null == _stAttacker)
        {
            Debug.Log("Attacker is Null");
        }
        if (null == _stDriver)
        {
            Debug.Log("Driver is Null");
        }
    }

    protected override void __getPrtsID(ref int iLegID, ref int iTopID, ref int iWeaponID)
    {
        // Without a start record, the three IDs keep whatever values the caller passed in.
        if (null == _netTankData)
        {
            return;
        }
        iLegID    = _netTankData._iLegPartsID;
        iTopID    = _netTankData._iTopPartsID;
        iWeaponID = _netTankData._iWeaponPartsID;
    }


    protected override void __setAISystem()
    {
        // Tracing is ended and route pathfinding is turned off right after the AI is initialised.
        // Movement is later started through SetWayPoint_By_Data and SetMoveNStop_By_Data.
        _AiController = new TankAIController();
		_AiController.InitAI(this, _wayPointSystem);

        //AI System Setting
        _wayPointSystem.EndTrace();                      // WayPoint Trace를 종료
        _wayPointSystem.IsEnabledTraceRoutePathFinding = false;
 
        // The net AI is created before the initial order from the start record is applied to it.
        _AiController.CreateNetAI();
        _AiController.Change_Player_Order(_netTankData._order, false);  

        // The tank starts paused with the tank pause flag, and the physics rigidbody, when
        // present, is registered as the body to pause.
        PauseFlag = Tank.TANK_PAUSE_FLAG;

        if (null != _tankPhysics)
        {
            SetPauseTargetRigidBody(_tankPhysics._Rigidbody);
        }

        // Renderers and colliders move to the player or enemy layer according to side; any other
        // side keeps its current layers.
        if (Defines.E_TANK_SIDE.PLAYER == _eTankSide)
        {
            ChangeLayersRecursively(Defines.Define.LAYER_PLAYER);
            ChangeColliderLayer(Defines.Define.LAYER_PLAYER);
        }
        else if (Defines.E_TANK_SIDE.ENEMY == _eTankSide)
        {
            ChangeLayersRecursively(Defines.Define.LAYER_ENEMY);
            ChangeColliderLayer(Defines.Define.LAYER_ENEMY);
        }    
    }

    /// <summary>
    /// Left empty, so no perk update runs here; perk effects are played by SetSkill_NetTank.
    /// </summary>
    public override void UpdateSkillPerk()
    {
    }
    public void SetWayPoint_By_Data(NetTank_WayPoint data)
    {
        Debug.LogMagenta(string.Format("{0} : {1}", data._fTime, data._type));
        // Replaces the waypoint list with a non-looping one named way0, way1 and so on in received
        // order, then starts tracing from index 0. For example, three points become way0 to way2
        // under the container's transform.
        WayPointContainer wayPointData = _wayPointSystem.GetWayPointContainer(true,true);
        wayPointData._bLoop = false;
        wayPointData.ResetWayPointList();
        for(int i=0 ; i<data._wayPointList.Count ; ++i)
        {
            wayPointData.AddWayPoint(data._wayPointList[i], "way"+i, wayPointData.transform);
        }

		if(null != wayPointData)
		{
            StartWayPointTrace(wayPointData, 0);
        }
	}

    public void SetOrder_By_Data(NetTank_Order data)
    {
        Debug.LogMagenta(string.Format("{0} : {1}", data._fTime, data._type));

        // Applies the received order with the same false flag used for the initial order in
        // __setAISystem.
        _AiController.Change_Player_Order(data._orderType, false);
    }

    public void SetMoveNStop_By_Data(NetTank_MoveNStop data)
    {
        Debug.LogMagenta(string.Format("{0} : {1} - {2} ", data._fTime, data._type, data._bIsStop));

        //정지 상태에서 진행 모드로 변경한다.
        if(false == data._bIsStop)
        {
            // Resuming acts only when tracing has just started or has no state; in any other state
            // the event is ignored. After StartMove the state is set to TRACE, so a repeated
            // resume event does nothing.
            if (_wayPointSystem._eState == WayPointSystem.E_WP_STATE.TRACE_START || _wayPointSystem._eState == WayPointSystem.E_WP_STATE.NONE)
            {
                _AiController._currentAI.StartMove();
                
                _wayPointSystem._eState = WayPointSystem.E_WP_STATE.TRACE;
            }
        }
        //진행 상태에서 정지 모드로 변경한다
        else
        {
            // A stop from the stop button halts movement, waypoints included, in one call. Other
            // stops brake unless the tank is already stopped or braking, and then end the trace.
            if (true == data._bIsStopBtn)
            {
                _tankPhysics.StopTankMoving_Include_WayPoint();               
            }
            else
            {
                if (_eMoveState != Tank.E_MOVE_STATE.STOP && _eMoveState != Tank.E_MOVE_STATE.BRAKING && _eMoveState != Tank.E_MOVE_STATE.BRAKING_TRACE_LAST)
                {
                    _tankPhysics.StartBraking();
                }
                _wayPointSystem.StopTrace();
            }
        }
    }



    /// <summary>
    /// Returns 0 and changes nothing, so locally computed hits leave this tank untouched. Hit
    /// effects and damage numbers come from SetDamage_NetTank.
    /// </summary>
    public override int SetDamage(int iDamage, int iRounds, bool bIsCritical, float fPlayTime, Tank tankAttacker, FieldObject fieldObjectAttacker, DamageType eDamageType = DamageType.Common, bool bIsDestroy = false, int iDamageApplyType = 0)
    {
        return 0;
    }



    public void SetDamage_NetTank(NetTank_Damaged data)
    {
        // Damage events for a dead or dying tank are ignored.
        if (E_TANK_STATE.DEAD_DAMAGE == _eState || E_TANK_STATE.DEAD == _eState)
        {
            return ;
        }
        // Forced hits skip the hit sound.
        if(false == data._bIsForce)
        {
            SoundEffectSetData.Param paramSoundEffectSet = SoundEffectSetDataMgr.Get(data._iSoundEffectSetdataID);
            // The factor grows by 0.01 for every 1670 damage: 0 damage gives 1.0, 1670 gives 1.01
            // and 16700 gives 1.1.
            float fPercent = ((float)data._iDamage / 1670f + 100.0f) / 100.0f;
            _subLeg.PlayHitEffectSound(paramSoundEffectSet.strEffect4, paramSoundEffectSet.iSound4, data._fPlayTime, false, fPercent, data._bIsFront, null);
        }

        if (true == data._bIsCritical)
        {
            _subLeg.PlayCriticalHitSound(data._fPlayTime, null);
        }

        // Damage of zero or more plays the optional damage animation and shows the number.
        // Negative values get only the sounds above.
        if (0 <= data._iDamage)
        {
            //데미지 애니메이션 실행
            if(true == data._bIsDamageAni)
            {
                ChangeAction(E_ANIM_ACTION.DAMAGE, data._bIsFront);
            }
            
            //데미지 폰트 UI 셋팅
            DamageUIManager damageManager = SBattle._this.GetComponent<DamageUIManager>();
            damageManager.SetDamage(gameObject, data._iDamage, data._iRounds, data._bIsCritical, data._fPlayTime, false, false, false, data._bIsFront, null, false);            
        }
    }

    public void SetHitstop_NetTank(NetTank_Hitstop data)
    {
        // Overwrites the current hitstop time with the received value.
        _fCurHitstopTime = data._fHitstopTime;
    }

    public void SetBrokenTime_NetTank(NetTank_Broken data)
    {
        // Part code 1 breaks all three parts, 2 the weapon, 3 the top and 4 the leg, each with the
        // same time. Any other code is ignored.
        if(1 == data._iParts)
        {
            SetWeaponBrokenTime_NetTank(data._fBrokenTime);
            SetTopBrokenTime_NetTank(data._fBrokenTime);
            SetLegBrokenTime_NetTank(data._fBrokenTime);
        }
        else if(2 == data._iParts)
        {
            SetWeaponBrokenTime_NetTank(data._fBrokenTime);
        }
        else if(3 == data._iParts)
        {
            SetTopBrokenTime_NetTank(data._fBrokenTime);
        }
        else if(4 == data._iParts)
        {
            SetLegBrokenTime_NetTank(data._fBrokenTime);
        }
    }
    
    public void SetLegBrokenTime_NetTank(float fTime)
    {
        SetLegBrokenTime(fTime);
    }

    public void SetTopBrokenTime_NetTank(float fTime)
    {
        SetTopBrokenTime(fTime);
    }

    public void SetWeaponBrokenTime_NetTank(float fTime)
    {
        SetWeaponBrokenTime(fTime);
    }


    /// <summary>
    /// Left empty, so local kills do not destroy this tank; destruction happens in
    /// SetDestroyed_By_Damage_NetTank.
    /// </summary>
    public override void SetDestroyed_By_Damage(bool bIsFront_Dead, Tank tankAttacker_Dead)
    {
    }
    
    
    public void SetDestroyed_By_Damage_NetTank(NetTank_Dead data)
    {
        // Calls the base implementation directly, skipping the empty override, with no attacker.
        // It then posts the destroy announce with the player name, the received message and the
        // start record's announce unit ID.
        base.SetDestroyed_By_Damage(data._bIsFront, null);

        // Chat
        int unit_id = GetNetTankUnitID_For_NetAnnounce();
        ga.util.Singleton<BattleNetManager>.instance.PlayNetAnnounce(BattleNetManager.eNetAnnounceType.NetTankDestroy_GhostLog, GetNetTankPlayerName(), data._strMessage, unit_id);
    }

    protected override void UpdateAttack(float fDeltaTime)
    {
        // Returns at once, so no local attack logic runs; attack phases are applied by
        // SetAttackState_NetTank.
        return ;
    }



    public void SetAttackState_NetTank(NetTank_AttackState data)
    {
        // Attack events for a dead tank are ignored.
        if(IsDead)
        {
            return ;
        }
        // Setup complete stops the effects on both weapons, but stops sound only on the main
        // weapon.
        if(NetTank_AttackState.eAttackState.eSetupComplete == data._attackState)
        {
            if (null != _subWeapon)
            {
                _subWeapon.StopEffect();
                _subWeapon.StopSound();
            }
            if (null != _subWeaponR)
            {
                _subWeaponR.StopEffect();
            }
        }
        else if(NetTank_AttackState.eAttackState.eSetup == data._attackState)
        {
            PlayAnime(Tank.E_ANIME_ID.SETUP, Tank.E_ANIME_PARTS.ALL, true);
        }
        else if(NetTank_AttackState.eAttackState.ePreliminary == data._attackState)
        {
            ChangeAction(E_ANIM_ACTION.PRELIMINARY);
            bool bPlaying = false;
            // With two weapons the sound plays once. The right weapon plays it only if the main
            // weapon is missing or its PlaySound returned false.
            if (null != _subWeapon)
            {
                _subWeapon.PlayEffect(1, true, false, _stWeaponData.fSize);
                bPlaying = _subWeapon.PlaySound(1);
            }
            if (null != _subWeaponR)
            {
                _subWeaponR.PlayEffect(1, true, false, _stWeaponData.fSize);
                if (false == bPlaying)
                {
                    _subWeaponR.PlaySound(1);
                }
            }
        }
        else if(NetTank_AttackState.eAttackState.eFire == data._attackState)
        {
            ChangeAction(E_ANIM_ACTION.SHOT);
            // Effects play only when _bValue1 is set. They repeat when _iValue1 is above 1, so 3
            // repeats and 1 plays once; sound is shared as in the preliminary phase.
            if (true == data._bValue1)
            {
                bool bPlaying = false;
                bool isRepeat = data._iValue1 > 1 ? true : false;
                if (null != _subWeapon)
                {
                    _subWeapon.PlayEffect(2, isRepeat, false, _stWeaponData.fSize);
                    bPlaying =  _subWeapon.PlaySound(2);
                }
                if (null != _subWeaponR)
                {
                    _subWeaponR.PlayEffect(2, isRepeat, false, _stWeaponData.fSize);
                    if (false == bPlaying)
                    {
                        _subWeaponR.PlaySound(2);
                    }
                }
            }
        }
        else if(NetTank_AttackState.eAttackState.eFired == data._attackState)
        {
            if (null != _subWeapon)
            {
                _subWeapon.StopEffect();
            }
            if (null != _subWeaponR)
            {
                _subWeaponR.StopEffect();
            }
        }
    }

    public void SetTarget_NetTank(NetTank_Target data)
    {
        FieldObject	fieldObject = null;

        //Target을 Tank로 받았으면
        Tank tank = BattleTankManager.instance.GetTankIdx(data._iTargetID);
        if(null == tank)
        {
            //Target을 FieldObject로 받았으면
            fieldObject = BattleTankManager.instance.GetFieldObject_By_ID(data._iTargetID);
        }


            _tankAttackTarget = tank;
            _fieldObjectTarget = fieldObject;
    }

    /// <summary>
    /// The skill perk must be a SkillPerk_NetTank; any other type makes the cast throw.
    /// </summary>
    public void SetSkill_NetTank(NetTank_Skill data)
    {
        ((SkillPerk_NetTank)_skillPerk).PlayPerkEffectSound(data._nodeType, data._strEffect, data._iSoundClipId, data._fEffectScale);
    }

    public void SetFloatCapa_NetTank(NetTank_FloatCapa data)
    {
        // Only radius, speed and accel are handled, each receiving its current value plus the
        // additive value and rate with their limits. Other capability types are ignored.
        if (Defines.TankCapabilityType.Radius == data._capaType)
        {
            _radius.SetData_NetTank(data._fCurValue, data._iCurAddValue, data._iCurAddValue_Limit, data._fCurAddRate, data._fCurAddRate_Limit);
        }
        else if (Defines.TankCapabilityType.Speed == data._capaType)
        {
            _speed.SetData_NetTank(data._fCurValue, data._iCurAddValue, data._iCurAddValue_Limit, data._fCurAddRate, data._fCurAddRate_Limit);
        }
        else if (Defines.TankCapabilityType.Accel == data._capaType)
        {
            _accel.SetData_NetTank(data._fCurValue, data._iCurAddValue, data._iCurAddValue_Limit, data._fCurAddRate, data._fCurAddRate_Limit);
        }
    }

    public void SetIntCapa_NetTank(NetTank_IntCapa data)
    {
        // Only HP is handled here; other integer capability types are ignored.
        if(Defines.TankCapabilityType.HP == data._capaType)
        {
            _HP.SetData_NetTank(data._iCurValue, data._iCurAddValue, data._iCurAddValue_Limit, data._iCurAddPercentage, data._iCurAddPercentage_Limit);
        }
    }

    public void SetHeal_NetTank(NetTank_Heal data)
    {
        SetHeal(data._iHeal, false);
    }

    public void SetEndBattle_NetTank(NetTank_EndBattle data)
    {
        // End of battle kills the tank, with both flags false.
        Dead(false, false);
    }

    public void SetRaidStamp_NetTank(NetTank_RaidStamp data)
    {
        string playerName = GetNetTankPlayerName();

        // Shows the received stamp image labelled with this tank's player name.
        SBattle._this._uiAttack._playRaidStampMgr.PlayStampIcon(data._strImageName, null, playerName);

    }

    public void SetAnnounceLog_NetTank(NetTank_AnnounceLog data)
    {
        // Small and big damage events post the matching announce text from the start record; other
        // log types post nothing.
        if(NetTank_AnnounceLog.eAnnounceLogType.SmallDamage == data._announceLogType)
        {
            int unit_id = GetNetTankUnitID_For_NetAnnounce();
            ga.util.Singleton<BattleNetManager>.instance.PlayNetAnnounce(BattleNetManager.eNetAnnounceType.SmallDamage_GhostLog, GetNetTankPlayerName(), GetNetTankSmallDamageAnnounce(), unit_id);
        }
        else if(NetTank_AnnounceLog.eAnnounceLogType.BigDamage == data._announceLogType)
        {
            int unit_id = GetNetTankUnitID_For_NetAnnounce();
            ga.util.Singleton<BattleNetManager>.instance.PlayNetAnnounce(BattleNetManager.eNetAnnounceType.BigDamage_GhostLog, GetNetTankPlayerName(), GetNetTankBigDamageAnnounce(), unit_id);
        }
    }

    public void SetWarp(NetTank_Warp data)
    {
        // Delegates the warp to the sequence manager with the received position and rotation.
        ga.util.Singleton<SequenceManager>.instance.SetTankWarp(this, data._vWarpPos, data._vWarpRot);
    }

    public void SetHPDecrease_NetTank(NetTank_HPDecrease data)
    {
        SetHPDecrease(data._iHPDecrease);
    }
}
