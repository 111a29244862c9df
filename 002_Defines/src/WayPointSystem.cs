/*
 * Steers a Tank along a WayPointContainer route, toward a chased target or away from one, by
 * giving other code a point to move to (GetCurrentWayPointPosition) and a goal vector
 * (GetCurrentGoalDir). Init must supply the tank before a container is created, and _Start finds
 * the scene's PathFindingManager; without that manager every path-finding step is skipped. When
 * tracing with path finding enabled, a blocked straight line to the waypoint sends an asynchronous
 * request, and UpdatePathFindingState must be polled to collect the result. Found path points then
 * take priority over waypoints and targets. _eState tracks the movement mode, and
 * m_PathFindingState tracks the path-finding phase separately.
 */
using UnityEngine;
using System.Collections.Generic;

public class WayPointSystem : BaseMonoBehaviour
{
    public enum E_WP_STATE
    {
        NONE,
        TRACE_START,
        TRACE,
        PAUSE,
        CHASE_TARGET,
        GET_AWAY_FROM_TARGET,
        END,
    }

    /// <summary>
    /// NOUSE means waypoints or targets are used directly. WAIT_FOUND_PATH means a result is
    /// pending, TRACE_FOUND_PATH means points from m_FoundPath are followed, and
    /// COMPLETE_FOUND_PATH means the result held only one point.
    /// </summary>
    public enum E_PATH_FINDING_STATE
    {
        NOUSE,
        WAIT_FOUND_PATH,
        TRACE_FOUND_PATH,
        COMPLETE_FOUND_PATH,
    }

    public enum E_HIT_STATE
    {
        NONE,
        HIT,
        OVER,
    }

	protected Tank				_tank				= null	;
    public E_WP_STATE           _eState             = E_WP_STATE.NONE;
    public bool                 _IsOutOfRoute       = false;

    protected WayPointContainer _wayPointContainer	= null;     
    public int                  _iCurrentWayPointIndex;
    /// <summary>
    /// This is copied from the container in SetWayPointContainer. When it is true, waypoint goals
    /// use the tank's own height, so only horizontal distance matters.
    /// </summary>
    bool _IsIgnoreY = true;
    Transform                   _tranCurrentWayPoint;
    public Transform            _tranTargetTransform = null;    // 추적 또는 도망갈 대상 Transform

    //-- PathFinding --
    PathFindingManager          m_PathFindingManager        = null;
    E_PATH_FINDING_STATE        m_PathFindingState          = E_PATH_FINDING_STATE.NOUSE;
    /// <summary>
    /// This is true from the moment a request is sent until UpdatePathFindingState sees it
    /// completed. While it is true, StartPathFinding sends nothing, so at most one request is in
    /// flight and the single m_PathFindingRequest object can be reused.
    /// </summary>
    bool                        m_IsPathFindingRequested    = false;

    PathFindingManager.PathFindingRequest   m_PathFindingRequest    = new PathFindingManager.PathFindingRequest();
    List<PathFindingManager.PathPoint>      m_FoundPath             = new List<PathFindingManager.PathPoint>();
    PathFindingManager.PathPoint            m_CurrentFoundPathPoint = null;
    /// <summary>
    /// This stays at -1 until StartTraceFoundPathPoint selects a point.
    /// </summary>
    int                                     m_CurrentFoundPathIndex = -1;

    bool                                    m_IsEnabledTraceRoutePathFinding = false;

    //-- 경로 추적 시 장애물을 통과할 수 있는지 판정하기 위한 콜리전용 상대 x좌표 --
    public float                            _fPathFindingCollisionMinX = float.NegativeInfinity;
    public float                            _fPathFindingCollisionMaxX = float.NegativeInfinity;

    PathFindingManager.CheckConnectableInfo m_CheckConnectableInfo  = new PathFindingManager.CheckConnectableInfo();

	//----------------------------------------------------------------
	public bool GetFirstWayPointPos(ref Vector3 outPos)
	{
		if (_wayPointContainer == null)
		{
			return false;
		}
        
		outPos = _wayPointContainer.GetWayPoint_By_Index(0).transform.position;
		return true;
	}

	//----------------------------------------------------------------
	//-- WayPointContainer 가져오기
	public WayPointContainer GetWayPointContainer(bool bCreate = false, bool bReset = true)
	{
		if (bCreate == true && _wayPointContainer == null)
		{
			GameObject goParent  = GameObject.Find("Waypoint");
			GameObject wpObject  = new GameObject();

			wpObject.transform.SetParent(goParent.transform);
			wpObject.transform.localPosition    = Vector3.zero;
			wpObject.transform.localRotation    = Quaternion.identity;
			wpObject.transform.localScale       = Vector3.one;

			_wayPointContainer = wpObject.AddComponent<WayPointContainer>();
			_wayPointContainer.name = "RouteInputWayPoint" + _tank._iTankId;
		}
               
		if (bReset == true && _wayPointContainer != null)
		{
			_wayPointContainer.ResetWayPointList();
			_wayPointContainer._bIgnoreY		= true;
			_wayPointContainer._fReachRadius	= 1.0f;
			_wayPointContainer._bLoop			= false;
		}

		return _wayPointContainer;
	}

	/// <summary>
	/// Builds a one-point route at the target position, reusing the existing container if there is
	/// one.
	/// </summary>
	public void CreateWayPoint_For_ChasingTarget(Vector3 vTargetPos)
	{
		_wayPointContainer = GetWayPointContainer(true, true);
		_wayPointContainer.ResetWayPointList();
		_wayPointContainer.AddWayPoint(vTargetPos, "way1", _wayPointContainer.transform);
    }
	
    /// <summary>
    /// Rebuilds the route from BattleFlowMgr's waypoint group iIndex, naming points way0, way1 and
    /// so on. The group's settings are applied after the reset defaults so they take effect. If the
    /// group is null, the current container is left as it was.
    /// </summary>
    public void CreateWayPoint_From_SequenceAddData(int iIndex)
    {
        SequenceAddData.STWayPointGroupData wayPoint = ga.util.Singleton<BattleFlowMgr>.instance.GetWayPointData(iIndex);
        
        if (wayPoint != null)
        {
            _wayPointContainer                  = GetWayPointContainer(true, true);
            _wayPointContainer._bIgnoreY        = wayPoint.bIgnoreY;
            _wayPointContainer._fReachRadius    = wayPoint.fReachRadius;
            _wayPointContainer._bLoop           = wayPoint.bLoop;
            _wayPointContainer.ResetWayPointList();

            int iWayPoint = wayPoint.wayPointDataList.Count;

            for (int i = 0; i < iWayPoint; i++)
            {
                _wayPointContainer.AddWayPoint(wayPoint.wayPointDataList[i], "way" + i, _wayPointContainer.transform);
            }
        }
    }

    /// <summary>
    /// Compares squared horizontal distances. Returns -1 with no container and 0 for an empty one,
    /// so 0 alone does not prove a waypoint exists. The strict comparison keeps the earlier index
    /// on ties: distances 9, 4, 4 give index 1.
    /// </summary>
    public int GetNearesWayPointIndex(Vector3 vPos)
    {
        if (_wayPointContainer == null) return -1;

        int     iReturn                 = 0;
        float   fShortestWaypointDist   = float.MaxValue;
        int     iWaypointCount          = _wayPointContainer.GetCurrentWayPointCount();
        List<GameObject> listWayPointObject = _wayPointContainer.GetWayPointList();

        for (int i = 0 ; i < iWaypointCount ; i++)
        {
            Vector3 checkDir = vPos - listWayPointObject[i].transform.position;
            checkDir.y = 0;
            float fDist  = checkDir.sqrMagnitude;
            
            if (fDist < fShortestWaypointDist)
            {
                fShortestWaypointDist   = fDist;
                iReturn                 = i;
            }
        }

        return iReturn;
    }

	public void Init(Tank _ownerTank)
	{
		_tank = _ownerTank;       
	}

    /// <summary>
    /// Looks the manager up by object name; if it is not found, m_PathFindingManager stays null and
    /// path finding is disabled.
    /// </summary>
    protected override void _Start()
    {
        GameObject objPathFindingManager = GameObject.Find("PathFindingManager");
        if (objPathFindingManager == null) return;

        m_PathFindingManager = objPathFindingManager.GetComponent<PathFindingManager>();
    }

    /// <summary>
    /// A negative iPointIndex keeps _iCurrentWayPointIndex. The tank's moving point is recalculated
    /// for indices of 0 or below. Example: -1 with a current index of 3 selects waypoint 3 and
    /// still recalculates. Returns SetWayPoint's result, so a null container or an out-of-range
    /// index yields false.
    /// </summary>
    public bool SetWayPointContainer(WayPointContainer waycontainer, int iPointIndex = -1)
    {
        int iSetPointIndex = (iPointIndex >= 0) ? iPointIndex : _iCurrentWayPointIndex;

        _wayPointContainer = waycontainer;

        if (_wayPointContainer != null)
        { 
            _IsIgnoreY = _wayPointContainer._bIgnoreY;

            if (iPointIndex <= 0)
            {
                // 0보다 크다는 건 경로 중간에 새로 경로를 Create해서 실행하는 경우
                _tank._tankPhysics.CalcCurrentTankMovingPoint();
            }
        }

        return SetWayPoint(iSetPointIndex);
    }

    /// <summary>
    /// Accepts indices from 0 to count minus 1. On failure, the current index and waypoint
    /// transform keep their previous values.
    /// </summary>
    public bool SetWayPoint(int iPointIndex)
    {
        if (_wayPointContainer == null) return false;

        int iMaxWayPointCount = _wayPointContainer.GetCurrentWayPointCount();

        if (_wayPointContainer == null)
            return false;
        if (iPointIndex < 0 || iPointIndex >= iMaxWayPointCount)
            return false;

        _iCurrentWayPointIndex  = iPointIndex;
        _tranCurrentWayPoint    = _wayPointContainer.GetWayPoint_By_Index(_iCurrentWayPointIndex).transform;

        return true;
    }

    /// <summary>
    /// Does nothing while paused. A null container means continuing the current route, with a
    /// negative index meaning the current waypoint. If the container or index is rejected, the
    /// trace ends instead.
    /// </summary>
    public void StartTrace(WayPointContainer newWayPointContainer, int iPointIndex2, bool bUsePathFinding)
    {
        if (_eState == E_WP_STATE.PAUSE) return;

        WayPointContainer setWayPointContainer  = newWayPointContainer;
        int iSetIndex                           = iPointIndex2;

        if (setWayPointContainer == null)
        {
            setWayPointContainer = _wayPointContainer;
            if (iSetIndex < 0) iSetIndex = _iCurrentWayPointIndex;
        }

        if (SetWayPointContainer(setWayPointContainer, iSetIndex) == false)
        { 
            EndTrace(); 
			return;
        }

        _eState = E_WP_STATE.TRACE_START;

        if (m_PathFindingManager != null && bUsePathFinding == true && m_IsEnabledTraceRoutePathFinding == true)
        {
            // Example: min -1.5 and max 2 give a half width of 2 times the rate, checked as minus
            // to plus that value.
            float fPathFindingCollisionMinMaxX = Mathf.Max(Mathf.Abs(_fPathFindingCollisionMinX), Mathf.Abs(_fPathFindingCollisionMaxX)) * PathFindingManager.SAFE_CONNECTABLE_RADIUS_RATE;
            m_CheckConnectableInfo.start_collision_min_x = -fPathFindingCollisionMinMaxX;            
            m_CheckConnectableInfo.start_collision_max_x = +fPathFindingCollisionMinMaxX;

            bool    bCheckConnectablePathBeginToEnd = true;
            Vector3 v3StartPos                      = transform.position;
            Vector3 v3EndPos                        = _tranCurrentWayPoint.transform.position;
            Vector3 v3CalcDir                       = v3EndPos - v3StartPos;

            m_CheckConnectableInfo.start_pos = v3StartPos;
            m_CheckConnectableInfo.end_pos   = v3EndPos;

            // When the start and end coincide, the checks are skipped and the line counts as
            // connectable.
            if (v3CalcDir.sqrMagnitude > 0.0f)
            {
                m_CheckConnectableInfo.calced_dist      = v3CalcDir.magnitude;
                m_CheckConnectableInfo.calc_ray.direction   = v3CalcDir;
                m_CheckConnectableInfo.SetupRayOrigin();

                if (PathFindingManager.CheckConnectablePoint(m_CheckConnectableInfo) == false)
                {
                    bCheckConnectablePathBeginToEnd = false;
                }
                else
                {
                    // .. 반대로 검사
                    m_CheckConnectableInfo.start_pos        = v3EndPos;
                    m_CheckConnectableInfo.end_pos          = v3StartPos;
                    m_CheckConnectableInfo.calc_ray.direction   = -v3CalcDir;
                    m_CheckConnectableInfo.SetupRayOrigin();

                    if (PathFindingManager.CheckConnectablePoint(m_CheckConnectableInfo) == false)
                    {
                        bCheckConnectablePathBeginToEnd = false;
                    }
                }
            }

            // With a direct line of sight, the tank is back on its route, so the out-of-route flag
            // is cleared.
            if (bCheckConnectablePathBeginToEnd == true)
            {
                m_PathFindingState = E_PATH_FINDING_STATE.NOUSE;
                _IsOutOfRoute = false;
                return; // .. 현재 위치에서 타겟 지점이 바로 보이므로 패스파인딩을 사용하지 않음
            }

            // The request targets the waypoint's actual position, not one flattened to the tank's
            // height.
            StartPathFinding(v3EndPos);
        }
        else
        {
            m_PathFindingState = E_PATH_FINDING_STATE.NOUSE;
        }
    }

    /// <summary>
    /// Resumes the current route at the current index, using path finding only if it is enabled.
    /// </summary>
    public void StartTrace()
    {
        StartTrace(null, -1, m_IsEnabledTraceRoutePathFinding);
    }

    /// <summary>
    /// Restarts from the horizontally nearest waypoint. Unlike GetNearesWayPointIndex, equal
    /// distances replace the earlier pick, so 9, 4, 4 give index 2. An absent or empty route ends
    /// the trace.
    /// </summary>
    public void RestartTraceWayPointShortestRoute()
    {
        if (_wayPointContainer == null)
        {
            EndTrace();
            return;
        }

        int iWaypointCount = _wayPointContainer.GetCurrentWayPointCount();
        if (iWaypointCount <= 0)
        {
            EndTrace();
            return;
        }

        int     iShortestWaypointIndex  = -1;
        Vector3 v3DiffToWaypoint;
        float   fCalcDist               = 0.0f;
        float   fShortestWaypointDist   = 0.0f;

        for (int i = 0 ; i < iWaypointCount ; i++)
        {
            v3DiffToWaypoint    = _wayPointContainer.GetWayPoint_By_Index(i).transform.position - transform.position;
            v3DiffToWaypoint.y  = 0.0f;
            fCalcDist           = v3DiffToWaypoint.sqrMagnitude;

            if (iShortestWaypointIndex >= 0 && fShortestWaypointDist < fCalcDist) continue;

            fShortestWaypointDist   = fCalcDist;
            iShortestWaypointIndex  = i;
        }

        // .. 이탈상태 일 때만 패스파인딩 사용
        StartTrace(_wayPointContainer, iShortestWaypointIndex, _IsOutOfRoute && m_IsEnabledTraceRoutePathFinding ? true : false);
    }
    
    /// <summary>
    /// Unpausing sets NONE rather than the state before the pause. Because StartTrace ignores calls
    /// while paused, unpause first and then restart the trace.
    /// </summary>
    public void PauseTrace(bool bPause)
    {
        if (bPause == true)
        {
            _eState = E_WP_STATE.PAUSE;
        }
        else
        {
            _eState = E_WP_STATE.NONE;
        }
    }

    /// <summary>
    /// StopTrace returns to NONE and keeps _IsOutOfRoute, whereas EndTrace marks END and clears it.
    /// Neither cancels a request already sent: its flag is cleared later by UpdatePathFindingState
    /// in the NOUSE branch.
    /// </summary>
    public void StopTrace()
    {
        _eState     = E_WP_STATE.NONE;
        m_PathFindingState = E_PATH_FINDING_STATE.NOUSE;
    }

    public void EndTrace()
    {
        _IsOutOfRoute	= false;
        _eState			= E_WP_STATE.END;
        m_PathFindingState = E_PATH_FINDING_STATE.NOUSE;
    }

    /// <summary>
    /// Goal positions come from the target transform. A path request toward it is sent at once if a
    /// manager exists.
    /// </summary>
    public void StartChaseTarget(Transform trTarget)
    {
        _tranTargetTransform    = trTarget;
        _IsOutOfRoute           = true;             // 이 비헤이비어에 진입했다는 건 추적 대상을 발견했다는 뜻이므로 이탈상태로 공격 할 예정
        _eState                 = E_WP_STATE.CHASE_TARGET;
       
        StartPathFinding();
    }

    /// <summary>
    /// No path finding is used here: GetCurrentGoalDir points straight away from the target.
    /// </summary>
    public void StartGetAwayFromTarget(Transform i_Target)
    {
        _tranTargetTransform = i_Target;
        _IsOutOfRoute        = true;
        _eState              = E_WP_STATE.GET_AWAY_FROM_TARGET;
        m_PathFindingState   = E_PATH_FINDING_STATE.NOUSE;
    }

    /// <summary>
    /// A found path point wins over every state and takes the tank's own height. Otherwise TRACE
    /// and CHASE_TARGET use their goal, and any other state returns the tank's own position, giving
    /// a zero goal vector.
    /// </summary>
    public Vector3 GetCurrentWayPointPosition()
    {
        Vector3 v3WayPointPos = Vector3.zero;

        // .. 진형 이탈 후에는 장애물들이 있을 수 있으니 조회해둔 진형 좌표로 가기보다는 Pathfinding Manager에서 검색한 Path의 Point들로 이동
        if (m_PathFindingState == E_PATH_FINDING_STATE.TRACE_FOUND_PATH && m_CurrentFoundPathPoint != null)
        {
            return new Vector3(m_CurrentFoundPathPoint.pos.x, transform.position.y, m_CurrentFoundPathPoint.pos.z);
        }

        switch (_eState)
        {
            case E_WP_STATE.TRACE:
                {
                    if (_tranCurrentWayPoint != null)
                    {
                        if (_IsIgnoreY == true)
                            v3WayPointPos = new Vector3(_tranCurrentWayPoint.transform.position.x, transform.position.y, _tranCurrentWayPoint.transform.position.z);
                        else
                            v3WayPointPos = _tranCurrentWayPoint.transform.position;
                    }
                    else
                    {
                        v3WayPointPos = transform.position;
                    }
                }
                break;
            case E_WP_STATE.CHASE_TARGET:
                {
                    if (_tranTargetTransform != null)
                    {
                        v3WayPointPos = _tranTargetTransform.transform.position;
                    }
                    else
                    {
                        v3WayPointPos = transform.position;
                    }
                }
                break;
            default:
                {
                    v3WayPointPos = transform.position;
                }
                break;
        }

        return v3WayPointPos;
    }

    /// <summary>
    /// The result is not normalized, so its length is the distance to the goal. In
    /// GET_AWAY_FROM_TARGET it runs from the target to the tank, and it is zero when the target is
    /// null or the state has no goal.
    /// </summary>
    public Vector3 GetCurrentGoalDir()
    {
        Vector3 v3Dir = Vector3.zero;

        // .. 현재 Pathfinding Manager를 통한 Pathfinding의 결과 경로를 이동중인 상황이면
        if (m_PathFindingState == E_PATH_FINDING_STATE.TRACE_FOUND_PATH && m_CurrentFoundPathPoint != null)
        {
            v3Dir = GetCurrentWayPointPosition() - transform.position;
            return v3Dir;
        }

        switch (_eState)
        {
            case E_WP_STATE.TRACE:
            case E_WP_STATE.CHASE_TARGET:
                v3Dir = GetCurrentWayPointPosition() - transform.position;
                break;

            case E_WP_STATE.GET_AWAY_FROM_TARGET:
                if (_tranTargetTransform != null)
                {
                    v3Dir = transform.position - _tranTargetTransform.transform.position;
                }
                break;
            default:
                break;
        }

        return v3Dir;
    }

    /// <summary>
    /// Picks the goal as GetCurrentWayPointPosition does, but ignores any found path, then requests
    /// a path to it.
    /// </summary>
    public void StartPathFinding()
    {
        Vector3 v3TargetPos = Vector3.zero;

        switch (_eState)
        {
            case E_WP_STATE.TRACE:
                if (_tranCurrentWayPoint != null)
                {
                    if (_IsIgnoreY == true)
                        v3TargetPos = new Vector3(_tranCurrentWayPoint.transform.position.x, transform.position.y, _tranCurrentWayPoint.transform.position.z);
                    else
                        v3TargetPos = _tranCurrentWayPoint.transform.position;
                }
                else
                {
                    v3TargetPos = transform.position;
                }
                break;
            case E_WP_STATE.CHASE_TARGET:
                if (_tranTargetTransform != null)
                {
                    v3TargetPos = _tranTargetTransform.transform.position;
                }
                else
                {
                    v3TargetPos = transform.position;
                }
                break;
            default:
                v3TargetPos = transform.position;
                break;
        }

        StartPathFinding(v3TargetPos);
    }

    /// <summary>
    /// WAIT_FOUND_PATH is set only from NOUSE, so an active TRACE_FOUND_PATH stays in use while a
    /// new request runs. Start and end are moved to the ground hit on the background layer when
    /// AppUtil.GetGroundPosition finds one; otherwise the raw positions are used.
    /// </summary>
    public void StartPathFinding(Vector3 v3TargetPos)
    {
        if (m_PathFindingManager == null) return;

        if (m_PathFindingState == E_PATH_FINDING_STATE.NOUSE)
        { 
            m_PathFindingState = E_PATH_FINDING_STATE.WAIT_FOUND_PATH; 
        }

        if (m_IsPathFindingRequested == true) return;

        Vector3 v3GroundPoint;
        
        if (AppUtil.GetGroundPosition(transform.position, out v3GroundPoint, (1 << Defines.Define.LAYER_BG)) == true)
        {
            m_PathFindingRequest.start_pos = v3GroundPoint;
        }
        else
        {
            m_PathFindingRequest.start_pos = transform.position;
        }

        if (AppUtil.GetGroundPosition(v3TargetPos, out v3GroundPoint, (1 << Defines.Define.LAYER_BG)) == true)
        {
            m_PathFindingRequest.end_pos = v3GroundPoint;
        }
        else
        {
            m_PathFindingRequest.end_pos = v3TargetPos;
        }

        m_PathFindingRequest.collision_min_x = _fPathFindingCollisionMinX;
        m_PathFindingRequest.collision_max_x = _fPathFindingCollisionMaxX;

        m_PathFindingManager.RequestPathFinding(m_PathFindingRequest);
        m_IsPathFindingRequested = true;
    }

    /// <summary>
    /// In NOUSE this only clears the flag of a finished request. Otherwise it waits for completion:
    /// an aborted or empty result leaves the state unchanged, and a one-point result means
    /// COMPLETE_FOUND_PATH. A longer result is copied without its last point, so 4 result points
    /// give 3 path points, and tracing starts at index 0.
    /// </summary>
    public void UpdatePathFindingState()
    {
        if (m_PathFindingState == E_PATH_FINDING_STATE.NOUSE)
        {
            if (m_IsPathFindingRequested == true && m_PathFindingRequest.state == PathFindingManager.eRequestState.eREQUEST_STATE_PROCESS_COMPLETED)
            {
                m_IsPathFindingRequested = false;
            }
        }
        else
        {
            if (m_IsPathFindingRequested == true)
            {
                if (m_PathFindingRequest.state != PathFindingManager.eRequestState.eREQUEST_STATE_PROCESS_COMPLETED) return;

                if (m_PathFindingRequest.is_abort == false)
                {
                    if (m_PathFindingRequest.result_path.Count > 0)
                    {
                        if (m_PathFindingRequest.result_path.Count <= 1)
                        {
                            // .. 도착점에 가장 가까운 경로가 자기 자신이 된 경우
                            m_PathFindingState = E_PATH_FINDING_STATE.COMPLETE_FOUND_PATH;
                        }
                        else
                        { 
                            m_FoundPath.Clear();
                            for (int i = 0 ; i < m_PathFindingRequest.result_path.Count - 1 ; i++)
                            {
                                m_FoundPath.Add(m_PathFindingRequest.result_path[i]);
                            }

                            m_PathFindingState = E_PATH_FINDING_STATE.TRACE_FOUND_PATH;
                            StartTraceFoundPathPoint(0);
                        }
                    }
                }

                m_IsPathFindingRequested = false;
            }

            // Runs once no request is pending. In TRACE it restarts toward the nearest waypoint;
            // in other states it sends a new request right away, so each completed result is
            // followed by another.
            if (_eState == E_WP_STATE.TRACE)
            {
                RestartTraceWayPointShortestRoute();
            }
            else
            {
                StartPathFinding();
            }
        } 
    }

    /// <summary>
    /// Does no bounds check. It is called only after at least one point has been copied, with index
    /// 0.
    /// </summary>
    void StartTraceFoundPathPoint(int iIndex)
    {
        m_CurrentFoundPathIndex = iIndex;
        m_CurrentFoundPathPoint = m_FoundPath[m_CurrentFoundPathIndex];

        m_PathFindingState = E_PATH_FINDING_STATE.TRACE_FOUND_PATH;
    }

    public bool IsTracingFoundPath()
    {
        if (m_PathFindingState == E_PATH_FINDING_STATE.TRACE_FOUND_PATH) return true;

        return false;
    }

    /// <summary>
    /// The parameterless StartTrace and RestartTraceWayPointShortestRoute read this flag to decide
    /// whether path finding is used.
    /// </summary>
    public bool IsEnabledTraceRoutePathFinding
    {
        get { return m_IsEnabledTraceRoutePathFinding; }
        set { m_IsEnabledTraceRoutePathFinding = value; }
    }
}
