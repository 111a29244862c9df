/*
 * Finds routes over a directed graph of WayPointLink nodes for queued requests, and splits the
 * work between the main thread and a worker thread. The graph is built once at start. Each request
 * then gets temporary start and end nodes, linked to nearby waypoints by raycast clearance checks
 * that a coroutine runs one request per frame. When every request in the batch is prepared, a flag
 * hands the batch to the worker thread, which searches backward from the end node and writes each
 * route into its request. _Update waits for the flag to clear and then marks the whole batch
 * completed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Defines;

public class PathFindingManager : BaseMonoBehaviour
{
    /////////////////////////////////////////////////////////////////
    // Variable
    /////////////////////////////////////////////////////////////////
    public float m_WayPointAutoLinkRange = 120.0f;
    private float m_WayPointAutoLinkRangeSqr;
    /// <summary>
    /// Waypoints that form the graph; each LinkPoint entry of each one becomes a directed edge from
    /// it to that target.
    /// </summary>
    public List<WayPointLink> m_WayPointLinkList = new List<WayPointLink>();

    /// <summary>
    /// Holds every listed waypoint's node, with m_StartPoint and m_EndPoint appended last; setup
    /// and search reset costs over this list.
    /// </summary>
    private List<PointInfo> m_PointList = new List<PointInfo>();
    /// <summary>
    /// All requests share the start and end nodes. BeforeExecutePathFinding rewrites their
    /// positions and edges for each request, so requests are searched one after another.
    /// </summary>
    private PointInfo m_StartPoint = new PointInfo();
    private PointInfo m_EndPoint = new PointInfo();
    
    /// <summary>
    /// Requests queued by RequestPathFinding; StartPathFinding moves all of them at once into the
    /// processing list as one batch.
    /// </summary>
    private List<PathFindingRequest> m_WaitingRequestList = new List<PathFindingRequest>();
    /// <summary>
    /// The batch that SetupRequest prepares and the worker thread then searches; it is not changed
    /// while m_IsThreadProcessing is true.
    /// </summary>
    private List<PathFindingRequest> m_ProcessingRequestList = new List<PathFindingRequest>();

    /// <summary>
    /// Scratch data reused by every clearance check in SetupRequestPointConnectList, so each field
    /// is set again before each check.
    /// </summary>
    private CheckConnectableInfo m_CalcCheckConnectableInfo = new CheckConnectableInfo();

    /// <summary>
    /// Batch cycle: NONE, then SETUP_PROCESSING while the coroutine prepares requests, then
    /// PATH_FINDING_PROCESSING while the thread runs, then back to NONE in _Update.
    /// </summary>
    public enum eProcessState
    {
        ePROCESS_STATE_NONE,
        ePROCESS_STATE_SETUP_PROCESSING,
        ePROCESS_STATE_PATH_FINDING_PROCESSING
    }
    private eProcessState m_ProcessState;

    /// <summary>
    /// A request whose end cannot be reached still ends in PROCESS_COMPLETED, with an empty
    /// result_path.
    /// </summary>
    public enum eRequestState
    {
        eREQUEST_STATE_NONE,
        eREQUEST_STATE_WAIT_START_PROCESS,
        eREQUEST_STATE_PROCESSING,
        eREQUEST_STATE_PROCESS_COMPLETED
    }

    /// <summary>
    /// Hand-off flag: SetupRequest sets it true on the main thread, and ThreadWork sets it false
    /// when the whole batch has been searched.
    /// </summary>
    private bool m_IsThreadProcessing;
    /// <summary>
    /// Set by AbortThread; ThreadWork and each per-request step check it and return early.
    /// </summary>
    private bool m_IsThreadCancelled;
    private Thread m_Thread;

    /// <summary>
    /// Height added to each ray origin in SetupRayOrigin, so clearance rays run parallel to the
    /// line between the two positions, lifted by this amount.
    /// </summary>
    private static readonly float IGNORE_HEIGHT = 20.0f;
    /// <summary>
    /// Multiplies the request's widest collision offset to give the width of the wider check;
    /// offsets -2 and 1.5 give a widest of 2 and a width of 6.
    /// </summary>
    public static readonly float SAFE_CONNECTABLE_RADIUS_RATE = 3.0f;
    /// <summary>
    /// Inputs for CheckConnectablePoint: two ray origins beside start_pos, the ray direction, and
    /// calced_dist as the ray length.
    /// </summary>
    public class CheckConnectableInfo
    {
        public Vector3 start_pos = Vector3.zero;
        public Vector3 end_pos = Vector3.zero;
        
        public enum ePlace
        {
            RIGHT = 0,
            LEFT,
            MAX
        };
        public Vector3[] calc_ray_origin = new Vector3[(int)ePlace.MAX];
        public float start_collision_min_x = 0.0f;
        public float start_collision_max_x = 0.0f;
        public float calced_dist = 0.0f;

        public Ray calc_ray = new Ray();
        
        public CheckConnectableInfo()
        {

        }

        /// <summary>
        /// Moves start_pos along the ray's own right axis by start_collision_max_x for the right
        /// origin and by start_collision_min_x for the left one, then raises both by IGNORE_HEIGHT.
        /// With direction +z and offsets -2 and 2, the origins are start_pos + (2, 20, 0) and
        /// start_pos + (-2, 20, 0). calc_ray.direction must be set first and must not be zero;
        /// callers only call this when the distance is above zero.
        /// </summary>
        public void SetupRayOrigin()
        {
            Quaternion rotate = Quaternion.LookRotation(calc_ray.direction);
            for (int place = (int)ePlace.RIGHT; place < (int)ePlace.MAX; ++place)
            {
                calc_ray_origin[place] = start_pos;

	            switch(place)
	            {
	            case (int)ePlace.RIGHT:
		            Vector3 trans_right = rotate * Vector3.right * start_collision_max_x;
                    calc_ray_origin[place] += trans_right;
		            break;
	            case (int)ePlace.LEFT:
		            Vector3 trans_left = rotate * Vector3.right * start_collision_min_x;
                    calc_ray_origin[place] += trans_left;
		            break;
	            default:
		            break;
	            }

                calc_ray_origin[place].y += IGNORE_HEIGHT;
            }
        }
    }

    /// <summary>
    /// A point on a result path. For waypoints, radius is ReachRadius; for the start and end nodes
    /// it is the request's widest collision offset.
    /// </summary>
    public class PathPoint
    {
        public Vector3 pos;
        public float radius;

        public PathPoint()
        {

        }
    }

    /// <summary>
    /// The caller fills start_pos, end_pos and the collision offsets, passes the request to
    /// RequestPathFinding, and reads result_path once state is PROCESS_COMPLETED.
    /// </summary>
    public class PathFindingRequest
    {
        public eRequestState state;
        public bool is_abort;

        public Vector3 start_pos = Vector3.zero;
        public Vector3 end_pos = Vector3.zero;

        /// <summary>
        /// Sideways extents of the mover from the path centre along the ray's right axis; a
        /// negative min_x places the left ray to the left.
        /// </summary>
        public float collision_min_x;
        public float collision_max_x;

        /// <summary>
        /// Filled by SetupRequestPointConnectList. The start list holds waypoints the start can
        /// reach; the end list holds waypoints, and possibly m_StartPoint, that can reach the end.
        /// Each entry carries its cost.
        /// </summary>
        public List<PointConnectInfo> start_connect_list = new List<PointConnectInfo>();
        public List<PointConnectInfo> end_connect_list = new List<PointConnectInfo>();

        public List<PathPoint> result_path = new List<PathPoint>();
        /// <summary>
        /// Becomes m_EndPoint.path_point during the search, so it is the last element of a found
        /// result_path.
        /// </summary>
        public PathPoint end_path_point = new PathPoint();

        public PathFindingRequest()
        {

        }
    }

    /// <summary>
    /// Graph node. connect_list holds incoming edges from the nodes that can step to this one;
    /// finding_cost is the best known cost from here to the end, and to_goal is the next node on
    /// that route.
    /// </summary>
    public class PointInfo
    {
        public WayPointLink way_point_link;
        public PathPoint path_point = new PathPoint();  // Calc Only
        public float connect_radius;
        
        public List<PointConnectInfo> connect_list = new List<PointConnectInfo>();
        public float finding_cost = Mathf.Infinity;
        public PointInfo to_goal;   // Calc Only

        public PointInfo()
        {

        }
    }


    /// <summary>
    /// One directed edge from connect_from_point to the node whose connect_list holds it, with its
    /// cost.
    /// </summary>
    public class PointConnectInfo
    {
        public PointInfo connect_from_point;
        public float cost;

        public PointConnectInfo()
        {

        }
    }
    /////////////////////////////////////////////////////////////////
    // Function
    /////////////////////////////////////////////////////////////////
    void Awake()
    {
        // With both links null, the first UpdateWayPointLinkList call creates helper objects for
        // them.
        m_StartPoint.way_point_link = null;
        m_EndPoint.way_point_link = null;
    }

    protected override void _Start()
    {
        m_IsThreadProcessing = false;
        m_IsThreadCancelled = false;
        // The thread starts before the graph is built, but it idles, spinning on Sleep(0), until
        // SetupRequest sets m_IsThreadProcessing.
        m_Thread = new Thread(ThreadWork);
        m_Thread.Start();

        // Squared once so range checks can compare sqrMagnitude; a range of 120 gives 14400.
        m_WayPointAutoLinkRangeSqr = m_WayPointAutoLinkRange * m_WayPointAutoLinkRange;
        UpdateWayPointLinkList();
    }

    protected override void _Update()
    {
        switch (m_ProcessState)
        {
        case eProcessState.ePROCESS_STATE_NONE:
            {
                if (m_WaitingRequestList.Count > 0)
                {
                    StartPathFinding();
                }
            }
            break;

        // Nothing to do here; the SetupRequest coroutine moves the state on when it finishes.
        case eProcessState.ePROCESS_STATE_SETUP_PROCESSING:
            {

            }
            break;

        case eProcessState.ePROCESS_STATE_PATH_FINDING_PROCESSING:
            {
                // Waits until the worker thread clears the flag before touching the batch.
                if (m_IsThreadProcessing)
                {
                    break;
                }

                foreach (PathFindingRequest n_Request in m_ProcessingRequestList)
                {
                    if (n_Request == null)
                    {
                        continue;
                    }

                    // Completion is set here on the main thread, only after the thread has
                    // finished the whole batch.
                    n_Request.state = eRequestState.eREQUEST_STATE_PROCESS_COMPLETED;
                }

                m_ProcessState = eProcessState.ePROCESS_STATE_NONE;
            } 
            break;
        }
    }

    protected override void _OnDestroy()
    {
        StopAllCoroutines();
        AbortThread();
    }

    void OnApplicationQuit()
    {
        StopAllCoroutines();
        AbortThread();
    }

    /// <summary>
    /// Sets the cancel flag and blocks until ThreadWork leaves its loop. A second call, from
    /// OnDestroy or OnApplicationQuit, finds the thread no longer alive and does nothing.
    /// </summary>
    private void AbortThread()
    {
        if (m_Thread != null && m_Thread.IsAlive)
        {
            m_IsThreadCancelled = true;

            m_Thread.Join();
        }
    }

    /// <summary>
    /// Builds the graph from m_WayPointLinkList. The dictionary keeps one PointInfo per waypoint,
    /// so a waypoint named by several links shares one node. For each link A to B, an edge entry
    /// with cost equal to the distance from A to B goes into B's connect_list and points back to A.
    /// </summary>
    private void UpdateWayPointLinkList()
    {
        // Setup
        m_PointList.Clear();

        Dictionary<WayPointLink, PointInfo> each_wp_to_pi_list = new Dictionary<WayPointLink, PointInfo>();
        foreach (WayPointLink n_WayPointLink in m_WayPointLinkList)
        {
            if (n_WayPointLink == null)
            {
                continue;
            }

            if (n_WayPointLink == m_StartPoint.way_point_link)
            {
                continue;
            }

            if (n_WayPointLink == m_EndPoint.way_point_link)
            {
                continue;
            }

            PointInfo n_FromPoint = null;
            if (each_wp_to_pi_list.ContainsKey(n_WayPointLink))
            {
                n_FromPoint = each_wp_to_pi_list[n_WayPointLink];

            }
            else
            {
                n_FromPoint = new PointInfo();
                n_FromPoint.way_point_link = n_WayPointLink;
                // Positions and radii are copied now, so moving a waypoint later does not move its
                // node.
                n_FromPoint.path_point.pos = n_WayPointLink.transform.position;
                n_FromPoint.path_point.radius = n_WayPointLink.ReachRadius;
                n_FromPoint.connect_radius = n_WayPointLink.ConnectRadius;

                each_wp_to_pi_list.Add(n_WayPointLink, n_FromPoint);
            }

            foreach (WayPointLink n_ToWayPointLink in n_WayPointLink.LinkPoint)
            {
                if (n_ToWayPointLink == null)
                {
                    continue;
                }

                PointInfo n_ToPoint = null;
                if (each_wp_to_pi_list.ContainsKey(n_ToWayPointLink))
                {
                    n_ToPoint = each_wp_to_pi_list[n_ToWayPointLink];

                }
                else
                {
                    n_ToPoint = new PointInfo();
                    n_ToPoint.way_point_link = n_ToWayPointLink;
                    n_ToPoint.path_point.pos = n_ToWayPointLink.transform.position;
                    n_ToPoint.path_point.radius = n_ToWayPointLink.ReachRadius;
                    n_ToPoint.connect_radius = n_ToWayPointLink.ConnectRadius;

                    each_wp_to_pi_list.Add(n_ToWayPointLink, n_ToPoint);
                }

                // 연결된 Waypoint로 연결
                PointConnectInfo point_to = new PointConnectInfo();
                point_to.connect_from_point = n_FromPoint;
                // Cost is the straight-line distance; points at (0,0,0) and (30,0,40) give 50.
                point_to.cost = (n_FromPoint.path_point.pos - n_ToPoint.path_point.pos).magnitude;
                // Stored on the target, so the search, which walks backward from the end, can
                // follow the edge.
                n_ToPoint.connect_list.Add(point_to);
            }

            m_PointList.Add(n_FromPoint);
        }

        // Start and end join the list with no edges. Per-request edges are added in
        // BeforeExecutePathFinding and removed in AfterExecutePathFinding.
        m_PointList.Add(m_StartPoint);
        m_PointList.Add(m_EndPoint);

        if (m_StartPoint.way_point_link == null)
        {
            // Helper WayPointLink objects under this manager give the start and end nodes a
            // non-null link.
            GameObject n_WaypointObj = new GameObject("PathFindingStartWayPointLink");
            n_WaypointObj.transform.parent = this.transform;
            m_StartPoint.way_point_link = n_WaypointObj.AddComponent<WayPointLink>();
            n_WaypointObj.transform.localPosition = Vector3.zero;
            n_WaypointObj.transform.localRotation = Quaternion.identity;
            n_WaypointObj.transform.localScale = Vector3.one;
        }
        
        if (m_EndPoint.way_point_link == null)
        {
            GameObject n_WaypointObj = new GameObject("PathFindingEndWayPointLink");
            n_WaypointObj.transform.parent = this.transform;
            m_EndPoint.way_point_link = n_WaypointObj.AddComponent<WayPointLink>();
            n_WaypointObj.transform.localPosition = Vector3.zero;
            n_WaypointObj.transform.localRotation = Quaternion.identity;
            n_WaypointObj.transform.localScale = Vector3.one;
        }
    }

    // Request List 셋팅
    private IEnumerator SetupRequest()
    {
        // Prepares one request per frame. The yield comes before each setup, so the raycasts for a
        // batch are spread over frames and run on the main thread.
        foreach (PathFindingRequest n_Request in m_ProcessingRequestList)
        {
            if (n_Request == null)
            {
                continue;
            }

            yield return null;

            SetupRequestPointConnectList(n_Request);
        }

        // The batch goes to the worker thread only after every request is set up.
        m_ProcessState = eProcessState.ePROCESS_STATE_PATH_FINDING_PROCESSING;
        m_IsThreadProcessing = true;
    }

    // PathFinder 쓰레드 작업
    private void ThreadWork()
    {
        // Spins with Sleep(0) between checks; the graph search runs only here, off the main
        // thread.
        while (!m_IsThreadCancelled)
        {
            Thread.Sleep(0);

            if (m_IsThreadProcessing)
            {
                foreach (PathFindingRequest n_Request in m_ProcessingRequestList)
                {
                    if (m_IsThreadCancelled)
                    {
                        break;
                    }

                    if (n_Request == null)
                    {
                        continue;
                    }

                    // Order matters. Before adds the temporary start and end edges, Execute
                    // searches, and After removes those edges before the next request reuses the
                    // shared nodes.
                    BeforeExecutePathFinding(n_Request);
                    ExecutePathFinding(n_Request);
                    AfterExecutePathFinding(n_Request);
                }

                // Cleared once per batch, after the last request, and _Update waits for exactly
                // this.
                m_IsThreadProcessing = false;
            }
        }
    }

    // 사용자 패스 요청
    public void RequestPathFinding(PathFindingRequest io_Request)
    {
        if (io_Request == null)
        {
            return;
        }

        // Only the waiting list is checked, so a request already in the current batch can be
        // queued again for the next one.
        if (m_WaitingRequestList.Contains(io_Request))
        {
            return;
        }

        io_Request.state = eRequestState.eREQUEST_STATE_WAIT_START_PROCESS;
        m_WaitingRequestList.Add(io_Request);
    }

    // 새로운 PathFinding 시작.
    private void StartPathFinding()
    {
        if (m_ProcessState != eProcessState.ePROCESS_STATE_NONE)
        {
            return;
        }

        if (m_IsThreadProcessing)
        {
            return;
        }

        if (m_IsThreadCancelled)
        {
            return;
        }
        // 계산 시작
        // Processing List 셋팅
        m_ProcessingRequestList.Clear();

        // Every waiting request joins this batch; null entries are dropped here.
        foreach (PathFindingRequest n_Request in m_WaitingRequestList)
        {
            if (n_Request == null)
            {
                continue;
            }

            n_Request.state = eRequestState.eREQUEST_STATE_PROCESSING;
            n_Request.result_path.Clear();
            m_ProcessingRequestList.Add(n_Request);
        }

        m_WaitingRequestList.Clear();

        // If every entry was null, the state stays NONE and nothing starts.
        if (m_ProcessingRequestList.Count <= 0)
        {
            return;
        }

        // PathFinding 전 준비 작업 코루틴 시작
        m_ProcessState = eProcessState.ePROCESS_STATE_SETUP_PROCESSING;
        // The state is set before the coroutine starts, so _Update will not start another batch in
        // the meantime.
        StartCoroutine(SetupRequest());
    }
    
    // PathFinder용 Waypoint 셋팅
    private void SetupRequestPointConnectList(PathFindingRequest io_Request)
    {
        if (io_Request == null)
        {
            return;
        }

        if (m_IsThreadCancelled)
        {
            return;
        }
        // Both lists are rebuilt from scratch each time a request is set up.
        io_Request.start_connect_list.Clear();
        io_Request.end_connect_list.Clear();

        m_CalcCheckConnectableInfo.start_collision_min_x = io_Request.collision_min_x;
        m_CalcCheckConnectableInfo.start_collision_max_x = io_Request.collision_max_x;

        // The mover's widest side, times SAFE_CONNECTABLE_RADIUS_RATE, is the minimum width of the
        // second, wider check; offsets -2 and 1.5 give 2 and then 6.
        float n_CollisionMaxDist = Mathf.Max(Mathf.Abs(io_Request.collision_min_x), Mathf.Abs(io_Request.collision_max_x));
        float n_StartSafeConnectableRadius = n_CollisionMaxDist * SAFE_CONNECTABLE_RADIUS_RATE;
        float n_EndSafeConnectableRadius = n_CollisionMaxDist * SAFE_CONNECTABLE_RADIUS_RATE;

        bool is_connectable = false;
        Vector3 n_DiffPos = Vector3.zero;
        float n_calced_dist = 0.0f;

        foreach (PointInfo n_PointInfo in m_PointList)
        {
            if (m_IsThreadCancelled)
            {
                return;
            }

            // The reset comes before the start and end skip, so those two nodes are reset too.
            n_PointInfo.finding_cost = float.PositiveInfinity;
            n_PointInfo.to_goal = null;
            
            if (n_PointInfo == m_StartPoint)
            {
                continue;
            }

            if (n_PointInfo == m_EndPoint)
            {
                continue;
            }

            // Start Point
            m_CalcCheckConnectableInfo.start_pos = io_Request.start_pos;
            m_CalcCheckConnectableInfo.end_pos = n_PointInfo.path_point.pos;

            n_DiffPos = n_PointInfo.path_point.pos - m_CalcCheckConnectableInfo.start_pos;

            // Only waypoints within range of the start are candidates; a waypoint 100 units away
            // with range 120 passes, since 10000 <= 14400.
            if (n_DiffPos.sqrMagnitude <= m_WayPointAutoLinkRangeSqr)
            {
                is_connectable = true;
                n_calced_dist = n_DiffPos.magnitude;

                // At zero distance the waypoint is linked with cost 0 and no raycast, because a
                // zero direction cannot be checked.
                if (n_calced_dist > 0.0f)
                {
                    m_CalcCheckConnectableInfo.start_collision_min_x = io_Request.collision_min_x;
                    m_CalcCheckConnectableInfo.start_collision_max_x = io_Request.collision_max_x;

                    m_CalcCheckConnectableInfo.calced_dist = n_calced_dist;

                    m_CalcCheckConnectableInfo.calc_ray.direction = n_DiffPos;
                    m_CalcCheckConnectableInfo.SetupRayOrigin();
                    // The first check casts rays of the request's own width from the start toward
                    // the waypoint; a hit on the background layer rejects the link.
                    if (CheckConnectablePoint(m_CalcCheckConnectableInfo))
                    {
                        // The second check runs back from the waypoint toward the start, using the
                        // larger of the waypoint's connect_radius and the safe radius.
                        float n_FromMinimumConnbectableWidth = Mathf.Max(n_PointInfo.connect_radius, n_StartSafeConnectableRadius);

                        m_CalcCheckConnectableInfo.start_pos = n_PointInfo.path_point.pos;
                        m_CalcCheckConnectableInfo.start_collision_min_x = -n_FromMinimumConnbectableWidth;
                        m_CalcCheckConnectableInfo.start_collision_max_x = n_FromMinimumConnbectableWidth;

                        m_CalcCheckConnectableInfo.calc_ray.direction = -n_DiffPos;

                        m_CalcCheckConnectableInfo.SetupRayOrigin();
                        if (!CheckConnectablePoint(m_CalcCheckConnectableInfo))
                        {
                            // A blocked wider check keeps the link but makes it five times as
                            // costly: 40 units become 200, so routes with open space are
                            // preferred.
                            n_calced_dist *= 5;
                        }
                    }
                    else
                    {
                        is_connectable = false;
                    }
                }

                if (is_connectable)
                {
                    PointConnectInfo n_StartPointConnectInfo = new PointConnectInfo();
                    n_StartPointConnectInfo.connect_from_point = n_PointInfo;
                    n_StartPointConnectInfo.cost = n_calced_dist;

                    // The entry names the waypoint; BeforeExecutePathFinding turns it into an edge
                    // from the start node.
                    io_Request.start_connect_list.Add(n_StartPointConnectInfo);
                }
            }

            
            if (m_IsThreadCancelled)
            {
                return;
            }

            // End Point
            m_CalcCheckConnectableInfo.start_pos = n_PointInfo.path_point.pos;
            m_CalcCheckConnectableInfo.end_pos = io_Request.end_pos;

            n_DiffPos = io_Request.end_pos - n_PointInfo.path_point.pos;

            if (n_DiffPos.sqrMagnitude <= m_WayPointAutoLinkRangeSqr)
            {
                is_connectable = true;
                n_calced_dist = n_DiffPos.magnitude;

                if (n_calced_dist > 0.0f)
                {
                    m_CalcCheckConnectableInfo.start_collision_min_x = io_Request.collision_min_x;
                    m_CalcCheckConnectableInfo.start_collision_max_x = io_Request.collision_max_x;

                    m_CalcCheckConnectableInfo.calced_dist = n_calced_dist;

                    m_CalcCheckConnectableInfo.calc_ray.direction = n_DiffPos;

                    m_CalcCheckConnectableInfo.SetupRayOrigin();
                    // End links use the same two checks, but both run from the waypoint toward the
                    // end.
                    if (CheckConnectablePoint(m_CalcCheckConnectableInfo))
                    {
                        float n_ToMinimumConnbectableWidth = Mathf.Max(n_PointInfo.connect_radius, n_EndSafeConnectableRadius);
                        m_CalcCheckConnectableInfo.start_collision_min_x = -n_ToMinimumConnbectableWidth;
                        m_CalcCheckConnectableInfo.start_collision_max_x = n_ToMinimumConnbectableWidth;

                        // This second test rebuilds the ray origins for the wider width.
                        m_CalcCheckConnectableInfo.SetupRayOrigin();
                        if (!CheckConnectablePoint(m_CalcCheckConnectableInfo))
                        {
                            n_calced_dist *= 5;
                        }
                    }
                    else
                    {
                        is_connectable = false;
                    }
                }

                if (is_connectable)
                {
                    PointConnectInfo n_EndPointConnectInfo = new PointConnectInfo();
                    n_EndPointConnectInfo.connect_from_point = n_PointInfo;
                    n_EndPointConnectInfo.cost = n_calced_dist;

                    // connect_from_point is the waypoint, so this entry is an edge from the
                    // waypoint to the end.
                    io_Request.end_connect_list.Add(n_EndPointConnectInfo);
                }
            }
        }

        if (m_IsThreadCancelled)
        {
            return;
        }

        // Start ~ End

        m_CalcCheckConnectableInfo.start_pos = io_Request.start_pos;
        m_CalcCheckConnectableInfo.end_pos = io_Request.end_pos;

        n_DiffPos = io_Request.end_pos - m_CalcCheckConnectableInfo.start_pos;

        // The direct link from start to end is checked like the others, but its wider check must
        // pass in both directions or the cost is multiplied by five.
        if (n_DiffPos.sqrMagnitude <= m_WayPointAutoLinkRangeSqr)
        {
            is_connectable = true;
            n_calced_dist = n_DiffPos.magnitude;

            if (n_calced_dist > 0.0f)
            {
                m_CalcCheckConnectableInfo.start_collision_min_x = io_Request.collision_min_x;
                m_CalcCheckConnectableInfo.start_collision_max_x = io_Request.collision_max_x;

                m_CalcCheckConnectableInfo.calced_dist = n_calced_dist;

                m_CalcCheckConnectableInfo.calc_ray.direction = n_DiffPos;
                m_CalcCheckConnectableInfo.SetupRayOrigin();
                if (CheckConnectablePoint(m_CalcCheckConnectableInfo))
                {
                    // Both safe radii are equal here, so the width is that one value.
                    float n_SafeConnbectableWidth = Mathf.Max(n_StartSafeConnectableRadius, n_EndSafeConnectableRadius);

                    m_CalcCheckConnectableInfo.start_collision_min_x = -n_SafeConnbectableWidth;
                    m_CalcCheckConnectableInfo.start_collision_max_x = n_SafeConnbectableWidth;
                    m_CalcCheckConnectableInfo.SetupRayOrigin();

                    bool n_is_additional_connectable = true;
                    if (!CheckConnectablePoint(m_CalcCheckConnectableInfo))
                    {
                        n_is_additional_connectable = false;
                    }
                    else
                    {
                        m_CalcCheckConnectableInfo.start_pos = io_Request.end_pos;
                        m_CalcCheckConnectableInfo.end_pos = io_Request.start_pos;

                        m_CalcCheckConnectableInfo.calc_ray.direction = -n_DiffPos;

                        m_CalcCheckConnectableInfo.SetupRayOrigin();
                        if (!CheckConnectablePoint(m_CalcCheckConnectableInfo))
                        {
                            n_is_additional_connectable = false;
                        }
                    }

                    if (!n_is_additional_connectable)
                    {
                        n_calced_dist *= 5;
                    }
                }
                else
                {
                    is_connectable = false;
                }
            }

            if (is_connectable)
            {
                PointConnectInfo n_StartEndPointConnectInfo = new PointConnectInfo();
                n_StartEndPointConnectInfo.connect_from_point = m_StartPoint;
                n_StartEndPointConnectInfo.cost = n_calced_dist;

                // Stored as an edge from m_StartPoint into the end, so a search can return the end
                // alone as the path.
                io_Request.end_connect_list.Add(n_StartEndPointConnectInfo);
            }
        }
    }

    /// <summary>
    /// 이동이 가능한 경로인지 체크.
    /// </summary>
    public static bool CheckConnectablePoint(CheckConnectableInfo io_CheckInfo)
    {
        // Casts from both origins along calc_ray.direction for calced_dist, against the
        // Define.LAYER_BG layer only; any hit means not connectable. Both origins are cast even
        // after a hit.
        bool is_connctable = true;
        foreach (Vector3 n_Origin in io_CheckInfo.calc_ray_origin)
        {
            io_CheckInfo.calc_ray.origin = n_Origin;

            if (UnityEngine.Physics.Raycast(io_CheckInfo.calc_ray, io_CheckInfo.calced_dist, 1 << Define.LAYER_BG))
            {
                is_connctable = false;
            }
        }

        return is_connctable;
    }

    /// <summary>
    /// 길찾기 수행.
    /// </summary>
    private void ExecutePathFinding(PathFindingRequest io_Request)
    {
        if (m_IsThreadCancelled)
        {
            return;
        }
        
        // There is nothing to search unless the start reaches some waypoint and
        // BeforeExecutePathFinding gave the end incoming edges; otherwise result_path stays empty.
        if ((io_Request.start_connect_list.Count <= 0) || (m_EndPoint.connect_list.Count <= 0))
        {
            return;
        }

        // List 초기화
        foreach (PointInfo n_PointInfo in m_PointList)
        {
            n_PointInfo.finding_cost = float.PositiveInfinity;
            n_PointInfo.to_goal = null;
        }

        List<PointInfo> n_DepartureList = new List<PointInfo>();
        List<PointInfo> n_DepartedList = new List<PointInfo>();
        List<PointInfo> n_SwapDeparted = null;

        // The search runs backward. The end has cost 0, and each frontier node relaxes its
        // incoming edges, which gives each source node its cost to the end and its next hop.
        m_EndPoint.finding_cost = 0.0f;

        n_DepartureList.Add(m_EndPoint);

        float n_finding_cost = 0;
        while (n_DepartureList.Count > 0)
        {
            foreach (PointInfo n_temp_node in n_DepartureList)
            {
                foreach (PointConnectInfo n_NodeToState in n_temp_node.connect_list)
                {
                    n_finding_cost = n_temp_node.finding_cost + n_NodeToState.cost;

                    // A node is updated only on a strictly lower cost. A node can be improved and
                    // put back on the frontier several times, and the loop ends after a round that
                    // improves nothing.
                    if (float.IsInfinity(n_NodeToState.connect_from_point.finding_cost)
    					|| (n_finding_cost < n_NodeToState.connect_from_point.finding_cost))
                    {
                        n_NodeToState.connect_from_point.finding_cost = n_finding_cost;
                        n_NodeToState.connect_from_point.to_goal = n_temp_node;
                    }
                    else
                    {
                        continue;
                    }

                    n_DepartedList.Add(n_NodeToState.connect_from_point);
                }
            }

            // Swaps the lists so the improved nodes form the next frontier, reusing the old list
            // after clearing it.
            n_SwapDeparted = n_DepartureList;
            n_DepartureList = n_DepartedList;
            n_DepartedList = n_SwapDeparted;
            n_DepartedList.Clear();
        }


        // Follows next hops from the start, which is not itself added. Example: edges start to W1
        // cost 10, W1 to W2 cost 30, W2 to end cost 5 give costs end 0, W2 5, W1 35, start 45, and
        // result_path [W1, W2, end]. If the start was never reached, to_goal is null and nothing
        // is added.
        for (PointInfo n_State = m_StartPoint.to_goal; n_State != null; n_State = n_State.to_goal)
        {
            // Adds the node's own PathPoint object, so waypoint entries are the same objects in
            // every request's result.
            io_Request.result_path.Add(n_State.path_point);
        }
    }

    private void BeforeExecutePathFinding(PathFindingRequest io_Request)
    {
        if (m_IsThreadCancelled)
        {
            return;
        }

        if (io_Request == null)
        {
            return;
        }

        io_Request.result_path.Clear();
        // A request missing either side returns with an empty result. m_EndPoint then still has no
        // edges, so the search returns as well.
        if ((io_Request.start_connect_list.Count <= 0) || (io_Request.end_connect_list.Count <= 0))
        {
            return;
        }

        // EndPoint 갱신
        float collision_max_dist = Mathf.Max(Mathf.Abs(io_Request.collision_min_x), Mathf.Abs(io_Request.collision_max_x));
        m_EndPoint.connect_list.Clear();
        // The end node takes the request's own end_path_point object, so the request's result ends
        // with it.
        m_EndPoint.path_point = io_Request.end_path_point;
        m_EndPoint.path_point.pos = io_Request.end_pos;
        m_EndPoint.path_point.radius = collision_max_dist;
        m_EndPoint.connect_radius = collision_max_dist * SAFE_CONNECTABLE_RADIUS_RATE;

        foreach (PointConnectInfo n_ConnectInfo in io_Request.end_connect_list)
        {
            m_EndPoint.connect_list.Add(n_ConnectInfo);
        }

        // StartPoint 갱신
        m_StartPoint.connect_list.Clear();
        m_StartPoint.path_point.pos = io_Request.start_pos;
        m_StartPoint.path_point.radius = collision_max_dist;
        m_StartPoint.connect_radius = collision_max_dist * SAFE_CONNECTABLE_RADIUS_RATE;
        // Each start link to a waypoint becomes an edge from the start to that waypoint, stored in
        // the waypoint's connect_list, since edges live on their target.
        foreach (PointConnectInfo n_ConnectInfo in io_Request.start_connect_list)
        {
            PointConnectInfo n_UpdateConnectInfo = new PointConnectInfo();
            n_UpdateConnectInfo.connect_from_point = m_StartPoint;
            n_UpdateConnectInfo.cost = n_ConnectInfo.cost;

            n_ConnectInfo.connect_from_point.connect_list.Add(n_UpdateConnectInfo);
        }
    }
     
     private void AfterExecutePathFinding(PathFindingRequest io_Request)
     {
        if (m_IsThreadCancelled)
        {
            return;
        }

        // Removes every edge from m_StartPoint out of the linked waypoints' lists, so the next
        // request starts from the plain graph.
        foreach (PointConnectInfo n_Tmp in io_Request.start_connect_list)
        {
            List<PointConnectInfo> n_PointConnectInfoList = n_Tmp.connect_from_point.connect_list;
            for (int i = n_PointConnectInfoList.Count - 1; i >= 0; --i)
            {
                if (n_PointConnectInfoList[i].connect_from_point == m_StartPoint)
                {
                    n_PointConnectInfoList.RemoveAt(i);
                }
            }
        }

        // Drops this request's incoming end edges; BeforeExecutePathFinding refills them for the
        // next request.
        m_EndPoint.connect_list.Clear();
     }

    /////////////////////////////////////////////////////////////////
    // Inline
    /////////////////////////////////////////////////////////////////
    public List<WayPointLink> WayPointLinkList
    {
        get
        {
            // Returns the live list, not a copy.
            return m_WayPointLinkList;
        }
    }

    public float WayPointAutoLinkRange
    {
        get
        {
            // The raw range; the checks use the square computed in _Start.
            return m_WayPointAutoLinkRange;
        }
    }
}
