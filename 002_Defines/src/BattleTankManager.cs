/*
 * Keeps the battle's registry of tanks and field objects and drives them every frame. Tanks and
 * field objects come in through AddTank and AddFieldObject, and tanks leave through RemoveTank.
 * Update first rebuilds what each side can see, packing the spotting player tanks and the search
 * strength into one int per enemy. It then raises an enemy-found balloon for newly seen enemies,
 * works out whether each side is still fully active, and updates tanks, their skill perks and
 * field objects. FixedUpdate separately advances boss skills and the network manager at the fixed
 * step, and both updates do nothing while SBattle._this is null or the flow state is
 * Continue_Sequence.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ga.util;
using UnityEngine.UI;

public class BattleTankManager : SingletonMono<BattleTankManager>{
    /// <summary>
    /// Start and ImmediateSearchTargetList write this value into _fRangeUpdateTime, and Update
    /// subtracts it after each target rebuild; the rebuild itself runs on every Update call
    /// whatever the accumulator holds.
    /// </summary>
    const float TIME_REPEAT = 0.6f;
    [System.Serializable]
    public class BattleTankInfo
    {
        public Tank tank;
        public Defines.E_TANK_SIDE eSide;
        /// <summary>
        /// Written only by the all-searched pass in UpdateTargetList_By_SearchAttackRange: true
        /// when that pass added this enemy to the player-side target list because it was not
        /// already there, false when it was.
        /// </summary>
        public bool bIsSkillPerkSearched;
    }
    [System.Serializable]
    public class BattleFieldObjectInfo
    {
        public FieldObject fieldObject;
        public Defines.E_TANK_SIDE eSide;
    }

    /// <summary>
    /// Fetched on the first Update or FixedUpdate that finds it null; ResetBattleTankManager nulls
    /// it so the next update fetches the instance again.
    /// </summary>
    protected BattleFlowMgr _battleFlowMgr;

	/// <summary>
	/// Every registered tank with the side it was registered under; the update loops skip null
	/// entries and entries whose tank is null.
	/// </summary>
	private List<BattleTankInfo> _listTank = new List<BattleTankInfo>();

	/// <summary>
	/// Tanks split by the side flag passed to AddTank; used for ID lookups, the material fever boss
	/// search and renderer toggling.
	/// </summary>
	private List<Tank> _listPlayerSide = new List<Tank>();
	private List<Tank> _listEnemySide = new List<Tank>();

    /// <summary>
    /// Per side, the union of tanks that this side's tanks currently have in search range, kept
    /// without duplicates; a key appears only when AddTank registers that side, and each rebuild
    /// empties and refills the lists.
    /// </summary>
    private Dictionary<Defines.E_TANK_SIDE, List<Tank>> _dicAllSearchTarget_Tank = new Dictionary<Defines.E_TANK_SIDE, List<Tank>>();
    /// <summary>
    /// Two dictionaries used in turn as current and previous search results; each value packs the
    /// search type in the low 16 bits and one bit per spotting player tank ID above them.
    /// </summary>
    private Dictionary<Tank, int> _dicAllSearchTarget_Search1 = new Dictionary<Tank, int>();
    private Dictionary<Tank, int> _dicAllSearchTarget_Search2 = new Dictionary<Tank, int>();
    
    /// <summary>
    /// Loaded from Resources in Start; Resources.Load gives null if no asset exists at that path.
    /// </summary>
    [HideInInspector] public GameObject _goTankShadowPrefab;

    /// <summary>
    /// Set in Update when any player tank with an intact top, or a broken top that still has capa,
    /// reports that it has searched all enemies; the type keeps the highest such value. Update
    /// resets and recomputes these after the target rebuild, so the rebuild always reads the
    /// previous frame's values.
    /// </summary>
    protected bool _bEnemyTankAllSearched = false;
    protected int _iEnemyTankSearchedType = 0;

    /// <summary>
    /// Same aggregation for field objects; when it is set, the next rebuild lists every enemy field
    /// object as a player-side target.
    /// </summary>
    protected bool _bEnemyFieldObjectAllSearched = false;

    private Dictionary<Tank, int> _curDicAllSearchTarget_Search; // 현재 작업용이므로 쓰지마세요.
    private Dictionary<Tank, int> _preDicAllSearchTarget_Search; // 현재 작업용이 이전것을 담아두는 용도이므로 쓰지마세요.

    private List<BattleFieldObjectInfo> _listFieldObject = new List<BattleFieldObjectInfo>();

    /// <summary>
    /// Per side, the union of field objects seen by that side's tanks, rebuilt together with the
    /// tank lists; AddFieldObject creates the key.
    /// </summary>
    private Dictionary<Defines.E_TANK_SIDE, List<FieldObject>> _dicAllSearchTarget_fieldObject = new Dictionary<Defines.E_TANK_SIDE, List<FieldObject>>();

    private float _fRangeUpdateTime;

    /// <summary>
    /// Recomputed on each Update: true only when the side has at least one active tank, none of its
    /// tanks is inactive without being unappeared, and none of its field objects is dead.
    /// </summary>
    public bool _bPlayerSideActive;
    public bool _bEnemySideActive;

    /// <summary>
    /// Returns the live registry list rather than a copy, so changes made by a caller change the
    /// manager's list.
    /// </summary>
    public List<BattleTankInfo> GetTankList()
    {
        return _listTank;
    }

    /// <summary>
    /// Marks a player tank as a spotter by setting bit iTankId above the low 16 bits; for ID 2, 1
    /// &lt;&lt; 2 = 4, and shifting by 16 gives 0x40000. Only IDs 0 to 15 fit in an int; an ID of
    /// 16 or more shifts out and leaves no bit.
    /// </summary>
    protected void __addPlayerTankID_In_SearchType(ref int outValue, int iTankID)
    {       
        int iBit = (int)(1 << iTankID);
        outValue |= (iBit << 16);
    }

    /// <summary>
    /// Tests the spotter bit written by __addPlayerTankID_In_SearchType.
    /// </summary>
    protected bool __isPlayerTankID(int iValue, int iTankID)
    {
        return ((iValue >> 16) & (1 << iTankID)) != 0;
    }

    /// <summary>
    /// Replaces the low 16-bit search type and keeps the spotter bits; 0x00050003 changed to type 7
    /// becomes 0x00050007. iType is ORed in unmasked, so it has to fit in 16 bits.
    /// </summary>
    protected void __changeSearchedType(ref int inoutValue, int iType)
    {
        int iUperValue = inoutValue >> 16;
        inoutValue = (iUperValue << 16) | iType; 
    }

    /// <summary>
    /// The low 16 bits; the rebuild writes 0xffff here for a spotter whose top is broken with no
    /// capa left.
    /// </summary>
    protected int __getSearchedType(int iValue)
    {
        return iValue & 0xffff;
    }

    /// <summary>
    /// Returns the enemy-wide type while any player tank searches all enemies. Otherwise it returns
    /// the type packed for this tank in the current rebuild, or 0 if no player tank spotted it; the
    /// result can be 0xffff when only broken-top spotters saw the tank.
    /// </summary>
    public int GetSearchedType(Tank tank)
    {
        if(_bEnemyTankAllSearched == true)
        {
            return _iEnemyTankSearchedType;
        }

        if (_curDicAllSearchTarget_Search.ContainsKey(tank))
        {
            int iValue = _curDicAllSearchTarget_Search[tank];
            return __getSearchedType(iValue);

        }

        return 0;
    }
    
    public List<BattleFieldObjectInfo> GetFieldObjectList()
    {
        return _listFieldObject;
    }

    public FieldObject GetFieldObject_By_ID(int iId)
    {
        // Linear search by _iFieldObjectId; the first match wins, and null comes back when nothing
        // matches.
        BattleFieldObjectInfo findInfo = _listFieldObject.Find(item => iId == item.fieldObject._iFieldObjectId);
        if(findInfo == null)
        {
            return null;
        }
        return findInfo.fieldObject;
    }


    public bool IsAllActive
    {
        // True only while both side flags survived the checks of the latest Update.
        get { return (_bPlayerSideActive == true && _bEnemySideActive == true); }
    }

    void Start() {
        _fRangeUpdateTime = TIME_REPEAT;

        // Makes Search1 the first current dictionary; GetSearchedType and the swap in the rebuild
        // need it set before the first Update.
        _curDicAllSearchTarget_Search = _dicAllSearchTarget_Search1;

        this._goTankShadowPrefab = (GameObject)Resources.Load("Prefab/ShadowProjector/shadow_proj");        
    }

    public void ImmediateSearchTargetList()
    {
        // Only rewinds the accumulator to TIME_REPEAT; the target rebuild already runs on every
        // Update call.
        _fRangeUpdateTime = TIME_REPEAT;
    }

    public void ResetBattleTankManager()
    {
        // Empties every registry and search structure and clears the flags so a new battle starts
        // from nothing; the current and previous dictionaries point at Search1 and Search2, so
        // they are cleared twice.
        _bEnemyTankAllSearched = false;
        _iEnemyTankSearchedType = 0;
        _bEnemyFieldObjectAllSearched = false;


        _listTank.Clear();
        _listPlayerSide.Clear();
        _listEnemySide.Clear();

        _dicAllSearchTarget_Tank.Clear();
        _dicAllSearchTarget_Search1.Clear();
        _dicAllSearchTarget_Search2.Clear();
        if (_curDicAllSearchTarget_Search != null)
        {
            _curDicAllSearchTarget_Search.Clear();
        }
        if (_preDicAllSearchTarget_Search != null)
        {
            _preDicAllSearchTarget_Search.Clear();
        }
        _listFieldObject.Clear();
        _dicAllSearchTarget_fieldObject.Clear();

        _fRangeUpdateTime = 0;


        _bPlayerSideActive = false;
        _bEnemySideActive = false;

        _battleFlowMgr = null;
    }

    /// <summary>
    /// Fixed-step work: boss skills for each active, unpaused tank that has a buff group, then the
    /// network manager, both advanced by Time.fixedDeltaTime.
    /// </summary>
    void FixedUpdate()
    {
        if (null == SBattle._this)
        {
            return;
        }

        if(_battleFlowMgr == null)
        {
            _battleFlowMgr = Singleton<BattleFlowMgr>.instance;
        }

        // No tank or network update runs while the flow is in Continue_Sequence.
        if(_battleFlowMgr.CurFlowState == BattleFlowMgr.FlowState.Continue_Sequence)
        {
            return;
        }


        int iTankCount = _listTank.Count;
        BattleTankInfo info = null;
        for(int i = 0; i < iTankCount; ++i)
        {
            info = _listTank[i];
            if(null == info)
            {
                continue;
            }

            if(null == info.tank)
            {
                continue;
            }

            if(info.tank.IsPause)
            {
                continue;
            }

            if(false == info.tank.IsActive)
            {
                continue;
            }

            if(null == info.tank._tankBuffGroup)
            {
                continue;
            }

            info.tank.UpdateBossSkill(Time.fixedDeltaTime);
        }        

        // Runs once per fixed step even when no tank is registered.
        Singleton<BattleNetManager>.instance.UpdateBattleNetManager(Time.fixedDeltaTime);
    }


    /// <summary>
    /// Runs the same per-frame work as Update on demand; calling it in a frame where Update also
    /// runs rebuilds targets and updates tanks twice.
    /// </summary>
    public void UpdateBattleTankMgr()
    {
        Update();

    }
    // Update is called once per frame
    void Update()
    {
        if (null == SBattle._this)
        {
            return;
        }

        if (_battleFlowMgr == null)
        {
            _battleFlowMgr = Singleton<BattleFlowMgr>.instance;
        }

        if (_battleFlowMgr.CurFlowState == BattleFlowMgr.FlowState.Continue_Sequence)
        {
            return;
        }
        
        // The accumulator is raised and lowered around the rebuild but does not decide whether the
        // rebuild runs.
        _fRangeUpdateTime += Time.deltaTime;
        // Has to come before the flag reset below, because the rebuild reads the all-searched
        // flags as the previous frame left them. It also sets _preDicAllSearchTarget_Search, which
        // the balloon loop that follows reads.
        UpdateTargetList_By_SearchAttackRange();
        _fRangeUpdateTime -= TIME_REPEAT;



        bool bFindActiveSide = false;
        int iFindActiveSideIdx = -1;
        // Raises an enemy-found balloon once for each enemy that is in the new results but not in
        // the previous ones; dead tanks and tanks already drawn on the command map or already
        // visible are skipped.
        foreach (var pairValue in _curDicAllSearchTarget_Search)
        {
            if(pairValue.Key.IsDead || pairValue.Key.IsDeadDamage)
            {
                continue;
            }

            if(pairValue.Key._bIsAlwaysDrawInCommandMap)
            {
                continue;
            }

            if(pairValue.Key._bIsVisibleSearchRange)
            {
                continue;
            }

            if(false == _preDicAllSearchTarget_Search.ContainsKey(pairValue.Key))
            {
                bFindActiveSide = false;
                iFindActiveSideIdx = -1;
                // Checks the spotter bits for player IDs 0 to 4. The first spotter with an empty
                // balloon slot gets ENEMY_FOUND; if every spotter's slot is busy, the lowest busy
                // spotter gets it anyway. Example: spotted by 1 and 3 while 1 shows a balloon,
                // tank 3 gets it; with both busy, tank 1 gets it.
                for (int i = 0; i < 5; ++i)
                {
                    if (__isPlayerTankID(pairValue.Value, i) == true)
                    {                        
                        GameManager.eBalloonType eDisplayType = Singleton<GameManager>.instance.Battle_GetCurrentBalloon(i);
                        if(eDisplayType == GameManager.eBalloonType.NULL && bFindActiveSide == false)
                        {
                            Singleton<GameManager>.instance.Battle_ChangeBalloonFlag(i, GameManager.eBalloonType.ENEMY_FOUND, GameManager.eBalloonFlag.STANDBY);
                            bFindActiveSide = true;
                        }
                        else if (iFindActiveSideIdx == -1)
                        {
                            iFindActiveSideIdx = i;
                        }
                    }
                }
                if(false == bFindActiveSide)
                {
                    Singleton<GameManager>.instance.Battle_ChangeBalloonFlag(iFindActiveSideIdx, GameManager.eBalloonType.ENEMY_FOUND, GameManager.eBalloonFlag.STANDBY);
                }
            }
        }




        // The side flags and the all-searched aggregates are rebuilt from scratch below, from the
        // tanks' current states.
        _bPlayerSideActive = false;
        _bEnemySideActive = false;

        bool removeTank = false;
        bool removeEnemy = false;

        _bEnemyTankAllSearched = false;
        _iEnemyTankSearchedType = 0;
        _bEnemyFieldObjectAllSearched = false;

        bool bNeedToChangeSkillInfoIcon = false;


		int count = _listTank.Count;
		BattleTankInfo info = null;
		for (int i = 0; i < count; i++) {
            info = _listTank[i];
            if(null == info)
            {
                continue;
            }

            
            if(null == info.tank)
            {
                continue;
            }

            // An inactive tank that IsNotAppearance is left alone; any other inactive tank marks
            // its side as not fully active. Sides other than PLAYER and ENEMY only reach the
            // update step below.
            switch(info.tank._eTankSide)
            {
                case Defines.E_TANK_SIDE.PLAYER:
                {
                    if(info.tank.IsActive)
                    {
                        _bPlayerSideActive = true;
                    }
                    else
                    //플레이어 측에서 리스폰 못한 유닛들이 있을 경우
                    if(info.tank.IsNotAppearance) //미등장 유닛
                    {
                        //해당 처리는 하지 않음 (보여지지 않는 상태를 유지시키기 위함)
                    }
                    else
                    {
                        removeTank = true;
                    }
                    // Only player tanks with an intact top, or a broken top that still has capa,
                    // feed the all-searched aggregates.
                    if (false == info.tank.IsTopBroken() ||
                        (info.tank.IsTopBroken() && info.tank.GetTopBroken_Capa() > 0))
                    {
                        if(info.tank._bEnemyTankAllSearched == true)
                        {
                            _bEnemyTankAllSearched = true;
                            if(_iEnemyTankSearchedType < info.tank._iEnemyTankSearchedType)
                            {
                                _iEnemyTankSearchedType = info.tank._iEnemyTankSearchedType;
                            }
                        }
                        if (info.tank._bEnemyFieldObjectAllSearched == true)
                        {
                            _bEnemyFieldObjectAllSearched = true;                            
                        }
                    }
                    

                }
                break;

                case Defines.E_TANK_SIDE.ENEMY:
                    {
                        if (info.tank.IsActive)
                        {
                            _bEnemySideActive = true;
                        }
                        else
                        //적 측이라면 보여지지 않는 상태를 유지시키기 위함
                        if (info.tank.IsNotAppearance) // 미등장 유닛
                        {
                            //해당 처리는 하지 않음 (보여지지 않는 상태를 유지시키기 위함)
                        }
                        else
                        {
                            removeEnemy = true;
                        }
                    }
                    break;
            }

            if(info.tank.IsPause)
            {
                continue;
            }

            if(info.tank.IsActive == false)
            {
                continue;
            }

            // Tanks advance only in Update_Sequence; in other flow states the side flags are still
            // computed.
            if(_battleFlowMgr.CurFlowState == BattleFlowMgr.FlowState.Update_Sequence)
            {
                info.tank.UpdateTank();
            }            
        }


        // Skill perks update in a second pass, after every tank has had UpdateTank this frame.
        count = _listTank.Count;
        for (int i = 0; i < count; i++)
        {
            info = _listTank[i];
            if (null == info)
            {
                continue;
            }


            if (null == info.tank)
            {
                continue;
            }

            if (info.tank.IsPause)
            {
                continue;
            }

            if (info.tank.IsActive == false)
            {
                continue;
            }

            if (null == info.tank._tankBuffGroup)
            {
                continue;
            }

            info.tank.UpdateSkillPerk();
        }


        // A dead field object marks its side as not fully active; field objects stop updating
        // while PauseManager reports all 3D objects paused.
        count = _listFieldObject.Count;
        BattleFieldObjectInfo fieldObjectInfo = null;
        for ( int i = 0; i < count; i++ )
        {
            fieldObjectInfo = _listFieldObject[i];
            if(null == fieldObjectInfo)
            {
                continue;
            }

            if(null == fieldObjectInfo.fieldObject)
            {
                continue;
            }

            if (fieldObjectInfo.fieldObject._eSide == Defines.E_TANK_SIDE.PLAYER)
            {
                if (fieldObjectInfo.fieldObject.CurState == FieldObject.eFieldObjectState.eDead)
                {
                    removeTank = true;
                }
            }
            else if (fieldObjectInfo.fieldObject._eSide == Defines.E_TANK_SIDE.ENEMY)
            {
                if (fieldObjectInfo.fieldObject.CurState == FieldObject.eFieldObjectState.eDead)
                {
                    removeEnemy = true;
                }
                else
                {

                }
            }
            else
            {
                
            }

            if (Singleton<PauseManager>.instance != null && Singleton<PauseManager>.instance.IsOBJECT_3D_AllPause() ==  true)
            {
                continue;
            }
            if (_battleFlowMgr.CurFlowState == BattleFlowMgr.FlowState.Update_Sequence)
            {
                fieldObjectInfo.fieldObject.UpdateFieldObject(Time.deltaTime);
            }
        }

        // A side counts as active only with an active tank and no removal marker.
        _bPlayerSideActive = _bPlayerSideActive && (!removeTank);
        _bEnemySideActive = _bEnemySideActive && (!removeEnemy);

        if (bNeedToChangeSkillInfoIcon == true)
        {
            SBattle._this._uiCommand.SetUnitIcon();
        }
    }

    /// <summary>
    /// Swaps the current and previous packed dictionaries, empties the current one and the per-side
    /// lists (the keys stay), then has each eligible tank's AI refresh its local targets and merges
    /// them. Net tanks, inactive tanks, tanks without an AI and dead tanks with no dead-search capa
    /// left are skipped.
    /// </summary>
    private void UpdateTargetList_By_SearchAttackRange()
    {
        _preDicAllSearchTarget_Search = _curDicAllSearchTarget_Search;
        if (_curDicAllSearchTarget_Search == _dicAllSearchTarget_Search1)
        {
            _curDicAllSearchTarget_Search = _dicAllSearchTarget_Search2;
        }
        else
        {
            _curDicAllSearchTarget_Search = _dicAllSearchTarget_Search1;
        }

        _curDicAllSearchTarget_Search.Clear();

        if (_dicAllSearchTarget_Tank.ContainsKey(Defines.E_TANK_SIDE.PLAYER) == true)
        {
            _dicAllSearchTarget_Tank[Defines.E_TANK_SIDE.PLAYER].Clear();
        }

        if (_dicAllSearchTarget_Tank.ContainsKey(Defines.E_TANK_SIDE.ENEMY) == true)
        {
            _dicAllSearchTarget_Tank[Defines.E_TANK_SIDE.ENEMY].Clear();
        }

        if (_dicAllSearchTarget_fieldObject.ContainsKey(Defines.E_TANK_SIDE.PLAYER) == true)
        {
            _dicAllSearchTarget_fieldObject[Defines.E_TANK_SIDE.PLAYER].Clear();
        }

        if (_dicAllSearchTarget_fieldObject.ContainsKey(Defines.E_TANK_SIDE.ENEMY) == true)
        {
            _dicAllSearchTarget_fieldObject[Defines.E_TANK_SIDE.ENEMY].Clear();
        }        



        BattleTankInfo info = null;
        for (int i = 0; i < _listTank.Count; i++)
        {
            info = _listTank[i];
            if (info == null)
            {
                continue;
            }

            if (null == info.tank)
            {
                continue;
            }

            if (false == info.tank.IsActive)
            {
                continue;
            }

            if( info.tank.IsDead && info.tank.CurDeadSearch_Capa <= 0 )
            {
                continue;
            }

            if (info.tank._AiController == null)
            {
                continue;
            }


            if(info.tank.IsNetTank())
            {
                continue;
            }


            info.tank._AiController.UpdateTargetList_By_SearchAttackRange();

            // Only sides registered by AddTank collect targets.
            if (_dicAllSearchTarget_Tank.ContainsKey(info.tank._eTankSide) == true)
            {
                
                int iSearchTypeValue = info.tank._searchRange.GetCurrentSearchType();

                // A top broken with no capa left gives 0xffff, which the merge below never lets
                // override another spotter's type; such a tank also adds nothing to the shared
                // lists.
                if (info.tank.IsTopBroken() == true)
                {
                    if(info.tank.GetTopBroken_Capa() <= 0)
                    {
                        iSearchTypeValue = 0xffff;
                    }
                }

                // The AI controller's local list, as refreshed by the call above.
                List<Tank> listLocalSearchTarget_Tank = info.tank._AiController._listLocalSearchTarget_Tank;

                List<Tank> listAllSearchTarget = _dicAllSearchTarget_Tank[info.tank._eTankSide];
                int iNewTypeValue = 0;
                foreach(var tankVal in listLocalSearchTarget_Tank)
                {

                    // Only player tanks write the packed dictionary. An existing entry keeps its
                    // type unless this tank's type is real and higher, and an existing 0xffff
                    // counts as -1, so any real type replaces it. Example: entry 0x00010002 (tank
                    // 0, type 2) and tank 3 with type 5 give 0x00090005; with 0xffff they give
                    // 0x00090002.
                    if(info.tank.IsPlayerTank() == true)
                    {
                        if (_curDicAllSearchTarget_Search.ContainsKey(tankVal) == true)
                        {
                            iNewTypeValue = __getSearchedType(_curDicAllSearchTarget_Search[tankVal]);
                            // 로컬에 있는 0xffff 을 아래에서 ~(시야 제한)이면 체크 안하도록 수정
                            iNewTypeValue = iNewTypeValue == 0xffff ? -1 : iNewTypeValue;
                            if (iSearchTypeValue != 0xffff && iNewTypeValue < iSearchTypeValue )
                            {
                                iNewTypeValue = _curDicAllSearchTarget_Search[tankVal];
                                __changeSearchedType(ref iNewTypeValue, iSearchTypeValue);
                            }
                            else
                            {
                                iNewTypeValue = _curDicAllSearchTarget_Search[tankVal];
                            }


                            __addPlayerTankID_In_SearchType(ref iNewTypeValue, info.tank._iTankId);

                            _curDicAllSearchTarget_Search[tankVal] = iNewTypeValue;
                        }
                        else
                        {
                            // First spotter of this target: its own type, possibly 0xffff, plus
                            // its ID bit.
                            iNewTypeValue = iSearchTypeValue;
                            __addPlayerTankID_In_SearchType(ref iNewTypeValue, info.tank._iTankId);
                            _curDicAllSearchTarget_Search.Add(tankVal, iNewTypeValue);
                        }
                    }
                    
                    if( info.tank.IsTopBroken() && info.tank.GetTopBroken_Capa() <= 0 )
                    {
                        continue;
                    }
                    // Keeps the shared per-side list free of duplicates.
                    if (listAllSearchTarget.Contains(tankVal))
                    {
                        continue;
                    }

                    listAllSearchTarget.Add(tankVal);
                    
                }
            }
            





            // Field objects merge the same way, without search types.
            if (_dicAllSearchTarget_fieldObject.ContainsKey(info.tank._eTankSide) == true)
            {
                List<FieldObject> listLocalSearchTarget_FieldObject = info.tank._AiController._listLocalSearchTarget_FieldObject;

                List<FieldObject> listAllSearchTarget = _dicAllSearchTarget_fieldObject[info.tank._eTankSide];
                foreach (var tankVal in listLocalSearchTarget_FieldObject)
                {
                    if (info.tank.IsTopBroken() && info.tank.GetTopBroken_Capa() <= 0)
                    {
                        continue;
                    }
                    if (listAllSearchTarget.Contains(tankVal))
                    {
                        continue;
                    }

                    listAllSearchTarget.Add(tankVal);
                }
            }
        }


        // With last frame's all-searched flag, every eligible enemy tank joins the player-side
        // list even if no tank saw it; enemies flagged _bIsNosearchToEnemy or
        // _bIsNosearchToEnemy_Sequence are left out.
        if (_bEnemyTankAllSearched == true)
        {
            for (int i = 0; i < _listTank.Count; i++)
            {
                info = _listTank[i];
                if (info == null)
                {
                    continue;
                }
                if (null == info.tank)
                {
                    continue;
                }

                if (false == info.tank.IsActive)
                {
                    continue;
                }

                if ( info.tank.IsDead && info.tank.CurDeadSearch_Capa <= 0 )
                {
                    continue;
                }

                if (info.tank._AiController == null)
                {
                    continue;
                }

                if (false == info.tank.IsEnemyTank())
                {
                    continue;
                }


                if (info.tank._bIsNosearchToEnemy == true || info.tank._bIsNosearchToEnemy_Sequence == true)
                {
                    continue;
                }

                // Cleared for each eligible enemy first, so the flag shows only whether this
                // rebuild added it.
                info.bIsSkillPerkSearched = false;
                if (_dicAllSearchTarget_Tank[Defines.E_TANK_SIDE.PLAYER].Contains(info.tank) == false)
                {
                    info.bIsSkillPerkSearched = true;
                    _dicAllSearchTarget_Tank[Defines.E_TANK_SIDE.PLAYER].Add(info.tank);
                }
            }
            
        }

        // Likewise every enemy field object joins the player-side field object list; the PLAYER
        // key is created here if no player field object has registered it.
        if (_bEnemyFieldObjectAllSearched == true)
        {
            if (!_dicAllSearchTarget_fieldObject.ContainsKey(Defines.E_TANK_SIDE.PLAYER))
            {
                _dicAllSearchTarget_fieldObject.Add(Defines.E_TANK_SIDE.PLAYER, new List<FieldObject>());
            }
            foreach (var elem in _listFieldObject)
            {
                if (elem == null)
                {
                    continue;
                }
                if (null == elem.fieldObject)
                {
                    continue;
                }

                if (elem.fieldObject._eSide != Defines.E_TANK_SIDE.ENEMY)
                {
                    continue;
                }

                if (_dicAllSearchTarget_fieldObject[Defines.E_TANK_SIDE.PLAYER].Contains(elem.fieldObject) == false)
                {
                    _dicAllSearchTarget_fieldObject[Defines.E_TANK_SIDE.PLAYER].Add(elem.fieldObject);
                }
            }
        }
    }


	/// <summary>
	/// Ignores null and already registered tanks. A flag with the PLAYER bit goes to the player
	/// list even if the ENEMY bit is also set, and the flag itself becomes the search-list key.
	/// </summary>
	public void AddTank(Tank tank, Defines.E_TANK_SIDE eFlag) {
		if (tank == null) {
			return;
		}
		
		if (_listTank == null) {
			return;
		}

		for (int i = 0; i < _listTank.Count; i++) {
			if (_listTank[i].tank == tank) {
				return;
			}
		}


        BattleTankInfo info = new BattleTankInfo();
        info.tank = tank;
        info.eSide = eFlag;

        _listTank.Add(info);
        
		if ((eFlag & Defines.E_TANK_SIDE.PLAYER) == Defines.E_TANK_SIDE.PLAYER) {
			_listPlayerSide.Add(tank);
		} else
		if ((eFlag & Defines.E_TANK_SIDE.ENEMY) == Defines.E_TANK_SIDE.ENEMY) {
			_listEnemySide.Add(tank);
		}

        if(!_dicAllSearchTarget_Tank.ContainsKey(eFlag))
        {
            _dicAllSearchTarget_Tank.Add(eFlag, new List<Tank>());
        }
	}

	/// <summary>
	/// Walks _listTank backwards so RemoveAt does not shift entries still to be checked. Other
	/// tanks that target this one lose their attack target, and the tank leaves every per-side
	/// search list; the packed dictionaries are not edited here.
	/// </summary>
	public void RemoveTank(Tank tank) {
		if (tank == null) {
			return;
		}
		
		if (_listTank == null) {
			return;
		}

		_listPlayerSide.Remove(tank);
		_listEnemySide.Remove(tank);

		for (int i = _listTank.Count - 1; i >= 0; i--) {
			if (_listTank[i].tank == tank) {
				_listTank[i].tank = null;
				_listTank.RemoveAt(i);
			} else
			if (_listTank[i].tank != null) {
				Tank otherTank = _listTank[i].tank;

				if (otherTank._tankAttackTarget == tank) {
					otherTank._tankAttackTarget = null;
				}
			}
		}

        foreach(var elem in _dicAllSearchTarget_Tank)
        {
            if(elem.Value == null)
            {
                continue;
            }
            for (int i = elem.Value.Count - 1; i >= 0; i--)
            {
                if (elem.Value[i] == tank)
                {
                    elem.Value[i] = null;
                    elem.Value.RemoveAt(i);
                }
            }
        }
	}

	/// <summary>
	/// Returns the live side list, checking PLAYER first; null when neither bit is set.
	/// </summary>
	public List<Tank> GetTankList(Defines.E_TANK_SIDE eFlag) {
		if ((eFlag & Defines.E_TANK_SIDE.PLAYER) == Defines.E_TANK_SIDE.PLAYER) {
			return _listPlayerSide;
		} else
		if ((eFlag & Defines.E_TANK_SIDE.ENEMY) == Defines.E_TANK_SIDE.ENEMY) {
			return _listEnemySide;
		}

		return null;
	}

	public Tank GetTankIdx(Defines.E_TANK_SIDE eFlag, int iIdx) {
		List<Tank> listTank = GetTankList(eFlag);
		if (listTank == null) {
			return null;
		}

        for (int i = 0; i < listTank.Count; i++) {
            if (listTank[i]._iTankId == iIdx) {
                return listTank[i];
			}
		}

        return null;
    }

    /// <summary>
    /// Searches player tanks before enemy tanks, so an ID present on both sides returns the player
    /// tank.
    /// </summary>
    public Tank GetTankIdx(int iIdx)
    {
        for (int i = 0; i < _listPlayerSide.Count; i++)
        {
            if (_listPlayerSide[i]._iTankId == iIdx)
            {
                return _listPlayerSide[i];
            }
        }

        for (int i = 0; i < _listEnemySide.Count; i++)
        {
            if (_listEnemySide[i]._iTankId == iIdx)
            {
                return _listEnemySide[i];
            }
        }

        return null;
    }


    /// <summary>
    /// Returns the manager's live list, or null for a side never registered; its contents change on
    /// every rebuild.
    /// </summary>
    public List<Tank> GetAllTargetList_Tank(Defines.E_TANK_SIDE eFlag)
    {
        List<Tank> list = null;
        if(_dicAllSearchTarget_Tank.ContainsKey(eFlag) == true)
        {
            list = _dicAllSearchTarget_Tank[eFlag];
        }
        return list;
    }

    public List<FieldObject> GetAllTargetList_FieldObject(Defines.E_TANK_SIDE eFlag)
    {
        List<FieldObject> list = null;
        if (_dicAllSearchTarget_fieldObject.ContainsKey(eFlag) == true)
        {
            list = _dicAllSearchTarget_fieldObject[eFlag];
        }
        return list;
    }

    public void AddFieldObject(FieldObject fieldObject, Defines.E_TANK_SIDE eFlag)
    {
        if (fieldObject == null)
        {
            return;
        }

        if (_listFieldObject == null)
        {
            return;
        }
        foreach (var elem in _listFieldObject)
        {
            if (elem.fieldObject == fieldObject)
            {
                return;
            }
        }

        BattleFieldObjectInfo info = new BattleFieldObjectInfo();
        info.fieldObject = fieldObject;
        info.eSide = eFlag;
        _listFieldObject.Add(info);

        // Any flag other than exactly PLAYER is keyed as ENEMY.
        Defines.E_TANK_SIDE eTankSide = eFlag == Defines.E_TANK_SIDE.PLAYER ? Defines.E_TANK_SIDE.PLAYER : Defines.E_TANK_SIDE.ENEMY;

        if (!_dicAllSearchTarget_fieldObject.ContainsKey(eTankSide))
        {
            _dicAllSearchTarget_fieldObject.Add(eTankSide, new List<FieldObject>());
        }
    }


	/// <summary>
	/// Returns the enemy tank whose enemy data ID matches the episode's material fever boss ID, or
	/// spawns one, writing 1001 into the param first if the ID is zero. The spawn point is the end
	/// direction tank, or else the first player tank, so at least one player tank must exist. A
	/// sphere cast of radius 3 from 1000 units above drops the point onto the BG layer, and the
	/// point is used as it is if the cast hits nothing.
	/// </summary>
	public Tank GetMaterialFeverTank() {
        EpisodeData.Param stEpisodeParam = Singleton<EpisodeManager>.instance.GetEpisodeData(SharedData.iEpisodeId);

        foreach (var elem in _listEnemySide)
        {
            if (elem._iEnemyDataId == stEpisodeParam.iMaterialFeverBossID)
            {
                return elem;
            }
        }

        if( stEpisodeParam.iMaterialFeverBossID == 0 )
        {
            stEpisodeParam.iMaterialFeverBossID = 1001;
        }


        Vector3 vGroundPosition;

        Vector3 vEndGoalPoint = Vector3.zero;
        Tank endDirectionTank = Singleton<BattleFlowMgr>.instance.GetEndDirectionTank();
        if (endDirectionTank != null)
        {
            vEndGoalPoint = endDirectionTank.transform.position;
        }
        else
        {
            vEndGoalPoint = _listPlayerSide[0].transform.position;
        }
        if (true == AppUtil.GetGroundPosition_By_SphereCast(
            vEndGoalPoint + Vector3.up * 1000f,
            3.0f,
            out vGroundPosition,
             1 << Defines.Define.LAYER_BG)
        )
        {
            // 정상적으로 얻어짐
        }
        else
        {
            vGroundPosition = vEndGoalPoint;
        }
        Tank tank = Singleton<SequenceManager>.instance.CreateTank(SequenceManager.eCteateTankType.Enemy_Tank, Defines.E_TANK_SIDE.ENEMY, 1000000, stEpisodeParam.iMaterialFeverBossID, vGroundPosition, Vector3.zero, false);

        return tank;
    }

    /// <summary>
    /// True once every tank's state is at or past BallonEnter in enum order; true for an empty
    /// list.
    /// </summary>
    public bool IsTankLoadCompleted()
    {
        foreach (var elem in _listTank)
        {
            if ((int)elem.tank._eState < (int)Tank.eState.BallonEnter)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Gives every tank the three start perk events first; only then does a second pass rebuild
    /// capa, reset starting capa data and recalculate perk life for each tank.
    /// </summary>
    public void ApplyStartSkillPerk()
    {
        foreach (var elem in _listTank)
        {
            elem.tank.GetSkillPerk().OnGetUnit();
            elem.tank.GetSkillPerk().OnRideTank();
            elem.tank.GetSkillPerk().OnBattleStart();
        }

        foreach (var elem in _listTank)
        {
            elem.tank.ReBuildCapa(true);
            elem.tank.ResetDataForStartingCapaBuilding();
            elem.tank.GetSkillPerk().Recalc_StartPerkLife();
        }
        
    }


    /// <summary>
    /// Only enables or disables the renderers under each tank; the GameObjects themselves stay
    /// active, and the renderers of exceptTank are not touched.
    /// </summary>
    public void SetActive_AllTank(bool bActive, Tank exceptTank)
    {
        List<Tank>[] arAllTanks = { _listPlayerSide, _listEnemySide };

        for (int j = 0; j < arAllTanks.Length; j++)
        {
            List<Tank> listTank = arAllTanks[j];


            for (int i = 0; i < listTank.Count; i++)
            {
                if (exceptTank != listTank[i])
                {
                    Renderer[] renderers = listTank[i].gameObject.GetComponentsInChildren<Renderer>();
                    for (int k = 0; k < renderers.Length; k++)
                    {
                        renderers[k].enabled = bActive;
                    }
                }
            }
        }
    }

    // 작은적들을 죽일 경우 모두 확인한다. by 스킬 퍼크 적용
    public void OnTank_Destroyed(Tank attackerTank, Tank destroyedTank)
    {
        // Notifies the skill perk of every registered tank except net tanks; tanks without a perk
        // are skipped.
        Tank tank = null;
        for (int i = 0; i < _listTank.Count; i++)
        {
            tank = _listTank[i].tank;
            if(tank.IsNetTank())
            {
                continue;
            }
            if(tank.GetSkillPerk() == null) // _battleResultPercentFactorsStatistics에서 추가 되었을수 있음
            {
                continue;
            }
            
            tank.GetSkillPerk().OnTankDestroyed(attackerTank, destroyedTank);
        }
    }
}
