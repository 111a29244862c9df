/*
 * Holds one tank's AI settings and target-search results, and passes per-frame updates and mode
 * changes on to a TankAIBase chosen by CreatePlayerAI, CreateAI or CreateNetAI. InitAI must run
 * first, and an AI must be created before ChangeAI, SetReserveTarget or the reserve getters run,
 * because they call _currentAI directly. Move and attack settings are kept twice: backup fields
 * hold the base values from the parameterized ChangeAI, and the active fields hold what is in
 * effect. Skill overrides replace the active values until the matching ReChange call copies the
 * backups back. UpdateTargetList_By_SearchAttackRange refills the in-range lists, and the ray
 * helpers at the end measure distances to field objects through their colliders.
 */
using UnityEngine;
using System.Collections.Generic;
using ga.util;
using Defines;

public class TankAIController
{
	public enum AIMoveType{
		eNone = 0,
		eMoveToWayPoint,
		eResponse_A,
		eResponse_B,
		eAssign,
		ePanic,
		eResponse_MoveToWayPoint,
		eApproachAttack_Move,
	}

	/// <summary>
	/// Numbering starts at 1, so an AIAttackType field left at its default value 0 holds no named
	/// member.
	/// </summary>
	public enum AIAttackType{
		eMovingAttack = 1,
		eStopAttack,
		eNoneAttack,
		eConditionAttack,
	}

	/// <summary>
	/// Also starts at 1, so the default value 0 of a TargetingPattern field matches no named
	/// member.
	/// </summary>
	public enum TargetingPattern{
		eParameterRef = 1,
		eHate,
		eDistance,
		eAssign,
	}
	
	
	/// <summary>
	/// One entry of the public candidate lists below, pairing a tank with a distance value.
	/// </summary>
	public class TargetCandidateInfo
		{
			public Tank target = null;
			public float fDist = 0.0f;
		}
	
	/// <summary>
	/// Field-object entry that also carries a hit point, matching the point and distance the ray
	/// helpers at the end of the class return.
	/// </summary>
	public class TargetCandidateInfo_FieldObject
		{
			public FieldObject target = null;
			public float fDist = 0.0f;
			public Vector3 vHitPoint = Vector3.zero;
	
		}

	/// <summary>
	/// While true, UpdateAI returns at once and the current AI gets no ticks; settings can still be
	/// changed and reserve targets set in the meantime.
	/// </summary>
	protected bool _bAIPause = false;

	public void   SetAIPause( bool bIsPause )
		{
		_bAIPause = bIsPause;
		}

	
	/// <summary>
	/// Scratch ray shared by IsSearchRangeIn(FieldObject) and the field-object loop of the search
	/// update; each use overwrites its origin and direction first.
	/// </summary>
	public Ray _ray_calc;

	protected Tank _tank;
	protected WayPointSystem _wayPointSystem;

	/***************
	 * 공격중 타겟
	 * ************/
	protected Tank _movingTarget = null;
	
	public Tank CurMovingTarget{
		set{
			_movingTarget = value;
		}
		get{
			return _movingTarget;
		}
	}
	
	/*****************
	 * 기본 AI 종류
	 * *************/
	protected AIMoveType _moveAITypeBackUp;
	/// <summary>
	/// The backup fields are written only by the parameterized ChangeAI and read only by the
	/// ReChange methods when a skill override ends.
	/// </summary>
	protected int _iMoveAITypeValueBackUp;
	protected AIAttackType _attackAITypeBackUp;
	protected TargetingPattern _targetingPatternBackUp;
	
	protected bool _bIsApplySkillAI_MoveType = false;
	/// <summary>
	/// Sets the skill flag before writing, so later calls to the parameterized ChangeAI only update
	/// the backups and leave this override in effect. Movement restarts at point 1 instead of
	/// keeping the current point.
	/// </summary>
	public void ChangeAIMovingType_BySkill(AIMoveType moveType, int iMovingValue, bool bIsImmediateUpdate){
		_bIsApplySkillAI_MoveType = true;
		_setMoveAIType = moveType;
		_curMoveAITypeValue = iMovingValue;
		_iCurMovingPoint = 1;
		ChangeAI( bIsImmediateUpdate);
	}
			
	protected bool _bIsApplySkillAI_AttackType = false;
	/// <summary>
	/// The targeting pattern value is not part of the override; it keeps whatever the parameterized
	/// ChangeAI last set.
	/// </summary>
	public void ChangeAIAttackType_BySkill(AIAttackType attackType, TargetingPattern targetPattern,  bool bIsImmediateUpdate){
		_bIsApplySkillAI_AttackType = true;
		_setAttackAIType = attackType;
		_curTargetingPattern = targetPattern;
		ChangeAI( bIsImmediateUpdate);
	}
	
	/// <summary>
	/// Restores what the parameterized ChangeAI last recorded. If that never ran, the backups still
	/// hold defaults: move type value 0 (eNone), move value 0 and move point 1.
	/// </summary>
	public void ReChangeAIMovingType_BySkillEnding(bool bIsImmediateUpdate){
		_bIsApplySkillAI_MoveType = false;
		_setMoveAIType = _moveAITypeBackUp;
		_curMoveAITypeValue = _iMoveAITypeValueBackUp;
		_iCurMovingPoint = _iMovingPointBackUp;
		ChangeAI( bIsImmediateUpdate);
	}
	/// <summary>
	/// Without an earlier parameterized ChangeAI, this restores attack type value 0, which is not a
	/// named AIAttackType member.
	/// </summary>
	public void ReChangeAIAttackType_BySkillEnding(bool bIsImmediateUpdate){
		_bIsApplySkillAI_AttackType = false;
		_setAttackAIType = _attackAITypeBackUp;
		_curTargetingPattern = _targetingPatternBackUp;
		ChangeAI( bIsImmediateUpdate);

	}

	/// <summary>
	/// Starts at 1 so that ending a move override before any ChangeAI call resumes at point 1.
	/// </summary>
	protected int _iMovingPointBackUp = 1;
	
	/// <summary>
	/// Requested move type, read-only from outside; only the ChangeAI overload with parameters,
	/// Change_Player_Order and the skill methods write it.
	/// </summary>
	protected AIMoveType _setMoveAIType = AIMoveType.eResponse_A;
	public AIMoveType SetMoveAIType{
		get{
			return _setMoveAIType;
		}
	}
	
	protected AIAttackType _setAttackAIType = AIAttackType.eMovingAttack;
	public AIAttackType SetAttackAIType{
		get{
			return _setAttackAIType;
		}
	}
	
	/// <summary>
	/// Separate from _setMoveAIType; within this class only its public setter changes it.
	/// </summary>
	protected AIMoveType _curMoveAIType = AIMoveType.eResponse_A;
	public AIMoveType CurMoveAIType{
		set{
			_curMoveAIType = value;
		}
		get{
			return _curMoveAIType;
		}
	}
	
	
	protected int _curMoveAITypeValue;
	
	/// <summary>
	/// Public and also written by the skill methods: set to 1 when a move override starts, and
	/// restored from _iMovingPointBackUp when it ends.
	/// </summary>
	public int _iCurMovingPoint = 1;

	public int CurMoveAITypeValue{
		set{
			_curMoveAITypeValue = value;
		}
		get{
			return _curMoveAITypeValue;
		}
	}

	protected AIAttackType _curAttackAIType = AIAttackType.eMovingAttack;
	public AIAttackType CurAttackAIType{
		set{
			_curAttackAIType = value;
		}
		get{
			return _curAttackAIType;
		}
	}
	
	protected TargetingPattern _curTargetingPattern = TargetingPattern.eDistance;
	
	public TargetingPattern CurTargetingPattern{
		set{
			_curTargetingPattern = value;
		}
		get{
			return _curTargetingPattern;
		}
	}
	
	/// <summary>
	/// Unlike the targeting pattern, the parameterized ChangeAI writes this even while an attack
	/// skill override is active.
	/// </summary>
	protected int _curTargetingPatternValue;
	
	public int CurTargetingPatternValue{
		set{
			_curTargetingPatternValue = value;
		}
		get{
			return _curTargetingPatternValue;
		}
	}
	
	/// <summary>
	/// Replaced each time one of the Create methods runs; stays null until then.
	/// </summary>
	public TankAIBase _currentAI;

	/*** 어택타겟을 세팅해 놓았는지 확인 ***/
	public bool _bHasAttackTargetForSetup = false;
	
	/// <summary>
	/// These four lists are cleared and rebuilt by UpdateTargetList_By_SearchAttackRange: enemy
	/// tanks, enemy field objects, own-side tanks and own-side field objects.
	/// </summary>
	public List<Tank> _listLocalSearchTarget_Tank = new List<Tank>();
	public List<FieldObject> _listLocalSearchTarget_FieldObject = new List<FieldObject>();
	
	public List<Tank> _listLocalSearchTarget_MySideTank = new List<Tank>();
	public List<FieldObject> _listLocalSearchTarget_MySideFieldObject = new List<FieldObject>();
	
	/// <summary>
	/// Public candidate lists; nothing in this class reads or fills them.
	/// </summary>
	public List<TargetCandidateInfo> _listAttackableTargetCandidate = new List<TargetCandidateInfo>();
    public List<TargetCandidateInfo> _listSearchTargetCandidate = new List<TargetCandidateInfo>();
    
    public List<TargetCandidateInfo_FieldObject> _listAttackableTargetCandidate_FieldObject = new List<TargetCandidateInfo_FieldObject>();
    public List<TargetCandidateInfo_FieldObject> _listSearchTargetCandidate_FieldObject = new List<TargetCandidateInfo_FieldObject>();
    
    /// <summary>
    /// At most one of the two reserve targets is non-null at a time.
    /// </summary>
    protected Tank	_reserveTarget_Tank = null;
	protected FieldObject	_reserveTarget_FieldObject = null;

	/// <summary>
	/// A non-null tank wins even if a field object is also given; two nulls clear both. The AI is
	/// then told to update at once so it sees the new choice.
	/// </summary>
	public void	SetReserveTarget(Tank tank, FieldObject fieldObject)
	{
		if(tank != null){
			_reserveTarget_Tank = tank;
			_reserveTarget_FieldObject = null;
		}
		else if(fieldObject != null){
			_reserveTarget_Tank = null;
			_reserveTarget_FieldObject = fieldObject;
		}
		else{
			_reserveTarget_Tank = null;
			_reserveTarget_FieldObject = null;
		}


		_currentAI.ImmediateAIUpdate();
	}
	
	/// <summary>
	/// Drops the reserve tank once it becomes inactive or dead and forces an AI update only on that
	/// change; later calls return null without another update.
	/// </summary>
	public Tank GetReserveTarget_Tank(){
		if( _reserveTarget_Tank != null){
			if( _reserveTarget_Tank.IsActive == false || _reserveTarget_Tank.IsDead == true){
				_reserveTarget_Tank = null;
				_currentAI.ImmediateAIUpdate();
			}
		}

		return _reserveTarget_Tank;
	}
	
	/// <summary>
	/// Same lazy clearing as the tank version, using the field object's IsActive and IsDead
	/// methods.
	/// </summary>
	public FieldObject GetReserveTarget_FieldObject(){
		if( _reserveTarget_FieldObject != null){
			if( _reserveTarget_FieldObject.IsActive() == false || _reserveTarget_FieldObject.IsDead() == true){
				_reserveTarget_FieldObject = null;
				_currentAI.ImmediateAIUpdate();
			}
		}
		return _reserveTarget_FieldObject;
	}
	
	
	/// <summary>
	/// Rebuilds the path from sequence data at iIndex and sets the state to TRACE_START before
	/// StartTrace begins tracing it.
	/// </summary>
	public void ChangeWayPoint(int iIndex){
		_wayPointSystem.CreateWayPoint_From_SequenceAddData( iIndex );
		_wayPointSystem._eState = WayPointSystem.E_WP_STATE.TRACE_START;
		_wayPointSystem.StartTrace( null, 0, false );
	}
	
	
	/// <summary>
	/// Must run before any Create method, since the new AI receives the tank and waypoint system
	/// stored here.
	/// </summary>
	public void InitAI(Tank tank, WayPointSystem wayPointSystem)
	{
		_tank = tank;
		_wayPointSystem = wayPointSystem;
		_ray_calc = new Ray();
	}

	public void CreatePlayerAI()
	{
		TankAiPlayer tankAiPlayer = new TankAiPlayer();
		tankAiPlayer.InitAI(this, _wayPointSystem, _tank);
		_currentAI = tankAiPlayer;
	}

	public void CreateAI()
	{
		TankAiNPC tankAiNPC = new TankAiNPC();
		tankAiNPC.InitAI(this, _wayPointSystem, _tank);
		_currentAI = tankAiNPC;
	}
	
	public void CreateNetAI()
	{
		TankAiNet tankAi_Net = new TankAiNet();

		tankAi_Net.InitAI(this, _wayPointSystem, _tank);
		_currentAI = tankAi_Net;
	}
	
	
	
	
	/// <summary>
	/// Every known order sets movement to eMoveToWayPoint; only the attack type differs. Skill
	/// flags are not checked and the backups are not written, so ending a skill override restores
	/// the backups, not this order. An unknown order logs an error and still calls ChangeAI with
	/// the previous settings.
	/// </summary>
	public void Change_Player_Order( BattleUICommand.OrderType order,  bool bIsImmediateUpdate ){
		if( _currentAI == null){
			return;
		}
		
		if( order == BattleUICommand.OrderType.MOVE_AND_ATTACK){
			_setMoveAIType =AIMoveType.eMoveToWayPoint;
			_setAttackAIType =AIAttackType.eMovingAttack;
		}
		else if( order == BattleUICommand.OrderType.MOVE_STOP_ATTACK){
			_setMoveAIType =AIMoveType.eMoveToWayPoint;
			_setAttackAIType =AIAttackType.eStopAttack;
		}
		else if( order == BattleUICommand.OrderType.MOVE_ONLY){
			_setMoveAIType =AIMoveType.eMoveToWayPoint;
			_setAttackAIType =AIAttackType.eNoneAttack;
		}
		else if( order == BattleUICommand.OrderType.DELEGATE_TO_UNIT){
			_setMoveAIType =AIMoveType.eMoveToWayPoint;
			_setAttackAIType =AIAttackType.eConditionAttack;
		}
		else{
			Debug.LogError("Player AI Error!!");
		}

		ChangeAI(bIsImmediateUpdate);
	}

	/// <summary>
	/// Always records the new backups, but writes the active move or attack values only when no
	/// skill override of that kind is active.
	/// </summary>
	public void ChangeAI(AIMoveType moveType, int iMovingValue, int iMovingPoint, AIAttackType attackType, TargetingPattern targetPatternType, int itargetPatternValue, bool bIsImmediateUpdate = false)
	{
		_moveAITypeBackUp = moveType;
		_iMoveAITypeValueBackUp = iMovingValue;
		_iMovingPointBackUp = iMovingPoint;
		_attackAITypeBackUp = attackType;
		_targetingPatternBackUp = targetPatternType;
		
		if( _bIsApplySkillAI_MoveType == false){
			_setMoveAIType = moveType;
			_curMoveAITypeValue = iMovingValue;
			_iCurMovingPoint = iMovingPoint;
		}
		
		if( _bIsApplySkillAI_AttackType == false){
			_setAttackAIType = attackType;
			_curTargetingPattern = targetPatternType;
		}

		_curTargetingPatternValue = itargetPatternValue;

		ChangeAI(bIsImmediateUpdate);
	}
	
	/// <summary>
	/// Forwards to the current AI, which must already exist.
	/// </summary>
	public void ChangeAI(bool bIsImmediateUpdate)
	{
		_currentAI.ChangeAI(bIsImmediateUpdate);
	}
	
	public float GetWaitSpecialAttackInterval()
	{
		return 0.0f;
	}
	
	/// <summary>
	/// Compares squared horizontal distance with the squared search range, so no square root is
	/// needed and equality counts as in range. Example: range 10 gives 100; a target 6 and 8 units
	/// away on x and z gives 36 + 64 = 100, so true. The top-broken and dead range scaling used by
	/// the list update is not applied here.
	/// </summary>
	public bool IsSearchRangeIn(Tank tankTarget){
		
		
		if( tankTarget.IsActive ==  false || tankTarget.IsDead == true){
			return false;
		}
		
		Vector3 vDir = tankTarget.transform.position - _tank.transform.position;
		vDir.y = 0;
		
		float cur_dist =vDir.sqrMagnitude;
		float sqrSearchRange = _tank._searchRange.GetRangeSqr ();
		if( cur_dist <= sqrSearchRange )
		{
			return true;
		}

		return false;
	}
	
	public bool IsSearchRangeIn(FieldObject fieldObjectTarget)
	{
		
		if( fieldObjectTarget.IsActive() ==  false || fieldObjectTarget.IsDead() == true){
			return false;
		}


		Vector3 vDir;
		Vector3 vHitPoint;
		float	fDist;

		// The ray starts at the tank's x and z but at the object's height, so it points
		// horizontally at the object's centre.
		vDir = _tank.transform.position;
		vDir.y = fieldObjectTarget.transform.position.y;
		_ray_calc.origin = vDir;
		_ray_calc.direction = fieldObjectTarget.transform.position - vDir;

		
		// A collider hit returns a plain distance, which is squared here to match the squared
		// range; without a hit, the horizontal distance between centres is used instead.
		if( fieldObjectTarget.GetMinDistance_By_RayCastColliders( out vHitPoint, out fDist, _ray_calc) == true){
			fDist = fDist*fDist;
		}
		else{
			vDir = fieldObjectTarget.transform.position - _tank.transform.position;
			vDir.y = 0;
			
			fDist =vDir.sqrMagnitude;
		}

		float sqrSearchRange = _tank._searchRange.GetRangeSqr ();
		if( fDist <= sqrSearchRange )
		{
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// Lists are cleared first, so if no BattleTankManager exists the method returns with all four
	/// empty.
	/// </summary>
	public void UpdateTargetList_By_SearchAttackRange()
	{
		_listLocalSearchTarget_Tank.Clear();
		_listLocalSearchTarget_FieldObject.Clear();
		_listLocalSearchTarget_MySideTank.Clear();
		_listLocalSearchTarget_MySideFieldObject.Clear();

		{
			BattleTankManager battleTankManager = SingletonMono<BattleTankManager>.instance;
			
			if( battleTankManager == null){
				return;
			}


			// Any side other than PLAYER searches PLAYER tanks, so PLAYER and BATTLE tanks target
			// each other.
			E_TANK_SIDE targetSide = (_tank._eTankSide == E_TANK_SIDE.PLAYER) ? E_TANK_SIDE.BATTLE : E_TANK_SIDE.PLAYER; 

			List<Tank>listTank = battleTankManager.GetTankList( targetSide );
			
			Vector3 tmpDir = Vector3.zero;
			
			float tmp_dist = 0;

            float fSqrLocalSearchRange = _tank._searchRange.GetRangeSqr();
			
			// A broken top scales the range by a percentage. Example: range 20 with capacity 50
			// gives 10, squared 100. The dead check below recomputes from the base range, so if
			// both apply the dead capacity wins.
			if( _tank.IsTopBroken() == true){
				float fLocalSearchRange = _tank._searchRange.GetRange();
				fLocalSearchRange = fLocalSearchRange*_tank.GetTopBroken_Capa()*0.01f;
				
				fSqrLocalSearchRange = fLocalSearchRange*fLocalSearchRange;

			}

			if( _tank.IsDead == true){
				float fLocalSearchRange = _tank._searchRange.GetRange();
				fLocalSearchRange = fLocalSearchRange*_tank.CurDeadSearch_Capa*0.01f;
				
				fSqrLocalSearchRange = fLocalSearchRange*fLocalSearchRange;
			}

			// Enemy tanks are skipped if inactive, dead, flagged as not searchable by either flag,
			// or a net tank.
			foreach( Tank bat in listTank)
			{
				if( bat.IsActive == false || bat.IsDead == true){
					continue;
				}
				
				if( bat._bIsNosearchToEnemy == true || bat._bIsNosearchToEnemy_Sequence == true){
					continue;
				}
				
				if( bat.IsNetTank() == true){
					continue;	
				}
				
				tmpDir = bat.transform.position - _tank.transform.position;
				tmpDir.y = 0;
				tmp_dist =tmpDir.sqrMagnitude;
				
				if( tmp_dist <= fSqrLocalSearchRange )
				{
					_listLocalSearchTarget_Tank.Add( bat );
				}
			}


		

			{
				// Own-side tanks use the same scaled range and skip the tank itself and net tanks,
				// but the no-search flags are not checked.
				targetSide = _tank._eTankSide; 
				List<Tank>listTank_MySide = battleTankManager.GetTankList( targetSide );
				
				Vector3 tmpDir_MySide = Vector3.zero;
				
				float tmp_dist_MySide = 0;
				
				foreach( Tank bat in listTank_MySide)
				{
					if( bat.IsActive == false || bat.IsDead == true){
						continue;
					}
					
					if( bat.IsNetTank() == true){
						continue;	
					}
					
					if( _tank == bat){
						continue;
					}
					
					tmpDir_MySide = bat.transform.position - _tank.transform.position;
					tmpDir_MySide.y = 0;
					tmp_dist_MySide =tmpDir_MySide.sqrMagnitude;
					
					if( tmp_dist_MySide <= fSqrLocalSearchRange )
					{
						_listLocalSearchTarget_MySideTank.Add( bat );
					}
				}

			}
			
			
			/****
			 * FieldObject 탐색
			 * ***/
			
			float fDist;
			
			Vector3 vUseTargetPoint = Vector3.zero;
			
			// One shared list holds field objects of all sides; each in range goes to the own-side
			// list when its side equals this tank's, and to the enemy list otherwise.
			List<BattleTankManager.BattleFieldObjectInfo>listFieldObject = battleTankManager.GetFieldObjectList();
			
			
			foreach( BattleTankManager.BattleFieldObjectInfo fieldObjcetInfo in listFieldObject)
			{
				if( fieldObjcetInfo.fieldObject.IsActive() == false){
					continue;
				}
				
				if( fieldObjcetInfo.fieldObject.IsDead() == true){
					continue;
				}

				vUseTargetPoint = _tank.transform.position;
				vUseTargetPoint.y = fieldObjcetInfo.fieldObject.transform.position.y;
				_ray_calc.origin = vUseTargetPoint;
				_ray_calc.direction = fieldObjcetInfo.fieldObject.transform.position - vUseTargetPoint;

				// The out parameter overwrites vUseTargetPoint, which is why it is reset from the
				// tank position at the start of each iteration.
				if( fieldObjcetInfo.fieldObject.GetMinDistance_By_RayCastColliders( out vUseTargetPoint, out fDist, _ray_calc) == true){
					tmp_dist = fDist*fDist;
				}
				else{
					tmpDir = fieldObjcetInfo.fieldObject.transform.position - _tank.transform.position;
					tmpDir.y = 0;
				
					tmp_dist =tmpDir.sqrMagnitude;
				}

				if( tmp_dist <= fSqrLocalSearchRange )
				{
					if( fieldObjcetInfo.eSide == _tank._eTankSide ){
						_listLocalSearchTarget_MySideFieldObject.Add( fieldObjcetInfo.fieldObject );
					}
					else{
						_listLocalSearchTarget_FieldObject.Add( fieldObjcetInfo.fieldObject );
					}
				}
			}
		}
	}
	
	


	/// <summary>
	/// Does nothing while paused or before an AI has been created.
	/// </summary>
	public void UpdateAI(float fDeltaTime)
	{
		if(	_bAIPause == true){
			return;
		}
		if(_currentAI != null)
		{
			_currentAI.UpdateAI(fDeltaTime);
		}
	}
	
	
	/********
	 * FieldObject Collider 검사
	 * * ******/
	
	public bool IsInRange_FieldObject_By_RaysCast(ref Vector3 vOutHitPoint, ref float fOutDist ,Vector3 vRayOriginPos, float fMaxRange, float fMinRange, FieldObject target, bool bIncludeNoRenderRayer = false){
		fOutDist = float.MaxValue;
		bool bRet = false;
		
		float tankFieldObject_CoverdistY;
		float fCalc;
		
		List<Transform>Ray_List_Transfrom = target.Get_RayPosTr_List();
		


		int LayerMask = (1 << Define.LAYER_FIELDOBJECT_COVER);
		if( bIncludeNoRenderRayer == true){
			LayerMask |= (1 << Define.LAYER_NO_RENDER_FIELDOBJECT_COVER);
		}


		for( int k = 0; k < Ray_List_Transfrom.Count; k++)
		{
			Vector3 vDir = Ray_List_Transfrom[k].position - vRayOriginPos;
			// An origin exactly on a ray point counts as distance 0 and ends the search at once.
			if( vDir == Vector3.zero){
				vOutHitPoint = vRayOriginPos;
				fOutDist = 0;
				bRet = true;
				return true;
			}
			
			RaycastHit[] Hit_RayTestArray = Physics.RaycastAll( vRayOriginPos, vDir, float.MaxValue, LayerMask);
			
			for( int i = 0; i < Hit_RayTestArray.Length; i++)
			{
				if( Hit_RayTestArray[i].collider.gameObject.transform.parent == target.transform){

				// 높이 문제로 쏠림 보정
				{		
					// Removes the height difference from the hit distance. Example: hit distance 5
					// with height difference 3 gives 25 - 9 = 16, so 4. It must lie strictly
					// between the squared minimum and maximum: with min 2 and max 10, 4 < 16 <
					// 100, so 4 is kept.
					tankFieldObject_CoverdistY = Hit_RayTestArray[i].point.y-vRayOriginPos.y;
					fCalc = Hit_RayTestArray[i].distance*Hit_RayTestArray[i].distance- tankFieldObject_CoverdistY*tankFieldObject_CoverdistY;
					
					if( fCalc > fMinRange*fMinRange && fCalc < fMaxRange*fMaxRange){
						fCalc = Mathf.Sqrt(fCalc);
						if( fOutDist > fCalc)
						{
							vOutHitPoint = Hit_RayTestArray[i].point;
							fOutDist = fCalc;
							bRet = true;
						}
						else{
							
						}
					}
					else{
						
					}
				}
				}
				else{
					
				}
			}
		}
		
		
		return bRet;
	}
	
	
	
	/// <summary>
	/// Uses only the first hit per ray, and the mask includes the background layer, so terrain or
	/// other cover in front of the target blocks it. The distance is the raw hit distance, with no
	/// height correction and no range limits.
	/// </summary>
	public bool IsAttackable_FieldObject_By_BallStickCheck(ref Vector3 vOutHitPoint, ref float fOutDist, Vector3 vRayOriginPos, FieldObject target, bool bIncludeNoRenderRayer = false){
		fOutDist = float.MaxValue;

		bool bRet = false;

		List<Transform>Ray_List_Transfrom = target.Get_RayPosTr_List();

		int layerMask = (1<<Define.LAYER_BG) | (1<<Define.LAYER_FIELDOBJECT_COVER);
		if( bIncludeNoRenderRayer == true){
			layerMask |= (1<<Define.LAYER_NO_RENDER_FIELDOBJECT_COVER);
		}


		for( int k = 0; k < Ray_List_Transfrom.Count; k++)
			{
				Vector3 vDir = Ray_List_Transfrom[k].position - vRayOriginPos;
			
				if( vDir == Vector3.zero){
					vOutHitPoint = vRayOriginPos;
					fOutDist = 0;
					return true;
				}
		

		
		
		RaycastHit Hit_RayTest;
		
		bool bFinding = Physics.Raycast(vRayOriginPos, vDir,  out Hit_RayTest, float.MaxValue, layerMask);

				if( bFinding == true){
			// The hit counts only when the nearest collider belongs directly to the target;
			// keeping the smallest distance picks the closest clear ray point.
			if( Hit_RayTest.collider.gameObject.transform.parent == target.transform){
				
				if( fOutDist > Hit_RayTest.distance)
				{
					vOutHitPoint = Hit_RayTest.point;
					fOutDist = Hit_RayTest.distance;
					bRet = true;
				}
				else{
					
				}
			}
			else{}
		}
		}
		
		return bRet;
	}	
}
