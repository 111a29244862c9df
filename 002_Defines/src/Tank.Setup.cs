using UnityEngine;
using Defines;

public partial class Tank : BaseMonoBehaviour
{
    /// <summary>
    /// aParam: [0] side, [1] camera, [2] tank id, [3] party id (a NetTank_Start for a net tank),
    /// [4] when given: the enemy data id, or for a preview tank whether the 3D model loads.
    /// The tank joins BattleTankManager when one exists; the team of a player or preview tank is
    /// looked up here, the rest waits for Start.
    /// </summary>
    public virtual void SetParams(params object[] aParam)
    {
        _aoParam = aParam;
        _eTankSide = (E_TANK_SIDE)aParam[0];
        _iTankId = (int)aParam[2];
        if (!IsNetTank())
        {
            _iPartyId = (int)aParam[3];
        }

        _bLoad3D = true;
        if (aParam.Length > 4)
        {
            if (E_TANK_SIDE.PREVIEW == _eTankSide)
                _bLoad3D = (bool)aParam[4];
            else
                _iEnemyDataId = (int)aParam[4];
        }

        if (E_TANK_SIDE.PREVIEW == _eTankSide)
        {
            _stTeamData = SharedData.FindTeam(_iPartyId, _iTankId);
            __setPreview();
        }
        else if (E_TANK_SIDE.PLAYER == _eTankSide && !IsNetTank())
        {
            _stTeamData = SharedData.FindTeamSortie(_iTankId);
        }

        __addToTankManager();
    }

    /// <summary>
    /// Like SetParams for a team that is given rather than looked up: [0] side, [1] camera,
    /// [2] the STTeamData.
    /// </summary>
    public void NewTeamSetParam(params object[] aParam)
    {
        _aoParam = aParam;
        _eTankSide = (E_TANK_SIDE)aParam[0];
        _stTeamData = (STTeamData)aParam[2];
        _bLoad3D = true;
        if (E_TANK_SIDE.PREVIEW == _eTankSide)
        {
            __setPreview();
        }

        __addToTankManager();
    }

    /// <summary>
    /// A preview tank (organize, parts, unit and friend screens) stands still outside a battle:
    /// flagged PREVIEW for the update branches, and kinematic, so its physics is not driven.
    /// </summary>
    private void __setPreview()
    {
        OnFlag(E_TANK_FLAG.PREVIEW);
        IsKinematic = true;
    }

    private void __addToTankManager()
    {
        BattleTankManager btm = BattleTankManager.instance;
        if (btm != null)
        {
            btm.AddTank(this, _eTankSide);
        }
    }

    protected override void _Start()
    {
        _skillPerk = IsNetTank() ? new SkillPerk_NetTank() : new SkillPerk();
        _skillPerk.InitSkillPerk(this, null);

        _aggroMgr = new AggroMgr();
        _aggroMgr.InitAggroMgr();

        // ChangeAttackSubState ends the current sub state first, so all three handlers are set.
        _curAttackSubState = eAttackSubState.None;
        _startAttackSubState = new StartAttackSub(StartBase_AttackSubState);
        _updateAttackSubState = new UpdateAttackSub(UpdateBase_AttackSubState);
        _endAttackSubState = new EndAttackSub(EndBase_AttackSubState);

        __setCreating();
        __setEnemySkill();

        StartCoroutine(CoInitTank());
    }

    /// <summary>
    /// The skills of an enemy's data row (up to three, slot = row position) fire when their condition
    /// is met (SkillCondition): a boss skill through the tank's BossSkillMgr, as Start_BossSkill makes
    /// them, any other through the tank's SkillPerk, in the slot OnSkill reads.
    /// </summary>
    private void __setEnemySkill()
    {
        EnemyData.Param stEnemyData = EnemyManager.Get(_iEnemyDataId);
        if (!IsEnemyTank() || null == stEnemyData)
        {
            return;
        }

        for (int i = 0; i < stEnemyData.aSkillParam.Length; i++)
        {
            STSkillParam stSkill = stEnemyData.aSkillParam[i];
            if (stSkill.iId <= 0)
            {
                continue;
            }
            if (null == _skillCondition)
            {
                _skillCondition = new SkillCondition();
                _skillCondition.InitSkillCondition(this);
            }

            BossSkillBase bossSkill = null;
            if (stSkill.bBossSkill)
            {
                if (null == _bossSkillMgr)
                {
                    _bossSkillMgr = new BossSkillMgr();
                    _bossSkillMgr.InitBossSkillMgr(this);
                    bossSkill = _bossSkillMgr.CreateBossSkill(stSkill.iId);
                }
                else
                {
                    bossSkill = _bossSkillMgr.GetBossSkillBase(stSkill.iId);
                    if (null == bossSkill)
                    {
                        bossSkill = _bossSkillMgr.CreateBossSkill(stSkill.iId);
                    }
                }
            }
            else
            {
                _skillPerk.AddSkill(0, stSkill.iId, i);
            }
            _skillCondition.AddSkillCondition(stSkill, bossSkill, _bossSkillMgr, i);
        }
    }

    /// <summary>
    /// The crew of a team tank and their perks (group 1 commander, 2 attacker, 3 driver). A crew
    /// member the player does not own (a friend's or guest's) is built from the team's id and level.
    /// Enemy and NPC tanks have no crew.
    /// </summary>
    protected virtual void __setCreating()
    {
        if (null == _stTeamData)
        {
            return;
        }

        _stCommander = __findCrew(_stTeamData.lUnitCommanderSn, _stTeamData.iUnitCommanderId, _stTeamData.iCommanderLevel);
        _stAttacker = __findCrew(_stTeamData.lUnitAttackerSn, _stTeamData.iUnitAttackerId, _stTeamData.iAttackerLevel);
        _stDriver = __findCrew(_stTeamData.lUnitDriverSn, _stTeamData.iUnitDriverId, _stTeamData.iDriverLevel);

        STUnitData[] aCrew = { _stCommander, _stAttacker, _stDriver };
        for (int iCrew = 0; iCrew < aCrew.Length; iCrew++)
        {
            if (null == aCrew[iCrew])
            {
                continue;
            }
            for (int i = 0; i < aCrew[iCrew].aiPerkId.Length; i++)
            {
                if (aCrew[iCrew].aiPerkId[i] > 0)
                {
                    _skillPerk.AddUnitSkillGroupPerk(iCrew + 1, aCrew[iCrew].aiPerkId[i], 0, SkillPerk.UnitSkillPerkData.eType.UnitPerk);
                }
            }
        }

        // The team's two skills in slots 0 and 1, each of the crew member whose serial owns it; where
        // no crew serial matches (a fixed team), the team's unit type (1-3) names the member.
        int[] aiSkillId = { _stTeamData.iSkillID1, _stTeamData.iSkillID2 };
        long[] alOwnerSn = { _stTeamData.iSkillOwnerUniSn1, _stTeamData.iSkillOwnerUniSn2 };
        UnitType[] aeUnitType = { _stTeamData.eUnitType1, _stTeamData.eUnitType2 };
        for (int iSlot = 0; iSlot < aiSkillId.Length; iSlot++)
        {
            if (aiSkillId[iSlot] <= 0)
            {
                continue;
            }
            int iUnitIndex = (int)aeUnitType[iSlot];
            for (int iCrew = 0; iCrew < aCrew.Length; iCrew++)
            {
                if (null != aCrew[iCrew] && aCrew[iCrew].lUnitSn == alOwnerSn[iSlot])
                {
                    iUnitIndex = iCrew + 1;
                }
            }
            _skillPerk.AddSkill(iUnitIndex, aiSkillId[iSlot], iSlot);
        }

        Reset_UnitsCapa_AddValue();
    }

    private static STUnitData __findCrew(long lUnitSn, int iUnitId, int iLevel)
    {
        STUnitData stUnit = SharedData.FindUnit(lUnitSn);
        if (null == stUnit && iUnitId > 0)
        {
            stUnit = new STUnitData(TeamDatabase.GetUnit(iUnitId), iLevel);
        }
        return stUnit;
    }

    /// <summary>
    /// Parts of a team tank come from its team, those of an enemy or NPC tank from its enemy data.
    /// </summary>
    protected virtual void __getPrtsID(ref int iLegID, ref int iTopID, ref int iWeaponID)
    {
        if (IsEnemyTank() || IsNPCTank())
        {
            EnemyData.Param stEnemyData = EnemyManager.Get(_iEnemyDataId);
            if (null == stEnemyData)
            {
                return;
            }
            iLegID = stEnemyData.iLegId;
            iTopID = stEnemyData.iTopId;
            iWeaponID = stEnemyData.iWeaponId;
        }
        else if (null != _stTeamData)
        {
            iLegID = _stTeamData.iPartsLegId;
            iTopID = _stTeamData.iPartsTopId;
            iWeaponID = _stTeamData.iPartsWeaponId;
            // A team without a part shows the dummy one, as SOrganizeParts does when a part is taken off.
            if (0 == iWeaponID) iWeaponID = Define.WEAPON_DUMMY_ID;
            if (0 == iTopID) iTopID = Define.TOP_DUMMY_ID;
            if (0 == iLegID) iLegID = Define.LEG_DUMMY_ID;

            // The player's own parts are held by serial: an owned set gives all three ids, an
            // owned part wins over the stored id (as btnParts and SharedData.GetWTLIcon read them).
            STPartsData stSet = SharedData.tableMyParts.Find(_stTeamData.lPartsSetSn);
            if (_stTeamData.lPartsSetSn > 0 && null != stSet)
            {
                TeamDatabase.GetTankPartsID_From_Set(ref iWeaponID, ref iTopID, ref iLegID, stSet.iPartsId);
                return;
            }
            STPartsData stWeapon = SharedData.tableMyParts.Find(_stTeamData.lPartsWeaponSn);
            STPartsData stTop = SharedData.tableMyParts.Find(_stTeamData.lPartsTopSn);
            STPartsData stLeg = SharedData.tableMyParts.Find(_stTeamData.lPartsLegSn);
            if (null != stWeapon) iWeaponID = stWeapon.iPartsId;
            if (null != stTop) iTopID = stTop.iPartsId;
            if (null != stLeg) iLegID = stLeg.iPartsId;
        }
    }

    /// <summary>
    /// Player tanks follow the player's orders, the others think for themselves. A preview tank
    /// gets no AI.
    /// </summary>
    protected virtual void __setAISystem()
    {
        if (E_TANK_SIDE.PREVIEW == _eTankSide)
        {
            return;
        }

        _AiController = new TankAIController();
        _AiController.InitAI(this, _wayPointSystem);
        if (IsPlayerTank())
        {
            _AiController.CreatePlayerAI();
        }
        else
        {
            _AiController.CreateAI();
        }

        PauseFlag = Tank.TANK_PAUSE_FLAG;

        if (null != _tankPhysics)
        {
            SetPauseTargetRigidBody(_tankPhysics._Rigidbody);
        }

        if (E_TANK_SIDE.PLAYER == _eTankSide)
        {
            ChangeLayersRecursively(Define.LAYER_PLAYER);
            ChangeColliderLayer(Define.LAYER_PLAYER);
        }
        else if (E_TANK_SIDE.ENEMY == _eTankSide)
        {
            ChangeLayersRecursively(Define.LAYER_ENEMY);
            ChangeColliderLayer(Define.LAYER_ENEMY);
        }
    }

    /// <summary>
    /// Builds every capability afresh from the parts (each with its limit) and the crew, then
    /// applies the skills that are active again. bIsFillHP fills the HP to the new maximum;
    /// otherwise the current HP is kept (within the new maximum).
    /// </summary>
    public void ReBuildCapa(bool bIsFillHP)
    {
        // -1: the first build, which always fills the HP.
        int iCurHP = -1;
        if (null == _capaList)
        {
            __createCapa();
        }
        else
        {
            if (!bIsFillHP)
                iCurHP = _HP.GetCurHP();

            _iAvoidance = 0;
            _iAvoidance_Once = 0;
            _bEnemyTankAllSearched = false;
            _iEnemyTankSearchedType = 0;
            _bEnemyFieldObjectAllSearched = false;
            _iAntiSlidingPer = 0;
            _fAddBuffTimeRate = 0f;
            _fSubtractDeBuffTimeRate = 0f;
            _iCriticalPercent_Add = 0;
            _iSkillCoolTime_ReducePer = 0;
        }

        int iUnitAttack = 0, iUnitAccuracy = 0, iUnitCriticalPercent = 0, iUnitHP = 0, iUnitReduction = 0, iUnitAccel = 0;
        if (null != _stCommander && null != _stAttacker && null != _stDriver)
        {
            iUnitAttack = GetUnitsCapa_Attack();
            iUnitAccuracy = GetUnitsCapa_Accuracy();
            iUnitCriticalPercent = GetUnitCapa_CriticalPercent();
            iUnitHP = GetUnitsCapa_HP();
            iUnitReduction = GetUnitsCapa_HitstopReduction();
            iUnitAccel = GetUnitsCapa_Accel();
        }

        TankWeaponData.Param w = _stWeaponData;
        TankTopData.Param t = _stTopData;
        TankLegData.Param l = _stLegData;

        _attack.Init(w.iAttackMin + iUnitAttack, w.iAttackMax + iUnitAttack, w.iAttackLimit);
        _criticalPercent.Init(w.iCritical + iUnitCriticalPercent, w.iCriticalLimit);
        _critical.Init(0);
        _reload.Init(w.iReload, w.iReloadLimit, w.iPreliminary);
        _accuracy.Init(w.iAccuracy + iUnitAccuracy, w.iAccuracyLimit);
        _attackRange.Init(w.iRangeMin, w.iRangeMax, w.iRangeLimit);
        _damageArea.Init(w.iDamageArea, w.iDamageAreaLimit);
        _tpWeapon.Init(w.iTroubleProof);

        _HP.Init(t.iHealth + iUnitHP, t.iHealthLimit);
        _searchRange.Init(t.iSearch, t.iSearchLimit);
        _searchRange.ChangeCurrentSearchType(t.iSearchType);
        _reduction.Init(t.iReduction + iUnitReduction, t.iReductionLimit);
        _resist.Init(t.iResistNormal, t.iResistEnergy, -1);
        _tpTop.Init(t.iTroubleProof);

        _accel.Init(l.iAccel + iUnitAccel, l.iAccelLimit);
        _speed.Init(l.iSpeed, l.iSpeedLimit);
        _radius.Init(l.iRadius, l.iRadiusLimit);
        _tpLeg.Init(l.iTroubleProof);

        _weight.Init(w.iWeight + t.iWeight + l.iWeight, l.iWeightCapacity, -1);
        _skillRange.Init(0);

        _skillPerk.RebuildSkillPerkEff();

        _HP.SetCurHP(iCurHP < 0 ? _HP.GetMaxHP() : iCurHP);
    }

    /// <summary>
    /// Takes the battle's starting values from the capabilities just built: the HP the tank
    /// enters with and a reload cycle of the built length, not yet running.
    /// </summary>
    public void ResetDataForStartingCapaBuilding()
    {
        _HP.SetFirstHP();
        _fCurReloadTime = 0f;
        _fCurReloadTimeMax = _reload.GetReload();
    }
}
