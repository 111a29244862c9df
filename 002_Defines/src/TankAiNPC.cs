/*
 * Runs a non-player tank's AI. A timed tick refreshes the target candidates, then picks an attack
 * target and a moving target based on the controller's move type and targeting pattern. Every
 * frame, a movement routine turns the chosen moving target into waypoints for the waypoint system.
 * UpdateAI calls UpdateAttackTargetCandidate, then UpdateAttackState, which writes the tank's
 * targets and the controller's CurMovingTarget, and then UpdateMoveState, which reads that target
 * and the private fields below to decide when to rebuild a route. ChangeAI must run whenever the
 * AI type changes, because it clears this per-mode state and starts a route for the
 * waypoint-following move types.
 */
using UnityEngine;
using System.Collections.Generic;
using ga.util;

/// <summary>
/// Overrides the base AI's tick, candidate, attack and move steps for an NPC tank. It reuses base
/// helpers such as IsAttackRange, StopMove and the GetTarget lookups, and shares the controller's
/// candidate lists with the base class.
/// </summary>
public class TankAiNPC : TankAIBase
{
    //move
    protected bool _bGoWayPoint = false;
    /// <summary>
    /// Together with _bGoWayPoint just above, this field is used only by eResponse_MoveToWayPoint
    /// when the tank returns from a chase to its route. The flag is raised at that moment and this
    /// field stores the moving-point index the route restarted at. The flag drops once the tank
    /// physics reports a different index, meaning the tank has advanced along the route.
    /// </summary>
    protected int _iTankMovingPoint = 0;
    /// <summary>
    /// True while an eApproachAttack_Move charge toward CurMovingTarget is in progress.
    /// UpdateAttackState sets it when it picks a charge target. UpdateMoveState_ApproachAttack_Move
    /// clears it once the tank's speed falls to 10 or below, so the next tick picks a target again.
    /// </summary>
    protected bool _bIsGoAttackMoving = false;
    /// <summary>
    /// Public and only read and cleared here. While a charge runs and this is true,
    /// UpdateMoveState_ApproachAttack_Move starts counting time toward slowing the tank down.
    /// </summary>
    public bool _bIsAttacked_GoAttackMoving = false;

    /// <summary>
    /// Seconds accumulated since the charge was flagged as attacked. It is compared against 1.0 and
    /// reset to zero when the charge ends or the AI changes.
    /// </summary>
    protected float _fReduceInterval = 0;

    /// <summary>
    /// Position of the route waypoint that was in search range when eResponse_MoveToWayPoint left
    /// its route to chase a tank. Its distance from the tank decides when to give up the chase and
    /// go back.
    /// </summary>
    protected Vector3 _vWayPointPos_For_ResWay = Vector3.zero;
    /// <summary>
    /// For eResponse_MoveToWayPoint, true means the tank follows its waypoint route
    /// (UpdateMoveState_TraceRoute) and false means it chases CurMovingTarget
    /// (UpdateMoveState_Targetting_Moving). ChangeAI resets it to true.
    /// </summary>
    protected bool _bIsWayPoint_For_ResWay = true;
    /// <summary>
    /// Shared by UpdateMoveState_Targetting_Moving and UpdateMoveState_Panic. It records which kind
    /// of route was last built, so a route is rebuilt only when the range band changes, the target
    /// moves, or the tank has stopped.
    /// </summary>
    private Targetting_Moving_State _iCurTargettingMovingState = Targetting_Moving_State.eNone;
    /// <summary>
    /// Target position at the moment the current chase route was built. Comparing the target's live
    /// position against it detects that the target has moved and the route needs rebuilding. Zero
    /// means no route has been recorded.
    /// </summary>
    private Vector3 _vPrePos = Vector3.zero;

    /// <summary>
    /// Distance bands of the moving target relative to this tank's attack range, as measured in
    /// UpdateMoveState_Targetting_Moving. eNone forces the next check to build a fresh route.
    /// </summary>
    private enum Targetting_Moving_State
    {
        eNone,
        eOut_AttackRange,
        eIn_AttackRange,
        eIn_MinAttackRange,
    }

    /// <summary>
    /// Builds the waypoint route for sequence iIndex, starts tracing it and returns the 0-based
    /// moving point to start from. That index is also pushed into the tank physics.
    /// UpdateAttackState keeps the return value to detect when the tank has moved past that point.
    /// </summary>
    protected int __create_start_WayPoint (int iIndex, int iMovingPoint)
    {
        _wayPointSystem.CreateWayPoint_From_SequenceAddData(iIndex);
        _wayPointSystem._eState = WayPointSystem.E_WP_STATE.TRACE_START;

        int iNewMovingPoint = 0;
        // A moving point of zero or below means "no preset point", so the tank joins the route at
        // the waypoint nearest its current position. A positive value is shifted down by one, so 3
        // starts at index 2.
        if (iMovingPoint <= 0)
        {
            iNewMovingPoint = _wayPointSystem.GetNearesWayPointIndex(_tank.transform.position);
        }
        else
        {
            iNewMovingPoint = iMovingPoint - 1;
        }
        _wayPointSystem.StartTrace();
        _tank._tankPhysics.SetCurrentTankMovingPoint(iNewMovingPoint);
        return iNewMovingPoint;
    }

    /// <summary>
    /// Resets every piece of per-mode state this class keeps, so leftover chase, charge or route
    /// data from the previous AI type cannot steer the new one. It also cancels any speed
    /// reduction.
    /// </summary>
    public override void ChangeAI (bool bIsImmediateUpdate)
    {
        // Starting the accumulator at a full period makes the very next UpdateAI run a search tick
        // immediately, rather than waiting one period with stale targets.
        _fDeltaTime = TIME_UPDATE;
        _iCurTargettingMovingState = Targetting_Moving_State.eNone;
        _vPrePos = Vector3.zero;

        _vWayPointPos_For_ResWay = Vector3.zero;
        _bIsWayPoint_For_ResWay = true;
        _bGoWayPoint = false;
        _iTankMovingPoint = 0;
        _bIsGoAttackMoving = false;
        _bIsAttacked_GoAttackMoving = false;
        _fReduceInterval = 0;
        _tank._tankPhysics.SetReduceMioving(false, 0);

        // Only the two waypoint-following move types need a route built up front. The other types
        // build their routes on demand from CurMovingTarget.
        if (_AIController.SetMoveAIType == TankAIController.AIMoveType.eMoveToWayPoint || _AIController.SetMoveAIType == TankAIController.AIMoveType.eResponse_MoveToWayPoint)
        {
            // For this call, CurMoveAITypeValue is the route sequence index and _iCurMovingPoint
            // is the optional 1-based start point.
            __create_start_WayPoint(_AIController.CurMoveAITypeValue, _AIController._iCurMovingPoint);
        }
    }

    /// <summary>
    /// Per-frame entry point. Target selection runs only on ticks spaced TIME_UPDATE apart, while
    /// movement and turret rotation run every frame using whatever targets the last tick chose.
    /// </summary>
    public override void UpdateAI (float fDeltaTime)
    {
        _fDeltaTime += fDeltaTime;
        bool isNoSearchTime = true;

        // Only one period is subtracted per frame, so the remainder carries over. For example,
        // with a period of 0.5 and frames of 0.2, the accumulator reads 0.2, 0.4 and then 0.6,
        // which ticks and leaves 0.1. A single long frame still yields just one tick.
        if (TIME_UPDATE <= _fDeltaTime)
        {
            _fDeltaTime -= TIME_UPDATE;
            isNoSearchTime = false;
        }

        if (isNoSearchTime == false)
        {
            // The requested types are copied into the current types only on a tick, so a change
            // from outside takes effect at the next tick. It then stays fixed for the frames in
            // between.
            _AIController.CurMoveAIType = _AIController.SetMoveAIType;
            _AIController.CurAttackAIType = _AIController.SetAttackAIType;

            // Candidates must be refreshed before UpdateAttackState reads the candidate lists in
            // the same tick.
            UpdateAttackTargetCandidate();
            UpdateAttackState();
        }

        // This runs on every frame, including frames without a tick. It works from CurMovingTarget
        // and the route state left by the last UpdateAttackState.
        UpdateMoveState(fDeltaTime);
        UpdateNodeTopRotate(fDeltaTime);
    }

    /// <summary>
    /// Extends the base candidate refresh with field objects. Every live, reachable field object on
    /// the opposing list lands in exactly one of two lists, attackable or search-only, along with
    /// its distance and hit point.
    /// </summary>
    public override void UpdateAttackTargetCandidate()
    {
        base.UpdateAttackTargetCandidate();

        // When at least one tank is attackable, no field object is reserved and the pattern is not
        // eAssign, field objects are skipped entirely. The two field-object lists then keep
        // whatever the previous tick left in them.
        if (_AIController._listAttackableTargetCandidate.Count >= 1 && _AIController.GetReserveTarget_FieldObject() == null && _AIController.CurTargetingPattern != TankAIController.TargetingPattern.eAssign)
            return;

        // Both lists are rebuilt from scratch each tick, so removed or dead objects drop out.
        _AIController._listAttackableTargetCandidate_FieldObject.Clear();
        _AIController._listSearchTargetCandidate_FieldObject.Clear();

        // Without the battle manager or its target list there is nothing to scan, and both lists
        // stay empty after the clear above.
        BattleTankManager battleTankManager = SingletonMono<BattleTankManager>.instance;
        if (battleTankManager == null)
            return;

        List<FieldObject> listFieldObject = battleTankManager.GetAllTargetList_FieldObject(_tank._eTankSide);
        if (listFieldObject == null)
            return;

        TankAIController.TargetCandidateInfo_FieldObject stInfo = null;
        float fDist = 0;
        bool isAttackable = false;
        Vector3 vPointDir = Vector3.zero;
        // The checks run in order: null, then inactive or dead, then reachability. An object must
        // pass all three before its range is tested.
        foreach (var target in listFieldObject)
        {
            if (target == null)
            {
                continue;
            }

            if (target.IsActive() == false || target.IsDead() == true)
            {
                continue;
            }

            // Objects that the masking check says cannot be reached from this tank, using the 20f
            // parameter, are left out of both lists.
            if (SBattle._this.CnaGoPos2Pos_By_Masking(this._tank.transform.position, target.transform.position, 20f) == false)
            {
                continue;
            }

            // IsAttackRange fills vPointDir and fDist through ref. Those values are stored in the
            // candidate entry below whichever list it joins.
            if (IsAttackRange(ref vPointDir, ref fDist, _tank, target) == true)
            {
                // When the weapon's bBallStickCheck flag is set, an in-range object still has to
                // pass IsAttackable_BallStickCheck to count as attackable. That call may also
                // update the point and distance.
                if (_tank._stWeaponData.bBallStickCheck == true)
                    isAttackable = IsAttackable_BallStickCheck(ref vPointDir, ref fDist, _tank, target);
                else
                {
                    isAttackable = true;
                }
            }
            else
            {
                isAttackable = false;
            }

            // A new entry is created for each object, so entries are not shared between ticks.
            stInfo = new TankAIController.TargetCandidateInfo_FieldObject();
            stInfo.target = target;
            stInfo.fDist = fDist;
            stInfo.vHitPoint = vPointDir;

            if (isAttackable == true)
                _AIController._listAttackableTargetCandidate_FieldObject.Add(stInfo);
            else
            {
                _AIController._listSearchTargetCandidate_FieldObject.Add(stInfo);
            }
        }
    }

    /// <summary>
    /// Decides this tick's attack state and targets from the current move type. It sets
    /// _tank._tankAttackTarget and _tank._fieldObjectTarget and, for most types, the controller's
    /// CurMovingTarget, which UpdateMoveState then follows. A reserved tank target from the
    /// controller usually takes priority over the normal targeting pattern.
    /// </summary>
    public override void UpdateAttackState()
    {
        Tank.E_ATTACK_STATE outAttackState = Tank.E_ATTACK_STATE.NONE;
        Vector3 outHitPos = Vector3.zero;

        // Each case owns the choice of CurMovingTarget. eNone and eMoveToWayPoint clear it because
        // they never chase. The response, assign and panic types pick it from the candidates.
        switch (_AIController.CurMoveAIType)
        {
            case TankAIController.AIMoveType.eNone:
                {
                    // With no moving target the tank does not chase. In the movement step, eNone
                    // ends up calling StopMove.
                    _AIController.CurMovingTarget = null;

                    // A reserved tank is attacked directly only when it is among the attackable
                    // candidates. Otherwise the normal targeting pattern chooses, and the reserved
                    // tank may be ignored this tick.
                    var reserveTarget = _AIController.GetReserveTarget_Tank();
                    if (reserveTarget != null)
                    {
                        var theNearLocalSearchTarget_Attack = GetTargetInfo_By_TankID(_AIController._listAttackableTargetCandidate, reserveTarget._iTankId);
                        if (theNearLocalSearchTarget_Attack != null)
                        {
                            _tank._tankAttackTarget = reserveTarget;
                            outAttackState = Tank.E_ATTACK_STATE.ATTACK;
                        }
                        else
                        {
                            GetTarget_By_TargetingPattern(out outHitPos, out _tank._tankAttackTarget, out _tank._fieldObjectTarget, ref outAttackState);
                        }
                    }
                    else
                    {
                        GetTarget_By_TargetingPattern(out outHitPos, out _tank._tankAttackTarget, out _tank._fieldObjectTarget, ref outAttackState);
                    }
                }
                break;

            case TankAIController.AIMoveType.eMoveToWayPoint:
                {
                    _AIController.CurMovingTarget = null;

                    var reserveTarget = _AIController.GetReserveTarget_Tank();
                    if (reserveTarget != null)
                    {
                        var theNearLocalSearchTarget_Attack = GetTargetInfo_By_TankID(_AIController._listAttackableTargetCandidate, reserveTarget._iTankId);
                        if (theNearLocalSearchTarget_Attack != null)
                        {
                            _tank._tankAttackTarget = reserveTarget;
                            outAttackState = Tank.E_ATTACK_STATE.ATTACK;
                        }
                        else
                        {
                            GetTarget_By_TargetingPattern(out outHitPos, out _tank._tankAttackTarget, out _tank._fieldObjectTarget, ref outAttackState);
                        }
                    }
                    else
                    {
                        GetTarget_By_TargetingPattern(out outHitPos, out _tank._tankAttackTarget, out _tank._fieldObjectTarget, ref outAttackState);
                    }
                }
                break;

            // eResponse_A chases the nearest tank seen, whether attackable or only searched, and
            // leaves the actual attack target to the targeting pattern. The tank it chases and the
            // tank it fires at can therefore differ.
            case TankAIController.AIMoveType.eResponse_A:
                {
                    var reserveTarget = _AIController.GetReserveTarget_Tank();
                    if (reserveTarget != null)
                    {
                        _AIController.CurMovingTarget = reserveTarget;
                        var theNearLocalSearchTarget_Attack = GetTargetInfo_By_TankID(_AIController._listAttackableTargetCandidate, reserveTarget._iTankId);
                        // A reserved tank is both chased and set as the attack target even when
                        // out of range. In that case the state is ENEMY_FOUND rather than ATTACK.
                        _tank._tankAttackTarget = reserveTarget;
                        if (theNearLocalSearchTarget_Attack != null)
                        {
                            outAttackState = Tank.E_ATTACK_STATE.ATTACK;
                        }
                        else
                        {
                            outAttackState = Tank.E_ATTACK_STATE.ENEMY_FOUND;
                        }
                    }
                    else
                    {
                        var theNearLocalSearchTarget_Attack = GetTargetInfo_By_Nearest(_AIController._listAttackableTargetCandidate);
                        var theNearLocalSearchTarget_Search = GetTargetInfo_By_Nearest(_AIController._listSearchTargetCandidate);

                        if (theNearLocalSearchTarget_Attack != null && theNearLocalSearchTarget_Search != null)
                        {
                            // Ties go to the search candidate because the comparison is strict.
                            // For example, attack 30 and search 30 gives the search target.
                            _AIController.CurMovingTarget = theNearLocalSearchTarget_Attack.fDist < theNearLocalSearchTarget_Search.fDist ? theNearLocalSearchTarget_Attack.target : theNearLocalSearchTarget_Search.target;
                        }
                        else if (theNearLocalSearchTarget_Attack == null && theNearLocalSearchTarget_Search != null)
                        {
                            _AIController.CurMovingTarget = theNearLocalSearchTarget_Search.target;
                        }
                        else if (theNearLocalSearchTarget_Attack != null && theNearLocalSearchTarget_Search == null)
                        {
                            _AIController.CurMovingTarget = theNearLocalSearchTarget_Attack.target;
                        }
                        else
                        {
                            _AIController.CurMovingTarget = null;
                        }
                        GetTarget_By_TargetingPattern(out outHitPos, out _tank._tankAttackTarget, out _tank._fieldObjectTarget, ref outAttackState);
                    }
                }
                break;

            // eResponse_B works like eResponse_A, except it only chases a tank within twice its
            // own maximum attack range.
            case TankAIController.AIMoveType.eResponse_B:
                {
                    var reserveTarget = _AIController.GetReserveTarget_Tank();
                    if (reserveTarget != null)
                    {
                        _AIController.CurMovingTarget = reserveTarget;
                        var theNearLocalSearchTarget_Attack = GetTargetInfo_By_TankID(_AIController._listAttackableTargetCandidate, reserveTarget._iTankId);
                        _tank._tankAttackTarget = reserveTarget;
                        if (theNearLocalSearchTarget_Attack != null)
                        {
                            outAttackState = Tank.E_ATTACK_STATE.ATTACK;
                        }
                        else
                        {
                            outAttackState = Tank.E_ATTACK_STATE.ENEMY_FOUND;
                        }
                    }
                    else
                    {
                        var theNearLocalSearchTarget_Attack = GetTargetInfo_By_Nearest(_AIController._listAttackableTargetCandidate);
                        var theNearLocalSearchTarget_Search = GetTargetInfo_By_Nearest(_AIController._listSearchTargetCandidate);

                        TankAIController.TargetCandidateInfo theCenterFind;
                        if (theNearLocalSearchTarget_Attack != null && theNearLocalSearchTarget_Search != null)
                        {
                            theCenterFind = (theNearLocalSearchTarget_Attack.fDist < theNearLocalSearchTarget_Search.fDist) ? theNearLocalSearchTarget_Attack : theNearLocalSearchTarget_Search;
                        }
                        else if (theNearLocalSearchTarget_Attack == null && theNearLocalSearchTarget_Search != null)
                        {
                            theCenterFind = theNearLocalSearchTarget_Search;
                        }
                        else if (theNearLocalSearchTarget_Attack != null && theNearLocalSearchTarget_Search == null)
                        {
                            theCenterFind = theNearLocalSearchTarget_Attack;
                        }
                        else
                        {
                            theCenterFind = null;
                        }

                        // With a maximum attack range of 50, a nearest candidate at 90 is chased
                        // while one at 110 is not, and the moving target becomes null.
                        _AIController.CurMovingTarget = theCenterFind == null || theCenterFind.fDist > _tank._attackRange.GetRangeMax() * 2.0f ? null : theCenterFind.target;
                        GetTarget_By_TargetingPattern(out outHitPos, out _tank._tankAttackTarget, out _tank._fieldObjectTarget, ref outAttackState);
                    }
                }
                break;

            // eAssign chases the specific tank whose ID comes from CurMoveAITypeValue. If the
            // pattern yields no ATTACK, it can fall back to firing at whatever is nearest.
            case TankAIController.AIMoveType.eAssign:
                {
                    var reserveTarget = _AIController.GetReserveTarget_Tank();
                    if (reserveTarget != null)
                    {
                        _AIController.CurMovingTarget = reserveTarget;
                        var theNearLocalSearchTarget_Attack = GetTargetInfo_By_TankID(_AIController._listAttackableTargetCandidate, reserveTarget._iTankId);
                        _tank._tankAttackTarget = reserveTarget;
                        if (theNearLocalSearchTarget_Attack != null)
                        {
                            outAttackState = Tank.E_ATTACK_STATE.ATTACK;
                        }
                        else
                        {
                            outAttackState = Tank.E_ATTACK_STATE.ENEMY_FOUND;
                        }
                    }
                    else
                    {
                        // Values below 5 are shifted down by one and larger values are used as
                        // they stand. So 3 gives tank ID 2, 5 gives 5, and 0 gives -1, which
                        // matches no tank.
                        int iTankID = this._AIController.CurMoveAITypeValue < 5 ? this._AIController.CurMoveAITypeValue - 1 : this._AIController.CurMoveAITypeValue;
                        var theNearLocalSearchTarget_Attack = GetTargetInfo_By_TankID(_AIController._listAttackableTargetCandidate, iTankID);
                        var theNearLocalSearchTarget_Search = GetTargetInfo_By_TankID(_AIController._listSearchTargetCandidate, iTankID);

                        // The same tank may appear in both lists only if the lists overlap, so
                        // normally just one branch below finds it.
                        if (theNearLocalSearchTarget_Attack != null && theNearLocalSearchTarget_Search != null)
                        {
                            _AIController.CurMovingTarget = theNearLocalSearchTarget_Attack.fDist < theNearLocalSearchTarget_Search.fDist ? theNearLocalSearchTarget_Attack.target : theNearLocalSearchTarget_Search.target;
                        }
                        else if (theNearLocalSearchTarget_Attack == null && theNearLocalSearchTarget_Search != null)
                        {
                            _AIController.CurMovingTarget = theNearLocalSearchTarget_Search.target;
                        }
                        else if (theNearLocalSearchTarget_Attack != null && theNearLocalSearchTarget_Search == null)
                        {
                            _AIController.CurMovingTarget = theNearLocalSearchTarget_Attack.target;
                        }
                        else
                        {
                            _AIController.CurMovingTarget = null;
                        }

                        GetTarget_By_TargetingPattern(out outHitPos, out _tank._tankAttackTarget, out _tank._fieldObjectTarget, ref outAttackState);

                        // This fallback runs when the pattern found nothing to attack, or only
                        // ENEMY_FOUND. It is skipped under eDistance.
                        if ((_tank._tankAttackTarget == null && _tank._fieldObjectTarget == null) || outAttackState != Tank.E_ATTACK_STATE.ATTACK)
                        {
                            if (_AIController.CurTargetingPattern != TankAIController.TargetingPattern.eDistance)
                            {
                                // The fallback forces eMovingAttack, so the tank keeps moving
                                // toward its assigned target while firing at whatever is nearest.
                                _tank._tankAttackTarget = GetTarget_By_Nearest(_AIController._listAttackableTargetCandidate);
                                if (_tank._tankAttackTarget != null)
                                {
                                    _AIController.CurAttackAIType = TankAIController.AIAttackType.eMovingAttack;
                                    outAttackState = Tank.E_ATTACK_STATE.ATTACK;
                                }
                                else
                                {
                                    var theNearLocalSearchTarget = GetTargetInfo_By_Nearest(_AIController._listAttackableTargetCandidate_FieldObject);
                                    _tank._fieldObjectTarget = theNearLocalSearchTarget == null ? null : theNearLocalSearchTarget.target;
                                    if (_tank._fieldObjectTarget != null)
                                    {
                                        _AIController.CurAttackAIType = TankAIController.AIAttackType.eMovingAttack;
                                        outAttackState = Tank.E_ATTACK_STATE.ATTACK;
                                        outHitPos = theNearLocalSearchTarget.vHitPoint;
                                    }
                                }
                            }
                        }
                    }
                }
                break;

            // ePanic picks the nearest candidate that can attack this tank, using
            // GetTargetInfo_By_Nearest_CanBeAttacked, as the moving target. UpdateMoveState_Panic
            // then backs away from it rather than approaching.
            case TankAIController.AIMoveType.ePanic:
                {
                    var theNearLocalSearchTarget_Attack = GetTargetInfo_By_Nearest_CanBeAttacked(_AIController._listAttackableTargetCandidate);
                    var theNearLocalSearchTarget_Search = GetTargetInfo_By_Nearest_CanBeAttacked(_AIController._listSearchTargetCandidate);

                    TankAIController.TargetCandidateInfo theCenterFind;
                    if (theNearLocalSearchTarget_Attack != null && theNearLocalSearchTarget_Search != null)
                    {
                        theCenterFind = (theNearLocalSearchTarget_Attack.fDist < theNearLocalSearchTarget_Search.fDist) ? theNearLocalSearchTarget_Attack : theNearLocalSearchTarget_Search;
                    }
                    else if (theNearLocalSearchTarget_Attack == null && theNearLocalSearchTarget_Search != null)
                    {
                        theCenterFind = theNearLocalSearchTarget_Search;
                    }
                    else if (theNearLocalSearchTarget_Attack != null && theNearLocalSearchTarget_Search == null)
                    {
                        theCenterFind = theNearLocalSearchTarget_Attack;
                    }
                    else
                    {
                        theCenterFind = null;
                    }
                    // The panic target only drives the retreat. The attack target is chosen
                    // separately below and may be a different tank.
                    _AIController.CurMovingTarget = theCenterFind == null ? null : theCenterFind.target;

                    var reserveTarget = _AIController.GetReserveTarget_Tank();
                    if (reserveTarget != null)
                    {
                        var theNearResponseTagetTarget = GetTargetInfo_By_TankID(_AIController._listAttackableTargetCandidate, reserveTarget._iTankId);
                        if (theNearResponseTagetTarget != null)
                        {
                            _tank._tankAttackTarget = reserveTarget;
                            outAttackState = Tank.E_ATTACK_STATE.ATTACK;
                        }
                        else
                        {
                            GetTarget_By_TargetingPattern(out outHitPos, out _tank._tankAttackTarget, out _tank._fieldObjectTarget, ref outAttackState);
                        }
                    }
                    else
                    {
                        GetTarget_By_TargetingPattern(out outHitPos, out _tank._tankAttackTarget, out _tank._fieldObjectTarget, ref outAttackState);
                    }
                }
                break;

            // eResponse_MoveToWayPoint follows its route until a tank is seen near the current
            // route waypoint, then chases the nearest such tank. Once the chase has drawn the tank
            // more than its search range away from that waypoint, it goes back to the route.
            case TankAIController.AIMoveType.eResponse_MoveToWayPoint:
                {
                    int count = _AIController._listLocalSearchTarget_Tank.Count;

                    // No tanks are visible, so the tank does not chase and makes sure a route is
                    // running.
                    if (count <= 0)
                    {
                        _AIController.CurMovingTarget = null;

                        // The tank arrived here from a chase with no targets left, so the route is
                        // rebuilt from the nearest waypoint.
                        if (!this._bIsWayPoint_For_ResWay)
                        {
                            __create_start_WayPoint(_AIController.CurMoveAITypeValue, 0);
                            this._bIsWayPoint_For_ResWay = true;
                        }

                        // The return flag is cleared once the tank physics reports a moving point
                        // other than the one the route restarted at.
                        if (_bGoWayPoint == true && _tank._tankPhysics.CurrentTankMovingPoint != this._iTankMovingPoint)
                        {
                            _bGoWayPoint = false;
                        }
                    }
                    else
                    {
                        // The tank is on its route. Chasing starts only if it is not still in the
                        // middle of returning, which is shown by _bGoWayPoint being true.
                        if (this._bIsWayPoint_For_ResWay)
                        {
                            if (!this._bGoWayPoint)
                            {
                                // The index just before the current one is used, with 0 staying 0,
                                // and its position is remembered as the anchor for leaving the
                                // route.
                                int iWayIndex = (this._wayPointSystem._iCurrentWayPointIndex == 0) ? 0 : this._wayPointSystem._iCurrentWayPointIndex - 1;

                                WayPointContainer wayContaine = _wayPointSystem.GetWayPointContainer();
                                GameObject wayObj = wayContaine.GetWayPoint_By_Index(iWayIndex);

                                this._vWayPointPos_For_ResWay = wayObj.transform.position;
                                Vector3 vDir = this._vWayPointPos_For_ResWay - _tank.transform.position;
                                vDir.y = 0;
                                // Distances here ignore height and are compared squared. The tank
                                // starts chasing only when that waypoint lies within the tank's
                                // own search range.
                                if (vDir.sqrMagnitude <= _tank._searchRange.GetRangeSqr())
                                {
                                    this._bIsWayPoint_For_ResWay = false;

                                    float fDistance = float.MaxValue;
                                    for (int i = 0; i < count; i++)
                                    {
                                        vDir = _AIController._listLocalSearchTarget_Tank[i].transform.position - _tank.transform.position;
                                        vDir.y = 0;
                                        if (fDistance > vDir.sqrMagnitude)
                                        {
                                            fDistance = vDir.sqrMagnitude;
                                            _AIController.CurMovingTarget = _AIController._listLocalSearchTarget_Tank[i];
                                        }
                                    }
                                    _wayPointSystem.CreateWayPoint_For_ChasingTarget(_AIController.CurMovingTarget.transform.position);
                                    _wayPointSystem.StartTrace();
                                }
                            }
                            else
                            {
                                // While returning, chasing is held off until the tank advances
                                // past the restart point.
                                if (_tank._tankPhysics.CurrentTankMovingPoint != this._iTankMovingPoint)
                                {
                                    _bGoWayPoint = false;
                                }
                            }
                        }
                        else
                        {
                            // The tank is chasing. Once it is farther than its search range from
                            // the remembered waypoint, it goes back to the route, whether or not
                            // tanks are still visible.
                            Vector3 vDir = this._vWayPointPos_For_ResWay - _tank.transform.position;
                            vDir.y = 0;
                            if (vDir.sqrMagnitude > _tank._searchRange.GetRangeSqr())
                            {
                                _bGoWayPoint = true;
                                _AIController.CurMovingTarget = null;
                                _bIsWayPoint_For_ResWay = true;
                                this._iTankMovingPoint = __create_start_WayPoint(_AIController.CurMoveAITypeValue, 0);
                            }
                        }
                    }

                    // Whatever the route or chase state, the attack target is chosen
                    // independently: the reserved tank first, otherwise the targeting pattern.
                    var reserveTarget = _AIController.GetReserveTarget_Tank();
                    if (reserveTarget != null)
                    {
                        var theNearTarget = GetTargetInfo_By_TankID(_AIController._listAttackableTargetCandidate, reserveTarget._iTankId);
                        _tank._tankAttackTarget = reserveTarget;
                        if (theNearTarget != null)
                        {
                            outAttackState = Tank.E_ATTACK_STATE.ATTACK;
                        }
                        else
                        {
                            outAttackState = Tank.E_ATTACK_STATE.ENEMY_FOUND;
                        }
                    }
                    else
                    {
                        GetTarget_By_TargetingPattern(out outHitPos, out _tank._tankAttackTarget, out _tank._fieldObjectTarget, ref outAttackState);
                    }
                }
                break;

            // eApproachAttack_Move commits to one tank and charges at it until the charge ends.
            // Only then does it pick a new one. The chosen tank is both the moving target and the
            // attack target.
            case TankAIController.AIMoveType.eApproachAttack_Move:
                {
                    var reserveTarget = _AIController.GetReserveTarget_Tank();
                    if (reserveTarget != null)
                    {
                        _AIController.CurMovingTarget = reserveTarget;
                        // A reserved tank overrides any charge already in progress and starts a
                        // new one.
                        _bIsGoAttackMoving = true;
                    }
                    else
                    {
                        // A current target that has dropped out of both candidate lists, for
                        // example because it went out of sight or died, is abandoned.
                        if (this._AIController.CurMovingTarget != null)
                        {
                            var checkTarget = GetTargetInfo_By_TankID(this._AIController._listSearchTargetCandidate, this._AIController.CurMovingTarget._iTankId);
                            if (checkTarget == null)
                            {
                                checkTarget = GetTargetInfo_By_TankID(this._AIController._listAttackableTargetCandidate, this._AIController.CurMovingTarget._iTankId);
                            }
                            if (checkTarget == null)
                            {
                                this._AIController.CurMovingTarget = null;
                            }
                        }
                        // A new target is picked when there is none, or when the previous charge
                        // has ended and _bIsGoAttackMoving has been cleared by the movement step.
                        if (this._AIController.CurMovingTarget == null || !this._bIsGoAttackMoving)
                        {
                            float fDistanceTemp = float.MaxValue;
                            TankAIController.TargetCandidateInfo theTarget = null;
                            if (this._AIController._listAttackableTargetCandidate != null)
                            {
                                for (int i = 0; i < this._AIController._listAttackableTargetCandidate.Count; i++)
                                {
                                    // Candidates are ranked by how close their distance is to 100,
                                    // not by raw nearness. Distances 80 and 130 give 20 and 30, so
                                    // the one at 80 wins.
                                    float fTempD = 100.0f - this._AIController._listAttackableTargetCandidate[i].fDist;
                                    if (fTempD < 0)
                                    {
                                        fTempD *= -1;
                                    }
                                    if (fTempD < fDistanceTemp)
                                    {
                                        fDistanceTemp = fTempD;
                                        theTarget = this._AIController._listAttackableTargetCandidate[i];
                                    }
                                }
                            }
                            // The search list is scanned after the attack list with the same
                            // running best. An attack candidate therefore wins ties, since a later
                            // candidate must be strictly closer to 100.
                            if (this._AIController._listSearchTargetCandidate != null)
                            {
                                for (int i = 0; i < this._AIController._listSearchTargetCandidate.Count; i++)
                                {
                                    float fTempD = 100.0f - this._AIController._listSearchTargetCandidate[i].fDist;
                                    if (fTempD < 0)
                                    {
                                        fTempD *= -1;
                                    }
                                    if (fTempD < fDistanceTemp)
                                    {
                                        fDistanceTemp = fTempD;
                                        theTarget = this._AIController._listSearchTargetCandidate[i];
                                    }
                                }
                            }

                            // With no candidates at all, the charge flag is cleared, so the next
                            // tick tries again.
                            if (theTarget == null)
                            {
                                this._AIController.CurMovingTarget = null;
                                this._bIsGoAttackMoving = false;
                            }
                            else
                            {
                                this._AIController.CurMovingTarget = theTarget.target;
                                this._bIsGoAttackMoving = true;
                            }
                        }
                    }

                    // The target is kept as the attack target even when it is only in the search
                    // list. In that case the state becomes ENEMY_FOUND, and it is upgraded to
                    // ATTACK once the target is attackable.
                    if (this._AIController.CurMovingTarget != null)
                    {
                        var theTarget = GetTargetInfo_By_TankID(this._AIController._listAttackableTargetCandidate, this._AIController.CurMovingTarget._iTankId);
                        if (theTarget != null)
                        {
                            _tank._tankAttackTarget = this._AIController.CurMovingTarget;
                            outAttackState = Tank.E_ATTACK_STATE.ATTACK;
                        }
                        else
                        {
                            _tank._tankAttackTarget = this._AIController.CurMovingTarget;
                            outAttackState = Tank.E_ATTACK_STATE.ENEMY_FOUND;
                        }
                    }
                    else
                    {
                        _tank._tankAttackTarget = null;
                        outAttackState = Tank.E_ATTACK_STATE.NONE;
                    }
                }
                break;

            default:
                break;
        }

        // Under eNoneAttack the tank never fires. A chosen ATTACK is downgraded to ENEMY_FOUND, so
        // the target is still tracked.
        if (this._AIController.CurAttackAIType == TankAIController.AIAttackType.eNoneAttack && outAttackState == Tank.E_ATTACK_STATE.ATTACK)
            outAttackState = Tank.E_ATTACK_STATE.ENEMY_FOUND;

        _tank.Change_AttackState(outAttackState);
        // The hit point is copied only for field object targets in ATTACK. Tank targets leave
        // _targetBulletHitPoint as it was.
        if (_tank._fieldObjectTarget != null && outAttackState == Tank.E_ATTACK_STATE.ATTACK)
        {
            _tank._targetBulletHitPoint = outHitPos;
        }
    }

    /// <summary>
    /// Chooses the movement routine for the current move type. Any type not listed, such as eNone,
    /// eResponse_A, eResponse_B and eAssign, falls to the generic chase, which stops when there is
    /// no moving target.
    /// </summary>
    public override void UpdateMoveState (float fDeltaTime)
    {
        if (this._AIController.CurMoveAIType == TankAIController.AIMoveType.eMoveToWayPoint)
        {
            this.UpdateMoveState_TraceRoute();
        }
        else if (this._AIController.CurMoveAIType == TankAIController.AIMoveType.ePanic)
        {
            this.UpdateMoveState_Panic();
        }
        else if (this._AIController.CurMoveAIType == TankAIController.AIMoveType.eResponse_MoveToWayPoint)
        {
            // This flag is maintained by the eResponse_MoveToWayPoint case in UpdateAttackState.
            // The move type switches between following the route and chasing at the moment that
            // case changes the flag.
            if (this._bIsWayPoint_For_ResWay == true)
            {
                this.UpdateMoveState_TraceRoute();
            }
            else
            {
                this.UpdateMoveState_Targetting_Moving();
            }
        }
        else if (this._AIController.CurMoveAIType == TankAIController.AIMoveType.eApproachAttack_Move)
        {
            this.UpdateMoveState_ApproachAttack_Move(fDeltaTime);
        }
        else
        {
            this.UpdateMoveState_Targetting_Moving();
        }
    }

    /// <summary>
    /// Chooses an attack target according to the controller's current targeting pattern. It tries
    /// attackable candidates first, so a result gives ATTACK, and then search candidates, so a
    /// result gives ENEMY_FOUND. Exactly one of targetTank or targetFieldObject is set when the
    /// state is not NONE.
    /// </summary>
    protected void GetTarget_By_TargetingPattern (out Vector3 vHitPos, out Tank targetTank, out FieldObject targetFieldObject, ref Tank.E_ATTACK_STATE outAttackState)
    {
        vHitPos = Vector3.zero;
        targetTank = null;
        targetFieldObject = null;
        // Every output is reset first, so even though outAttackState is passed by ref, its
        // incoming value is never kept.
        outAttackState = Tank.E_ATTACK_STATE.NONE;

        var nPat = _AIController.CurTargetingPatternValue;

        switch (_AIController.CurTargetingPattern)
        {
            case TankAIController.TargetingPattern.eParameterRef:
                {
                    // GetTarget_By_ParameterValue sorts the controller's list in place by
                    // distance. After this call the candidate list stays sorted for the rest of
                    // the tick.
                    targetTank = GetTarget_By_ParameterValue(_AIController._listAttackableTargetCandidate, nPat);
                    if (targetTank != null)
                    {
                        outAttackState = Tank.E_ATTACK_STATE.ATTACK;
                    }
                    else
                    {
                        // This lookup uses the same parameter on the search list, so a parameter
                        // that returns null for attackable tanks usually returns null here too.
                        // The exception is a list with a single entry.
                        targetTank = GetTarget_By_ParameterValue(_AIController._listSearchTargetCandidate, nPat);
                        if (targetTank != null)
                        {
                            outAttackState = Tank.E_ATTACK_STATE.ENEMY_FOUND;
                        }
                        else
                        {
                            outAttackState = Tank.E_ATTACK_STATE.NONE;
                        }
                    }
                }
                break;

            // The attackable tank with the highest aggro on this tank's aggro manager is chosen,
            // and equal aggro goes to the nearer tank. Only attackable tanks are considered, so
            // when none is found the state stays NONE.
            case TankAIController.TargetingPattern.eHate:
                {
                    int nAggro = 0;
                    // An aggro value must exceed -999 to be taken on its own. A value of exactly
                    // -999 is taken only through the tie branch, by being closer than the 99999
                    // start distance.
                    float fTempDist = 99999.0f;
                    int nAggroValue = -999;
                    targetTank = null;
                    foreach (var target in _AIController._listAttackableTargetCandidate)
                    {
                        nAggro = _tank._aggroMgr.GetAggro(target.target._iTankId);
                        if (nAggroValue < nAggro)
                        {
                            nAggroValue = nAggro;
                            fTempDist = target.fDist;
                            targetTank = target.target;
                        }
                        else if (nAggroValue == nAggro)
                        {
                            if (fTempDist > target.fDist)
                            {
                                fTempDist = target.fDist;
                                targetTank = target.target;
                            }
                        }
                    }
                    if (targetTank != null)
                    {
                        outAttackState = Tank.E_ATTACK_STATE.ATTACK;
                    }
                }
                break;

            // The pattern value names either a tank, when the battle manager knows a tank with the
            // mapped ID, or a field object ID. Fallbacks then widen the search step by step.
            case TankAIController.TargetingPattern.eAssign:
                {
                    // Same mapping as in UpdateAttackState: values below 5 are shifted down by
                    // one, so 4 gives 3 and 7 stays 7.
                    int nTankID = nPat < 5 ? (nPat - 1) : nPat;

                    bool isTankAssign = SingletonMono<BattleTankManager>.instance.GetTankIdx(nTankID) != null ? true : false;
                    if (isTankAssign)
                    {
                        var theTarget = GetTargetInfo_By_TankID(_AIController._listAttackableTargetCandidate, nTankID);
                        if (theTarget != null)
                        {
                            targetTank = theTarget.target;
                            outAttackState = Tank.E_ATTACK_STATE.ATTACK;
                        }
                    }
                    else
                    {
                        // Field object IDs use the raw pattern value, not the shifted one.
                        var theTarget = GetTargetInfo_By_FieldObjectID(_AIController._listAttackableTargetCandidate_FieldObject, nPat);
                        if (theTarget != null)
                        {
                            vHitPos = theTarget.vHitPoint;
                            targetFieldObject = theTarget.target;
                            outAttackState = Tank.E_ATTACK_STATE.ATTACK;
                        }
                    }
                    // The assigned target is not attackable right now, so the nearest attackable
                    // tank is tried, then the nearest attackable field object. Either one yields
                    // ATTACK.
                    if (targetTank == null && targetFieldObject == null)
                    {
                        targetTank = GetTarget_By_Nearest(_AIController._listAttackableTargetCandidate);
                        if (targetTank != null)
                        {
                            outAttackState = Tank.E_ATTACK_STATE.ATTACK;
                        }
                        else
                        {
                            // The hit point of this fallback field object is copied into
                            // vHitPos, as in the default branch.
                            var theTarget = GetTargetInfo_By_Nearest(_AIController._listAttackableTargetCandidate_FieldObject);
                            if (theTarget != null)
                            {
                                vHitPos = theTarget.vHitPoint;
                                targetFieldObject = theTarget.target;
                                if (targetFieldObject != null)
                                {
                                    outAttackState = Tank.E_ATTACK_STATE.ATTACK;
                                }
                            }
                        }
                    }

                    // The assigned target is looked for among the search candidates only after
                    // every attackable option has failed, and it yields ENEMY_FOUND.
                    if (targetTank == null && targetFieldObject == null)
                    {
                        if (isTankAssign)
                        {
                            var target = GetTargetInfo_By_TankID(_AIController._listSearchTargetCandidate, nTankID);
                            if (target != null)
                            {
                                targetTank = target.target;
                                outAttackState = Tank.E_ATTACK_STATE.ENEMY_FOUND;
                            }
                        }
                        else
                        {
                            var target = GetTargetInfo_By_FieldObjectID(_AIController._listSearchTargetCandidate_FieldObject, nPat);
                            if (target != null)
                            {
                                targetFieldObject = target.target;
                                outAttackState = Tank.E_ATTACK_STATE.ENEMY_FOUND;
                            }
                        }
                    }

                    // This covers the assignment and all fallbacks failing. It also resets the
                    // state if a field-object lookup matched an entry whose target was null.
                    if (targetTank == null && targetFieldObject == null)
                    {
                        outAttackState = Tank.E_ATTACK_STATE.NONE;
                    }
                }
                break;
            // Patterns without a case of their own take the nearest target, in this order:
            // attackable tank, attackable field object, search tank, search field object.
            default:
                {
                    targetTank = GetTarget_By_Nearest(_AIController._listAttackableTargetCandidate);
                    if (targetTank != null)
                    {
                        outAttackState = Tank.E_ATTACK_STATE.ATTACK;
                    }
                    else
                    {
                        var theNearLocalSearchTarget = GetTargetInfo_By_Nearest(_AIController._listAttackableTargetCandidate_FieldObject);
                        if (theNearLocalSearchTarget != null)
                        {
                            vHitPos = theNearLocalSearchTarget.vHitPoint;
                            targetFieldObject = theNearLocalSearchTarget.target;
                            outAttackState = Tank.E_ATTACK_STATE.ATTACK;
                        }
                        else
                        {
                            targetTank = GetTarget_By_Nearest(_AIController._listSearchTargetCandidate);
                            if (targetTank != null)
                            {
                                outAttackState = Tank.E_ATTACK_STATE.ENEMY_FOUND;
                            }
                            else
                            {
                                theNearLocalSearchTarget = GetTargetInfo_By_Nearest(_AIController._listSearchTargetCandidate_FieldObject);
                                if (theNearLocalSearchTarget != null)
                                {
                                    targetFieldObject = theNearLocalSearchTarget.target;
                                    outAttackState = Tank.E_ATTACK_STATE.ENEMY_FOUND;
                                }
                                else
                                {
                                    outAttackState = Tank.E_ATTACK_STATE.NONE;
                                }
                            }
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Steers the tank around CurMovingTarget so it stays inside its own attack range. If the
    /// target is too far, the tank approaches it; inside the range band, it circles the target; if
    /// too close, it spirals outward. A route is rebuilt only when the band changes, the target
    /// moves, or the tank has stopped. Finally the attack type decides whether the tank moves or
    /// halts while firing.
    /// </summary>
    protected void UpdateMoveState_Targetting_Moving ()
    {
        if (this._AIController.CurMovingTarget != null)
        {
            // A dead or inactive target is dropped here, so the stop branch runs in this same
            // frame.
            if (this._AIController.CurMovingTarget.IsDead || this._AIController.CurMovingTarget.IsActive == false)
            {
                this._AIController.CurMovingTarget = null;
            }
        }

        if (this._AIController.CurMovingTarget == null)
        {
            // Clearing the state and the saved position forces a fresh route as soon as a target
            // appears again.
            StopMove();
            this._iCurTargettingMovingState = Targetting_Moving_State.eNone;
            this._vPrePos = Vector3.zero;
        }
        else
        {
            var vDist = this._AIController.CurMovingTarget.transform.position - _tank.transform.position;
            vDist.y = 0;
            float fDistSq = vDist.sqrMagnitude;
            // The band runs from fUseMinRange up to the maximum. The inner edge is at least half
            // of the maximum. With a maximum of 40 and a minimum of 10, the band is 20 to 40. With
            // a minimum of 25, it is 25 to 40.
            float fUseMaxRange = this._tank._attackRange.GetRangeMax();
            float fUseMinRange = Mathf.Max(fUseMaxRange * 0.5f, this._tank._attackRange.GetRangeMin());
            vDist = vDist.normalized;

            // All distance tests compare squared horizontal distances with squared ranges, which
            // avoids a square root per test.
            if (fDistSq >= fUseMaxRange * fUseMaxRange)
            {
                // A new approach route is built when the tank has just entered this band, when the
                // target has moved since the last route, or when the tank has stopped on the old
                // route.
                if (this._iCurTargettingMovingState != Targetting_Moving_State.eOut_AttackRange
                    || (this._iCurTargettingMovingState == Targetting_Moving_State.eOut_AttackRange && this._AIController.CurMovingTarget.transform.position != this._vPrePos)
                    || (this._iCurTargettingMovingState == Targetting_Moving_State.eOut_AttackRange && this._AIController.CurMovingTarget.transform.position == this._vPrePos && this._tank._eMoveState == Tank.E_MOVE_STATE.STOP))
                {
                    this._iCurTargettingMovingState = Targetting_Moving_State.eOut_AttackRange;
                    this._vPrePos = this._AIController.CurMovingTarget.transform.position;
                    float fDistLen = Mathf.Sqrt(fDistSq);
                    // The goal lies on the line to the target, short of it by a random amount
                    // between fUseMinRange and 0.5 below the maximum. At distance 60, with band 20
                    // to 40 and a random 30, the goal is 30 units ahead and 30 from the target.
                    Vector3 vGoalPos = (vDist * (fDistLen - Random.Range(fUseMinRange, fUseMaxRange - 0.5f))) + this._tank.transform.position;

                    this._wayPointSystem.CreateWayPoint_For_ChasingTarget(vGoalPos);
                    this._wayPointSystem.StartTrace();
                }
            }
            else
            {
                // After an outward spiral finishes and the tank is no longer moving, the state is
                // reset so the band checks below can run again.
                if (this._iCurTargettingMovingState == Targetting_Moving_State.eIn_MinAttackRange && this._tank._eMoveState != Tank.E_MOVE_STATE.MOVING)
                {
                    this._iCurTargettingMovingState = Targetting_Moving_State.eNone;
                }

                // While a spiral is still being driven, the tank is not switched to circling, even
                // though it may already have reached the band.
                if (fDistSq >= fUseMinRange * fUseMinRange && this._iCurTargettingMovingState != Targetting_Moving_State.eIn_MinAttackRange)
                {
                    // Same rebuild rule as above: the tank has just entered the band, the target
                    // has moved, or the tank has stopped.
                    if (this._iCurTargettingMovingState != Targetting_Moving_State.eIn_AttackRange
                        || (this._iCurTargettingMovingState == Targetting_Moving_State.eIn_AttackRange && this._AIController.CurMovingTarget.transform.position != this._vPrePos)
                        || (this._iCurTargettingMovingState == Targetting_Moving_State.eIn_AttackRange && this._AIController.CurMovingTarget.transform.position == this._vPrePos && this._tank._eMoveState == Tank.E_MOVE_STATE.STOP))
                    {
                        this._iCurTargettingMovingState = Targetting_Moving_State.eIn_AttackRange;
                        this._vPrePos = this._AIController.CurMovingTarget.transform.position;
                        float fDistLen = Mathf.Sqrt(fDistSq);

                        // Twelve points, one every 30 degrees, make a full lap around the target.
                        float fTerm = 30.0f;
                        int nCount = (int)(360.0f / fTerm);
                        float fAccD = 0;
                        // The circling direction follows the side the target is on. If the target
                        // lies more than 90 degrees from the tank's right vector, meaning it is on
                        // the left, the step is negated. When the target is dead ahead, the
                        // direction is chosen at random, with Random.Range(1, 100) giving 1 to 99.
                        float fAngle = Vector3.Angle(this._tank.transform.forward, vDist);
                        if (fAngle == 0)
                        {
                            fTerm *= Random.Range(1, 100) <= 50 ? -1.0f : 1.0f;
                        }
                        else
                        {
                            float fAngleR = Vector3.Angle(this._tank.transform.right, vDist);
                            if (fAngleR > 90.0f)
                            {
                                fTerm *= -1.0f;
                            }
                        }

                        // The container is reset and refilled in place. Looping makes the tank
                        // keep circling until a rebuild replaces the route.
                        var wayPointContainer = _wayPointSystem.GetWayPointContainer(true, true);
                        wayPointContainer._bLoop = true;
                        Vector3 vTempPoss = this._tank.transform.position;
                        wayPointContainer.ResetWayPointList();

                        for (int i = 0; i < nCount; i++)
                        {
                            fAccD += fTerm;

                            // -vDist points from the target toward the tank. Rotating it by the
                            // accumulated angle around the vertical axis, then placing it at the
                            // current distance from the target's position, keeps every point on a
                            // circle through the tank.
                            Vector3 vPos = Quaternion.Euler(0, fAccD, 0) * -vDist;
                            vPos = vPos.normalized;
                            vPos = (vPos * fDistLen) + this._vPrePos;

                            // Points the masking check rejects are skipped. Each check runs from
                            // the last accepted point, or from the tank for the first, and
                            // GetValidPos_By_Masking may adjust vPos through ref before it is
                            // added.
                            if (!SBattle._this.GetValidPos_By_Masking(ref vPos, vTempPoss, 20f))
                                continue;

                            wayPointContainer.AddWayPoint(vPos, "way" + i.ToString(), wayPointContainer.transform);
                            vTempPoss = vPos;
                        }

                        int iCount = wayPointContainer.GetCurrentWayPointCount();

                        // If every point was rejected, a single waypoint at the target's position
                        // keeps the route non-empty.
                        if (iCount <= 0)
                        {
                            wayPointContainer.AddWayPoint(this._AIController.CurMovingTarget.transform.position, "way" + (0).ToString(), wayPointContainer.transform);
                        }
                        else if (iCount >= 2)
                        {
                            // The arrival radius becomes the gap between the first two points
                            // minus 1, at least 0.5 and no more than the default
                            // _fMovingPointRadius. At radius 30, a 30-degree step gives a gap near
                            // 15.5, so 14.5 before the cap.
                            Vector3 vD = wayPointContainer.GetWayPoint_By_Index(1).transform.position - wayPointContainer.GetWayPoint_By_Index(0).transform.position;
                            float fD = vD.magnitude;
                            this._tank._tankPhysics._fCurMovingPointRadius = Mathf.Max(fD - 1.0f, 0.5f);
                            this._tank._tankPhysics._fCurMovingPointRadius = Mathf.Min(this._tank._tankPhysics._fCurMovingPointRadius, this._tank._tankPhysics._fMovingPointRadius);
                        }

                        this._wayPointSystem.StartTrace();
                    }
                }
                else if (this._iCurTargettingMovingState != Targetting_Moving_State.eIn_MinAttackRange)
                {
                    this._iCurTargettingMovingState = Targetting_Moving_State.eIn_MinAttackRange;
                    this._vPrePos = this._AIController.CurMovingTarget.transform.position;
                    float fDistLen = Mathf.Sqrt(fDistSq);

                    float fTerm = 30.0f;
                    int nCount = (int)(360.0f / fTerm);
                    float fAccD = 0;

                    // Unity's integer Random.Range excludes its upper bound, so the spiral uses 2
                    // to 11 points.
                    int nRandom = Random.Range(2, nCount);
                    // Each point moves the radius outward by an equal share of the gap to the
                    // maximum range, so the last point lands on it. At distance 10, maximum 40 and
                    // 5 points, the radii are 16, 22, 28, 34 and 40.
                    float fDDist = (fUseMaxRange - fDistLen) / (float)nRandom;

                    float fAngle = Vector3.Angle(this._tank.transform.forward, vDist);
                    if (fAngle == 0)
                    {
                        fTerm *= Random.Range(1, 100) <= 50 ? -1.0f : 1.0f;
                    }
                    else
                    {
                        float fAngleR = Vector3.Angle(this._tank.transform.right, vDist);
                        if (fAngleR > 90.0f)
                        {
                            fTerm *= -1.0f;
                        }
                    }

                    var wayPointContainer = _wayPointSystem.GetWayPointContainer(true, true);
                    // A spiral is a one-way path out to the band, so it does not loop.
                    wayPointContainer._bLoop = false;
                    vDist = vDist.normalized;
                    Vector3 vTempPoss = this._tank.transform.position;
                    wayPointContainer.ResetWayPointList();

                    for (int i = 0; i < nRandom; i++)
                    {
                        fAccD += fTerm;

                        Vector3 vPos = Quaternion.Euler(0, fAccD, 0) * -vDist;
                        vPos = vPos.normalized;
                        fDistLen += fDDist;
                        vPos = (vPos * fDistLen) + this._vPrePos;
                        if (!SBattle._this.GetValidPos_By_Masking(ref vPos, vTempPoss, 20f))
                            continue;

                        wayPointContainer.AddWayPoint(vPos, "way" + i.ToString(), wayPointContainer.transform);
                        vTempPoss = vPos;
                    }

                    int iCount = wayPointContainer.GetCurrentWayPointCount();

                    if (iCount <= 0)
                    {
                        wayPointContainer.AddWayPoint(this._AIController.CurMovingTarget.transform.position, "way" + (0).ToString(), wayPointContainer.transform);
                    }
                    else if (iCount >= 2)
                    {
                        Vector3 vD = wayPointContainer.GetWayPoint_By_Index(1).transform.position - wayPointContainer.GetWayPoint_By_Index(0).transform.position;
                        float fD = vD.magnitude;
                        this._tank._tankPhysics._fCurMovingPointRadius = Mathf.Max(fD - 1.0f, 0.5f);
                        this._tank._tankPhysics._fCurMovingPointRadius = Mathf.Min(this._tank._tankPhysics._fCurMovingPointRadius, this._tank._tankPhysics._fMovingPointRadius);
                    }

                    this._wayPointSystem.StartTrace();
                }
            }

            // With eMovingAttack or eNoneAttack the tank always keeps driving its route. With
            // eStopAttack it halts while attacking or waiting to attack, and drives otherwise. Any
            // other attack type leaves movement untouched this frame.
            switch (_AIController.CurAttackAIType)
            {
                case TankAIController.AIAttackType.eMovingAttack:
                case TankAIController.AIAttackType.eNoneAttack:
                    this.UpdateMoveState_TraceRoute_Moving();
                    break;

                case TankAIController.AIAttackType.eStopAttack:
                    switch (_tank.GetCurAttackState())
                    {
                        case Tank.E_ATTACK_STATE.NONE:
                        case Tank.E_ATTACK_STATE.ENEMY_FOUND:
                            this.UpdateMoveState_TraceRoute_Moving();
                            break;
                        case Tank.E_ATTACK_STATE.ATTACK:
                        case Tank.E_ATTACK_STATE.ATTACK_Wait:
                            this.UpdateMoveState_TraceRoute_Stop();
                            break;
                        default:
                            break;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Moves the tank away from CurMovingTarget whenever it is inside that target's maximum attack
    /// range, the target's range and not this tank's own. Outside that range no new route is built,
    /// and the last one continues.
    /// </summary>
    public void UpdateMoveState_Panic ()
    {
        if (this._AIController.CurMovingTarget != null)
        {
            if (this._AIController.CurMovingTarget.IsDead || this._AIController.CurMovingTarget.IsActive == false)
            {
                this._AIController.CurMovingTarget = null;
            }
        }

        if (this._AIController.CurMovingTarget == null)
        {
            StopMove();
        }
        else
        {
            var vDist = this._AIController.CurMovingTarget.transform.position - _tank.transform.position;
            vDist.y = 0;
            float fDistSq = vDist.sqrMagnitude;
            // The range comes from the pursuer's attack range, since the goal is to leave its
            // reach.
            float fUseMaxRange = this._AIController.CurMovingTarget._attackRange.GetRangeMax();
            vDist = vDist.normalized;

            if (fDistSq <= fUseMaxRange * fUseMaxRange)
            {
                // Once inside, the tank rebuilds its retreat only when the pursuer moves. Unlike
                // the chase, stopping alone does not trigger a rebuild.
                if (this._iCurTargettingMovingState != Targetting_Moving_State.eIn_AttackRange
                    || (this._iCurTargettingMovingState == Targetting_Moving_State.eIn_AttackRange && this._AIController.CurMovingTarget.transform.position != this._vPrePos))
                {
                    this._iCurTargettingMovingState = Targetting_Moving_State.eIn_AttackRange;
                    this._vPrePos = this._AIController.CurMovingTarget.transform.position;
                    float fDistLen = Mathf.Sqrt(fDistSq);
                    // The retreat distance is the remaining reach plus 1. With range 50 at
                    // distance 35, the tank backs off 16 units to end 51 away.
                    float fRetreat = (fUseMaxRange - fDistLen) + 1.0f;
                    Vector3 vGoalPos = (-vDist * (fRetreat)) + this._tank.transform.position;

                    // If the masking check rejects the retreat point, no route is built and the
                    // previous route stays.
                    if (SBattle._this.GetValidPos_By_Masking(ref vGoalPos, this._tank.transform.position, 20f))
                    {
                        this._wayPointSystem.CreateWayPoint_For_ChasingTarget(vGoalPos);
                        this._wayPointSystem.StartTrace();
                    }
                }
            }

            switch (_AIController.CurAttackAIType)
            {
                case TankAIController.AIAttackType.eMovingAttack:
                case TankAIController.AIAttackType.eNoneAttack:
                    this.UpdateMoveState_TraceRoute_Moving();
                    break;
                case TankAIController.AIAttackType.eStopAttack:
                    switch (_tank.GetCurAttackState())
                    {
                        case Tank.E_ATTACK_STATE.NONE:
                        case Tank.E_ATTACK_STATE.ENEMY_FOUND:
                            this.UpdateMoveState_TraceRoute_Moving();
                            break;
                        case Tank.E_ATTACK_STATE.ATTACK:
                        case Tank.E_ATTACK_STATE.ATTACK_Wait:
                            this.UpdateMoveState_TraceRoute_Stop();
                            break;
                        default:
                            break;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Drives a charge toward and past CurMovingTarget. The goal is placed on the far side, so the
    /// tank keeps moving through it. Once it has been hit, the tank is slowed, and the charge ends
    /// when speed drops low, which lets UpdateAttackState choose again.
    /// </summary>
    public void UpdateMoveState_ApproachAttack_Move (float fDeltaTime)
    {
        if (this._AIController.CurMovingTarget != null)
        {
            if (this._AIController.CurMovingTarget.IsDead || this._AIController.CurMovingTarget.IsActive == false)
            {
                this._AIController.CurMovingTarget = null;
            }
        }

        if (this._AIController.CurMovingTarget == null)
        {
            StopMove();
        }
        else
        {
            // forceUpdate makes the route rebuild on the frame the charge ends, even if the target
            // has not moved.
            bool forceUpdate = false;
            // 얼마 안남았을때 감소
            if (this._bIsGoAttackMoving)
            {
                if (this._bIsAttacked_GoAttackMoving)
                {
                    // Time counts only while the attacked flag is set. The reduction below is
                    // reapplied every frame once a second has passed, each time using 40% of the
                    // speed at that frame.
                    this._fReduceInterval += fDeltaTime;
                    // 피격 후 1초 있다가
                    if (this._fReduceInterval >= 1.0f)
                    {
                        // 스피드 감소
                        float fReduce = this._tank._tankPhysics._fCurTankSpeed * 0.4f;
                        this._tank._tankPhysics.SetReduceMioving(true, fReduce);
                    }
                }
                // 이동 끝나면 끝
                if (this._tank._tankPhysics._fCurTankSpeed <= 10)
                {
                    // Ending the charge clears both charge flags and the timer and cancels the
                    // reduction. UpdateAttackState then sees _bIsGoAttackMoving false and picks a
                    // new target on its next tick.
                    this._bIsGoAttackMoving = false;
                    this._bIsAttacked_GoAttackMoving = false;
                    this._fReduceInterval = 0;
                    forceUpdate = true;
                    this._tank._tankPhysics.SetReduceMioving(false, 0);
                }
            }

            // The route is rebuilt whenever the target has moved since the last build. During a
            // chase of a moving target, that can be every frame.
            if (this._AIController.CurMovingTarget.transform.position != this._vPrePos || forceUpdate == true)
            {
                this._vPrePos = this._AIController.CurMovingTarget.transform.position;
                var vDist = this._AIController.CurMovingTarget.transform.position - _tank.transform.position;
                vDist.y = 0;
                float fDistSq = vDist.sqrMagnitude;
                vDist = vDist.normalized;
                // Doubling the distance puts the goal as far beyond the target as the tank is from
                // it now. At 30 units away, the goal is 60 ahead and 30 past the target.
                float fDistLen = Mathf.Sqrt(fDistSq) * 2.0f;
                Vector3 vGoalPos = (vDist * (fDistLen)) + this._tank.transform.position;
                // The goal takes the target's height, while the direction and distance used only
                // horizontal components.
                vGoalPos.y = this._AIController.CurMovingTarget.transform.position.y;

                // If the masking check rejects the goal, the old route continues until the target
                // moves again.
                if (SBattle._this.GetValidPos_By_Masking(ref vGoalPos, this._tank.transform.position, 20f))
                {
                    this._wayPointSystem.CreateWayPoint_For_ChasingTarget(vGoalPos);
                    this._wayPointSystem.StartTrace();
                }
            }

            switch (_AIController.CurAttackAIType)
            {
                case TankAIController.AIAttackType.eMovingAttack:
                case TankAIController.AIAttackType.eNoneAttack:
                    this.UpdateMoveState_TraceRoute_Moving();
                    break;
                case TankAIController.AIAttackType.eStopAttack:
                    switch (_tank.GetCurAttackState())
                    {
                        case Tank.E_ATTACK_STATE.NONE:
                        case Tank.E_ATTACK_STATE.ENEMY_FOUND:
                            this.UpdateMoveState_TraceRoute_Moving();
                            break;
                        case Tank.E_ATTACK_STATE.ATTACK:
                        case Tank.E_ATTACK_STATE.ATTACK_Wait:
                            this.UpdateMoveState_TraceRoute_Stop();
                            break;
                        default:
                            break;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Picks one tank from a candidate list by the stat that iCurrentParam selects. Cases 1 to 18
    /// take the highest value, 19 to 36 take the lowest except for 23, and later cases match a
    /// weapon, bullet, top or leg type. Parameter values with no case, and those that return null,
    /// give null.
    /// </summary>
    protected Tank GetTarget_By_ParameterValue (List<TankAIController.TargetCandidateInfo> infoList, int iCurrentParam)
    {
        int nListCount = infoList.Count;
        if (nListCount < 1)
            return null;
        // With a single candidate, that tank is returned whatever the parameter, including the
        // parameters that otherwise return null.
        if (nListCount == 1)
            return infoList[0].target;

        Tank theFindTank = null;
        //Near;
        infoList.Sort((TankAIController.TargetCandidateInfo a, TankAIController.TargetCandidateInfo b) =>
        {
            // Sorting in place by ascending distance means the strict comparisons in each case let
            // the nearest tank win ties. The type-matching cases also find the nearest match
            // first. The caller's list is reordered.
            return a.fDist.CompareTo(b.fDist);
        });

        switch (iCurrentParam)
        {
            // Parameters 0, 4 and 22 give no choice here. For eParameterRef the caller then falls
            // through to ENEMY_FOUND or NONE.
            case 0: // 거리
                {
                    return null;
                }

            case 1: // attack
                {
                    // The maximum search starts at 0, so a tank must have a value above 0 to be
                    // picked. If every value is 0 or below, the result is null. The same holds for
                    // every case below that starts from 0.
                    int nCheckValue = 0;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        int mint = 0;
                        int maxt = 0;
                        infoList[n].target._attack.GetBaseAttackValue_MinMax(ref mint, ref maxt);
                        int tempval = maxt;

                        if (nCheckValue < tempval)
                        {
                            theFindTank = infoList[n].target;
                            nCheckValue = tempval;
                        }
                    }
                }
                break;

            case 2: // cri rate
                {
                    int nCheckValue = 0;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        int tempval = infoList[n].target._criticalPercent.Get();
                        if (nCheckValue < tempval)
                        {
                            theFindTank = infoList[n].target;
                            nCheckValue = tempval;
                        }
                    }
                }
                break;

            case 3: // accuracy
                {
                    float fCheckValue = 0;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        float tempval = infoList[n].target._accuracy.Get();

                        if (fCheckValue < tempval)
                        {
                            theFindTank = infoList[n].target;
                            fCheckValue = tempval;
                        }
                    }
                }
                break;

            case 4: // distance near
                {
                    return null;
                }

            case 5: // reload time
                {
                    // This one looks for the lowest reload value, so it starts from
                    // float.MaxValue, and any finite value replaces it.
                    float fCheckValue = float.MaxValue;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        float tempval = infoList[n].target._reload.GetReload();

                        if (fCheckValue > tempval)
                        {
                            theFindTank = infoList[n].target;
                            fCheckValue = tempval;
                        }
                    }
                }
                break;

            case 6: // ammo RapidFire
                {
                    int nCheckValue = 0;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        int tempval = infoList[n].target._stWeaponData.iRounds;

                        if (nCheckValue < tempval)
                        {
                            theFindTank = infoList[n].target;
                            nCheckValue = tempval;
                        }
                    }
                }
                break;

            case 7: // attack range
                {
                    float fCheckValue = 0;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        float tempval = infoList[n].target._attackRange.GetRangeMax();

                        if (fCheckValue < tempval)
                        {
                            theFindTank = infoList[n].target;
                            fCheckValue = tempval;
                        }
                    }
                }
                break;

            case 8: // splash radius
                {
                    float fCheckValue = 0;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        float tempval = infoList[n].target._damageArea.Get();
                        if (fCheckValue < tempval)
                        {
                            theFindTank = infoList[n].target;
                            fCheckValue = tempval;
                        }
                    }
                }
                break;

            case 9: // weapon penetration
                {
                    int nCheckValue = 0;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        int tempval = infoList[n].target._tpWeapon.Get();
                        if (nCheckValue < tempval)
                        {
                            theFindTank = infoList[n].target;
                            nCheckValue = tempval;
                        }
                    }
                }
                break;

            case 10: // Hp
                {
                    int nCheckValue = 0;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        int tempval = infoList[n].target._HP.GetMaxHP();

                        if (nCheckValue < tempval)
                        {
                            theFindTank = infoList[n].target;
                            nCheckValue = tempval;
                        }
                    }
                }
                break;

            case 11: // visible range
                {
                    float fCheckValue = 0;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        float tempval = infoList[n].target._searchRange.GetRange();

                        if (fCheckValue < tempval)
                        {
                            theFindTank = infoList[n].target;
                            fCheckValue = tempval;
                        }
                    }
                }
                break;

            case 12: // reduction
                {
                    float fCheckValue = 0;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        float tempval = infoList[n].target._reduction.Get();
                        if (fCheckValue < tempval)
                        {
                            theFindTank = infoList[n].target;
                            fCheckValue = tempval;
                        }
                    }
                }
                break;

            case 13: // top penetration
                {
                    int nCheckValue = 0;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        int tempval = infoList[n].target._tpTop.Get();
                        if (nCheckValue < tempval)
                        {
                            theFindTank = infoList[n].target;
                            nCheckValue = tempval;
                        }
                    }
                }
                break;

            case 14: // speed
                {
                    float fCheckValue = 0;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        float tempval = infoList[n].target._speed.Get();

                        if (fCheckValue < tempval)
                        {
                            theFindTank = infoList[n].target;
                            fCheckValue = tempval;
                        }
                    }
                }
                break;

            case 15: // accelation
                {
                    float fCheckValue = 0;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        float tempval = infoList[n].target._accel.Get();

                        if (fCheckValue < tempval)
                        {
                            theFindTank = infoList[n].target;
                            fCheckValue = tempval;
                        }
                    }
                }
                break;

            case 16: // Rolling
                {
                    float fCheckValue = 0;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        float tempval = infoList[n].target._radius.Get();

                        if (fCheckValue < tempval)
                        {
                            theFindTank = infoList[n].target;
                            fCheckValue = tempval;
                        }
                    }
                }
                break;

            case 17: // leg penetration
                {
                    int nCheckValue = 0;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        int tempval = infoList[n].target._tpLeg.Get();
                        if (nCheckValue < tempval)
                        {
                            theFindTank = infoList[n].target;
                            nCheckValue = tempval;
                        }
                    }
                }
                break;

            case 18: // weight
                {
                    int nCheckValue = 0;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        int tempval = infoList[n].target._weight.GetWeight();
                        if (nCheckValue < tempval)
                        {
                            theFindTank = infoList[n].target;
                            nCheckValue = tempval;
                        }
                    }
                }
                break;


            case 19: // attack
                {
                    // The minimum searches start at the type's maximum value, so the first tank
                    // with a smaller value is always taken.
                    int nCheckValue = int.MaxValue;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        int mint = 0;
                        int maxt = 0;
                        infoList[n].target._attack.GetBaseAttackValue_MinMax(ref mint, ref maxt);
                        int tempval = maxt;

                        if (nCheckValue > tempval)
                        {
                            theFindTank = infoList[n].target;
                            nCheckValue = tempval;
                        }
                    }
                }
                break;

            case 20: // cri rate
                {
                    int nCheckValue = int.MaxValue;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        int tempval = infoList[n].target._criticalPercent.Get();

                        if (nCheckValue > tempval)
                        {
                            theFindTank = infoList[n].target;
                            nCheckValue = tempval;
                        }
                    }
                }
                break;

            case 21: // accuracy
                {
                    float fCheckValue = float.MaxValue;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        float tempval = infoList[n].target._accuracy.Get();

                        if (fCheckValue > tempval)
                        {
                            theFindTank = infoList[n].target;
                            fCheckValue = tempval;
                        }
                    }
                }
                break;

            case 22: // distance near
                {
                    return null;
                }

            case 23: // reload time
                {
                    // Unlike the other cases in the 19 to 36 group, this one picks the tank with
                    // the largest reload value.
                    float fCheckValue = 0f;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        float tempval = infoList[n].target._reload.GetReload();

                        if (fCheckValue < tempval)
                        {
                            theFindTank = infoList[n].target;
                            fCheckValue = tempval;
                        }
                    }
                }
                break;

            case 24: // ammo RapidFire
                {
                    int nCheckValue = int.MaxValue;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        int tempval = infoList[n].target._stWeaponData.iRounds;

                        if (nCheckValue > tempval)
                        {
                            theFindTank = infoList[n].target;
                            nCheckValue = tempval;
                        }
                    }
                }
                break;

            case 25: // attack range
                {
                    float fCheckValue = float.MaxValue;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        float tempval = infoList[n].target._attackRange.GetRangeMax();

                        if (fCheckValue > tempval)
                        {
                            theFindTank = infoList[n].target;
                            fCheckValue = tempval;
                        }
                    }
                }
                break;

            case 26: // splash radius
                {
                    float fCheckValue = float.MaxValue;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        float tempval = infoList[n].target._damageArea.Get();

                        if (fCheckValue > tempval)
                        {
                            theFindTank = infoList[n].target;
                            fCheckValue = tempval;
                        }
                    }
                }
                break;

            case 27: // weapon penetration
                {
                    int nCheckValue = int.MaxValue;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        int tempval = infoList[n].target._tpWeapon.Get();
                        if (nCheckValue > tempval)
                        {
                            theFindTank = infoList[n].target;
                            nCheckValue = tempval;
                        }
                    }
                }
                break;

            case 28: // Hp
                {
                    int nCheckValue = int.MaxValue;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        int tempval = infoList[n].target._HP.GetMaxHP();

                        if (nCheckValue > tempval)
                        {
                            theFindTank = infoList[n].target;
                            nCheckValue = tempval;
                        }
                    }
                }
                break;

            case 29: // visible range
                {
                    float fCheckValue = float.MaxValue;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        float tempval = infoList[n].target._searchRange.GetRange();

                        if (fCheckValue > tempval)
                        {
                            theFindTank = infoList[n].target;
                            fCheckValue = tempval;
                        }
                    }
                }
                break;

            case 30: // reduction
                {
                    float fCheckValue = float.MaxValue;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        float tempval = infoList[n].target._reduction.Get();

                        if (fCheckValue > tempval)
                        {
                            theFindTank = infoList[n].target;
                            fCheckValue = tempval;
                        }
                    }
                }
                break;

            case 31: // top penetration
                {
                    int nCheckValue = int.MaxValue;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        int tempval = infoList[n].target._tpTop.Get();

                        if (nCheckValue > tempval)
                        {
                            theFindTank = infoList[n].target;
                            nCheckValue = tempval;
                        }
                    }
                }
                break;

            case 32: // speed
                {
                    float fCheckValue = float.MaxValue;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        float tempval = infoList[n].target._speed.Get();

                        if (fCheckValue > tempval)
                        {
                            theFindTank = infoList[n].target;
                            fCheckValue = tempval;
                        }
                    }
                }
                break;

            case 33: // accelation
                {
                    float fCheckValue = float.MaxValue;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        float tempval = infoList[n].target._accel.Get();

                        if (fCheckValue > tempval)
                        {
                            theFindTank = infoList[n].target;
                            fCheckValue = tempval;
                        }
                    }
                }
                break;

            case 34: // Rolling
                {
                    float fCheckValue = float.MaxValue;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        float tempval = infoList[n].target._radius.Get();

                        if (fCheckValue > tempval)
                        {
                            theFindTank = infoList[n].target;
                            fCheckValue = tempval;
                        }
                    }
                }
                break;

            case 35: // leg penetration
                {
                    int nCheckValue = int.MaxValue;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        int tempval = infoList[n].target._tpLeg.Get();

                        if (nCheckValue > tempval)
                        {
                            theFindTank = infoList[n].target;
                            nCheckValue = tempval;
                        }
                    }
                }
                break;

            case 36: // weight
                {
                    int nCheckValue = int.MaxValue;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        int tempval = infoList[n].target._weight.GetWeight();

                        if (nCheckValue > tempval)
                        {
                            theFindTank = infoList[n].target;
                            nCheckValue = tempval;
                        }
                    }
                }
                break;

            case 37:
            case 38:
            case 39:
            case 40:
            case 41:
            case 42:
            case 43:
            case 44:
                {
                    // The nearest tank is the default when no tank matches. A match replaces it
                    // with the nearest matching tank, since the list is sorted.
                    theFindTank = infoList[0].target;
                    // Parameters 37 to 44 map to genres 1 to 8, so 37 gives 1 and 44 gives 8.
                    int genre = iCurrentParam - 37 + 1;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        if (genre == infoList[n].target._stWeaponData.iGenre)
                        {
                            theFindTank = infoList[n].target;
                            break;
                        }
                    }
                }
                break;

            case 45:
            case 46:
                {
                    theFindTank = infoList[0].target;
                    // Parameters 45 and 46 map to bullet types 1 and 2, compared with the integer
                    // value of bullType.
                    int bullettype = iCurrentParam - 45 + 1;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        if (bullettype == (int)infoList[n].target._stWeaponData.bullType)
                        {
                            theFindTank = infoList[n].target;
                            break;
                        }
                    }
                }
                break;

            case 47: // 공기강체(T180)
                {
                    theFindTank = infoList[0].target;
                    // The top-type cases 47 to 50 each compare _stTopData.iGenre against a fixed
                    // value, 2, 3, 4 and 1 in that order. The nearest tank is returned when none
                    // matches.
                    int topgenre = 2;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        if (topgenre == infoList[n].target._stTopData.iGenre)
                        {
                            theFindTank = infoList[n].target;
                            break;
                        }
                    }
                }
                break;

            case 48: // 복합장갑(T300)
                {
                    theFindTank = infoList[0].target;
                    int topgenre = 3;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        if (topgenre == infoList[n].target._stTopData.iGenre)
                        {
                            theFindTank = infoList[n].target;
                            break;
                        }
                    }
                }
                break;

            case 49: // 대전차복합(T420)
                {
                    theFindTank = infoList[0].target;
                    int topgenre = 4;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        if (topgenre == infoList[n].target._stTopData.iGenre)
                        {
                            theFindTank = infoList[n].target;
                            break;
                        }
                    }
                }
                break;

            case 50: // 장갑강판(T250)
                {
                    theFindTank = infoList[0].target;
                    int topgenre = 1;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        if (topgenre == infoList[n].target._stTopData.iGenre)
                        {
                            theFindTank = infoList[n].target;
                            break;
                        }
                    }
                }
                break;

            case 51: // 궤도
            case 52: // 수직
            case 53: // 쿠션
            case 54: // 레그
                {
                    theFindTank = infoList[0].target;
                    // Parameters 51 to 54 map to leg genres 2 to 5, so 51 gives 2 and 54 gives 5.
                    int bullettype = iCurrentParam - 50 + 1;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        if (bullettype == infoList[n].target._stLegData.iGenre)
                        {
                            theFindTank = infoList[n].target;
                            break;
                        }
                    }
                }
                break;


            // Unlike case 10, which uses maximum HP, cases 55 and 56 compare current HP, picking
            // the highest and the lowest respectively.
            case 55: // cur Hp Max val
                {
                    int nCheckValue = 0;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        int tempval = infoList[n].target._HP.GetCurHP();

                        if (nCheckValue < tempval)
                        {
                            theFindTank = infoList[n].target;
                            nCheckValue = tempval;
                        }
                    }
                }
                break;

            case 56: // cur Hp Min val
                {
                    int nCheckValue = int.MaxValue;
                    for (int n = 0; n < infoList.Count; ++n)
                    {
                        int tempval = infoList[n].target._HP.GetCurHP();

                        if (nCheckValue > tempval)
                        {
                            theFindTank = infoList[n].target;
                            nCheckValue = tempval;
                        }
                    }
                }
                break;
        }
        // Reached by every case that breaks. Parameter values with no case leave theFindTank null.
        return theFindTank;
    }
}
