/*
 * Base behaviour shared by tank AIs. InitAI stores the tank, its AI controller and its waypoint
 * system, and every helper below uses those references. UpdateAttackTargetCandidate refills the
 * controller's attackable and search candidate lists, using IsAttackable to decide which list each
 * enemy joins. The nearest-target helpers choose from those lists. The move-state helpers switch
 * the tank between following its waypoint route and braking, based on the controller's attack type
 * and the tank's attack state. The turret helpers turn the top node toward the current target at a
 * capped speed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ga;

[RequireComponent(typeof(Tank))]
public class TankAIBase
{

    /// <summary>
    /// Set only by InitAI. None of the helpers check these three references for null, so InitAI
    /// must run before any other member is used.
    /// </summary>
    protected Tank _tank;
    protected TankAIController _AIController;
    protected WayPointSystem _wayPointSystem;

    protected readonly float TIME_UPDATE = 0.3f; //초기에 업뎃을 도니깐 동일하게 한다.
    protected float _fDeltaTime = 1f; //초기에 업뎃을 도니깐.

    /// <summary>
    /// Loads the accumulator with one full TIME_UPDATE interval. Nothing in this class advances or
    /// resets _fDeltaTime; overrides handle that.
    /// </summary>
    public void ImmediateAIUpdate()
    {
        _fDeltaTime = TIME_UPDATE;
    }

    public void InitAI(TankAIController aIController, WayPointSystem wayPointSystem, Tank tank)
    {

        _tank = tank;
        _AIController = aIController;
        _wayPointSystem = wayPointSystem;

    }

    /// <summary>
    /// Empty virtual hooks. Derived AIs supply the behaviour, usually by calling the protected
    /// helpers below.
    /// </summary>
    public virtual void ChangeAI(bool bIsImmediateUpdate)
    {

    }

    public virtual void UpdateAI(float fDeltaTime)
    {

    }

    public virtual void UpdateMoveState(float fDeltaTime)
    {

    }

    /// <summary>
    /// Has no guard, unlike StopMove. Calling it while already MOVING repeats the animation change
    /// and writes another log entry to BattleNetManager.
    /// </summary>
    public void StartMove()
    {
		_tank._eMoveState = Tank.E_MOVE_STATE.MOVING;

		_tank.ChangeAction(Tank.E_ANIM_ACTION.MOVE, false);

        BattleNetManager.instance.AddLog_MoveNStopData(_tank, false, false); //서버 로그값 추가
    }
    public void StopMove()
    {
        // Braking is requested only once. Calls made while the tank is stopped or already braking
        // do nothing. _eMoveState is not set here; only StartBraking is called.
        if (_tank._eMoveState == Tank.E_MOVE_STATE.STOP)
            return;
		if (_tank._eMoveState == Tank.E_MOVE_STATE.BRAKING ||
		(_tank._eMoveState == Tank.E_MOVE_STATE.BRAKING_TRACE_LAST))
			return;

		_tank._tankPhysics.StartBraking();
    }


    protected bool IsAttackRange(ref Vector3 vOutHitPoint, ref float fOutDist, Tank attacker, FieldObject target)
    {
        // Measures from the turret top rather than the tank root. A hit sets
        // _bHasAttackTargetForSetup, but a miss leaves it unchanged. Only
        // UpdateAttackTargetCandidate resets it.
        bool rtBool = _AIController.IsInRange_FieldObject_By_RaysCast(ref vOutHitPoint, ref fOutDist,
                                                       attacker._goTopObject.transform.position,    // 기준점을 Top으로 변경
                                                       attacker._attackRange.GetRangeMax(),
                                                       attacker._attackRange.GetRangeMin(),
                                                       target,
                                                       false);
        if (rtBool)
        {
            _AIController._bHasAttackTargetForSetup = true;
        }

        return rtBool;
    }

    // 공을 여러개 쏴서 장애물 체크 하는 경우
    protected bool IsAttackable_BallStickCheck(ref Vector3 vOutHitPoint, ref float fOutDist, Tank attacker, FieldObject target)
    {
        // Falls back to the tank's own position when there is no top object. IsAttackRange and
        // IsAttackable, by contrast, read _goTopObject directly.
        Vector3 vAttackStartPos = attacker._goTopObject != null ?
                          attacker._goTopObject.transform.position : attacker.transform.position;

        return _AIController.IsAttackable_FieldObject_By_BallStickCheck(ref vOutHitPoint, ref fOutDist,
                                                                 vAttackStartPos, target, false);
    }

    /// <summary>
    /// Returns true only if three conditions hold. The perk must allow the attack. The XZ distance
    /// must be strictly between the minimum and maximum range. For weapons flagged bBallStickCheck,
    /// the line from turret top to target top must also be clear. Example: with min 5 and max 30, a
    /// distance of 12 passes, while 30 or 5 fail.
    /// </summary>
    protected bool IsAttackable(ref float fOutDist, Tank attacker, Tank target)
    {
        // Distance is measured on the XZ plane only, so a height difference never takes a target
        // out of range. It is written before the perk checks, so a target this tank may not attack
        // still has its own distance.
        Vector3 vDestPos = target.transform.position - attacker.transform.position;
        vDestPos.y = 0f;

        fOutDist = vDestPos.magnitude;

        // A null perk means no perk restriction, so only range and the obstacle ray decide the
        // result.
        SkillPerk perk = attacker.GetSkillPerk();

        if (perk != null)
        {
            if (perk.IsNoAttack_Tank(target))
                return false;

            if (perk.IsNotUse(SkillPerk.eActionValueType.Attack_NotUse))
                return false;
        }

        Vector3 vAttackStartPos = attacker._goTopObject.transform.position;

        if (fOutDist>attacker._attackRange.GetRangeMin() && fOutDist < attacker._attackRange.GetRangeMax())
        {
            // Set as soon as the range test passes, even if the obstacle ray then returns false.
            _AIController._bHasAttackTargetForSetup = true;

            //[Bug#3793] 垁惔倌惑聪瘤绰 公扁绰 篮蔓眉 眉农
            if (attacker._stWeaponData.bBallStickCheck)
            {
				Vector3 vDirProjectile = target._goTopObject.transform.position - vAttackStartPos;
				// The ray length equals the distance between the two tops, so bodies beyond the
				// target are not counted. The mask combines the background and field-object-cover
				// layers.
				if (!Physics.Raycast(vAttackStartPos,
								   vDirProjectile,
								   vDirProjectile.magnitude,
								   1<<Defines.Define.LAYER_BG | 1<<Defines.Define.LAYER_FIELDOBJECT_COVER))
					return true;
			}
            else
                return true;
        }
            
        return false;
    }




    public virtual void UpdateAttackTargetCandidate()
    {
        // Both lists are cleared before any early return, so a missing manager or target list
        // leaves them empty. _bHasAttackTargetForSetup keeps its old value in those early returns,
        // because it is only reset further down.
        _AIController._listAttackableTargetCandidate.Clear();
        _AIController._listSearchTargetCandidate.Clear();

        BattleTankManager btm = BattleTankManager.instance;
       
        if (btm == null)
            return;

        List<Tank> targetList = null;

        // With search range ignored, the whole opposing side is used: PLAYER targets ENEMY, and
        // every other side targets PLAYER. Otherwise the manager's target list for this side is
        // used.
        if (_tank._bIsSearchRangeIgnore)
        {
            Defines.E_TANK_SIDE eTankSide = _tank._eTankSide == Defines.E_TANK_SIDE.PLAYER ?
                                            Defines.E_TANK_SIDE.ENEMY :
                                            Defines.E_TANK_SIDE.PLAYER;

          targetList = btm.GetTankList(eTankSide);
        }
        else
        {
          targetList = btm.GetAllTargetList_Tank(_tank._eTankSide);
        }
        
        if (targetList == null)
            return;
        
        TankAIController.TargetCandidateInfo newTargetInfo = null;

        float fDist = 0f;

        _AIController._bHasAttackTargetForSetup = false;

        foreach (Tank target in targetList)
        {
            if (target == null)
                continue;

            // Network-driven tanks are never added to either candidate list.
            if (target.IsNetTank())
                continue;

            if (!target.IsActive ||
                target.IsDead)
            {
                continue;
            }

            //[s]타겟팅 무시 상태 체크
            if (target._bIsNosearchToEnemy || target._bIsNosearchToEnemy_Sequence)
                continue;
			//[e]타겟팅 무시 상태 체크

			//[Bug#5582]
            //적 -> 공격권
			//힌트 -> 파괴됨
			//죽음 상태에서 또 다시 힌트를 맞춰 파괴되면 죽지 않은 상태에서 사라짐.
			if( target.IsDisAppear() )
				continue;

			if( target.IsNonTargetting )
				continue;

			//[s][Bug#6301] 생기는 장벽 처리
			//예외조건 > 적의 경우 가림막 체크
			if (SBattle._this.CnaGoPos2Pos_By_Masking(_tank.transform.position, target.transform.position, 20.0f) == false)
            {
				continue;
            }
            //[e][Bug#6301] 생기는 장벽 처리


            bool bAttackable = IsAttackable(ref fDist, _tank, target);
            newTargetInfo = new TankAIController.TargetCandidateInfo();
            newTargetInfo.target = target;
            newTargetInfo.fDist = fDist;

            if (bAttackable)
            {
                _AIController._listAttackableTargetCandidate.Add(newTargetInfo);
            }
            else
            {
                _AIController._listSearchTargetCandidate.Add(newTargetInfo);
            }

        } // end of foreach
    }

	#region Find Target
	/// <summary>
	/// Sorts the caller's list in place by ascending distance, so the list order changes after the
	/// call. Returns null for an empty list. A single entry is returned without sorting.
	/// </summary>
	protected TankAIController.TargetCandidateInfo GetTargetInfo_By_Nearest(List<TankAIController.TargetCandidateInfo> infoList)
    {
        int iListCount = infoList.Count;

        if (iListCount < 1)
            return null;
        if (iListCount == 1)
            return infoList[0];

        infoList.Sort((a, b) => a.fDist.CompareTo(b.fDist));

        return infoList[0];
    }

    protected Tank GetTarget_By_Nearest(List<TankAIController.TargetCandidateInfo> infoList)
    {
        TankAIController.TargetCandidateInfo newInfo = GetTargetInfo_By_Nearest(infoList);

        if (newInfo == null)
            return null;

        return newInfo.target;
    }

    // 우선 목표물이 있으면 검사한다.
    protected Tank GetTarget_By_Nearest(out float fOutDist, List<TankAIController.TargetCandidateInfo> infoList, bool bCheckPreferentialTarget)
    {
        // Initialised to 999999f; no path in this method writes the chosen distance into it.
        fOutDist = 999999f;

        // Without the preferential check, this delegates to the sorting helper, which reorders
        // infoList.
        if (!bCheckPreferentialTarget)
        {
            return GetTarget_By_Nearest(infoList);
        }

        Tank pReserveTank = _AIController.GetReserveTarget_Tank();
        TankAIController.TargetCandidateInfo minDistInfo = null;

        foreach (TankAIController.TargetCandidateInfo info in infoList)
        {
            // pReserveTank is fixed for the whole loop. When a reserve target exists, only it is
            // looked for, and the nearest-distance branch never runs. If the reserve tank is not
            // in the list, the result is null.
            if (bCheckPreferentialTarget && pReserveTank != null)
            {
                if (info.target == pReserveTank)
                {
                    minDistInfo = info;
                    break;
                }
            }
            else
            {
                if (minDistInfo == null)
                {
                    minDistInfo = info;
                    continue;
                }

                // Strict comparison, so among equal distances the earlier entry is kept. The list
                // is not sorted on this path.
                if (info.fDist < minDistInfo.fDist)
                {
                    minDistInfo = info;
                }
            }
        }

        return minDistInfo != null ? minDistInfo.target : null;
    }
	#region 탱크 최초 스폰시 타겟을 못 찾아 서포터를 타고를 공격하지 않아 대미지가 누적되지 않던 문제 해결
    protected TankAIController.TargetCandidateInfo GetTargetInfo_By_TankID(List<TankAIController.TargetCandidateInfo> infoList, int iTankID)
    {
        // Linear search that returns the first entry with a matching _iTankId, or null.
        foreach (TankAIController.TargetCandidateInfo info in infoList)
        {
            if (info.target._iTankId == iTankID)
                return info;
        }

        return null;
    }
	#endregion

	#region 타겟팅 중복 문제 처리
	/// <summary>
	/// Sorts in place, then returns the nearest entry whose distance is strictly inside the
	/// candidate target's own attack range, which is the target's range and not this tank's. A
	/// single-entry list is returned without that range test. Null is returned when no entry fits.
	/// </summary>
	protected TankAIController.TargetCandidateInfo GetTargetInfo_By_Nearest_CanBeAttacked(List<TankAIController.TargetCandidateInfo> infoList)
	{
		int iListCount = infoList.Count;

		if (iListCount < 1)
			return null;
		if (iListCount == 1)
			return infoList[0];

		infoList.Sort((a, b) => a.fDist.CompareTo(b.fDist));

		TankAIController.TargetCandidateInfo curInfo = null;
		TankAIController.TargetCandidateInfo ret = null;
		for(int i = 0; i < iListCount; ++i)
		{
			curInfo = infoList[i];
			if (curInfo.fDist < curInfo.target._attackRange.GetRangeMax() && 
				curInfo.fDist > curInfo.target._attackRange.GetRangeMin())
			{
				ret = curInfo;
				break;
			}
		}

		return ret;
	}
	#endregion
	#endregion Find Target


	#region Find Target - 추가된 Field Object 용
	/// <summary>
	/// Returns the first entry with a matching _iFieldObjectId, or null.
	/// </summary>
	protected TankAIController.TargetCandidateInfo_FieldObject GetTargetInfo_By_FieldObjectID(List<TankAIController.TargetCandidateInfo_FieldObject> infoList, int iObjectID)
    {
        foreach (TankAIController.TargetCandidateInfo_FieldObject info in infoList)
        {
            if (info.target._iFieldObjectId == iObjectID)
                return info;
        }

        return null;
    }


    /// <summary>
    /// Field-object counterpart of the tank version. It sorts the caller's list in place and
    /// returns the nearest entry, or null when the list is empty.
    /// </summary>
    protected TankAIController.TargetCandidateInfo_FieldObject GetTargetInfo_By_Nearest(List<TankAIController.TargetCandidateInfo_FieldObject> infoList)
    {
        int iListCount = infoList.Count;

        if (iListCount < 1)
            return null;
        if (iListCount == 1)
            return infoList[0];

        infoList.Sort((a, b) => a.fDist.CompareTo(b.fDist));

        return infoList[0];
    }

	#endregion Find Target - 추가된 Field Object 용

	public virtual void UpdateAttackState()
    {
       
    }
	#region AI3.0
	protected void UpdateMoveState_TraceRoute()
	{
		// eMovingAttack and eNoneAttack always follow the route. eStopAttack brakes while in
		// ATTACK or ATTACK_Wait. eConditionAttack hands those two states to
		// UpdateMoveState_ConditionAttack. Any other attack state leaves movement unchanged.
		switch (_AIController.CurAttackAIType)
		{
			case TankAIController.AIAttackType.eMovingAttack:
				{ //지속적으로 공격하면서 이동
					UpdateMoveState_TraceRoute_Moving();
					break;
				}

			case TankAIController.AIAttackType.eStopAttack:
				{ // 적이 등장하면 이동멈추고 사격.
					switch (_tank.GetCurAttackState())
					{
						case Tank.E_ATTACK_STATE.NONE:
						case Tank.E_ATTACK_STATE.ENEMY_FOUND:
							
								UpdateMoveState_TraceRoute_Moving();
								break;

						case Tank.E_ATTACK_STATE.ATTACK:
						case Tank.E_ATTACK_STATE.ATTACK_Wait:
							
								UpdateMoveState_TraceRoute_Stop();
							break;
					}
					break;
				}
			case TankAIController.AIAttackType.eNoneAttack:
				{ //공격하지 않고 무시하고 이동
					UpdateMoveState_TraceRoute_Moving();
					break;
				}
			case TankAIController.AIAttackType.eConditionAttack:
				{ //sa버프를 갤탱의 스킬이 발동중인지 상황에 따라서 반복하는
					switch (_tank.GetCurAttackState())
					{
						case Tank.E_ATTACK_STATE.NONE:
						case Tank.E_ATTACK_STATE.ENEMY_FOUND:
							UpdateMoveState_TraceRoute_Moving();
							break;


						case Tank.E_ATTACK_STATE.ATTACK:
						case Tank.E_ATTACK_STATE.ATTACK_Wait:
							UpdateMoveState_ConditionAttack();
							break;
					}
					break;
				}
		}
	}

	/// <summary>
	/// 조건 공격 무빙!!
	/// 아군 중 공격 대상을 탐색 목록에 가진 탱크가 있으면 최대 사거리를, 없으면 최대 사거리와 탐색 거리 중 작은 값을 기준으로 삼는다.
	/// 대상이 기준 거리의 90% ~ 100% 사이에 있으면 멈추고, 아니면 이동한다.
	/// </summary>
	protected void UpdateMoveState_ConditionAttack()
	{
		if (_tank._tankPhysics == null)
			return;

		// Nothing changes when there is no attack target, or when that target is not in the
		// attackable list.
		if (_tank._tankAttackTarget != null)
		{
			bool bIsSearchedByAlly = false;
			List<Tank> allyList = BattleTankManager.instance.GetTankList(_tank._eTankSide);
			for (int i = 0; i < allyList.Count; ++i)
			{
				// Network tanks and this tank are skipped, because their own search lists do not
				// count as an ally's search.
				if (allyList[i].IsNetTank())
					continue;

				if (allyList[i] == _tank)
					continue;

				if (allyList[i]._AiController._listLocalSearchTarget_Tank.Exists(t => t == _tank._tankAttackTarget))
				{
					bIsSearchedByAlly = true;
					break;
				}
			}

			// Example: max range 30 and search range 25 with no ally searching give fStopRange 25.
			// The tank then stops only while 22.5 < distance < 25 and otherwise keeps moving along
			// the route.
			float fStopRange = 0f;
			if (bIsSearchedByAlly)
				fStopRange = _tank._attackRange.GetRangeMax();
			else
				fStopRange = _tank._attackRange.GetRangeMax() <= _tank._searchRange.GetRange() ?
							 _tank._attackRange.GetRangeMax() : _tank._searchRange.GetRange();

			TankAIController.TargetCandidateInfo targetInfo;
			for (int i = 0; i < _AIController._listAttackableTargetCandidate.Count; ++i)
			{
				targetInfo = _AIController._listAttackableTargetCandidate[i];
				if (targetInfo.target == _tank._tankAttackTarget)
				{
					// Passes true so the stop helper skips its re-engage test. Without that, a
					// moving target could flip the state straight back to ENEMY_FOUND.
					if (targetInfo.fDist > fStopRange * 0.9f && targetInfo.fDist < fStopRange * 1f)
						UpdateMoveState_TraceRoute_Stop(true);
					else
						UpdateMoveState_TraceRoute_Moving();
					return;
				}
			}
		}
	}

	protected void UpdateMoveState_TraceRoute_Moving()
	{
		// StartMove runs only from TRACE_START or NONE. Switching to TRACE makes later calls
		// return without repeating the animation change and the log entry.
		if (_wayPointSystem._eState == WayPointSystem.E_WP_STATE.TRACE_START ||
			_wayPointSystem._eState == WayPointSystem.E_WP_STATE.NONE)
		{
			StartMove();
			_wayPointSystem._eState = WayPointSystem.E_WP_STATE.TRACE;
		}
	}

	protected void UpdateMoveState_TraceRoute_Stop(bool bSkipCoef_Sabuffer = false)
	{
		if (_tank._tankPhysics == null)
			return;

		#region 수류탄이..
		// 적이 멀어지면 다시 공격
		if (_tank._tankAttackTarget != null &&
			bSkipCoef_Sabuffer == false &&
			_tank._eMoveState == Tank.E_MOVE_STATE.MOVING &&
			_tank._tankAttackTarget._eMoveState == Tank.E_MOVE_STATE.MOVING)
		{
			TankAIController.TargetCandidateInfo newTarget;
			for (int i = 0; i < _AIController._listAttackableTargetCandidate.Count; ++i)
			{
				newTarget = _AIController._listAttackableTargetCandidate[i];
				if (newTarget.target == _tank._tankAttackTarget)
				{
					// Example: max range 30 and Coef_Sabuffer 0.8 mean a target at distance 24 or
					// more makes the tank go back to ENEMY_FOUND and resume the route. This
					// applies only while both tanks are moving.
					if (newTarget.fDist >= (_tank._attackRange.GetRangeMax() * CoefficientDataMgr.instance.Coef_Sabuffer))
					{
						_tank.Change_AttackState(Tank.E_ATTACK_STATE.ENEMY_FOUND);
						UpdateMoveState_TraceRoute_Moving();
						return;
					}
				}
			}
		}
		#endregion

		//적을 타겟팅하면 멈추면서 공격합니다.
		if (_tank._eMoveState == Tank.E_MOVE_STATE.STOP)
			_tank.Change_AttackState(Tank.E_ATTACK_STATE.ATTACK);
		else
			_tank.Change_AttackState(Tank.E_ATTACK_STATE.ATTACK_Wait);


		// The route trace is stopped when the waypoint system is active and either the tank has
		// halted or the trace is not in TRACE.
		if (_wayPointSystem._eState != WayPointSystem.E_WP_STATE.NONE &&
			_wayPointSystem._eState != WayPointSystem.E_WP_STATE.END)
		{
			if (_tank._eMoveState == Tank.E_MOVE_STATE.STOP ||
				_wayPointSystem._eState != WayPointSystem.E_WP_STATE.TRACE)
			{
				_wayPointSystem.StopTrace();
			}
		}
		// Braking is started at most once and never restarted while already braking or stopped.
		if (_tank._eMoveState == Tank.E_MOVE_STATE.BRAKING ||
			_tank._eMoveState == Tank.E_MOVE_STATE.BRAKING_TRACE_LAST ||
			_tank._eMoveState == Tank.E_MOVE_STATE.STOP)
			return;

		_tank._tankPhysics.StartBraking();
	}
	#endregion
	// 포탑 각도조절은 TankAIController의 Update에서 하도록 수정
	// 매 Frame 호출되는 Update가 아니라 fDetaTime에 따라 체크하는
	// AI Update에서 처리해야 안정적으로 Refine됨.
	protected virtual void UpdateNodeTopRotate(float fDeltaTime)
    {
        if (_tank._goNodeTopRotate == null)
            return;

		//보스 스킬 액션중에는 회전을 막아야 한다.
		if (_tank.GetBossSkillMgr() != null && _tank.GetBossSkillMgr().IsBossSkillAction_TopRot())
			return;

        Vector3 vLocalRotateAngles = _tank._goNodeTopRotate.transform.localRotation.eulerAngles;

        // With no attack state, the turret aims back to local yaw 0. Otherwise a tank target takes
        // precedence over a field-object target. With neither, the current yaw is kept.
        if (_tank.GetCurAttackState() == Tank.E_ATTACK_STATE.NONE)
        {
            vLocalRotateAngles.y = 0;
        }
        else if (_tank._tankAttackTarget != null)
        {
            Vector3 vNodeTop2Target = _tank._tankAttackTarget.transform.position -
                                       _tank._goNodeTopRotate.transform.position;
			// The direction is converted into the top node's local frame, so the yaw from
			// FromToRotation is an offset added to the current local yaw.
			Vector3 vNodeTop2Target_Local = _tank._goNodeTopRotate.transform.InverseTransformDirection(vNodeTop2Target.normalized);

            Quaternion rotY = Quaternion.FromToRotation(Vector3.forward, vNodeTop2Target_Local);
            vLocalRotateAngles.y += rotY.eulerAngles.y;
        }
        else if (_tank._fieldObjectTarget != null)
        {
            Vector3 vNodeTop2Target = _tank._fieldObjectTarget.transform.position -
                                       _tank._goNodeTopRotate.transform.position;
            Vector3 vNodeTop2Target_Local = _tank._goNodeTopRotate.transform.InverseTransformDirection(vNodeTop2Target.normalized);

            Quaternion rotY = Quaternion.FromToRotation(Vector3.forward, vNodeTop2Target_Local);
            vLocalRotateAngles.y += rotY.eulerAngles.y;
        }

        Quaternion targetLocalRot = Quaternion.Euler(vLocalRotateAngles);
        float fRotateSpeed = CoefficientDataMgr.instance.Top_Rotation_Speed;
        // Each call turns by at most speed times fDeltaTime degrees; for example, 90 at 0.3 gives
        // 27 degrees. A NaN or infinite speed skips the limit and snaps straight to the target
        // rotation.
        if (!float.IsNaN(fRotateSpeed) && !float.IsInfinity(fRotateSpeed))
        {
            targetLocalRot = Quaternion.RotateTowards(_tank._goNodeTopRotate.transform.localRotation,
                                                      targetLocalRot,
                                                      fRotateSpeed * fDeltaTime);
        }
        _tank._goNodeTopRotate.transform.localRotation = targetLocalRot;
    }

	public virtual void UpdateNodeTopRotate_For_BossTopRot(float fDeltaTime)
	{
		// Runs only while the boss top-rotation action is active, the case UpdateNodeTopRotate
		// returns early on. It aims at the position supplied by the boss skill manager, using the
		// same speed cap.
		if (_tank.GetBossSkillMgr() != null && _tank.GetBossSkillMgr().IsBossSkillAction_TopRot())
		{
			if (_tank._goNodeTopRotate == null)
				return;

			Vector3 vLocalRotateAngles = _tank._goNodeTopRotate.transform.localRotation.eulerAngles;
            
			Vector3 vNodeTop2Target = _tank.GetBossSkillMgr().GetTargetPos_For_TopRot() -  _tank._goNodeTopRotate.transform.position;
			Vector3 vNodeTop2Target_Local = _tank._goNodeTopRotate.transform.InverseTransformDirection(vNodeTop2Target.normalized);

			Quaternion rotY = Quaternion.FromToRotation(Vector3.forward, vNodeTop2Target_Local);
			vLocalRotateAngles.y += rotY.eulerAngles.y;
			
			Quaternion targetLocalRot = Quaternion.Euler(vLocalRotateAngles);
			float fRotateSpeed = CoefficientDataMgr.instance.Top_Rotation_Speed;
			if (!float.IsNaN(fRotateSpeed) && !float.IsInfinity(fRotateSpeed))
			{
				targetLocalRot = Quaternion.RotateTowards(_tank._goNodeTopRotate.transform.localRotation,
														  targetLocalRot,
														  fRotateSpeed * fDeltaTime);
			}
			_tank._goNodeTopRotate.transform.localRotation = targetLocalRot;
		}
	}
}
