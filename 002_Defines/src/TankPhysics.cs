/*
 * Moves a tank each step, either along a list of moving points built from its waypoint container
 * or in a fixed direction for a set time, and applies the result through a CharacterController.
 * Initialize must run first: it adds the CharacterController and the PlaneNormalTracer, and sets
 * up a gravity-free Rigidbody that the other methods read. CalcCurrentTankMovingPoint fills the
 * reused point list. UpdateMovement then chooses a branch by the tank's move state, adjusts
 * _fCurTankSpeed, turns toward the current point and advances through the points with
 * UpdateTankMovingPoint, which keeps the WayPointSystem in step. Braking goes from MOVING to
 * BRAKING to BRAKING_TRACE_LAST, which sets STOP.
 */
using UnityEngine;
using System.Collections.Generic;
using Defines;

[RequireComponent(typeof(Tank))]
public class TankPhysics : BaseMonoBehaviour {
	/// <summary>
	/// Multiplying metres per second by 3.6 gives kilometres per hour, so GetSpeedKHour reports 10
	/// m/s as 36.
	/// </summary>
	public static readonly float SPEED_MSEC_TO_KHOUR = 3.6f;
	public static readonly float SPEED_KHOUR_TO_MSEC = 0.2778f;
	public static readonly float LIMIT_MAX_ROTATE_ANGLE = 100.0f;


	Tank          _tank = null;
	
	/// <summary>
	/// Guards Initialize so that a repeated call adds no second CharacterController or
	/// PlaneNormalTracer.
	/// </summary>
	bool          m_bInitialized = false;
	/// <summary>
	/// Set on each MOVING step when the target yaw and the current yaw differ at 0.1 degree
	/// resolution. While it is true the MOVING branch never raises the speed.
	/// </summary>
	public bool   _bHasRotating = false;
	/// <summary>
	/// When set, the approach to the last point loses _fReduceSpeed per second of fixed time
	/// instead of accelerating, unless the turn-time check has already slowed the tank.
	/// </summary>
	protected bool  _bReduceMioving = false;
	protected float _fReduceSpeed = 0f;
	public void   SetReduceMioving (bool bReduceMioving, float fReduceSpeed)
	{
		_bReduceMioving = bReduceMioving;
		_fReduceSpeed = fReduceSpeed;
	}
	public Rigidbody _Rigidbody = null;

	WayPointSystem _WayPointSystem = null;
	public WayPointSystem GetWayPointSystem { get { return _WayPointSystem; } }

	public float _fMovingPointRadius = 10.0f;
	/// <summary>
	/// Arrival radius used by UpdateTankMovingPoint, and the offset used when
	/// CalcCurrentTankMovingPoint splits a long first leg.
	/// </summary>
	public float _fCurMovingPointRadius = 10.0f;
	
	protected CharacterController _charCtrl = null;

	protected bool _bIsGravityIgnore = false;
	public void SetGravityIgnore(bool bIsIgnore) { _bIsGravityIgnore = bIsIgnore; }

	/// <summary>
	/// The rotation and forward the tank is steered with. Each waypoint update reloads them from
	/// the transform. Turning and the plane-normal tracer then change them before they are written
	/// back and used as the move direction.
	/// </summary>
	private Quaternion _quaCalculatedRotation = Quaternion.identity;
    private Vector3 _v3CalculatedForward = Vector3.forward;

	PlaneNormalTracer _Tracer = null;

	/// <summary>
	/// Colliders already registered with the CollisionIgnoreManager, so each one is added once and
	/// can be removed again. It stays null until Initialize runs.
	/// </summary>
	List<Collider> _listIgnorableCollider = null;

	protected SBattle _sBattle = null;
	/// <summary>
	/// Finds the scene object named SBattle once and caches its component. It returns null while no
	/// such object exists and tries again on the next call.
	/// </summary>
	protected SBattle GetSBattle ()
	{
		if(_sBattle == null)
		{
			GameObject goBattle = GameObject.Find("SBattle");
			if(goBattle != null)
			{
				_sBattle = goBattle.GetComponent<SBattle>();
			}
		}
		return _sBattle;
	}
	/// <summary>
	/// Returns zero when no SBattle is found. The movement code treats the size as a rectangle
	/// centred on the origin, so a zero size blocks any step away from the origin.
	/// </summary>
	public Vector2 GetTerrainSize()
	{
		if(_sBattle == null) GetSBattle();
		return (_sBattle == null) ? Vector2.zero : _sBattle.TerrainSize;
	}

	public float _fCurrentRestBrakeStopTime = 0f;
	public float _fMoveDistance = 0f;

	protected float _fTankBoundSphereRadius = 0f;
	

	/// <summary>
	/// Builds the physics parts once. The Rigidbody has rotation and all three position axes frozen
	/// and gravity off, so movement comes only from CharacterController.Move.
	/// </summary>
	public void Initialize ()
	{
		if(m_bInitialized) return;

		GetSBattle();

		_tank = GetComponent<Tank>();
        // Leg size has a floor of 1. For example, a size of 2 gives a controller radius of 6, a
        // height of 16 and a centre 8 units up.
        float tankSize = _tank._stLegData.fSize < 1f ? 1f : _tank._stLegData.fSize;

		_charCtrl = gameObject.AddComponent<CharacterController>();
		_charCtrl.slopeLimit = 85f;
		_charCtrl.radius = 3f * tankSize;
		_charCtrl.height = 8f * tankSize;
		_charCtrl.center = new Vector3(0f, 4f * tankSize, 0f);
		_charCtrl.stepOffset = 2f;

		_listIgnorableCollider = new List<Collider>();

		_Rigidbody = gameObject.GetComponent<Rigidbody>();
		if(_Rigidbody == null)
		{
			_Rigidbody = gameObject.AddComponent<Rigidbody>();
		}
		_Rigidbody.freezeRotation = true;
		// OR-ing keeps any constraints already set and adds the three position axes.
		_Rigidbody.constraints |= RigidbodyConstraints.FreezePositionX |
								   RigidbodyConstraints.FreezePositionY |
								   RigidbodyConstraints.FreezePositionZ;
		_Rigidbody.drag = 1.0f;
		_Rigidbody.useGravity = false;
		_Rigidbody.WakeUp();

		_WayPointSystem = GetComponent<WayPointSystem>();

		_Tracer = gameObject.AddComponent<PlaneNormalTracer>();
		// Seeds the calculated rotation and forward from the current pose, so the first steps
		// start from the direction the tank faces.
		_quaCalculatedRotation = transform.rotation;
        _v3CalculatedForward = transform.forward;

		m_bInitialized = true;
	}

	public void ResetData ()
	{
		if(_Tracer != null) _Tracer.ClearTraceInfo();
	}

	/// <summary>
	/// Registers the collider with the tracer and the ignore list, then widens the WayPointSystem
	/// path-finding X extents, which are stored relative to the tank position. An infinite extent
	/// counts as unset and is replaced. Example: a tank at x 10 and collider bounds from x 4 to 18
	/// give a min of -6 and a max of 8, unless earlier colliders reach further.
	/// </summary>
	public void AddTraceCollider (Collider i_Collider)
	{
		if(_Tracer == null) return;
		
		_Tracer.AddTraceCollider(i_Collider);
		AddIgnorableCollider(i_Collider);

		if(_WayPointSystem != null)
		{
			if( float.IsInfinity(_WayPointSystem._fPathFindingCollisionMinX) ||
				i_Collider.bounds.min.x - transform.position.x < _WayPointSystem._fPathFindingCollisionMinX)
			{
				_WayPointSystem._fPathFindingCollisionMinX = i_Collider.bounds.min.x - transform.position.x;
			}
			if( float.IsInfinity(_WayPointSystem._fPathFindingCollisionMaxX) ||
				i_Collider.bounds.max.x - transform.position.x > _WayPointSystem._fPathFindingCollisionMaxX)
			{
				_WayPointSystem._fPathFindingCollisionMaxX = i_Collider.bounds.max.x - transform.position.x;
			}
		}
	}

	/// <summary>
	/// Does nothing before Initialize, for a collider already in the list, or when no
	/// CollisionIgnoreManager exists. The collider is remembered only after it is registered, so a
	/// later call can retry.
	/// </summary>
	protected void AddIgnorableCollider (Collider i_Collider)
	{
		if(_listIgnorableCollider == null) return;
		
		bool bExistColliedr = false;
		foreach(Collider collier in _listIgnorableCollider)
		{
			if(collier == i_Collider)
			{
				bExistColliedr = true;
				break;
			}
		}
		if(bExistColliedr) return;
		
		CollisionIgnoreManager collisionIgnoreManager = ga.util.SingletonMono<CollisionIgnoreManager>.instance;
		if(collisionIgnoreManager == null) return;
		
		collisionIgnoreManager.addIgnore(i_Collider, CollisionIgnoreManager.eIgnoreMask.eIGNORE_MASK_TANK, CollisionIgnoreManager.eIgnoreMask.eIGNORE_MASK_TANK);
		_listIgnorableCollider.Add(i_Collider);
	}

	/// <summary>
	/// The collider is removed from the manager only when one exists, but it is always dropped from
	/// the local list.
	/// </summary>
	protected void RemoveIgnorableCollider (Collider i_Collider)
	{
		if(_listIgnorableCollider == null) return;
		
		CollisionIgnoreManager collisionIgnoreManager = ga.util.SingletonMono<CollisionIgnoreManager>.instance;
		if(collisionIgnoreManager != null)
		{
			collisionIgnoreManager.removeIgnore(i_Collider);
		}
		_listIgnorableCollider.Remove(i_Collider);
	}

	public void RemoveAllIgnorableCollider ()
	{
		if(_listIgnorableCollider == null) return;
		
		CollisionIgnoreManager collisionIgnoreManager = ga.util.SingletonMono<CollisionIgnoreManager>.instance;
		
		// Walks backward so that RemoveAt does not shift the entries still to be visited.
		for(int i = _listIgnorableCollider.Count - 1; i >= 0; --i)
		{
			if(collisionIgnoreManager != null)
			{
				collisionIgnoreManager.removeIgnore( _listIgnorableCollider[i] );
			}
			_listIgnorableCollider.RemoveAt(i);
		}
	}

	#region Tank moving point

	//======================= TANK MOVING POINT =======================//

	protected List<cTankMovingPoint> m_tankMovingPosList = new List<cTankMovingPoint>();
	/// <summary>
	/// Entries are reused between path builds. Only the first CurTankMovingPosCount entries are
	/// valid; the rest hold stale data.
	/// </summary>
	public List<cTankMovingPoint> TankMovingPosList
	{
		get { return m_tankMovingPosList; }
	}

	/// <summary>
	/// Count of valid entries. It is reset to zero on each rebuild, so old entries are overwritten
	/// instead of reallocated.
	/// </summary>
	protected int _iCurTankMovingPosCount = 0;
	public int CurTankMovingPosCount { get { return _iCurTankMovingPosCount; } }

	protected int _iCurIndex_TankMovingPoint = 0;
	public int CurrentTankMovingPoint  { get { return _iCurIndex_TankMovingPoint; } }

	/// <summary>
	/// An extra push added to each waypoint step as _vAddForce per second. It is cleared once
	/// _fAddForceTime runs below zero.
	/// </summary>
	[HideInInspector]
	public float _fAddForceTime = 0f;
	[HideInInspector]
	public Vector3 _vAddForce = Vector3.zero;

	/// <summary>
	/// Direct-move state read by UpdateMovement. While _bMoveDir is set, waypoint movement is
	/// skipped entirely.
	/// </summary>
	[HideInInspector]
	public bool _bMoveDir = false;
	[HideInInspector]
	public Vector3 _vMoveDir = Vector3.zero;
	[HideInInspector]
	public float _fMoveDirSpeed = 0f;
	[HideInInspector]
	public float _fMoveDirTime = 0f;

	/// <summary>
	/// _bArrivedTankMovingPoint stops arrival from firing again while the tank stays inside the
	/// radius. _bIsInLastMovingPoint marks that the final point was reached, which makes the MOVING
	/// branch start braking.
	/// </summary>
	protected bool _bArrivedTankMovingPoint = false;
	protected bool _bIsInLastMovingPoint = false;

	/// <summary>
	/// Current forward speed in metres per second. Movement multiplies it by the step time.
	/// </summary>
	public float _fCurTankSpeed = 0f;

	/// <summary>
	/// Deceleration per second used while braking. Zero means the BRAKING branch computes it from
	/// the speed it had on entry.
	/// </summary>
	private float _fDecelerationSpeed = 0f;


	/// <summary>
	/// Fills the next slot, reusing an old entry when one exists. With a next position, it stores
	/// the turn angle divided by the tank's radius value as the forecast turn time; the angle comes
	/// from the in and out directions or from fAngleForRot. The speed cap is min(20, half the next
	/// leg) divided by that time. Example: a 90 degree turn, a radius value of 45 and a 30 unit
	/// next leg give a time of 2 and a cap of 15 / 2 = 7.5. A zero turn gives 999.9.
	/// </summary>
	protected void AddTankMovingPoint (int iWayPointIndex, float fRotRadius, Vector3 prePos, Vector3 curPos, Vector3 nextPos, bool bUsingParamAngle, float fAngleForRot = 0f)
	{
		cTankMovingPoint movingPoint = null;
		
		if(m_tankMovingPosList.Count > _iCurTankMovingPosCount)
		{
			movingPoint = m_tankMovingPosList[_iCurTankMovingPosCount];
		}
		else
		{
			movingPoint = new cTankMovingPoint();
			m_tankMovingPosList.Add(movingPoint);
		}
		
		movingPoint._iWayPointIndex = iWayPointIndex;
		movingPoint._vPos = curPos;

		Vector3 vDir = Vector3.zero;
		Vector3 vNextDir = Vector3.zero;
		// A next position exactly equal to Vector3.zero is read as no next point, and that entry
		// is left with time, distance and cap all zero.
		if(nextPos != Vector3.zero)
		{
			float fRotationAngle = 0f;
			if(!bUsingParamAngle)
			{
				vDir = curPos - prePos;
				vDir = vDir.normalized;
				vNextDir = nextPos - curPos;
				vNextDir = vNextDir.normalized;
				float fDot = Vector3.Dot(vDir, vNextDir);
				// Clamping keeps Acos from returning NaN when rounding pushes the dot product
				// slightly outside -1..1.
				fDot = Mathf.Clamp(fDot, -1f, 1f);
				fRotationAngle = Mathf.Acos(fDot) * Mathf.Rad2Deg;
			}
			else
			{
				fRotationAngle = fAngleForRot;
			}
			movingPoint._fForcastRotTime = fRotationAngle / _tank._radius.Get();
			movingPoint._fNextDistance = (nextPos - curPos).magnitude;
			float fSpeedLimit = Mathf.Min(20f, movingPoint._fNextDistance * 0.5f);
			movingPoint._fMaxSpeedLimit = (movingPoint._fForcastRotTime > 0f) ? fSpeedLimit / movingPoint._fForcastRotTime : 999.9f;
		}
		else
		{
			movingPoint._fForcastRotTime = 0f;
			movingPoint._fNextDistance = 0f;
			movingPoint._fMaxSpeedLimit = 0f;
		}

		_iCurTankMovingPosCount += 1;
	}

	/// <summary>
	/// Jumps to the last-point state. A tank that is already braking or stopped ends the trace at
	/// once. Any other tank goes to BRAKING_TRACE_LAST, which stops it on a later waypoint-driven
	/// update.
	/// </summary>
	public void StopTankMoving_Include_WayPoint ()
	{
		_iCurIndex_TankMovingPoint = 0;
		_bArrivedTankMovingPoint = true;
		_bIsInLastMovingPoint = true; 
		if(_tank._eMoveState == Tank.E_MOVE_STATE.BRAKING ||
		   _tank._eMoveState == Tank.E_MOVE_STATE.BRAKING_TRACE_LAST ||
		   _tank._eMoveState == Tank.E_MOVE_STATE.STOP)
		{
			_WayPointSystem.EndTrace();
		}
		else
		{
			StartBrakingTraceLast();
		}
		_WayPointSystem.GetWayPointContainer(false, true);
	}

	/// <summary>
	/// Rebuilds the points from the waypoint container, using the tank's position as the previous
	/// point of the first leg. A null container leaves the count at zero but keeps the old index
	/// and flags. A looping path with at least two waypoints gets one extra pass that repeats
	/// waypoint 0 with waypoint 1 as next. For that reason, the next-point and arrival code wrap to
	/// entry 1 rather than 0.
	/// </summary>
	public void CalcCurrentTankMovingPoint ()
	{
		_iCurTankMovingPosCount = 0;

		WayPointContainer wayPointContainer = _WayPointSystem.GetWayPointContainer(false, false);
		if(wayPointContainer == null) return;

		_iCurIndex_TankMovingPoint = 0;
		_bArrivedTankMovingPoint = false;
		_bIsInLastMovingPoint = false;

		// 마지막 WayPoint는 내 위치로 판단하여 waypoint가 없을때도 moving point가 있을수 있다.

		Vector3 vLast = Vector3.zero;
		Vector3 vCur = Vector3.zero;
		Vector3 vNext = Vector3.zero;

		int iWPCount = wayPointContainer.GetCurrentWayPointCount();
		bool bLoop = (wayPointContainer._bLoop && iWPCount >= 2)? true : false;
		int iCalCount = !bLoop ? iWPCount : iWPCount + 1;		// iCalCount -1 의 경우는 출발지점으로 회귀하여 등록
		for(int i = 0; i < iCalCount; ++i)
		{
			if(i == iWPCount)	// loop를 위해, 첫지점을 한번더 넣는다
			{
				// On the extra loop pass, i equals the waypoint count, which is at least 2, so the
				// previous point is the final waypoint.
				vLast = (i == 0) ? transform.position : wayPointContainer.GetWayPoint_By_Index(i-1).transform.position;
				vCur	= wayPointContainer.GetWayPoint_By_Index(0).transform.position;
				vNext = wayPointContainer.GetWayPoint_By_Index(1).transform.position;
			}
			else
			{
				vLast = (i == 0) ? transform.position : wayPointContainer.GetWayPoint_By_Index(i-1).transform.position;
				vCur	= wayPointContainer.GetWayPoint_By_Index(i).transform.position;

				if(bLoop && i == iWPCount - 1)
				{
					vNext = wayPointContainer.GetWayPoint_By_Index(0).transform.position;
				}
				else if(!bLoop && i == 0)
				{
					Vector3 diff = vCur - vLast;
					float magnitude = diff.sqrMagnitude;
					if(magnitude > _fCurMovingPointRadius * 1.2f * _fCurMovingPointRadius * 1.2f) // 수정 : 서버계산처럼 계산하기 위해 추가
					{
						float distance = Mathf.Sqrt(magnitude);
						float diffDistance = distance - _fCurMovingPointRadius * 1.2f;
						if(diffDistance * diffDistance > _fCurMovingPointRadius * 1.2f * _fCurMovingPointRadius * 1.2f)
						{
							diff = diff.normalized;
							vCur = wayPointContainer.GetWayPoint_By_Index(0).transform.position - diff * (distance - _fCurMovingPointRadius);
							vNext = wayPointContainer.GetWayPoint_By_Index(0).transform.position;

							float fDot = Vector3.Dot(transform.forward, diff);
							fDot = Mathf.Clamp(fDot, -1f, 1f);
							float fAngle = Mathf.Acos(fDot) * Mathf.Rad2Deg;

							AddTankMovingPoint(i, _fCurMovingPointRadius, vLast, vCur, vNext, true, fAngle);
							//처음 출발지 지점 계산을 위한 speed 계산
							_fCurTankSpeed = Mathf.Min(_fCurTankSpeed, m_tankMovingPosList[0]._fMaxSpeedLimit);
						
							// The regular point for waypoint 0 follows, with the inserted point as
							// its previous point.
							vLast = vCur;
							vCur = wayPointContainer.GetWayPoint_By_Index(0).transform.position;
							vNext = (i == iWPCount-1)? Vector3.zero : wayPointContainer.GetWayPoint_By_Index(i+1).transform.position;
						}
						else
						{
							if (_tank.IsPlayerTank ()) {
								_fCurTankSpeed = 0;
							}

							vNext = (i == iWPCount-1)? Vector3.zero : wayPointContainer.GetWayPoint_By_Index(i+1).transform.position;
						}
					}
					else
					{
						if (_tank.IsPlayerTank ()) {
							_fCurTankSpeed = 0;
						}

						vNext = (i == iWPCount-1)? Vector3.zero : wayPointContainer.GetWayPoint_By_Index(i+1).transform.position;
					}
				}
				else
				{
					vNext = (i == iWPCount-1)? Vector3.zero : wayPointContainer.GetWayPoint_By_Index(i+1).transform.position;
				}
			}
			
			// Both points of a split first leg carry waypoint index 0, so
			// SetCurrentTankMovingPoint(0) finds the inserted one first.
			AddTankMovingPoint(i, _fCurMovingPointRadius, vLast, vCur, vNext, false, 0f);
		}
	}

	/// <summary>
	/// Applies the same loop rule as the rebuild and reads the container on every call.
	/// </summary>
	public bool IsLoopingMovingPoint ()
	{
		WayPointContainer wayPointContainer = _WayPointSystem.GetWayPointContainer(false, false);
		if(wayPointContainer == null) return false;
		int iWPCount = wayPointContainer.GetCurrentWayPointCount();
		bool bLoop = (wayPointContainer._bLoop && iWPCount >= 2)? true : false;
		
		return bLoop;
	}

	public void ResetCurrentTankMovingPoint (int iIndex)
	{
		_iCurIndex_TankMovingPoint = iIndex;
		_bArrivedTankMovingPoint = false;
		_bIsInLastMovingPoint = false;
	}

	/// <summary>
	/// Returns null for a negative index or for one at or past the valid count, which includes
	/// every index after a rebuild with no points.
	/// </summary>
	public cTankMovingPoint GetCurrentTankMovingPoint ()
	{
		if(_iCurIndex_TankMovingPoint < 0) return null;

		int iCount = _iCurTankMovingPosCount;
		if(iCount <= 0 || iCount <= _iCurIndex_TankMovingPoint) return null;
		
		return m_tankMovingPosList[_iCurIndex_TankMovingPoint];
	}

	/// <summary>
	/// Past the last valid entry, a looping path wraps to entry 1, because entry 0 and the final
	/// entry both stand for waypoint 0. A straight path returns null.
	/// </summary>
	public cTankMovingPoint GetNextTankMovingPoint ()
	{
		if(_iCurIndex_TankMovingPoint < 0) return null;

		int count = _iCurTankMovingPosCount;
		if(count <= 0) return null;
		
		if(count <= _iCurIndex_TankMovingPoint + 1)
		{
			if(IsLoopingMovingPoint())
			{
				return m_tankMovingPosList[1];
			}
			else
			{
				return null;
			}
		}
		
		return m_tankMovingPosList[_iCurIndex_TankMovingPoint + 1];
	}

	/// <summary>
	/// A looping path never has a last point.
	/// </summary>
	public bool IsLastTankMovingPoint ()
	{
		if(IsLoopingMovingPoint()) return false;
		
		return (_iCurIndex_TankMovingPoint == _iCurTankMovingPosCount - 1) ? true : false;
	}

	/// <summary>
	/// Distance is measured on the horizontal plane only. On the last point the radius becomes 1,
	/// so the tank has to close right in before arrival sets the braking flag.
	/// </summary>
	public bool IsInTankMovingPoint (float fRadius)
	{
		cTankMovingPoint curMovingPoint = GetCurrentTankMovingPoint();
		if(curMovingPoint == null) return false;

		Vector3 vTankPos = transform.position;
		Vector3 vCurPointPos = curMovingPoint._vPos;
		Vector3 vDiff = vCurPointPos - vTankPos;
		vDiff.y = 0;

		// the last tank moving point uses a small fixed radius
		if(IsLastTankMovingPoint())
		{
			fRadius = 1f;
		}
		return (vDiff.sqrMagnitude <= fRadius * fRadius) ? true : false;
	}

	/// <summary>
	/// Arrival fires once, on entering the radius. It advances the index, wraps a looping path to
	/// entry 1, or sets the last-point flag. It then sends the waypoint index of the current entry
	/// to the WayPointSystem. Leaving the radius re-arms arrival.
	/// </summary>
	public void UpdateTankMovingPoint ()
	{
		bool bInMovingPoint = IsInTankMovingPoint(_fCurMovingPointRadius);
		if(!_bArrivedTankMovingPoint && bInMovingPoint)
		{
			// arrived
			_bArrivedTankMovingPoint = true;
			if(_iCurIndex_TankMovingPoint < _iCurTankMovingPosCount - 1)
			{
				_iCurIndex_TankMovingPoint++;
			}
			else if(IsLoopingMovingPoint())
			{
				_iCurIndex_TankMovingPoint = 1;
			}
			else
			{
				_bIsInLastMovingPoint = true;
			}
			
			int iWayPointIndex = m_tankMovingPosList[_iCurIndex_TankMovingPoint]._iWayPointIndex;
			_WayPointSystem.SetWayPoint(iWayPointIndex);
		}

		if(_bArrivedTankMovingPoint && !bInMovingPoint)
		{
			_bArrivedTankMovingPoint = false;
		}
	}
	
	/// <summary>
	/// Points the index at the first entry with the given waypoint index and syncs the
	/// WayPointSystem. With no match, both stay unchanged. Returns the resulting index.
	/// </summary>
	public int SetCurrentTankMovingPoint (int iWayPointIndex)
	{
		for(int i = 0; i < _iCurTankMovingPosCount; ++i)
		{
			if(m_tankMovingPosList[i]._iWayPointIndex == iWayPointIndex)
			{
				_iCurIndex_TankMovingPoint = i;
				_WayPointSystem.SetWayPoint(iWayPointIndex);
				break;
			}
		}
		
		return _iCurIndex_TankMovingPoint;
	}

	//======================= TANK MOVING POINT =======================//

	#endregion

	public void StartDirMove (Vector3 vDir, float fSpeed, float fTime)
	{
		// Switches UpdateMovement to straight-line motion at fSpeed per second for fTime seconds.
		// The direction is normalized, so only fSpeed sets the rate.
		_bMoveDir = true;
		_vMoveDir = vDir.normalized;
		_fMoveDirSpeed = fSpeed;
		_fMoveDirTime = fTime;
	}

	public void StopDirMove ()
	{
		// Leaves _fMoveDirTime untouched, so IsStopDirMove still reports on the timer.
		_bMoveDir = false;
		_vMoveDir = Vector3.zero;
		_fMoveDirSpeed = 0f;
	}

	public bool IsStopDirMove ()
	{
		return (_fMoveDirTime <= 0f) ? true : false;
	}

	/// <summary>
	/// Wakes the Rigidbody each call, then runs waypoint movement unless a direct move is active. A
	/// direct move with no time left does nothing, so the tank stands still until StopDirMove
	/// clears the flag.
	/// </summary>
	public void UpdateMovement(float fDeltaTime) {
		
		if(_Rigidbody != null && _Rigidbody.IsSleeping())
		{
			_Rigidbody.WakeUp();
		}
		
		if(!_bMoveDir)
		{
			__updateMovement_by_WayPoint(fDeltaTime);
		}
		else if(_fMoveDirTime > 0f)
		{
			_fMoveDirTime -= fDeltaTime;
			if(_fMoveDirTime < 0f)
			{
				_fMoveDirTime = fDeltaTime;
			}

			__updateMovement_by_Dir(fDeltaTime);
		}
	}

	/// <summary>
	/// Drops the step if it would leave the terrain rectangle. The mask check runs next, and when
	/// the target is unsafe it replaces the step with one along a valid direction at
	/// _fCurTankSpeed, even if the bounds check had dropped it. Off the ground the tank also sinks
	/// 20 units per second.
	/// </summary>
	protected void __updateMovement_by_Dir (float fDeltaTime)
	{
		Vector3 v3 = _vMoveDir * _fMoveDirSpeed * fDeltaTime;
		Vector3 vTo = transform.position + v3;
		Vector2 vTerrainSize = GetTerrainSize();
		Vector2 vMin = vTerrainSize * -0.5f;
		Vector2 vMax = vTerrainSize * 0.5f;
		if(vTo.x < vMin.x || vTo.x > vMax.x ||
		   vTo.z < vMin.y || vTo.z > vMax.y)
		{
			v3 = Vector3.zero;
		}
		
		if(!SBattle._this.IsPosMaskSafe_By_Masking(vTo))
		{
			Vector3 vValidDir = Vector3.zero;
			bool bFind = SBattle._this.GetValidAroundDir_By_Masking(ref vValidDir, transform.position);
			if(bFind)
			{
				v3 = vValidDir * _fCurTankSpeed * fDeltaTime;
			}
			else
			{
				Debug.LogError ("Mask Map Error : Don't Find Safe Area!!");
				v3 = Vector3.zero;
			}
		}
		
		if(_charCtrl.isGrounded)
		{
		}
		else
		{
			float fSpeed = 20.0f;
			v3 -= Vector3.up * fSpeed * fDeltaTime;
		}
		
		_charCtrl.Move(v3);
	}
	
	protected void __updateMovement_by_WayPoint (float fDeltaTime)
	{
        // Starting from the actual transform on each step picks up any rotation set by other code.
        _quaCalculatedRotation = transform.rotation;
        _v3CalculatedForward = transform.forward;

        switch (_tank._eMoveState)
		{
			case Tank.E_MOVE_STATE.STOP:
			{
				_fCurTankSpeed = 0f;
				break;
			}
			case Tank.E_MOVE_STATE.MOVING:
			{
				// A broken leg scales both speed and turn rate by its capacity percent, so a
				// capacity of 40 gives 40% of each.
				float fMaxSpeed = _tank._speed.Get();
				if(_tank.IsLegBroken()) fMaxSpeed *= _tank.GetLegBroken_Capa() * 0.01f;
				float fRotationalSpeed = _tank._radius.Get();
				float fAccel = _tank._accel.Get();

				Quaternion quaNewRotation = _quaCalculatedRotation;
				Vector3 v3TankForward = transform.forward;
				v3TankForward = v3TankForward.normalized;

				cTankMovingPoint movingPoint = GetCurrentTankMovingPoint();
				if(movingPoint == null)
				{
				 	StopTankMoving_Include_WayPoint();
					return;
				}

				// Skill scenes and the radius-blocking perk leave a turn rate of 0.001 instead of
				// zero, so the divisions by turn rate below stay finite.
				if(SBattle._this.IsSkillSceneingTank(_tank._iTankId) ||
				    _tank.GetSkillPerk().IsNotUse(SkillPerk.eActionValueType.Radius_NotUse))
				{
					fRotationalSpeed = 0.001f;
				}
				else if(_tank.IsLegBroken())
				{
					fRotationalSpeed = fRotationalSpeed * _tank.GetLegBroken_Capa() * 0.01f;
					fRotationalSpeed = Mathf.Max(fRotationalSpeed, 0.001f);
				}
				
				Vector3 vCurPointDir = (movingPoint._vPos - transform.position);
				float fCurPointDistance = vCurPointDir.magnitude;
				Vector3 v3CurPointNormalDir = vCurPointDir.normalized;
				Vector3 vTargetDir = v3CurPointNormalDir;
				vTargetDir.y = 0;
				vTargetDir = vTargetDir.normalized;
				
				// Only the yaw comes from the target. Pitch and roll are kept from the calculated
				// rotation, which the tracer may set.
				Quaternion quaRot = Quaternion.LookRotation(vTargetDir);
				quaNewRotation = Quaternion.Euler(_quaCalculatedRotation.eulerAngles.x,
												  quaRot.eulerAngles.y,
												  _quaCalculatedRotation.eulerAngles.z);
				// 서버에 0.1 단위로 계산하므로 같이 계산하기 위해 data변경
				_bHasRotating = ((int)(quaRot.eulerAngles.y * 10f) != (int)(_quaCalculatedRotation.eulerAngles.y*10f)) ? true : false;
				// A stationary tank that still has to turn stays at zero speed, so it turns in
				// place first.
				if(_fCurTankSpeed == 0f && _bHasRotating)
				{
					_fCurTankSpeed = 0f;
				}
				else if(!IsLastTankMovingPoint())
				{
					//-----------compute speed------
					float fMinusDist = 20.0f;
					// The last 20 units before a point count as the turn zone. Example: a tank 35
					// units away gets 15, and one 12 units away gets 0.
					float fDistance = fCurPointDistance - fMinusDist;
					if(fDistance < 0)
					{
						fDistance = 0;
					}

					// Compares the tank's current forward with the next leg, so the forecast turn
					// shrinks as the tank turns during its approach.
					cTankMovingPoint nextMovingPoint = GetNextTankMovingPoint();
					Vector3 vNextDir = nextMovingPoint._vPos - movingPoint._vPos;
					vNextDir = vNextDir.normalized;
					float fDot = Vector3.Dot(v3TankForward, vNextDir);
					fDot = Mathf.Clamp(fDot, -1f, 1f);
					float fAngle = Mathf.Acos(fDot) * Mathf.Rad2Deg;
					
					float rotateTime = fAngle / fRotationalSpeed;
					
					// Uses the same cap as AddTankMovingPoint, but from the live angle. Example:
					// 60 degrees at 30 degrees per second takes 2 s, and a 50 unit leg gives
					// min(20, 25) / 2 = 10.
					float fMaxSpeedLimit = Mathf.Min(20f, movingPoint._fNextDistance * 0.5f);
					float fMaxSpeedLimit2 = fMaxSpeedLimit / rotateTime;
					
					// Inside the turn zone while moving, or while turning, speed is only pushed
					// toward the cap. It rises by fAccel per fixed step when the tank is not
					// turning. Above the cap it loses its own value per second, so 10 m/s with a
					// 0.02 s fixed step drops by 0.2.
					if((_fCurTankSpeed > 0f && fDistance <= 0) || _bHasRotating)
					{
						//회전 시간보다, 도달 시간이 빠르고, 지금 속력이 회전 속도보다 작을때 가속(둘다 추정치)
						if(!_bHasRotating && _fCurTankSpeed < fMaxSpeedLimit2)
						{
							float fSpeed = _fCurTankSpeed + fAccel * Time.fixedDeltaTime;
							fSpeed = Mathf.Min(fMaxSpeedLimit2, fSpeed);
							fSpeed = Mathf.Min(fMaxSpeed, fSpeed);
							
							_fCurTankSpeed = fSpeed;
						}
						if(_fCurTankSpeed > fMaxSpeedLimit2)
						{
							float v0 = _fCurTankSpeed;
							float a = 1f;
							float move = v0 / a;
							_fCurTankSpeed -= move * Time.fixedDeltaTime;
							_fCurTankSpeed = Mathf.Max(0.0f, _fCurTankSpeed);
						}
					}
					else
					{
						//서버 계산 방식
						float acamSpeed = (-2f * _fCurTankSpeed + Mathf.Sqrt((4f * _fCurTankSpeed * _fCurTankSpeed) + (fAccel * 2 * fDistance)) ) / fAccel;
						float fVelocity = _fCurTankSpeed - fAccel * acamSpeed;

						if(fVelocity < fMaxSpeedLimit2)
						{
							float fSpeed = _fCurTankSpeed + fAccel * Time.fixedDeltaTime;
							fSpeed = Mathf.Min(fMaxSpeed, fSpeed);
							
							_fCurTankSpeed = fSpeed;
						}
						else
						{
							float v0 = _fCurTankSpeed;
							float a = 1f;
							float move = v0 / a;
							_fCurTankSpeed -= move * Time.fixedDeltaTime;
							_fCurTankSpeed = Mathf.Max(0.0f, _fCurTankSpeed);
						}
					}
				}
				else
				{
					// 마지막 지점은 멈춰야 하므로
					float v0 = _fCurTankSpeed;
					float a = 1f;
					float move = v0 / a;
					// The stop estimate 0.5 × (v0 + v0) equals the speed itself, so 8 m/s counts
					// as 8 units. Within that distance the speed decays but never below 0.1, so
					// the tank keeps creeping toward the point.
					float dis = 0.5f * (v0 * 1 + move * 1 * 1);
					dis = Mathf.Max(0.0f,dis);
					
					if(dis >= fCurPointDistance)
					{
						_fDecelerationSpeed = move;
						_fCurTankSpeed -= _fDecelerationSpeed * Time.fixedDeltaTime;
						_fCurTankSpeed = Mathf.Max(0.1f, _fCurTankSpeed);
						
						if(_bIsInLastMovingPoint) StartBraking();
					}
					else
					{
						float fDot = Vector3.Dot(v3TankForward, v3CurPointNormalDir);
						fDot = Mathf.Clamp(fDot, -1f, 1f);
						float fAngle = Mathf.Acos(fDot) * Mathf.Rad2Deg;
						float rotateTime = fAngle/fRotationalSpeed;
						
						// Estimated arrival time minus half a second. Example: 20 units at 10 m/s
						// is 2 s, leaving 1.5 s. A 60 degree turn at 30 degrees per second needs 2
						// s, so the tank slows.
						float time = _fCurTankSpeed == 0? 0 : fCurPointDistance / _fCurTankSpeed;
						time -= 0.5f;
						time = Mathf.Max(time, 0f);
						
						if(_fCurTankSpeed > 0f && rotateTime >= time)
						{
							_fCurTankSpeed -= move * Time.fixedDeltaTime;
							_fCurTankSpeed = Mathf.Max(0f, _fCurTankSpeed);
						}
						else if(_bReduceMioving)
						{
							float fDec = _fReduceSpeed * Time.fixedDeltaTime;
							_fCurTankSpeed = _fCurTankSpeed - (fDec);
							_fCurTankSpeed = Mathf.Max(0.0f, _fCurTankSpeed);
						}
						else
						{
							float speed = _fCurTankSpeed + fAccel * Time.fixedDeltaTime;
							speed = Mathf.Min(fMaxSpeed, speed);
							
							// The faster speed is kept only while its stop estimate, half of new
							// plus old speed, still fits inside the distance to the point.
							float f1 = 0.5f * (speed * 1 + move * 1 * 1);
							if(!_bHasRotating && f1 < vCurPointDir.magnitude)
							{
								_fCurTankSpeed = speed;
							}
						}
					}
					
					// Once the last point has been reached, the tank switches to BRAKING.
					if(_bIsInLastMovingPoint) StartBraking();
				}
				// Snaps tiny remainders to zero so that the speed checks against zero hold.
				if(_fCurTankSpeed < 0.001f) _fCurTankSpeed = 0.0f;

				// Turns at most fRotationalSpeed degrees per second toward the target yaw.
				_quaCalculatedRotation = Quaternion.RotateTowards(_quaCalculatedRotation, quaNewRotation, fRotationalSpeed * fDeltaTime);
			
				UpdatePlaneNormalTrace(fDeltaTime);

				// During hitstop, or on a kinematic body, the calculated rotation keeps turning
				// but is not written to the transform.
				if(_tank._fCurHitstopTime <= 0f && fRotationalSpeed != 0f)
				{
					if(_Rigidbody.isKinematic == false)
					{
						transform.rotation = _quaCalculatedRotation;
					}
				}

				//=================== Waypoint Proc =====================//
				UpdateTankMovingPoint();
				//=================== Waypoint Proc =====================//
				
				break;
			}
			
			case Tank.E_MOVE_STATE.BRAKING:
			{
				// The rate is fixed on entry so the speed reaches zero in 0.5 s of fixed steps, so
				// 12 m/s gives 24 per second. StartBraking clears it beforehand.
				if(_fDecelerationSpeed == 0f)
				{
					float v0 = _fCurTankSpeed;
					float t = 0.5f;
					_fDecelerationSpeed = v0 / t;
				}

				_fCurTankSpeed -= _fDecelerationSpeed * Time.fixedDeltaTime;
				_fCurTankSpeed = Mathf.Max(0f, _fCurTankSpeed);
				
				// Reaching zero clears the rate for the next braking and moves on to the final
				// state.
				if(_fCurTankSpeed == 0f)
				{
					_fDecelerationSpeed = 0f;
					StartBrakingTraceLast();
				}
				break;
			}
			
			case Tank.E_MOVE_STATE.BRAKING_TRACE_LAST:
			{
				// StopMovement sets STOP, so this branch runs once per stop. Only when the last
				// point was reached does it end the trace and, for the player's tank, post the
				// move-complete balloon.
				StopMovement();
				if(_bIsInLastMovingPoint)
				{
					_WayPointSystem.EndTrace();
					if(_tank.IsPlayerTank())
					{
						ga.util.Singleton<GameManager>.instance.Battle_ChangeBalloonFlag(_tank._iTankId, GameManager.eBalloonType.MOVE_COMPLETE, GameManager.eBalloonFlag.STANDBY);
					}
				}

				break;
			}

			default:
			{
				Debug.LogError("Not Defined Tank E_MOVE_STATE!!");
				break;
			}
		}

		// Outside MOVING the tracer still runs and its rotation is applied, so a halted tank keeps
		// following the ground.
		if(_tank._eMoveState != Tank.E_MOVE_STATE.MOVING)
		{
			UpdatePlaneNormalTrace(fDeltaTime);
			if(_Rigidbody.isKinematic == false)
			{
				transform.rotation = _quaCalculatedRotation;
			}
		}

		// Hitstop, a fully broken leg, a skill scene or a move-blocking perk force zero speed. A
		// partly broken leg caps the stored speed at its capacity percent of the full speed, so 50
		// allows at most half.
		if( _tank._fCurHitstopTime > 0f ||
		    (_tank.IsLegBroken() && _tank.GetLegBroken_Capa() <= 0) ||
		    SBattle._this.IsSkillSceneingTank(_tank._iTankId) ||
		    _tank.GetSkillPerk().IsNotUse(SkillPerk.eActionValueType.Move_NotUse))
		{
			_fCurTankSpeed = 0;
		}
		else if(_tank.IsLegBroken())
		{
			_fCurTankSpeed = Mathf.Min(_fCurTankSpeed, _tank._speed.Get() * _tank.GetLegBroken_Capa() * 0.01f);
		}

		Vector3 vConvey = Vector3.zero;

		// Only a moving tank is affected by slope. A ray cast from 10 units above, reaching 100
		// units down on the background layer, gives the ground tilt. The fall speed is the tilt
		// times a coefficient times a weight factor. With no hit the angle stays 0, so fall speed
		// and side push are zero, but the climb floor below still applies.
		if(_tank._eMoveState == Tank.E_MOVE_STATE.MOVING && _fCurTankSpeed > 0f)
		{
			RaycastHit hitInfo;
			float fDistance = 100f;
			Vector3 vPos = gameObject.transform.position;
			vPos.y += 10f;
			float angle = 0f;
			if(Physics.Raycast(vPos, -Vector3.up, out hitInfo, fDistance, 1 << Defines.Define.LAYER_BG))
			{
				angle = Vector3.Angle(hitInfo.normal, Vector3.up);
			}

			CoefficientDataMgr coefficientDataMgr = ga.util.Singleton<CoefficientDataMgr>.instance;
			float fFallSpeed = angle * coefficientDataMgr.CoefFallAngle * coefficientDataMgr.GetFallWeight(_tank._weight.GetWeight());

			// Flipping the normal's Y and orthonormalizing against the normal gives a direction in
			// the slope plane. Its angle to the forward then splits the fall speed into a part
			// along the forward, by cosine, and a sideways part, by sine.
			Vector3 up = hitInfo.normal;
			Vector3 down = up;
			down.y *= -1;
			Vector3.OrthoNormalize (ref up, ref down);
			down = down.normalized;

			float fForwardAngle = Vector3.Angle(_v3CalculatedForward, down);
			fForwardAngle = 180f-fForwardAngle;
			float fClibSpeed = fFallSpeed * Mathf.Cos(fForwardAngle * Mathf.Deg2Rad);
			// The along-forward part changes the speed each fixed step. The floor
			// CoefClimbMinSpeed also raises any slower moving speed up to it.
			_fCurTankSpeed -= fClibSpeed * Time.fixedDeltaTime;
			_fCurTankSpeed = Mathf.Max(_fCurTankSpeed, coefficientDataMgr.CoefClimbMinSpeed);

			float fRightSpeed = fFallSpeed * Mathf.Sin(fForwardAngle * Mathf.Deg2Rad);
			fRightSpeed *= coefficientDataMgr.CoefSlideSideRate;
			// _iAntiSlidingPer adds its percent, so 20 gives ×1.2 and -50 halves the push.
			fRightSpeed *= (100f + _tank._iAntiSlidingPer) * 0.01f;

			// The sign of the cross product's Y chooses whether the sideways push goes along
			// Cross(up, forward) or against it.
			Vector3 cross = Vector3.Cross(_v3CalculatedForward, down);
			vConvey = Vector3.Cross(Vector3.up, _v3CalculatedForward);
			vConvey = vConvey.normalized;
			if(cross.y >= 0)
			{
				vConvey *= fRightSpeed * fDeltaTime;
			}
			else
			{
				vConvey *= -fRightSpeed * fDeltaTime;
			}
		}

		// The forward step uses the tracer's forward, so a tilted tank moves along the slope.
		Vector3 movement = _v3CalculatedForward * _fCurTankSpeed * fDeltaTime + vConvey;
		movement += _vAddForce * fDeltaTime;
		
		Vector3 vTo = transform.position + movement;
		// The push timer counts down here. The push still applies on the step it expires and is
		// cleared afterward.
		_fAddForceTime -= fDeltaTime;
		if(_fAddForceTime < 0f)
		{
			_vAddForce = Vector3.zero;
		}
		
		// Uses the same bounds and mask rules as the direct move, with the mask result taking
		// precedence.
		Vector2 vTerrainSize = GetTerrainSize();
		Vector2 vMin = vTerrainSize * -0.5f;
		Vector2 vMax = vTerrainSize * 0.5f;
		if(vTo.x < vMin.x || vTo.x > vMax.x ||
		   vTo.z < vMin.y || vTo.z > vMax.y)
		{
			movement = Vector3.zero;
		}
		
		if(!SBattle._this.IsPosMaskSafe_By_Masking(vTo))
		{
			Vector3 vValidDir = Vector3.zero;
			bool bFind = SBattle._this.GetValidAroundDir_By_Masking(ref vValidDir, transform.position);
			if(bFind)
			{
				movement = vValidDir * _fCurTankSpeed * fDeltaTime;
			}
			else
			{
				Debug.LogError ("Mask Map Error : Don't Find Safe Area!!");
				movement = Vector3.zero;
			}
		}

		// Gravity of 20 units per second is added only when the tank is airborne and not
		// kinematic.
		if(_charCtrl.isGrounded || _Rigidbody.isKinematic)
		{
		}
		else
		{
			float fSpeed = 20.0f;
			movement -= Vector3.up * fSpeed * fDeltaTime;
		}

		_charCtrl.Move(movement);
	}

	/// <summary>
	/// Zeroes Rigidbody motion when the body is not kinematic, sets STOP and stops the waypoint
	/// trace. The STOP branch clears the speed on the next waypoint update.
	/// </summary>
	public void StopMovement ()
	{
		if(!_Rigidbody.isKinematic)
		{
			_Rigidbody.velocity = Vector3.zero;
			_Rigidbody.angularVelocity = Vector3.zero;
		}
		_tank._eMoveState = Tank.E_MOVE_STATE.STOP;
		
		_WayPointSystem.StopTrace();
	}

	/// <summary>
	/// Does nothing without an enabled tracer. It feeds the transform and the calculated rotation
	/// to the tracer and takes the traced forward as the move direction. Only legs of genre 1 or 5
	/// also take the traced rotation.
	/// </summary>
	private void UpdatePlaneNormalTrace(float fDeltaTime)
	{
		if(_Tracer == null) return;
		if(!_Tracer.enabled) return;

		_Tracer.UpdatePlaneNormalTraceInfo(transform);
		
		_Tracer.UpdateTrace(_quaCalculatedRotation, fDeltaTime);
        _v3CalculatedForward = _Tracer._v3TraceLocalForward;

		if(_tank._stLegData.iGenre == 1 || _tank._stLegData.iGenre == 5) _quaCalculatedRotation = _Tracer._quaTraceLocalRotation;
	}

	/// <summary>
	/// Clears the rate so BRAKING recalculates it from the current speed, then logs the
	/// move-and-stop data.
	/// </summary>
	public void StartBraking ()
	{
		_fDecelerationSpeed = 0f;
		_tank._eMoveState = Tank.E_MOVE_STATE.BRAKING;
		ga.util.Singleton<BattleNetManager>.instance.AddLog_MoveNStopData(_tank, true, false);
	}

	private void StartBrakingTraceLast ()
	{
		_tank._eMoveState = Tank.E_MOVE_STATE.BRAKING_TRACE_LAST;
	}

	public float GetSpeedKHour ()
	{
		return _fCurTankSpeed * SPEED_MSEC_TO_KHOUR;
	}

	#region method for Rigidbody
	
	//property: Mass, IsKinematic

	public float Mass
	{
		// Both properties pass through to the Rigidbody. Before one exists they read 0 and false
		// and ignore writes.
		get
		{
			return (_Rigidbody != null) ? _Rigidbody.mass : 0f;
		}
		
		set
		{
			if(_Rigidbody != null) _Rigidbody.mass = value;
		}
	}
	
	public bool IsKinematic
	{
		get
		{
			return (_Rigidbody != null) ? _Rigidbody.isKinematic : false;
		}
		
		set
		{
			if(_Rigidbody != null) _Rigidbody.isKinematic = value;
		}
	}

	#endregion

	/// <summary>
	/// One entry per moving point. AddTankMovingPoint sets its position and waypoint index, and,
	/// when there is a next point, its next-leg distance, forecast turn time and speed cap.
	/// </summary>
	public class cTankMovingPoint
	{
		public int _iWayPointIndex;
		public Vector3 _vPos;
		public float _fMaxSpeedLimit;
		public float _fNextDistance;
		public float _fForcastRotTime;

		public cTankMovingPoint () {}
	}
}
