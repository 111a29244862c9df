/*
 * Decides when a tank's condition-driven skills fire. Each registered skill gets a
 * skillConditionData entry that holds its table parameters along with a timer, a counter and a
 * toggle. Three entry points check these entries: UpdateSkillCondition runs every frame,
 * OnAttack_CheckConditionTrigger runs on each attack and OnDamaged_CheckConditionTrigger runs on
 * each hit. When a check passes its threshold, it rolls a percent chance and calls __startSkill,
 * which sends boss skills to BossSkillMgr and all other skills to the tank's skill perk.
 * InitSkillCondition and AddSkillCondition must run before any check. Each check starts at most
 * one skill per call and stops at the first skill that fires.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillCondition
{
    /// <summary>
    /// 스킬 발동 조건
    /// </summary>
    public enum eCondition
    {
        OnAttack_CurrentHP_Rate_Over = 100,         // 공격시 ) 현재 체력 비율이 일정 수준 이상일때
        OnAttack_CurrentHP_Rate_Below = 101,        // 공격시 ) 현재 체력 비율이 일정 수준 이하일때
        OnAttack_Current_AttackCount = 402,     // 공격시 ) 현재 공격 횟수가 일정 수치 이상일때

        OnDamaged_Distance_Over = 201,              // 피격시 ) 공격자와 떨어진 거리가 일정 거리 이상일때
        OnDamaged_Distance_Below = 202,         // 피격시 ) 공격자와 떨어진 거리가 일정 거리 이하일때

        Update_Second = 300,                        // 상시 ) 몇초마다
        Update_Range_180_PlayerSide = 302,          // 상시 ) 전방 몇m에 아군 몇명이 존재하는가    
        Update_Range_360_PlayerSide = 304,          // 상시 ) 주변 몇m에 아군 몇명이 존재하는가
        Update_Range_360_EnemySide = 308,           // 상시 ) 주변 몇m에 적군 몇명이 존재하는가
        /// <summary>
        /// iParam3 selects the trigger area through BattleFlowMgr, and iParam4 is the minimum
        /// number of living, visible player-side tanks inside it.
        /// </summary>
        Update_Area_PlayerSide = 309,               // 상시 ) 몇초마다, 몇번 트리거에 아군이 몇 명 이상 진입했는가
        /// <summary>
        /// Here iParam4 is passed on as the type code (11-40) for __calcTime_Range_Angle_Type, and
        /// a single matching tank in range is enough.
        /// </summary>
        Update_Range_360_PlayerSide_Type = 310,     // 상시 ) 주변 몇m에 아군 몇명이 존재하는가(단, 주변 몇m에 존재하는 아군은 공격, 방어, 치유 무기 사용 기갑 중 하나여야 한다.)

        CurrentHP_MaxHP_Percentage_Over = 400,      // 상시 HP비율이 몇 이상
        CurrentHP_MaxHP_Percentage_Below = 401,     // 상시 HP비율이 몇 이하
    };

    /// <summary>
    /// Set by InitSkillCondition. Its HP, position, turret facing and skill perk are read by every
    /// check.
    /// </summary>
    protected Tank _tank;
    /// <summary>
    /// Replaced on each AddSkillCondition call. While null, boss skills are not started and the
    /// boss-action gate is skipped.
    /// </summary>
    protected BossSkillMgr _bossSkillMgr;
    /// <summary>
    /// Created on the first AddSkillCondition call. Checks walk it in insertion order, so when
    /// several entries could fire in one call, the earliest one wins.
    /// </summary>
    protected List<skillConditionData> _skillConditionDataList;

    /// <summary>
    /// Per-skill runtime state that persists between checks. Timed conditions use _fCurAge, attack
    /// counting uses _iConditionValue1 and HP bands use _bToggleSkillTrigger.
    /// </summary>
    public class skillConditionData
    {
        public Defines.STSkillParam _skillParam;
        public BossSkillBase _bossSkill;
        /// <summary>
        /// Slot passed to OnSkill for non-boss skills. It stays -1 until AddSkillCondition sets it.
        /// </summary>
        public int iSlotIndex = -1;
        /// <summary>
        /// Seconds accumulated toward the next timed check. It is reset when an interval elapses or
        /// when a non-boss skill starts.
        /// </summary>
        public float _fCurAge;
        /// <summary>
        /// Attack counter for OnAttack_Current_AttackCount. It returns to 0 when it reaches iParam2
        /// or when a non-boss skill starts.
        /// </summary>
        public int _iConditionValue1;
        /// <summary>
        /// Edge flag for the HP percentage conditions. It stays true while HP remains inside the
        /// band after a trigger attempt, so the skill gets one chance per entry into the band.
        /// </summary>
        public bool _bToggleSkillTrigger = false;

        /// <summary>
        /// Called only from the non-boss branch of __startSkill, so the interval and attack count
        /// start over from the moment the skill fired.
        /// </summary>
        public void Reset_ConditionValue()
        {
            this._fCurAge = 0;
            this._iConditionValue1 = 0;
        }
    } // end Class skillConditionData

   
    public SkillCondition()
    {
    }

    public void InitSkillCondition(Tank tank)
    {
        _tank = tank;
    }

    /// <summary>
    /// Registers one skill. The bossSkill argument may be null for ordinary skills.
    /// </summary>
    public void AddSkillCondition(Defines.STSkillParam skillParam, BossSkillBase bossSkill, BossSkillMgr bossSkillMgr, int iSlotIndex)
    {
        // Every call overwrites the manager, so the manager from the most recent call serves all
        // entries.
        _bossSkillMgr = bossSkillMgr;

        if (_skillConditionDataList == null)
        {
            _skillConditionDataList = new List<SkillCondition.skillConditionData>();
        }

        skillConditionData newSkillData = new skillConditionData();
        newSkillData._skillParam = skillParam;
        newSkillData._bossSkill = bossSkill;
        newSkillData.iSlotIndex = iSlotIndex;

        _skillConditionDataList.Add(newSkillData);

        // Back-link that lets the boss skill reach its own condition entry.
        if (bossSkill != null)
        {
            bossSkill._conditionData = newSkillData;
        }
    }

    /// <summary>
    /// 스킬 실행 조건을 만족했을 때 실행
    /// </summary>
    /// <param name="data"></param>
    protected void __startSkill(skillConditionData data)
    {
        // bBossSkill chooses the route. The boss branch neither resets the entry's counters nor
        // touches IsUsedSkill.
        if (data._skillParam.bBossSkill)
        {
            if (_bossSkillMgr != null)
            {
                _bossSkillMgr.StartBossSkill(data._bossSkill);
            }
        }
        else
        {
            // The perk executes the skill by table id and slot. The reset that follows makes
            // timers and attack counts start from zero after a successful fire.
            _tank.GetSkillPerk().OnSkill(data._skillParam.iId, data.iSlotIndex);
            data.Reset_ConditionValue();

            // IsUsedSkill is raised only when the tank has CheckUsedSkill enabled.
            if (_tank.CheckUsedSkill)
            {
                _tank.IsUsedSkill = true;
            }
        }
    }

	public void UpdateSkillCondition(float fDeltaTime)
	{
        // A missing or dead tank checks nothing, so timers do not advance while the tank is dead.
        if(_tank == null ||  _tank.IsDead)
            return;

        // While a boss skill is acting, frame checks pause and no timer accumulates.
        if (_bossSkillMgr == null || (_bossSkillMgr != null && !_bossSkillMgr.IsBossSkillAction()))
        {
            OnUpdate_CheckConditionTrigger(fDeltaTime);
        }
    }
	
    /// <summary>
    /// X% 확률로 스킬 활성화
    /// </summary>
    /// <param name="iValue"></param>
    /// <returns></returns>
	protected bool __testingRandom(int iValue)
	{
		// The integer overload of Random.Range excludes its upper bound, so the roll is 1 to 100.
		// An iValue of 30 passes on 30 of 100 outcomes, 100 or more always passes, and 0 or less
		// never passes.
		int i_Random = Random.Range(1, 101);
		return (i_Random <= iValue) ? true : false;
	}

    /// <summary>
    /// 각도 차이 구하는 함수
    /// </summary>
    /// <param name="vForward"></param>
    /// <param name="vDir"></param>
    /// <returns></returns>
    protected float __getAngle(Vector3 vForward, Vector3 vDir)
    {
        // Vector3.Angle is unsigned (0-180). The sign comes from which side of the forward vector
        // vDir lies on.
        float f_Angle = Vector3.Angle(vForward, vDir);
        // Cross(up, forward) gives the rightward horizontal direction. For forward (0,0,1) it
        // yields (1,0,0).
        Vector3 v_Cross = Vector3.Cross(Vector3.up, vForward);
        // A positive dot means the right side. Mathf.Sign returns 1 for 0, so straight ahead
        // counts as positive.
        float f_Sign = Mathf.Sign(Vector3.Dot(vDir, v_Cross));
        // Result lies in -180..180. With forward (0,0,1), dir (1,0,0) gives +90 and dir (-1,0,0)
        // gives -90.
        f_Angle = f_Sign * f_Angle;

        return f_Angle;
    }

    /// <summary>
    /// 특정 시간에 주변의 탱크 수를 계산하여 스킬 실행함
    /// </summary>
    /// <param name="conData"></param>
    /// <param name="fDeltaTime"></param>
    /// <param name="fTimeInterval"></param>
    /// <param name="iPercentage"></param>
    /// <param name="iRange"></param>
    /// <param name="fAngle"></param>
    /// <param name="iType"></param>
    /// <param name="side"></param>
    /// <returns></returns>
    protected bool __calcTime_Range_Angle_Type(SkillCondition.skillConditionData conData, float fDeltaTime, float fTimeInterval, 
        int iPercentage, int iRange, float fAngle, int iType, Defines.E_TANK_SIDE side)
    {
        // The timer advances on every call, and the scan below runs only once per fTimeInterval
        // seconds.
        conData._fCurAge += fDeltaTime;
        if (conData._fCurAge >= fTimeInterval)
        {
            conData._fCurAge = 0;

            // Squared range is compared with squared distances to avoid a square root. For
            // example, iRange 10 gives 100, so a tank at offset (6,0,8) is exactly in range.
            float f_RangeSqr = iRange;
            f_RangeSqr *= f_RangeSqr;

            // Half the cone on each side of the turret. For example, 180 accepts -90..90, which is
            // the front half.
            float f_HalfAngle = fAngle * 0.5f;

            // Network tanks and dead tanks are excluded from the count.
            List<Tank> btl_TankList = ga.util.SingletonMono<BattleTankManager>.instance.GetTankList(side);
            int i_CurrentTankCount = 0;
            Tank btl_Tank = null;
            for (int i = 0; i < btl_TankList.Count; i++)
            {
                btl_Tank = btl_TankList[i];
                if (btl_Tank.IsNetTank() == true)
                    continue;
                if (btl_Tank.IsDead == true)
                    continue;
                // The type code picks a part and genre. 11-20 checks the weapon genre (code-10),
                // 21-30 the top genre (code-20) and 31-40 the leg genre (code-30). For example, 12
                // counts tanks whose weapon genre is 2.
                if (iType >= 11 && iType <= 20)
                {//무기 체크
                    if (btl_Tank._stWeaponData.iGenre != (iType - 10))
                        continue;
                }
                else if (iType >= 21 && iType <= 30)
                {//몸체 체크
                    if (btl_Tank._stTopData.iGenre != (iType - 20))
                        continue;
                }
                else if (iType >= 31 && iType <= 40)
                {//하체 체크
                    if (btl_Tank._stLegData.iGenre != (iType - 30))
                        continue;
                }
                else
                {
                    // Codes outside 11-40 exclude every tank, so the count stays 0 and this
                    // condition cannot fire.
                    continue;
                }

                Vector3 v_Dir = btl_Tank.transform.position - _tank.transform.position;
                {   //y좌표 제거함
                    // Dropping y makes range and angle purely horizontal, so height differences
                    // are ignored.
                    v_Dir.y = 0;
                }

                float f_DistanceSqr = v_Dir.sqrMagnitude;
                if (f_DistanceSqr <= f_RangeSqr)
                {
                    // An fAngle of 360 or more skips the angle test and counts everything in
                    // range.
                    if (fAngle < 360)
                    {
                        // The angle is measured from the turret node's facing, not the hull's.
                        float f_Angle = __getAngle(_tank._goNodeTopRotate.transform.forward, v_Dir);
                        if (f_Angle <= f_HalfAngle && f_Angle >= -f_HalfAngle)
                        {
                            i_CurrentTankCount++;

                            // When the boss skill aims at condition targets, every counted tank is
                            // queued in BossSkillMgr as a candidate target.
                            if (conData._bossSkill != null && conData._bossSkill._bossSkillData._targetType_For_TargetPos == BossSkillData.eTargetType_For_TargetPos.ConditionTarget)
                            {
                                _bossSkillMgr.AddConditionTargetList(btl_Tank);
                            }
                        }
                    }
                    else
                    {
                        i_CurrentTankCount++;

                        if (conData._bossSkill != null && conData._bossSkill._bossSkillData._targetType_For_TargetPos == BossSkillData.eTargetType_For_TargetPos.ConditionTarget)
                        {
                            _bossSkillMgr.AddConditionTargetList(btl_Tank);
                        }
                    }
                }
            }

            // The chance roll happens after the scan regardless of the count, using iParam1 rather
            // than the iPercentage argument.
            bool b_PercentageType = __testingRandom(conData._skillParam.iParam1);
            // Any single matching tank satisfies the type check.
            if (i_CurrentTankCount > 0 && b_PercentageType)
            {
                __startSkill(conData);
                return true;
            }
            else
            {
                if (_bossSkillMgr != null)
                {
                    // On failure the queued targets are cleared, so tanks from a failed scan are
                    // not carried into a later skill.
                    _bossSkillMgr.ResetConditionTargetList();
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 특정 시간에 전방에 있는 탱크 수를 계산하여 스킬 실행함
    /// </summary>
    /// <param name="conData"></param>
    /// <param name="fDeltaTime"></param>
    /// <param name="fTimeInterval"></param>
    /// <param name="iPercentage"></param>
    /// <param name="iRange"></param>
    /// <param name="fAngle"></param>
    /// <param name="iTankCounter"></param>
    /// <param name="side"></param>
    /// <returns></returns>
    protected bool __calcTime_Range_Angle_Counter(SkillCondition.skillConditionData conData, float fDeltaTime, float fTimeInterval,
        int iPercentage, int iRange, float fAngle, int iTankCounter, Defines.E_TANK_SIDE side)
    {
        conData._fCurAge += fDeltaTime;
        // Same interval gate as the type variant. A failed roll still consumes the interval.
        if (conData._fCurAge >= fTimeInterval)
        {
            conData._fCurAge = 0;

            float f_RangeSqr = iRange;
            f_RangeSqr *= f_RangeSqr;

            float f_HalfAngle = fAngle * 0.5f;

            List<Tank> btl_TankList = ga.util.SingletonMono<BattleTankManager>.instance.GetTankList(side);
            int i_CurrentTankCount = 0;
            Tank btl_Tank = null;
            for (int i = 0; i < btl_TankList.Count; i++)
            {
                btl_Tank = btl_TankList[i];
                if (btl_Tank.IsNetTank() == true)
                    continue;
                if (btl_Tank.IsDead == true)
                    continue;

                Vector3 v_Dir = btl_Tank.transform.position - _tank.transform.position;
                {   //y좌표 제거함
                    v_Dir.y = 0;
                }
                float f_DistanceSqr = v_Dir.sqrMagnitude;
                if (f_DistanceSqr <= f_RangeSqr)
                {
                    if (fAngle < 360)
                    {
                        float f_Angle = __getAngle(_tank._goNodeTopRotate.transform.forward, v_Dir);
                        if (f_Angle <= f_HalfAngle && f_Angle >= -f_HalfAngle)
                        {
                            i_CurrentTankCount++;

                            if (conData._bossSkill != null && conData._bossSkill._bossSkillData._targetType_For_TargetPos == BossSkillData.eTargetType_For_TargetPos.ConditionTarget)
                            {
                                _bossSkillMgr.AddConditionTargetList(btl_Tank);
                            }
                        }
                    }
                    else
                    {
                        i_CurrentTankCount++;

                        if (conData._bossSkill != null && conData._bossSkill._bossSkillData._targetType_For_TargetPos == BossSkillData.eTargetType_For_TargetPos.ConditionTarget)
                        {
                            _bossSkillMgr.AddConditionTargetList(btl_Tank);
                        }
                    }
                }
            }

            bool b_PercentageType = __testingRandom(conData._skillParam.iParam1);
            // The count must reach iTankCounter (iParam4). For example, with 3 required and 2
            // allies inside the cone, only the target list is cleared.
            if (i_CurrentTankCount >= iTankCounter && b_PercentageType == true)
            {
                __startSkill(conData);
                return true;
            }
            else
            {
                if (_bossSkillMgr != null)
                {
                    _bossSkillMgr.ResetConditionTargetList();
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Update 함수에서     몇 초마다 발동
    ///                     계속 검사하기도 한다
    /// </summary>
    /// <param name="fDeltaTime"></param>
    /// <returns></returns>
    public bool OnUpdate_CheckConditionTrigger(float fDeltaTime)
    {
        // Every condition type is dispatched on its iCondition. Returning on the first fire means
        // entries after it are not visited that frame, so their timers skip that delta.
        for (int i = 0; i < _skillConditionDataList.Count; i++)
        {
            if (_skillConditionDataList[i]._skillParam.iCondition == (int)eCondition.Update_Second)
            {
                // Update_Second uses iParam2 as whole seconds. The timer resets when the interval
                // elapses even if the roll fails. For example, iParam2 5 with iParam1 50 gives a
                // coin flip every 5 seconds.
                _skillConditionDataList[i]._fCurAge += fDeltaTime;
                if (_skillConditionDataList[i]._fCurAge >= _skillConditionDataList[i]._skillParam.iParam2)
                {
                    _skillConditionDataList[i]._fCurAge = 0;
                    if (__testingRandom(_skillConditionDataList[i]._skillParam.iParam1))
                    {
                        __startSkill(_skillConditionDataList[i]);
                        return true;
                    }
                }
            }
            else if (_skillConditionDataList[i]._skillParam.iCondition == (int)eCondition.Update_Range_180_PlayerSide)
            {
                // Parameter mapping for the range checks: iParam2 is the interval, iParam3 the
                // range, iParam4 the required count and iParam1 the chance. The cone is fixed at
                // 180 for the forward check.
                if (__calcTime_Range_Angle_Counter(_skillConditionDataList[i], fDeltaTime, _skillConditionDataList[i]._skillParam.iParam2,
                    _skillConditionDataList[i]._skillParam.iParam1, _skillConditionDataList[i]._skillParam.iParam3,
                    180,
                    _skillConditionDataList[i]._skillParam.iParam4, Defines.E_TANK_SIDE.PLAYER))
                {
                    return true;
                }
            }
            else if (_skillConditionDataList[i]._skillParam.iCondition == (int)eCondition.Update_Range_360_PlayerSide)
            {
                if (__calcTime_Range_Angle_Counter(_skillConditionDataList[i], fDeltaTime, _skillConditionDataList[i]._skillParam.iParam2,
                    _skillConditionDataList[i]._skillParam.iParam1, _skillConditionDataList[i]._skillParam.iParam3,
                    360,
                    _skillConditionDataList[i]._skillParam.iParam4, Defines.E_TANK_SIDE.PLAYER))
                {
                    return true;
                }
            }
            else if (_skillConditionDataList[i]._skillParam.iCondition == (int)eCondition.Update_Range_360_EnemySide)
            {
                // Same radius check, but it counts enemy-side tanks around this tank.
                if (__calcTime_Range_Angle_Counter(_skillConditionDataList[i], fDeltaTime, _skillConditionDataList[i]._skillParam.iParam2,
                    _skillConditionDataList[i]._skillParam.iParam1, _skillConditionDataList[i]._skillParam.iParam3,
                    360,
                    _skillConditionDataList[i]._skillParam.iParam4, Defines.E_TANK_SIDE.ENEMY))
                {
                    return true;
                }
            }
            else if (_skillConditionDataList[i]._skillParam.iCondition == (int)eCondition.Update_Area_PlayerSide)
            {
                _skillConditionDataList[i]._fCurAge += fDeltaTime;
                if (_skillConditionDataList[i]._fCurAge >= _skillConditionDataList[i]._skillParam.iParam2)
                {
                    _skillConditionDataList[i]._fCurAge = 0f;
                    // For area conditions the roll comes before the count, so a failed roll skips
                    // looking at the trigger area.
                    if (__testingRandom(_skillConditionDataList[i]._skillParam.iParam1))
                    {
                        int i_CurrentTankCount = 0;
                        // An unknown trigger id yields null, and the interval passes without
                        // firing.
                        TriggerArea triggerArea = ga.util.Singleton<BattleFlowMgr>.instance.GetTriggerArea(_skillConditionDataList[i]._skillParam.iParam3);
                        if (triggerArea != null)
                        {
                            foreach (Tank tank in triggerArea._listTankEnter)
                            {
                                // Tanks that are dead or not yet shown do not count toward the
                                // area total.
                                if (tank.IsNotAppearance || tank.IsDead)
                                {
                                    continue;
                                }
                                if (tank._eTankSide == Defines.E_TANK_SIDE.PLAYER)
                                {
                                    i_CurrentTankCount++;
                                }
                            }

                            if (i_CurrentTankCount >= _skillConditionDataList[i]._skillParam.iParam4)
                            {
                                __startSkill(_skillConditionDataList[i]);
                                return true;
                            }
                        }
                    }
                }
            }
            else if (_skillConditionDataList[i]._skillParam.iCondition == (int)eCondition.Update_Range_360_PlayerSide_Type)
            {
                if (__calcTime_Range_Angle_Type(_skillConditionDataList[i], fDeltaTime, _skillConditionDataList[i]._skillParam.iParam2,
                    _skillConditionDataList[i]._skillParam.iParam1, _skillConditionDataList[i]._skillParam.iParam3,
                    360,
                    _skillConditionDataList[i]._skillParam.iParam4, Defines.E_TANK_SIDE.PLAYER))
                {
                    return true;
                }
            }
            else if (_skillConditionDataList[i]._skillParam.iCondition == (int)eCondition.CurrentHP_MaxHP_Percentage_Over)
            {//HP비율이 몇 퍼센트 이상
                // HP rate is compared with iParam2 as a percent. For example, 50 becomes 0.5. The
                // skill may fire only on the call where HP first enters the band.
                if (_tank._HP.GetRate() >= _skillConditionDataList[i]._skillParam.iParam2 * 0.01f)
                {
                    if (_skillConditionDataList[i]._bToggleSkillTrigger == false)
                    {
                        _skillConditionDataList[i]._bToggleSkillTrigger = true;
                        // The toggle is set before the roll, so a failed roll gets no retry until
                        // HP leaves the band and comes back.
                        if (__testingRandom(_skillConditionDataList[i]._skillParam.iParam1))
                        {
                            __startSkill(_skillConditionDataList[i]);
                            return true;
                        }
                    }
                }
                else
                {
                    // Leaving the band re-arms the trigger for the next crossing.
                    _skillConditionDataList[i]._bToggleSkillTrigger = false;
                }
            }
            else if (_skillConditionDataList[i]._skillParam.iCondition == (int)eCondition.CurrentHP_MaxHP_Percentage_Below)
            {//HP비율이 몇 퍼센트 이하
                if (_tank._HP.GetRate() <= _skillConditionDataList[i]._skillParam.iParam2 * 0.01f)
                {
                    if (_skillConditionDataList[i]._bToggleSkillTrigger == false)
                    {
                        _skillConditionDataList[i]._bToggleSkillTrigger = true;
                        if (__testingRandom(_skillConditionDataList[i]._skillParam.iParam1))
                        {
                            __startSkill(_skillConditionDataList[i]);
                            return true;
                        }
                    }
                }
                else
                {
                    _skillConditionDataList[i]._bToggleSkillTrigger = false;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// "공격했을때" 발동
    /// </summary>
    /// <param name="bIsSkipAttack"></param>
    /// <returns></returns>
    public bool OnAttack_CheckConditionTrigger(ref bool bIsSkipAttack)
    {
        // Cleared first so the caller always receives a defined value. It becomes true only when a
        // skill replaces the normal attack.
        bIsSkipAttack = false;

        // During a boss skill action, attacks neither fire skills nor advance attack counters.
        if(_bossSkillMgr != null && _bossSkillMgr.IsBossSkillAction())
        {
            return false;
        }

        for (int i = 0; i < _skillConditionDataList.Count; i++)
        {
            if (_skillConditionDataList[i]._skillParam.iCondition == (int)eCondition.OnAttack_CurrentHP_Rate_Over)
            {//공격시 )  현재 체력 비율이 몇%이상일 때
				// Dividing by 100f maps a percent to the 0-1 rate. For example, iParam2 80 fires
				// on attacks made at 80% HP or more, rolled each attack.
				if (_tank._HP.GetRate() >= _skillConditionDataList[i]._skillParam.iParam2 / 100f )
				{ 
					if (__testingRandom(_skillConditionDataList[i]._skillParam.iParam1))
					{							
						__startSkill(_skillConditionDataList[i]);
                        bIsSkipAttack = true;//일반공격 취소
						return true;
					}
				}
            }
            else if (_skillConditionDataList[i]._skillParam.iCondition == (int)eCondition.OnAttack_CurrentHP_Rate_Below)
            {//공격시 ) 현재 체력 비율이 몇%이하일 때
                if (_tank._HP.GetRate() <= _skillConditionDataList[i]._skillParam.iParam2 / 100f  )
                {
                    if (__testingRandom(_skillConditionDataList[i]._skillParam.iParam1))
                    {
                        __startSkill(_skillConditionDataList[i]);
                        bIsSkipAttack = true;//일반공격 취소
                        return true;
                    }
                }
            }
            else if (_skillConditionDataList[i]._skillParam.iCondition == (int)eCondition.OnAttack_Current_AttackCount)
            {//공격시 ) 공격횟수가 몇 이상일 때
                // Each attack that reaches this entry counts. If an earlier entry fires and
                // returns first, this counter does not advance for that attack.
                _skillConditionDataList[i]._iConditionValue1++;
                if (_skillConditionDataList[i]._iConditionValue1 >= _skillConditionDataList[i]._skillParam.iParam2)
                {
                    // The counter resets before the roll, so a failed roll waits another full
                    // cycle. For example, iParam2 3 rolls on every third counted attack.
                    _skillConditionDataList[i]._iConditionValue1 = 0;
                    if (__testingRandom(_skillConditionDataList[i]._skillParam.iParam1))
                    {
                        __startSkill(_skillConditionDataList[i]);
                        bIsSkipAttack = true;//일반공격 취소
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// "맞았을 때" 발동
    /// </summary>
    /// <param name="attacker"></param>
    /// <returns></returns>
    public bool OnDamaged_CheckConditionTrigger(Tank attacker)
    {
        if (_bossSkillMgr != null && _bossSkillMgr.IsBossSkillAction())
        {
            return false;
        }

        for (int i = 0; i < _skillConditionDataList.Count; i++)
        {
            if (_skillConditionDataList[i]._skillParam.iCondition == (int)eCondition.OnDamaged_Distance_Over)
            {// 공격자와의 거리가 몇 이상
                // Unlike the periodic scans, this distance keeps the y component.
                Vector3 v_Dir = attacker.transform.position - _tank.transform.position;
                float f_DistSqr = v_Dir.sqrMagnitude;
                // Squared distance is compared with iParam2 squared. For example, iParam2 15
                // requires a squared distance of at least 225.
                if (f_DistSqr >= (_skillConditionDataList[i]._skillParam.iParam2 * _skillConditionDataList[i]._skillParam.iParam2))
                {
                    if (__testingRandom(_skillConditionDataList[i]._skillParam.iParam1))
                    {
                        if (_skillConditionDataList[i]._bossSkill != null && _skillConditionDataList[i]._bossSkill._bossSkillData._targetType_For_TargetPos == BossSkillData.eTargetType_For_TargetPos.ConditionTarget)
                        {
                            // The attacker is queued as the condition target before the skill
                            // starts, so the boss skill can aim at whoever triggered it.
                            _bossSkillMgr.AddConditionTargetList(attacker);
                        }
                        __startSkill(_skillConditionDataList[i]);
                        return true;
                    }
                }
            }
            else if (_skillConditionDataList[i]._skillParam.iCondition == (int)eCondition.OnDamaged_Distance_Below)
            {//공격자와의 거리가 몇 이하
                Vector3 v_Dir = attacker.transform.position - _tank.transform.position;
                float f_DistSqr = v_Dir.sqrMagnitude;
                // Mirrors the check above, firing when the attacker is within iParam2 (inclusive)
                // instead of beyond it.
                if (f_DistSqr <= (_skillConditionDataList[i]._skillParam.iParam2 * _skillConditionDataList[i]._skillParam.iParam2))
                {
                    if (__testingRandom(_skillConditionDataList[i]._skillParam.iParam1))
                    {
                        if (_skillConditionDataList[i]._bossSkill != null && _skillConditionDataList[i]._bossSkill._bossSkillData._targetType_For_TargetPos == BossSkillData.eTargetType_For_TargetPos.ConditionTarget)
                        {
                            _bossSkillMgr.AddConditionTargetList(attacker);
                        }
                        __startSkill(_skillConditionDataList[i]);
                        return true;
                    }
                }
            }
        }
        return false;
    }
}
