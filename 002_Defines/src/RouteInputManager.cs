//===================================================
//概    述：経路入力クラス
//===================================================
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps one RouteInput per integer route id, created on demand by AddRouteInput, each with its own
/// input trace line, way-point route renderer and WayPointContainer. _Update feeds single-touch
/// input into the current route only. CreateWayPoint later turns the recorded command-map points
/// into world waypoints on the ground.
/// </summary>
public class RouteInputManager : BaseMonoBehaviour
{

	/// <summary>
	/// Copied into every container's _fReachRadius in AddRouteInput.
	/// </summary>
	public static readonly float WAY_POINT_REACH_RADIUS = 1.0f;
	/// <summary>
	/// Width, ground height and middle-point interval handed to each TraceRouteRenderer when
	/// AddRouteInput builds it.
	/// </summary>
	private static readonly float WAY_POINT_ROUTE_WIDTH = 7.0f;
	private static readonly float WAY_POINT_ROUTE_GROUND_HEIGHT = 2.0f;
	private static readonly float WAY_POINT_ROUTE_POINT_INTERVAL = 10.0f;
	/// <summary>
	/// Given to each tracer as ScaledInputLimitLength. Once the tracer reports
	/// IsScaledInputLengthLimitOver, _Update treats the frame as having no input, which ends the
	/// current trace.
	/// </summary>
	private static readonly float INPUT_LIMIT_WORLD_LENGTH = 5000.0f;

	/// <summary>
	/// Selects the test CheckInputableScreenPoint runs. ANYWHERE (and any unknown value) accepts
	/// every point. RECT tests against m_InputableScreenRect. HIT_TEXTURECOLOR raycasts the
	/// configured colliders and requires a pure white mask pixel.
	/// </summary>
	public enum E_INPUTABLE_TYPE
	{
		ANYWHERE,
		RECT,
		HIT_TEXTURECOLOR,
	}

	/// <summary>
	/// NONE is set by AddRouteInput and ResetRouteInputState. TRACING is set by StartInputRoute,
	/// and only for a living selected tank. TRACE_END is set by EndCurrentInputRoute and
	/// EndInputRoute. The start, continue and end trace methods do nothing outside TRACING.
	/// </summary>
	public enum eState
	{
		eSTATE_NONE,
		eSTATE_TRACE_TRACING,
		eSTATE_TRACE_END,
	}

	/// <summary>
	/// Filled by SetHitTextureColorCheckInfo. It is read by CheckInputableScreenPoint and
	/// GetValidPoint, and its target_camera also by __isInPlayerIconArea. dist is the maximum
	/// raycast length and defaults to infinity.
	/// </summary>
	public class HitTextureColorCheckInfo
	{
		public GameObject target_obj = null;
		public Camera target_camera = null;
		public Texture2D mask_tex = null;
		public Collider target_collider = null;
		public UnityEngine.UI.Image target_ui_tex = null;
		public Camera bg_camera = null;
		public Collider target_collider2 = null;
		public float dist = Mathf.Infinity;
	}
	 
	private class RouteInput
	{
		public InputTraceLineRenderer tracer;//経路入力追跡クラス
		public WayPointContainer container;//WayPointコンテナ
		public TraceRouteRenderer route_renderer;//経路レンダラー
		/// <summary>
		/// Reset to 0 whenever a route's points are cleared or a stroke starts;
		/// SetCurrentWayPointIndex pushes it to the tracer's RenderStartIndex.
		/// </summary>
		public int render_start_index;//レンダリング開始インデックス
		public eState state;//状態
		/// <summary>
		/// Set once traced points are copied in (or when a route is cancelled); IsInputNewRoute
		/// reports it and ResetRouteInputState clears it.
		/// </summary>
		public bool b_input;//経路入力があった
		/// <summary>
		/// Set by EndCurrentInputTrace when the auto-loop appends the first point again.
		/// CalcWorldPointList then drops that duplicated last point, and CreateWayPoint copies the
		/// flag to container._bLoop.
		/// </summary>
		public bool b_loop;//ループ経路
		/// <summary>
		/// Set by SetFirstPoint; __isInPlayerIconArea measures touches relative to this position.
		/// </summary>
		public Vector3 first_commandmap_pos = Vector3.zero;
		/// <summary>
		/// Mirrors the tracer's TracePoint list. _Update appends only the entries beyond its
		/// current count each frame.
		/// </summary>
		public List<Vector2> route_commandmap_pos = new List<Vector2>();//経路リスト：コマンドマップ座標上
		/// <summary>
		/// Written by CreateWayPoint through CalcWorldPointList; SetCurrentWayPointIndex reads and
		/// shifts its correspond_trace_index values.
		/// </summary>
		public List<CalcWorldPointResult> calc_world_point_result = new List<CalcWorldPointResult>();//経路リスト座標月ー化計算結果

		public bool b_input_visible = true;//描画設定
		public bool b_way_point_route_visible = true;//描画設定
	}

	private class CalcWorldPointResult
	{
		public Vector3 point = Vector3.zero;
		/// <summary>
		/// Index into route_commandmap_pos of the point this waypoint was built from; thinned
		/// points leave gaps between consecutive results.
		/// </summary>
		public int correspond_trace_index;//元情報
	}

	protected BattleUICommand _battleUICommand;
	/// <summary>
	/// Maps route id to its data. In the multi-select code the key is a tank's _iTankId. The
	/// dictionary is created in _Start, so the null checks cover calls made before _Start.
	/// </summary>
	private Dictionary<int, RouteInput> _dicRouteInput;
	/// <summary>
	/// The route _Update drives. m_CurrentRouteInputTracer caches its tracer. StartInputRoute sets
	/// all three fields together, and RemoveRouteInput clears the two references together.
	/// </summary>
	private RouteInput m_CurrentRouteInput;
	private InputTraceLineRenderer m_CurrentRouteInputTracer;
	private int m_CurrentRouteInputId;
	public Camera m_TargetCamera;
	private GameObject _goWayPointParent;
	private HitTextureColorCheckInfo _hitTextureColorCheckInfo;
	private E_INPUTABLE_TYPE _eInputableType;
	private Collider _inputableAreaCollider;
	/// <summary>
	/// Square of m_PointLoopScreenDistance, kept in step by _Start and the property setter, so the
	/// loop check can compare sqrMagnitude without a square root.
	/// </summary>
	private float m_PointLoopScreenDistanceSqr;
	private bool m_IsEnabledAutoLoop;
	public float m_PointDepth;
	public AttackRangeLine _attackRangeLine;
	/// <summary>
	/// Countdown reset on each accepted press and decremented by Time.deltaTime. While it is above
	/// zero and the command map is not locked, tracing is held back.
	/// </summary>
	private float m_CurrentWaitStartInputTraceTime;
	/// <summary>
	/// True once the current press has begun feeding the trace; every release clears it.
	/// </summary>
	private bool m_IsInputStarted;
	/// <summary>
	/// True while the current press began inside the player icon area and has not yet left it.
	/// </summary>
	protected bool _bIsInPlayerAreaStart;
	/// <summary>
	/// Route point count captured in StartInputRoute; compared at the end of input to decide
	/// whether the route changed.
	/// </summary>
	protected int _iFirstTouch_InputCount;
	/// <summary>
	/// Terrain position that UpdatePos_ActiveInputableAreaCollider maps onto the command map.
	/// </summary>
	protected Vector3 _vInputAreaPos;
	public float m_LineWidth = 4.0f;
	public float m_PointMinScreenDistance = 2.0f;
	private Rect m_InputableScreenRect = new Rect( 0.0f, 0.0f, 100.0f, 100.0f );
	public float m_PointLoopScreenDistance = 10.0f;
	private bool m_IsEnabledWayPointRouteRenderer = true;
	/// <summary>
	/// Minimum terrain-space spacing between consecutive waypoints, squared in CalcWorldPointList.
	/// A NaN or infinite value disables the thinning.
	/// </summary>
	public float m_InterpolateDistance = 30.0f;
	private float m_WaitStartInputTraceTime = 0.034f;
	/// <summary>
	/// Backing flag for IsUpdate; clearing it through the setter ends the current trace.
	/// </summary>
	private bool _bUpdate = true;

	/// <summary>
	/// Must be assigned before _Update, CalcWorldPointList, GetValidPoint or SetFirstPoint run,
	/// since they call into it without null checks.
	/// </summary>
	public BattleUICommand BattleUICommand
	{
		set { _battleUICommand = value; }
	}

	public bool GetCurrentRouteInput_LastPos( ref Vector2 vPos )
	{
		// Returns false and leaves vPos untouched when there is no current route or it has no
		// points yet.
		if( m_CurrentRouteInput == null ){
			return false;
		}
		
		int n = m_CurrentRouteInput.route_commandmap_pos.Count - 1;
		if( n < 0 ){
			return false;
		}
		vPos = m_CurrentRouteInput.route_commandmap_pos[ n ];
		
		return true;
	}

	public int GetFirstTouch_InputCount()
	{
		return _iFirstTouch_InputCount;
	}

    //プレイヤーアイコンタッチエリアかどうか判定を行う
    protected bool __isInPlayerIconArea(Vector3 vPos)
    {
        // Touch is converted with the hit-check camera, so target_camera must be set and a current
        // route must exist; _Update only calls this after checking m_CurrentRouteInput.
        Vector3 v3InputWorldPos = _hitTextureColorCheckInfo.target_camera.ScreenToWorldPoint(vPos);

        Vector2 vPlayerPos = Vector2.zero;
        vPlayerPos.x = m_CurrentRouteInput.first_commandmap_pos.x;
        vPlayerPos.y = m_CurrentRouteInput.first_commandmap_pos.y;

        Vector2 vInputPos = Vector2.zero;
        vInputPos.x = v3InputWorldPos.x;
        vInputPos.y = v3InputWorldPos.y;

        // The area is an axis-aligned square with half-size 16.5 around the route's first point.
        // Example: first point (100,50) and touch (110,40) gives offset (10,-10), which is inside;
        // a touch at (120,50) gives x 20, which is outside.
        vInputPos -= vPlayerPos;

        if( vInputPos.x >= -16.5f && vInputPos.x <= 16.5f && vInputPos.y >= -16.5f && vInputPos.y <= 16.5f ){//ひとまず16.5で限定
            return true;
        }
        return false;
    }

	protected override void _Start()
	{
		_dicRouteInput = new Dictionary<int, RouteInput>();
		this._hitTextureColorCheckInfo = new HitTextureColorCheckInfo();
		// Derived once here from the inspector value; later changes go through
		// PointLoopScreenDistance.
		this.m_PointLoopScreenDistanceSqr = this.m_PointLoopScreenDistance * this.m_PointLoopScreenDistance;
		// Parent for every WayPointContainer made in AddRouteInput, so a "Waypoint" object must
		// exist in the scene before the first route is added.
		_goWayPointParent = GameObject.Find( "Waypoint" );
	}

	protected override void _Update()
	{
        // IsUpdate also consults SequenceManager and the map route-input mode, not just _bUpdate.
        if (!IsUpdate)
        {
            return;
        }

		if( m_CurrentRouteInput == null )
		{
			return;
		}

		// Becomes true only when a press that began on the player icon is released back on it; the
		// cancel block after the tracing section then clears the route.
		bool _bIsInIconArea = false;//移動可能エリアから移動アイコンのエリアまでドラッグしてマップコマンド中断
		
        if (m_CurrentRouteInput.state == eState.eSTATE_TRACE_TRACING)
        {
            if( m_CurrentRouteInputTracer != null ){

                bool b_IsInput = false;
                InputData input = InputManager._this._inputData;

                int iTouchCount = input.CurrentTouchCount;
                // Any release clears the started flag, so the next press has to qualify again
                // through the area checks.
                if (input.isUp)
                {
                    m_IsInputStarted = false;
                }
                if (input.isUp && _bIsInPlayerAreaStart)
                {
                    if (__isInPlayerIconArea(input.position))//エリア上にあれば初期状態に
                    {
                        _bIsInIconArea = true;
                    }
                }
                // The do/while(false) lets each break skip the rest of the frame's handling,
                // including both taking points and ending the trace.
                do
                {

                    // Only a single touch feeds the route. With zero or several touches b_IsInput
                    // stays false, and the else branch below ends the trace.
                    if( iTouchCount == 1 )
                    {
                        // A press on the player icon area is held back until the finger drags off
                        // it; a press elsewhere goes straight to the inputable check.
                        if( input.isDown ){
                            _bIsInPlayerAreaStart = __isInPlayerIconArea(input.position);
                            if (_bIsInPlayerAreaStart)//スタートエリア
                            {
                                break;
                            }
                            
                        }else if( _bIsInPlayerAreaStart && input.isOn ){
                            // While a press that began on the icon is still inside it, nothing
                            // happens. Once it leaves, input starts (the wait timer is reset only
                            // if it had not started) and the icon origin is forgotten.
                            if (__isInPlayerIconArea(input.position))//エリア外になったので有効処理に
                            {
                                break;
                            }
                            else
                            {
                                if (!m_IsInputStarted)
                                {
                                    this.ResetCurrentWaitStartInputTraceTime();
                                }
                                m_IsInputStarted = true;
                                _bIsInPlayerAreaStart = false;
                            }
                        }

                        // A point outside the inputable region leaves b_IsInput false, so the
                        // trace ends on this frame.
                        if( CheckInputableScreenPoint(input.position) )
                        {
                            // A fresh press inside the region starts input and restarts the wait
                            // countdown.
                            if (input.isDown)
                            {
                                this.ResetCurrentWaitStartInputTraceTime();
                                m_IsInputStarted = true;
                            }

                            // A held touch that never started input, for example one that began
                            // outside the region, is ignored.
                            if (!m_IsInputStarted)
                            {
                                break;
                            }

                            // Example with the default 0.034 s wait and 0.016 s frames: 0.018
                            // left, then 0.002, then clamped to 0, so points are taken from the
                            // third frame on. A locked command map skips the wait.
                            m_CurrentWaitStartInputTraceTime = Mathf.Max(0.0f, m_CurrentWaitStartInputTraceTime - Time.deltaTime);
                            if (m_CurrentWaitStartInputTraceTime > 0.0f
                                &&
                                !_battleUICommand._bIsCommandMapLock)
                            {
                                break;
                            }

                            // An empty trace starts a new stroke, which clears all route data;
                            // otherwise the stroke continues and keeps the existing points. Both
                            // calls do nothing while the tracer is already tracing.
                            if( m_CurrentRouteInput.tracer.TracePoint.Count <= 0 ){
                                this.__startCurrentInputTrace();
                            }else{
                                this.__continueCurrentInputTrace();
                            }

                            if( m_CurrentRouteInputTracer.IsTrace ){
                                b_IsInput = true;
                            }

                            // The current tracer is updated with false, while other selected
                            // tanks' tracers below are updated with true.
                            m_CurrentRouteInputTracer.UpdateTrace( this, false );

                            //マルチ選択時の経路線更新
                            if (SBattle._this._uiCommand.IsMultiSel)
                            {
                                var sel_tank = SBattle._this._uiPlayer._selTankList;
                                Tank tank = null;
                                RouteInput routeSel = null;
                                int selCount = sel_tank.Count;
                                for (int selIndex = 0; selIndex < selCount; selIndex++)
                                {
                                    tank = sel_tank[selIndex];

                                    if (_dicRouteInput.ContainsKey(tank._iTankId))
                                    {
                                        routeSel =
                                        _dicRouteInput[tank._iTankId];

                                        routeSel.tracer.UpdateTrace(this, true);
                                    }
                                }
                            }

                            if ( m_CurrentRouteInputTracer.IsScaledInputLengthLimitOver )
                            {
                                //入力距離の限度なので経路入力を止める
                                b_IsInput = false;
                            }
                        }
                    }

                    // Input is taken only when the tracer is tracing and the length limit was not
                    // hit; any other outcome ends the trace.
                    var input_tracepoint = m_CurrentRouteInputTracer.TracePoint;
                    if( b_IsInput ){
                        if( input_tracepoint.Count > 0 ){
                            m_CurrentRouteInput.b_input = true;
                            // Copies only the new tail. Example: trace 7 points, route 5 points,
                            // so indices 5 and 6 are appended. A trace that is not longer adds
                            // nothing.
                            if( input_tracepoint.Count > m_CurrentRouteInput.route_commandmap_pos.Count ){
                                for( int i=m_CurrentRouteInput.route_commandmap_pos.Count; i<input_tracepoint.Count; i++ ){
                                    m_CurrentRouteInput.route_commandmap_pos.Add( input_tracepoint[i] );

                                    //マルチ選択時の経路線更新
                                    if (SBattle._this._uiCommand.IsMultiSel)
                                    {
                                        var sel_tank = SBattle._this._uiPlayer._selTankList;
                                        Tank tank = null;
                                        RouteInput routeSel = null;
                                        int selCount = sel_tank.Count;
                                        for (int selIndex = 0; selIndex < selCount; selIndex++)
                                        {
                                            tank = sel_tank[selIndex];

                                            if (_dicRouteInput.ContainsKey(tank._iTankId))
                                            {
                                                routeSel =
                                                _dicRouteInput[tank._iTankId];

                                                routeSel.route_commandmap_pos.Add(input_tracepoint[i]);
                                                routeSel.b_input = true;
                                            }
                                        }
                                    }
                                    
                                }
                                                 
                                // The attack range line is redrawn from the tracer's first point
                                // along the full trace.
                                Vector2 start_pos = m_CurrentRouteInputTracer.FirstPoint;
                                _attackRangeLine.UpdateAttackRangeLine(SBattle._this._SelectTank, start_pos, m_CurrentRouteInputTracer.TracePoint);
                            }
                        }
                    }else{
                        // A point count different from the one captured in StartInputRoute marks
                        // the selected tank as the route voice target; an equal count clears it.
                        if (_iFirstTouch_InputCount != m_CurrentRouteInput.route_commandmap_pos.Count)//数がちがえば、入力した言語対象にする
                        {
                            _battleUICommand.SetRouteVoiceTank(SBattle._this._SelectTank);
                        }
                        else
                        {
                            _battleUICommand.SetRouteVoiceTank(null);
                        }
                        
                        // The trace ends first, then the icon-start flag is cleared so the next
                        // press starts fresh.
                        EndCurrentInputTrace();
                        _bIsInPlayerAreaStart = false;
                    }
                } while (false);
            }
        }


        //経路キャンセルの課題
        if (_bIsInIconArea)
        {//プレイヤーアイコン上なのでキャンセル扱い
            {//経路キャンセルのセリフ再生経過ログ残し。
                // The cancel is reported to SequenceManager only when there were traced points and
                // it is checking for route cancels.
                if(m_CurrentRouteInputTracer.TracePoint.Count > 0)
                {
                    var tempSingle = ga.util.Singleton<SequenceManager>.instance;
                    if (tempSingle != null)
                    {
                        if (tempSingle.CheckRouteInputCancel)
                        {
                            tempSingle.IsRouteInputCancel = true;
                        }
                    }
                }                
            }

            //経路入力データ消去
            m_CurrentRouteInput.route_commandmap_pos.Clear();
            // Clears the route while leaving the tracer tracing. b_input is marked so
            // IsInputNewRoute reports true for the now empty route; CreateWayPoint on an empty
            // route resets its container.
            m_CurrentRouteInput.render_start_index = 0;
            m_CurrentRouteInputTracer.ClearPoints();
            m_CurrentRouteInputTracer.IsTrace = true;
            m_CurrentRouteInput.b_loop = false;
            m_CurrentRouteInput.b_input = true;

            //マルチ選択時の経路線更新
            if (SBattle._this._uiCommand.IsMultiSel)
            {
                var sel_tank = SBattle._this._uiPlayer._selTankList;
                Tank tank = null;
                RouteInput routeSel = null;
                int selCount = sel_tank.Count;
                for (int selIndex = 0; selIndex < selCount; selIndex++)
                {
                    tank = sel_tank[selIndex];

                    if (_dicRouteInput.ContainsKey(tank._iTankId))
                    {
                        routeSel =
                        _dicRouteInput[tank._iTankId];

                        routeSel.route_commandmap_pos.Clear();
                        routeSel.render_start_index = 0;
                        routeSel.tracer.ClearPoints();
                        routeSel.b_loop = false;
                        routeSel.b_input = true;
                    }
                }
            }

            //攻撃範囲表示をシンプル表示に変更（移動マスからこぼれる攻撃可能範囲をきれいにする為ー。移動範囲の中なら）
            Vector2 vstartPos = m_CurrentRouteInputTracer.FirstPoint;
            // The attack range is redrawn against the now empty trace.
            _attackRangeLine.UpdateAttackRangeLine(SBattle._this._SelectTank, vstartPos, m_CurrentRouteInputTracer.TracePoint);

            _bIsInPlayerAreaStart = false;
        }
	}

	/// <summary>
	/// 経路入力開始
	/// </summary>
	/// <param name="iRouteId">i route identifier.</param>
	public void StartInputRoute( int iRouteId )
	{
		// Does nothing before _Start has created the dictionary.
		if( _dicRouteInput == null )
		{
			return;
		}
		
		// Unknown ids get a full route object set up on first use.
		if( !_dicRouteInput.ContainsKey( iRouteId ) )
		{
			AddRouteInput( iRouteId );
		}
		
		if( _dicRouteInput[ iRouteId ] == null )
		{
			return;
		}
		
		// Ends the previous route if it is still tracing, so only one route is in TRACING at a
		// time through this path.
		if( m_CurrentRouteInput != null )
		{
			if( m_CurrentRouteInput.state == eState.eSTATE_TRACE_TRACING )
			{
				this.EndCurrentInputRoute();
			}
		}

        
		m_CurrentRouteInputId = iRouteId;
		m_CurrentRouteInput = _dicRouteInput[ iRouteId ];
		m_CurrentRouteInputTracer = (m_CurrentRouteInput != null) ? m_CurrentRouteInput.tracer : null;

		// IsTrace is cleared so the first accepted frame in _Update goes through start or
		// continue.
		m_CurrentRouteInputTracer.IsTrace = false;
		// Baseline count that _Update compares at the end of input to tell whether anything was
		// drawn.
		_iFirstTouch_InputCount = m_CurrentRouteInput.route_commandmap_pos.Count;

		//死んだ戦車を選択した時は、エラーを封じることをして予防
		if (!SBattle._this._SelectTank.IsDead)//生きている戦車の場合往する
		{
			m_CurrentRouteInput.state = eState.eSTATE_TRACE_TRACING;//OK
		}
        
		//攻撃範囲表示をシンプル表示に変更（移動マスからこぼれる攻撃可能範囲をきれいにする為ー。移動範囲の中なら）
		Vector2 vstartPos = m_CurrentRouteInputTracer.FirstPoint;
		_attackRangeLine.UpdateAttackRangeLine(SBattle._this._SelectTank, vstartPos, m_CurrentRouteInputTracer.TracePoint);
	}

	/// <summary>
	/// ヒットレイヤー毎のRaycast配置ポイントアイコンから、深度算出処理
	/// </summary>
	public void ReCalc_InputTraceLine_Depth( GameObject goIconGroup )
	{
		// Counts player-tank icons in child order; the first gets 0.104, the next 0.103, and so on
		// down the five listed depths.
		int iIconPlayerTankIndexCount = 0;

		float[] aDepth = new float[5]{
			0.104f,//上に配置される
			0.103f,
			0.102f,
			0.101f,
			0.100f //下に配置される
		};
		
		for( int iCount = 0; iCount < goIconGroup.transform.childCount; iCount++ )
		{
			Transform goObj = goIconGroup.transform.GetChild( iCount );

			var iConComponent = goObj.GetComponent<UnitIcon>();
			// Every child must carry a UnitIcon component; icons with no tank are skipped.
			if( iConComponent._tank == null ){continue;}

			if( iConComponent._tank.IsPlayerTank() ){

				// Every player tank here must already have a route under its tank id, since the
				// indexer throws KeyNotFoundException otherwise.
				_dicRouteInput[ iConComponent._tank._iTankId ].tracer.ChangeDepth( aDepth[iIconPlayerTankIndexCount] );

				iIconPlayerTankIndexCount++;
			}

		}
	}

	/// <summary>
	/// 経路入力終了
	/// </summary>
	public void EndCurrentInputRoute()
	{
		// Does nothing with no current route, with a route still in NONE, or with no tracer.
		if( m_CurrentRouteInput == null )
		{
			return;
		}
		
		if( m_CurrentRouteInput.state == eState.eSTATE_NONE )
		{
				return;
		}

		if( m_CurrentRouteInputTracer == null )
		{
			return;
		}
		
		// Tracing stops and the line is redrawn only when the route is visible; the state then
		// moves to TRACE_END.
		m_CurrentRouteInputTracer.IsTrace = false;
		
		if( m_CurrentRouteInput.b_input_visible )
		{
			m_CurrentRouteInputTracer.UpdateLineRendererPointPosition();
		}
		
		m_CurrentRouteInput.state = eState.eSTATE_TRACE_END;
	}

	/// <summary>
	/// 全経路入力終了
	/// </summary>
	public void EndInputRoute()
	{
		// Unlike EndCurrentInputRoute, every route is forced to TRACE_END, including routes still
		// in NONE.
		foreach ( RouteInput input in _dicRouteInput.Values )
		{
			if( input == null ){
				continue;
			}
			
			if( input.tracer == null ){
				continue;
			}
			
			input.tracer.IsTrace = false;
			
			if( input.b_input_visible )
			{
				input.tracer.UpdateLineRendererPointPosition();
			}
			
			input.state = eState.eSTATE_TRACE_END;
		}
	}
	
	/// <summary>
	/// 現在の経路入力追跡開始
	/// </summary>
	protected void __startCurrentInputTrace()
	{
		// The guards mean the clear below runs only once per stroke: for the current route, in
		// TRACING, and while its tracer is not already tracing.
		if( m_CurrentRouteInput == null )
		{
			return;
		}
		
		if( m_CurrentRouteInput.state != eState.eSTATE_TRACE_TRACING )
		{
			return;
		}

		if( m_CurrentRouteInputTracer == null )
		{
			return;
		}
		
		if( m_CurrentRouteInputTracer.IsTrace )
		{
			return;
		}
		
		// Discards all previous points, so a stroke begun on an empty trace always starts a new
		// route.
		m_CurrentRouteInput.route_commandmap_pos.Clear();
		m_CurrentRouteInput.render_start_index = 0;
		m_CurrentRouteInputTracer.ClearPoints();
		m_CurrentRouteInputTracer.IsTrace = true;
		m_CurrentRouteInput.b_loop = false;
	}

	/// <summary>
	/// 現在の経路入力追跡継続
	/// </summary>
	protected void __continueCurrentInputTrace()
	{
		if( m_CurrentRouteInput == null )
		{
			return;
		}
		
		if( m_CurrentRouteInput.state != eState.eSTATE_TRACE_TRACING )
		{
			return;
		}

		if( m_CurrentRouteInputTracer == null )
		{
			return;
		}
		
		if( m_CurrentRouteInputTracer.IsTrace )
		{
			return;
		}
		
		// Keeps the existing points, so the new stroke extends them; only the render start and the
		// loop flag are reset.
		m_CurrentRouteInput.render_start_index = 0;
		m_CurrentRouteInputTracer.IsTrace = true;
		m_CurrentRouteInput.b_loop = false;
	}

	/// <summary>
	/// 現在の経路入力追跡終了
	/// </summary>
	public void EndCurrentInputTrace()
	{
		// Does nothing unless the current route is in TRACING and its tracer is actually tracing.
		if( m_CurrentRouteInput == null )
		{
			return;
		}
		
		if( m_CurrentRouteInput.state != eState.eSTATE_TRACE_TRACING )
		{
			return;
		}
		
		if( m_CurrentRouteInputTracer == null )
		{
			return;
		}
		
		if( !m_CurrentRouteInputTracer.IsTrace )
		{
			return;
		}

		m_CurrentRouteInputTracer.IsTrace = false;
		
		// The auto-loop needs a recorded input and IsEnabledAutoLoop. It compares the first and
		// last trace points in screen space when m_TargetCamera is set, and in raw coordinates
		// otherwise.
		if( m_CurrentRouteInput.b_input && m_IsEnabledAutoLoop  )
		{
			var trace = m_CurrentRouteInputTracer.TracePoint;
			
			// At least two points are needed to form a loop.
			if( trace.Count > 1 )
			{
				Vector3 v3PosPrev = trace[ 0 ];
				Vector3 v3Pos = trace[ trace.Count - 1 ];

				if( m_TargetCamera != null )
				{
					v3PosPrev = m_TargetCamera.WorldToScreenPoint( v3PosPrev );
					v3Pos = m_TargetCamera.WorldToScreenPoint( v3Pos );
				}

				Vector3 v3DistanceSqr = v3Pos - v3PosPrev;
				// Example: loop distance 10 gives a threshold of 100; endpoints 6 px and 7 px
				// apart give 36+49=85, so the route is closed by appending its first point to both
				// lists.
				if( v3DistanceSqr.sqrMagnitude < this.m_PointLoopScreenDistanceSqr )
				{
					m_CurrentRouteInput.route_commandmap_pos.Add( trace[0] );
					m_CurrentRouteInputTracer.AddPoint( trace[0] );
					m_CurrentRouteInputTracer.UpdateLineRendererPointPosition();
					m_CurrentRouteInput.b_loop = true;
				}
			}
		}

		//スタミナの描画をTrueに
		if (m_CurrentRouteInputTracer.TracePoint.Count > 0)
		{
			SBattle._this._uiHeader.StartHeaderTip(BattleHeaderMgr.eHeaderTipType.Route_Input);
		}
		
	}

	/// <summary>
	/// 経路入力　入力座標更新
	/// </summary>
	public void UpdateInputRouteRenderPoint()
	{
		// Redraws the line points of every visible route; hidden routes keep their last drawing.
		foreach ( RouteInput input in _dicRouteInput.Values )
		{
			if( input == null ){
				continue;
			}

			if( input.tracer == null ){
				continue;
			}

			if( input.b_input_visible )
			{
				input.tracer.UpdateLineRendererPointPosition();
			}
		}
	}

	/// <summary>
	/// 経路入力ラインレンダラーのポイントをクリア　ポイントは消さない
	/// </summary>
	public void ClearInputRouteRenderPoint()
	{
		foreach ( RouteInput input in _dicRouteInput.Values )
		{
			if( input == null ){
				continue;
			}

			if( input.tracer == null ){
				continue;
			}
			
			// Only the drawn line is cleared; trace points and route_commandmap_pos stay intact.
			input.tracer.ClearPointsOnlyRender();
		}
	}

	/// <summary>
	/// ウェイポイント経路ラインレンダラーのポイントをクリア
	/// </summary>
	public void ClearWayPointRouteRenderPoint()
	{
		foreach ( RouteInput input in _dicRouteInput.Values )
		{
			if( input == null ){
				continue;
			}
			
			if( input.route_renderer == null ){
				continue;
			}
			
			// Zero vertices followed by UpdateMesh empties the drawn way-point route without
			// touching the containers.
			input.route_renderer.SetVertexCount( 0 );
			input.route_renderer.UpdateMesh();
		}
	}

    /// <summary>
	/// 経路入力状態をリセットする
	/// </summary>
	/// 
	public void ResetRouteInputState()
	{
        // Returns every route to NONE and clears its input and loop flags while keeping its
        // points. The tracer is dereferenced directly, which relies on AddRouteInput always
        // creating one.
        foreach (RouteInput input in _dicRouteInput.Values)
        {
            if (input == null)
            {
                continue;
            }

            input.state = eState.eSTATE_NONE;

            input.b_input = false;
            input.b_loop = false;

            input.tracer.IsTrace = false;
        }
	}

    /// <summary>
    /// 見かけ上の経路をクリアする
    /// </summary>
    public void ClearRoutePoint(int iRouteId)
	{
		// Unknown ids are ignored, not created. State and b_input are left as they were; only
		// points, render start and loop flag are cleared.
		if( _dicRouteInput == null )
		{
			return;
		}
		
		if( !_dicRouteInput.ContainsKey( iRouteId ) )
		{
			return;
		}
		
		RouteInput target = _dicRouteInput[ iRouteId ];
		
		if( target.tracer == null )
		{
			return;
		}
		
		target.route_commandmap_pos.Clear();
		target.render_start_index = 0;
		target.tracer.ClearPoints();
		target.b_loop = false;
	}

	/// <summary>
	/// 指定経路入力ラインレンダラーのポイントをクリア　ポイントは消さない
	/// </summary>
	public void ClearSpecifiedRouteRenderPoint( int iRouteId )
	{
		if( _dicRouteInput == null )
		{
			return;
		}
		
		if( !_dicRouteInput.ContainsKey( iRouteId ) )
		{
			return;
		}
		
		RouteInput target = _dicRouteInput[ iRouteId ];

		if( target.tracer == null )
		{
			return;
		}
		
		target.tracer.ClearPointsOnlyRender();
	}
	
	/// <summary>
	/// 経路入力の表示/非表示を設定
	/// </summary>
	public void SetVisibleRouteRenderPoint( int iRouteId, bool i_Visible )
	{
		if( _dicRouteInput == null )
		{
			return;
		}
		
		if( !_dicRouteInput.ContainsKey( iRouteId ) )
		{
			return;
		}
		
		RouteInput target = _dicRouteInput[ iRouteId ];
		// Only stores the flag; it takes effect the next time a line redraw checks
		// b_input_visible.
		target.b_input_visible = i_Visible;
	}

	/// <summary>
	/// ウェイポイント経路の表示/非表示を設定
	/// </summary>
	public void SetVisibleWayPointRoute( int iRouteId, bool bVisible )
	{
		if( _dicRouteInput == null )
		{
			return;
		}
		
		if( !_dicRouteInput.ContainsKey( iRouteId ) )
		{
			// Creates the route on first use, as StartInputRoute does.
			AddRouteInput( iRouteId );
		}

		if( _dicRouteInput[ iRouteId ] == null )
		{
			return;
		}
		
		_dicRouteInput[ iRouteId ].b_way_point_route_visible = bVisible;
		
		if( _dicRouteInput[ iRouteId ].route_renderer == null )
		{
			return;
		}


		// The renderer is enabled only when way-point rendering is enabled globally,
		// SBattle._bShowRoute is set and this route's flag is true.
		if (IsEnabledWayPointRouteRenderer)
        {
			if( !SBattle._bShowRoute ){
				_dicRouteInput[ iRouteId ].route_renderer.IsEnabledRenderer = false;
			}else{
				_dicRouteInput[ iRouteId ].route_renderer.IsEnabledRenderer = _dicRouteInput[ iRouteId ].b_way_point_route_visible;
			}			
		}
		else
        {
			_dicRouteInput[ iRouteId ].route_renderer.IsEnabledRenderer = false;
		}	
	}

	/// <summary>
	/// 新規経路の入力があるか判定する
	/// </summary>
	public bool IsInputNewRoute( int iRouteId )
	{
		if( _dicRouteInput == null )
		{
			return false;
		}
		
		if( !_dicRouteInput.ContainsKey( iRouteId ) )
		{
			return false;
		}
		
		RouteInput target = _dicRouteInput[ iRouteId ];
		// Reports whether input was recorded since creation or the last ResetRouteInputState; it
		// does not compare with the existing waypoints.
		if( !target.b_input )
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// 経路入力ポイントからウェイポイントを生成する
	/// </summary>
	public void CreateWayPoint( int iRouteId )
	{
		if( _dicRouteInput == null )
		{
			return;
		}
		
		if( !_dicRouteInput.ContainsKey( iRouteId ) )
		{
			return;
		}
		
		RouteInput target = _dicRouteInput[ iRouteId ];
		
		if( target.tracer == null )
		{
			return;
		}
		
		if( target.container == null )
		{
			return;
		}

		if( target.calc_world_point_result == null )
		{
			return;
		}

		// Recomputes target.calc_world_point_result from the route's command-map points, replacing
		// the previous result.
		this.CalcWorldPointList( iRouteId, target.calc_world_point_result );

		int count = 0;
		if( target.calc_world_point_result != null ){
			count = target.calc_world_point_result.Count;
		}
	
		// With no points, the container is emptied, looping is turned off and the route mesh is
		// given zero vertices.
		if( count <= 0 )
		{
			target.container.ResetWayPointList();

			target.container._bLoop = false;
			
			target.route_renderer.SetVertexCount( 0 );
			
			return;
		}

		List<TraceRouteRenderer.PointInfo> routePoints = new List<TraceRouteRenderer.PointInfo>();

		// The route renderer's tracer position is snapped to the ground and drawn as the first
		// point; it is not added to the container as a waypoint.
		TraceRouteRenderer.PointInfo startPoint = null;
		if( target.route_renderer != null ){
			startPoint = new TraceRouteRenderer.PointInfo();
			startPoint.pos = target.route_renderer.TracerPointPosition;

			RaycastHit hit;
			// 地形があるかチェック.
			if ( AppUtil.GetGroundHit ( startPoint.pos, out hit, 1 << Defines.Define.LAYER_BG )) {
				startPoint.pos = hit.point;
				startPoint.norm = hit.normal;
			}else{
				startPoint.norm = Vector3.up;
			}

			routePoints.Add( startPoint );
		}

		Vector3 pos = Vector3.zero;

		// The container is rebuilt from scratch each call, so waypoints from an earlier route
		// never remain.
		target.container.ResetWayPointList();
		for( int i=0; i<count; i++ )
		{
			pos = target.calc_world_point_result[ i ].point;
			
			TraceRouteRenderer.PointInfo point = new TraceRouteRenderer.PointInfo();
			// 地形があるかチェック.
			RaycastHit hit;
			if ( AppUtil.GetGroundHit ( pos , out hit, 1 << Defines.Define.LAYER_BG )) {
				pos = hit.point;
				point.norm = hit.normal;
			}else{
				point.norm = Vector3.up;
			}

			point.pos = pos;
			routePoints.Add( point );
			// Each waypoint gets the ground-snapped position, so the waypoint and its drawn point
			// match.
			target.container.AddWayPoint( pos, "WayPoint", target.container.transform );
		}

		target.container._bLoop = target.b_loop;

		// The renderer's base points are replaced in the same order: the start point, then each
		// waypoint.
		if( target.route_renderer != null ){
			target.route_renderer.ClearBasePoint();
			foreach( var pos_element in routePoints ){
				target.route_renderer.AddBasePoint( pos_element );
			}
			target.route_renderer.UpdateBasePoint();
		}
	}

	/// <summary>
	/// Works on a temporary list, so the route's stored calc_world_point_result is left unchanged;
	/// null entries are skipped.
	/// </summary>
	public List<Vector3> CalcWorldPointList( int iRouteId )
	{
		List<CalcWorldPointResult> lstResult = new List<CalcWorldPointResult>();

		this.CalcWorldPointList( iRouteId, lstResult );

		List<Vector3> lstReturn = new List<Vector3>();
		foreach( var result_element in lstResult )
		{
			if( result_element == null ){
				continue;
			}

			lstReturn.Add( result_element.point );
		}

		return lstReturn;
	}

	/// <summary>
	/// 経路入力ポイントからワールド座標リストを調達する
	/// </summary>
	/// <param name="iRouteId">i route identifier.</param>
	private void CalcWorldPointList( int iRouteId, List<CalcWorldPointResult> io_Result )
	{
		// An unknown id or a missing tracer returns before clearing, leaving io_Result as the
		// caller passed it.
		if( _dicRouteInput == null )
		{
			return;
		}
		
		if( !_dicRouteInput.ContainsKey( iRouteId ) )
		{
			return;
		}
		
		RouteInput target = _dicRouteInput[ iRouteId ];
		
		if( target.tracer == null )
		{
			return;
		}

		if( io_Result == null )
		{
			return;
		}
		
		// Cleared first so repeated calls never append to an earlier result.
		io_Result.Clear();

		int count = target.route_commandmap_pos.Count;
		// A looped route ends with a copy of its first point, which is dropped here. Example: 6
		// points with b_loop give 5 processed points.
		if( target.b_loop )
		{
			count--;
		}

		if( count <= 0 )
		{
			return;
		}

		Vector3 vPrevious = Vector3.zero;
		Vector3 vPos = Vector3.zero;

		float fInterpolateDistance = (!float.IsNaN( this.m_InterpolateDistance ) &&
		                              !float.IsInfinity( this.m_InterpolateDistance ))
										? this.m_InterpolateDistance * this.m_InterpolateDistance
										: float.PositiveInfinity;

		bool bIsInterpoCheckSkip = false;

		CalcWorldPointResult result = null;

		// The terrain is centred on the origin, so the bounds are plus and minus half its size.
		// Example: size (200,100) clamps x to [-100,100] and z to [-50,50].
		Vector2 vBGTerrainSize = _battleUICommand.GetTerrainSize();
		Vector2 vTerrainLeftTop = vBGTerrainSize * -0.5f;
		Vector2 vTerrainRightBottom = vBGTerrainSize * 0.5f;
		for( int i=0; i<count; i++ )
		{
            vPos = _battleUICommand.CommandMapPos_To_TerrainPos(target.route_commandmap_pos[i]);

			//マップ範囲内で取得する(念のためーの範囲判定の為。プレイヤーコマンド中が左下変マップの左下より下に赤線が出ない為。)
			vPos.x = Mathf.Max( vPos.x, vTerrainLeftTop.x );
			vPos.x = Mathf.Min( vPos.x, vTerrainRightBottom.x );
			vPos.z = Mathf.Max( vPos.z, vTerrainLeftTop.y );
			vPos.z = Mathf.Min( vPos.z, vTerrainRightBottom.y );

			// The last point of an open route is never dropped, so the route still ends where the
			// stroke ended.
			if( i == count - 1 && !target.b_loop )
			{
				bIsInterpoCheckSkip = true;
			}

			// Points closer than the interpolation distance to the last kept point are skipped.
			// Example: distance 30 gives 900; from (0,0,0), a point at (20,0,0) (400) is skipped
			// and (40,0,0) (1600) is kept. A final open point at (50,0,0) replaces (40,0,0).
			if( io_Result.Count > 0 && !float.IsInfinity( fInterpolateDistance ) )
			{
				if( (vPos - vPrevious).sqrMagnitude < fInterpolateDistance )
				{
					if( !bIsInterpoCheckSkip )
					{
						continue;
					}

					io_Result.RemoveAt( io_Result.Count - 1 );
				}
			}

			result = new CalcWorldPointResult();
			result.point = vPos;
			// Keeps the source index so SetCurrentWayPointIndex can map a waypoint back to its
			// trace point.
			result.correspond_trace_index = i;
			io_Result.Add( result );

			vPrevious = vPos;
		}
	}
	
	/// <summary>
	/// 経路入力可能座標を取得する（経路有効界の端点）
	/// </summary>
	public bool GetValidPoint( ref Vector3 vOutValidWorldPos, ref bool bIsCutOff, ref bool bIsError, Vector3 vCurScreenPos, Vector3 vPreWorldPos )
	{
		// bIsCutOff starts true, so the error returns also report a cut-off; it becomes false only
		// when the walk reaches the target.
		bIsCutOff = true;
		bIsError = false;
        bool _bHit = false;
        if( _hitTextureColorCheckInfo == null )
		{
			bIsError = true;
			return false;
		}
		
		Texture2D maskTex = _hitTextureColorCheckInfo.mask_tex;
		if( maskTex == null )
		{
			bIsError = true;
			return false;
		}
		
		UnityEngine.UI.Image targetUITex = _hitTextureColorCheckInfo.target_ui_tex;
		if( targetUITex == null )
		{
			bIsError = true;
			return false;
		}

		// If no step lands on white, the output stays at the previous world position and the
		// method returns false.
		vOutValidWorldPos = vPreWorldPos;
		Vector3 cur = _hitTextureColorCheckInfo.target_camera.ScreenToWorldPoint( vCurScreenPos );
		// The walk happens in the XY plane of the hit-check camera's world space, so every sampled
		// position has z of 0.
		cur.z = 0.0f;

		Vector3 pre = vPreWorldPos;
		pre.z = 0.0f;

		Vector3 dist = cur - pre;
		float fDistanceLength = dist.magnitude;
		// A zero-length move normalizes to zero, and the loop exits at once with no hit and no
		// cut-off.
		dist = dist.normalized;

		float interval = 10.0f;

		// Steps toward the touch in fixed increments, remembering the last white sample and
		// stopping at the first non-white one.
		while( true ){
			if( fDistanceLength <= 0.0f ){
				bIsCutOff = false;//最後なんで切れてなーい
				break;
			}else if( fDistanceLength < interval ){
				// The final step is shortened to the remainder. Example: length 25 gives steps of
				// 10, 10 and 5.
				interval = fDistanceLength;
			}
			fDistanceLength -= interval;

			pre += dist * interval;

			{
                Vector2 vCommandMapSize = _battleUICommand.GetCommandMapSize();
                float limit_x = vCommandMapSize.x;
				float limit_y = vCommandMapSize.y;

				Vector3 commandmap_pos = pre;

				// The world origin is the map centre, so half the map size is added before scaling
				// to texture pixels. Example: map 800x600 and texture 400x300 map world (-100,50)
				// to (300,350), then to pixel (150,175).
				commandmap_pos.x += limit_x * 0.5f;
				commandmap_pos.y += limit_y * 0.5f;

				Vector2 tex_pos = (Vector2)commandmap_pos;
				float x = maskTex.width / vCommandMapSize.x;
				float y = maskTex.height / vCommandMapSize.y;
				
				tex_pos.x *= x;
				tex_pos.y *= y;

				Color pixel = maskTex.GetPixel( (int)tex_pos.x, (int)tex_pos.y );
				// Only an exact white pixel counts as walkable; any other colour ends the walk.
				if( pixel.r == 1.0f && pixel.g == 1.0f && pixel.b == 1.0f )
				{
					_bHit = true;
					vOutValidWorldPos = pre;
				}
				else
				{
					break;
				}
			}	
		}
		
		return _bHit;
	}

	/// <summary>
	/// 指定のスクリーン座標が入力可能な位置か判定する
	/// </summary>
	private bool CheckInputableScreenPoint( Vector3 v3InputScreenPos )
	{
		bool _bIsHit = false;

		// An unknown type falls into the ANYWHERE branch and is always accepted.
		switch( _eInputableType ) 
		{
			case E_INPUTABLE_TYPE.ANYWHERE:
			default:
			{
				_bIsHit = true;
				break;
			}
			case E_INPUTABLE_TYPE.RECT:
			{
				_bIsHit = true;

				// The rectangle edges themselves count as inside.
				if( v3InputScreenPos.x < m_InputableScreenRect.xMin ){
					_bIsHit = false;
				}else if( v3InputScreenPos.x > m_InputableScreenRect.xMax ){
					_bIsHit = false;
				}else if( v3InputScreenPos.y < m_InputableScreenRect.yMin ){
					_bIsHit = false;
				}else if( v3InputScreenPos.y > m_InputableScreenRect.yMax ){
					_bIsHit = false;
				}
				break;
			}
			case E_INPUTABLE_TYPE.HIT_TEXTURECOLOR:
			{
				// Starts as rejected, so a missing mask, image, background camera, or any failed
				// raycast below leaves the point refused.
				_bIsHit = false;
				if( _hitTextureColorCheckInfo == null )
				{
					break;
				}
				
				Texture2D maskTex = _hitTextureColorCheckInfo.mask_tex;
				if( maskTex == null )
				{
					break;
				}
				
				UnityEngine.UI.Image targetUITex = _hitTextureColorCheckInfo.target_ui_tex;
				if( targetUITex == null )
				{
					break;
				}
				
				RaycastHit hitInfo;
				Vector3 screen_pos = new Vector3( v3InputScreenPos.x, v3InputScreenPos.y );
				Vector3 direction = Vector3.forward;

				
				if( _hitTextureColorCheckInfo.bg_camera == null ){
					break;
				}

				// Builds a ray from the touch's world position at the background camera's depth,
				// pointing along that camera's forward axis.
				Vector3 bg_screen_pos = screen_pos;
				bg_screen_pos = _hitTextureColorCheckInfo.bg_camera.ScreenToWorldPoint( bg_screen_pos );
				bg_screen_pos.z = _hitTextureColorCheckInfo.bg_camera.transform.position.z;
				direction = _hitTextureColorCheckInfo.bg_camera.transform.forward;

				Ray ray = new Ray();
				ray.origin = bg_screen_pos;
				ray.direction = direction;

				{
					// Hitting target_collider2 (the NGUI setup passes the map order button's
					// collider) rejects the touch.
					if( _hitTextureColorCheckInfo.target_collider2 != null )
					{
						if( _hitTextureColorCheckInfo.target_collider2.Raycast( ray, out hitInfo, _hitTextureColorCheckInfo.dist ) )
						{
							break;
						}
					}
				}

                // When the inputable area collider is active, the ray must hit it; when it is
                // inactive or unset, this test is skipped.
                if (_inputableAreaCollider != null)
                {
                    if (_inputableAreaCollider.gameObject.activeSelf)
                    {
                        if (!_inputableAreaCollider.Raycast(ray, out hitInfo, _hitTextureColorCheckInfo.dist))
                        {
                            break;
                        }
                    }
                    
                }
 
                // The target collider must be hit twice: first by the background-camera ray, then
                // by a ray from the target camera; the second hit gives the point used for the
                // mask.
                if( !_hitTextureColorCheckInfo.target_collider.Raycast( ray, out hitInfo, _hitTextureColorCheckInfo.dist ) )
				{
					break;
				}

				Vector3 target_screen_pos = screen_pos;

				target_screen_pos = _hitTextureColorCheckInfo.target_camera.ScreenToWorldPoint( target_screen_pos );
				target_screen_pos.z = _hitTextureColorCheckInfo.target_camera.transform.position.z;
				direction = _hitTextureColorCheckInfo.target_camera.transform.forward ;

				ray.origin = target_screen_pos;
				ray.direction = direction;
				if( !_hitTextureColorCheckInfo.target_collider.Raycast( ray, out hitInfo, _hitTextureColorCheckInfo.dist ) )
				{
					break;
				}
				
				UnityEngine.UI.Image sprite = _hitTextureColorCheckInfo.target_obj.GetComponent<UnityEngine.UI.Image>();
				// The hit is taken into the collider's local space, then mapped to mask pixels by
				// the same centre-offset and scale as GetValidPoint.
				Vector3 pos = hitInfo.collider.transform.InverseTransformPoint( hitInfo.point );
				float limit_x = sprite.mainTexture.width;
				float limit_y = sprite.mainTexture.height;


                Vector2 vCommandMapSize = _battleUICommand.GetCommandMapSize();
                limit_x = vCommandMapSize.x;
				limit_y = vCommandMapSize.y;

				pos.x += limit_x * 0.5f;
				pos.y += limit_y * 0.5f;
				
				Vector2 tex_pos = (Vector2)pos;
				float x = maskTex.width / vCommandMapSize.x;
				float y = maskTex.height / vCommandMapSize.y;
				
				tex_pos.x *= x;
				tex_pos.y *= y;

				Color pixel = maskTex.GetPixel( (int)tex_pos.x, (int)tex_pos.y );
				// Only pure white counts as inputable.
				if( pixel.r == 1.0f && pixel.g == 1.0f && pixel.b == 1.0f ){
					_bIsHit = true;
				}
			}break;
		}
		
		if( _bIsHit == false )
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// ラインレンダラーのシーンに対するカメラを設定する
	/// 3Dラインを2D用のカメラに合わせると同期がズレる時に、このメソッドを使用してカメラを補正する。
	/// </summary>
	public Camera TargetCamera
	{
		get { return m_TargetCamera; }
		set { 
		
			// Existing tracers are updated here; routes created later receive the camera in
			// AddRouteInput.
			m_TargetCamera = value;
		
			// 既存の経路入力レンダラーに新ターゲットを設定する
			if( _dicRouteInput != null )
			{
				foreach ( RouteInput input in _dicRouteInput.Values )
				{
					if( input == null ){
						continue;
					}
					
					if( input.tracer == null ){
						continue;
					}

					input.tracer.TargetCamera = m_TargetCamera;
				}
			}
		}
	}

	
	/// <summary>
	/// 経路入力線の幅を返す
	/// </summary>
	public float LineWidth
	{
		get { return m_LineWidth; }
		set { 
		
			// Applied to all existing tracers; new routes read m_LineWidth when created.
			m_LineWidth = value;
			
			// 既存の経路入力レンダラーに新ライン幅を設定する
			if( _dicRouteInput != null )
			{
				foreach ( RouteInput input in _dicRouteInput.Values )
				{
					if( input == null ){
						continue;
					}
					
					if( input.tracer == null ){
						continue;
					}

					input.tracer.SetLineWidth( m_LineWidth );
				}
			}
		}
	}
	
	/// <summary>
	/// スクリーン座標上での、線間の最小値。
	/// </summary>
	public float PointMinScreenDistance
	{
		get { return m_PointMinScreenDistance; }
		set { 
		
			// Applied to all existing tracers; new routes read the value when created.
			m_PointMinScreenDistance = value;
			
			// 既存の経路入力レンダラーに新しく最小値を設定する。
			if( _dicRouteInput != null )
			{
				foreach ( RouteInput input in _dicRouteInput.Values )
				{
					if( input == null ){
						continue;
					}
					
					if( input.tracer == null ){
						continue;
					}

					input.tracer.PointMinScreenDistance = m_PointMinScreenDistance;
				}
			}
		}
	}

	/// <summary>
	/// 入力可能矩形
	/// </summary>
	public Rect InputableScreenRect
	{
		get { return m_InputableScreenRect; }
		set { m_InputableScreenRect = value; }
	}


	/// <summary>
	/// ヒットレイヤー毎のRaycast情報設定(NGUIに使用する版)
	/// </summary>
	/// <param name="i_Target">I target.</param>
	/// <param name="i_Camera">I camera.</param>
	/// <param name="i_Distance">I distance.</param>
	/// <param name="i_MaskTex">I mask text.</param>
	public void SetHitTextureColorCheckInfoForNGUI( GameObject i_Target,
	                                      Camera i_Camera,
	                                      float i_Distance,
	                                      Texture2D i_MaskTex,
	                                      Camera bgCamera )
	{
		// The input area collider is taken from the target's grandparent and the image from the
		// target itself. The "btnSelMapOrder" child of BattleUICommand supplies the collider that
		// blocks input, so _battleUICommand must be set.
		Transform trans_input_area = i_Target.transform.parent.transform.parent;
		Collider col_input_area = trans_input_area.GetComponent<Collider>();
		UnityEngine.UI.Image image_input_area = i_Target.GetComponent<UnityEngine.UI.Image>();


		Transform trans_bg = this._battleUICommand.gameObject.transform.FindChild("btnSelMapOrder");
		Collider col_bg = trans_bg.GetComponent<BoxCollider>();

		this.SetHitTextureColorCheckInfo(i_Target, i_Camera, i_Distance, i_MaskTex, col_input_area, image_input_area, bgCamera, col_bg, null);
	}

	/// <summary>
	/// ヒットレイヤー毎のRaycast情報設定
	/// </summary>
	public void SetHitTextureColorCheckInfo(GameObject i_Target, Camera i_Camera, float i_Distance, Texture2D i_MaskTex, Collider i_TargetCollider, UnityEngine.UI.Image i_TargetUITex, Camera bgCamera,
		Collider i_TargetCollider2, Collider i_TargetCollider3 )
	{
		// Created lazily in case this runs before _Start.
		if( this._hitTextureColorCheckInfo == null )
		{
			this._hitTextureColorCheckInfo = new HitTextureColorCheckInfo();
		}

		this._hitTextureColorCheckInfo.target_obj = i_Target;//入力した対象になるobj
		this._hitTextureColorCheckInfo.target_camera = i_Camera;//入力対象は2Dみたい
		this._hitTextureColorCheckInfo.dist = i_Distance;//入力距離：Mathf.Infinity
		this._hitTextureColorCheckInfo.mask_tex = i_MaskTex;//矢印の色を塗るの範囲で判定する場所 inputAreaMask
		this._hitTextureColorCheckInfo.target_collider = i_TargetCollider;//入力対象を選択可能かどうかの判定する場所 m_colInputArea
		this._hitTextureColorCheckInfo.target_ui_tex = i_TargetUITex;//入力対象を選択範囲に該当した場合に塗る色の設定場所にして入力有効エリアの判定を取っているみたい m_sprInputArea
		this._hitTextureColorCheckInfo.bg_camera = bgCamera;//入力対象がNGUIの場合に必要 _cameraBG
		this._hitTextureColorCheckInfo.target_collider2 = i_TargetCollider2;
	}

	/// <summary>
	/// ヒットレイヤー毎のRaycast情報返す
	/// </summary>
	public HitTextureColorCheckInfo GetHitTextureColorCheckInfo()
	{
		return this._hitTextureColorCheckInfo;
	}
	
	/// <summary>
	/// 入力可能エリア判定用コライダー
	/// </summary>
	public Collider InputableAreaCollider
	{
		get{ return _inputableAreaCollider; }
		set{ _inputableAreaCollider = value; }
	}

	/// <summary>
	/// 入力可能エリア判定用コライダーのアクティブ状態を設定する
	/// </summary>
	public void SetActiveInputableAreaCollider( bool bActive, Vector3 vPos, int iXSize = 1, int iYSize = 1 ){

		// Does nothing when no collider is assigned.
		if( _inputableAreaCollider == null || _inputableAreaCollider.gameObject == null )
		{
			return;
		}
		_inputableAreaCollider.gameObject.SetActive( bActive );

		if( bActive )
		{
			_vInputAreaPos = vPos;
			// The collider must be a BoxCollider; the cast throws InvalidCastException otherwise.
			// The size sets its X and Y extent, with depth 1.
			BoxCollider box = (BoxCollider)_inputableAreaCollider;
            box.size = new Vector3((float)iXSize, (float)iYSize, 1.0f);

			// Positioned right away from the stored terrain position.
			UpdatePos_ActiveInputableAreaCollider();
		}
	}

	public void UpdatePos_ActiveInputableAreaCollider(){

		// Does nothing while the collider object is inactive.
		if( _inputableAreaCollider == null || _inputableAreaCollider.gameObject.activeSelf == false )
		{
			return;
		}

		// Recomputed from _vInputAreaPos on each call, so the collider follows the
		// terrain-to-command-map mapping as it is at call time.
		Vector2 vpos = SBattle._this._uiCommand.TerrainPos_To_CommandMapPos(_vInputAreaPos, true);

		_inputableAreaCollider.gameObject.transform.localPosition = new Vector3( vpos.x, vpos.y, 0.0f );
	}

	/// <summary>
	/// 経路入力可能対象タイプ
	/// </summary>
	public E_INPUTABLE_TYPE InputableType
	{
		get{ return _eInputableType; }
		set{ _eInputableType = value; }
	}

	/// <summary>
	/// 始終点の繋がりがあると判断されるスクリーン座標上での距離
	/// </summary>
	public float PointLoopScreenDistance
	{
		get { return m_PointLoopScreenDistance; }
		set { 
		
			m_PointLoopScreenDistance = value;
			// Keeps the squared copy used by EndCurrentInputTrace in step.
			this.m_PointLoopScreenDistanceSqr = this.m_PointLoopScreenDistance * this.m_PointLoopScreenDistance;
		}
		
	}
	
	/// <summary>
	/// 経路入力終了時の始終点を自動的に繋げるか設定する。
	/// </summary>
	public bool IsEnabledAutoLoop
	{
		get { return m_IsEnabledAutoLoop; }
		set { m_IsEnabledAutoLoop = value; }
	}

	/// <summary>
	/// ウェイポイント経路の描画有効性を設定する
	/// </summary>
	public bool IsEnabledWayPointRouteRenderer
	{
		get { return m_IsEnabledWayPointRouteRenderer; }
		set { 
		
			m_IsEnabledWayPointRouteRenderer = value;
			
			// 既存のウェイポイント経路レンダラーに設定する
			if( _dicRouteInput != null )
			{
				foreach ( RouteInput input in _dicRouteInput.Values )
				{
					if( input == null ){
						continue;
					}
					
					if( input.route_renderer == null ){
						continue;
					}

					// Unlike SetVisibleWayPointRoute, this setter does not consult
					// SBattle._bShowRoute.
					if( m_IsEnabledWayPointRouteRenderer )
					{
						input.route_renderer.IsEnabledRenderer = input.b_way_point_route_visible;
					}
					else
					{
						input.route_renderer.IsEnabledRenderer = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// 補間距離
	/// </summary>
	public float InterpolateDistance
	{
		get { return m_InterpolateDistance; }
		set { m_InterpolateDistance = value; }
	}

	/// <summary>
	/// 経路色の設定
	/// </summary>
	/// <param name="iRouteId"></param>
	/// <param name="i_Color"></param>
	public void SetLineColor( int iRouteId, Color i_Color )
	{
		if( _dicRouteInput == null )
		{
			return;
		}
		
		if( !_dicRouteInput.ContainsKey( iRouteId ) )
		{
			AddRouteInput( iRouteId );
		}
		
		if( _dicRouteInput[ iRouteId ] == null )
		{
			return;
		}
		
		if( _dicRouteInput[ iRouteId ].tracer == null )
		{
			return;
		}
	
		// The same colour goes to the input line and, when present, to the way-point route.
		_dicRouteInput[ iRouteId ].tracer.SetLineColor( i_Color );
		
		if( _dicRouteInput[ iRouteId ].route_renderer != null )
		{
			_dicRouteInput[ iRouteId ].route_renderer.SetColor( i_Color );
		}
	}

	/// <summary>
	/// 経路入力始点を指定する（4.2用）
	/// </summary>
	public void SetFirstPoint( int iRouteId, Vector3 i_WorldPos )
	{
		if( _dicRouteInput == null )
		{
			return;
		}
		
		if( !_dicRouteInput.ContainsKey( iRouteId ) )
		{
			AddRouteInput( iRouteId );
		}
		
		RouteInput target = _dicRouteInput[ iRouteId ];
		if( target == null )
		{
			return;
		}
		
		if( target.tracer == null )
		{
			return;
		}

        // Converted from terrain to command-map space, then stored both on the route and as the
        // tracer's first point.
        target.first_commandmap_pos = (Vector3)_battleUICommand.TerrainPos_To_CommandMapPos(i_WorldPos, false);
        target.tracer.FirstPoint = target.first_commandmap_pos;
	}

	public Vector2 GetFirstCommandMapPos( int iRouteId )
	{
		if( _dicRouteInput == null )
		{
			return Vector2.zero;
		}
		
		if( !_dicRouteInput.ContainsKey( iRouteId ) )
		{
			// An unknown id creates the route, so the result is then Vector3.zero cast to Vector2.
			AddRouteInput( iRouteId );
		}
		
		RouteInput target = _dicRouteInput[ iRouteId ];
		if( target == null )
		{
			return Vector2.zero;
		}

		return (Vector2)target.first_commandmap_pos;
	}

	/// <summary>
	/// 指定ウェイポイントのインデックスを現在const先のウェイポイントとして指定する（4.2用）
	/// </summary>
	public void SetCurrentWayPointIndex( int iRouteId, int i_Index )
	{
		if( _dicRouteInput == null )
		{
			return;
		}
		
		if( !_dicRouteInput.ContainsKey( iRouteId ) )
		{
			AddRouteInput( iRouteId );
		}
		
		if( _dicRouteInput[ iRouteId ] == null )
		{
			return;
		}
		
		if( _dicRouteInput[ iRouteId ].tracer == null )
		{
			return;
		}

		// An index at or beyond the waypoint count gives offset 0, so nothing is trimmed.
		int max = _dicRouteInput[ iRouteId ].calc_world_point_result.Count;
		int offset = (i_Index < max) ? _dicRouteInput[ iRouteId ].calc_world_point_result[ i_Index ].correspond_trace_index : 0;
		// Example: waypoint 2 came from trace index 12 with 20 trace points. The tracer is
		// re-ranged by 12 and each stored index drops by 12, so 12 becomes 0 and 15 becomes 3.
		if( offset > 0 &&
		    _dicRouteInput[ iRouteId ].tracer.TracePoint.Count > offset )
		{
			_dicRouteInput[ iRouteId ].tracer.ReRangeTracePoint( offset );

			for( int i=0; i<_dicRouteInput[ iRouteId ].calc_world_point_result.Count; i++ )
			{
				_dicRouteInput[ iRouteId ].calc_world_point_result[ i ].correspond_trace_index -= offset;
			}

			// The route's command-map points are rebuilt in full from the re-ranged trace so both
			// lists stay aligned.
			_dicRouteInput[ iRouteId ].route_commandmap_pos.Clear();
			var trace_point = _dicRouteInput[ iRouteId ].tracer.TracePoint;
			if( trace_point.Count > _dicRouteInput[ iRouteId ].route_commandmap_pos.Count )
			{
				for( int i=_dicRouteInput[ iRouteId ].route_commandmap_pos.Count; i<trace_point.Count; i++ )
				{
					_dicRouteInput[ iRouteId ].route_commandmap_pos.Add( trace_point[i] );
				}
			}
		}
		
		// The render start is reset on every call, trimmed or not.
		_dicRouteInput[ iRouteId ].render_start_index = 0;
		_dicRouteInput[ iRouteId ].tracer.RenderStartIndex = _dicRouteInput[ iRouteId ].render_start_index;
	}

	/// <summary>
	/// 指定経路レンダラーの始点渡しているオブジェクトの移動位置を設定する（4.2用）
	/// </summary>
	public void SetRouteTracerPosition( int iRouteId, Vector3 i_Position )
	{
		if( _dicRouteInput == null )
		{
			return;
		}
		
		if( !_dicRouteInput.ContainsKey( iRouteId ) )
		{
			AddRouteInput( iRouteId );
		}
		
		if( _dicRouteInput[ iRouteId ] == null )
		{
			return;
		}
		
		if( _dicRouteInput[ iRouteId ].route_renderer == null )
		{
			return;
		}

		// CreateWayPoint uses this position, snapped to the ground, as the route's drawn start
		// point.
		_dicRouteInput[ iRouteId ].route_renderer.TracerPointPosition = i_Position;
	}

	/// <summary>
	/// 経路線が描画される深さ（奥行き）
	/// </summary>
	public float PointDepth
	{
		get { return m_PointDepth; }
		set { 
			// Pushed to existing tracers; new routes pick it up in AddRouteInput.
			m_PointDepth = value;

			if( _dicRouteInput != null )
			{
				foreach ( RouteInput input in _dicRouteInput.Values )
				{
					if( input == null ){
						continue;
					}
					
					if( input.tracer == null ){
						continue;
					}
					
					input.tracer.PointDepth = m_PointDepth;
				}
			}
		}
	}
	
	/// <summary>
	/// 指定経路入力IDのレンダラーを返す
	/// </summary>
	public TraceRouteRenderer GetRouteRenderer( int iRouteId )
	{
		if( _dicRouteInput == null )
		{
			return null;
		}
		
		if( !_dicRouteInput.ContainsKey( iRouteId ) )
		{
			// Creates the route when it is missing, unlike GetInputWayPointContainer, which
			// returns null for unknown ids.
			AddRouteInput( iRouteId );
		}

		if( _dicRouteInput[ iRouteId ] == null )
		{
			return null;
		}

		return _dicRouteInput[ iRouteId ].route_renderer;
	}
	
	public WayPointContainer GetInputWayPointContainer( int iRouteId )
	{
		if( _dicRouteInput == null )
		{
			return null;
		}
		
		if( !_dicRouteInput.ContainsKey( iRouteId ) )
		{
			return null;
		}
		
		if( _dicRouteInput[ iRouteId ] == null )
		{
			return null;
		}
		
		if( _dicRouteInput[ iRouteId ].container == null )
		{
			return null;
		}
		
		return _dicRouteInput[ iRouteId ].container;
	}

	/// <summary>
	/// 経路入力開始までの待機時間を設定する。
	/// </summary>
	public float WaitStartInputTraceTime
	{
		get { return m_WaitStartInputTraceTime; }
		set { 
		
			m_WaitStartInputTraceTime = value;
			
			// A shorter wait cuts a countdown already in progress. Example: 0.5 s remaining and
			// the wait set to 0.1 resets it to 0.1; a longer wait leaves the running countdown
			// alone.
			if( m_WaitStartInputTraceTime > 0.0f &&
				m_CurrentWaitStartInputTraceTime > this.m_WaitStartInputTraceTime )
			{
				this.ResetCurrentWaitStartInputTraceTime();
			}
		}
	}

	private void ResetCurrentWaitStartInputTraceTime()
	{
		// A negative wait clamps to 0, which means no delay.
		m_CurrentWaitStartInputTraceTime = Mathf.Max( 0.0f, this.m_WaitStartInputTraceTime );
	}

	/// <summary>
	/// 経路入力データ追加
	/// </summary>
	private void AddRouteInput( int iRouteId )
	{
		if( _dicRouteInput == null )
		{
			return;
		}
		
		// Builds a root object under this manager holding the trace line and route renderer
		// objects; the waypoint container goes under the "Waypoint" object instead. A duplicate id
		// makes Dictionary.Add throw ArgumentException, so callers check ContainsKey first.
		RouteInput input = new RouteInput();
		
		GameObject go_root = new GameObject( "RouteInput_" + iRouteId.ToString() );
		go_root.transform.parent = this.transform;
		go_root.transform.localPosition = Vector3.zero;
		go_root.transform.localRotation = Quaternion.identity;
		go_root.transform.localScale = Vector3.one;
		go_root.layer = Defines.Define.LAYER_LWF;
		
		GameObject go_trace_lines = new GameObject( "InputTraceLine_" + iRouteId.ToString() );
		go_trace_lines.transform.parent = go_root.transform;
		go_trace_lines.transform.localPosition = Vector3.zero;
		go_trace_lines.transform.localRotation = Quaternion.identity;
		go_trace_lines.transform.localScale = Vector3.one;
		go_trace_lines.layer = Defines.Define.LAYER_LWF;
		
		// Shared settings are applied before Initialize so the tracer starts with the manager's
		// current camera, width, spacing and depth.
		input.tracer = go_trace_lines.AddComponent<InputTraceLineRenderer>();
		input.tracer.TargetCamera = m_TargetCamera;
		input.tracer.SetLineWidth( m_LineWidth );
		input.tracer.PointMinScreenDistance = m_PointMinScreenDistance;
		input.tracer.PointDepth = m_PointDepth;
		input.tracer.IsUseFirstPoint = true;
		input.tracer.ScaledInputLimitLength = INPUT_LIMIT_WORLD_LENGTH;
		input.tracer.Initialize();
		
		GameObject go_route_renderer = new GameObject( "RouteRenderer_" + iRouteId.ToString() );
		go_route_renderer.transform.parent = go_root.transform;
		go_route_renderer.transform.localPosition = Vector3.zero;
		go_route_renderer.transform.localRotation = Quaternion.identity;
		go_route_renderer.transform.localScale = Vector3.one;
		input.route_renderer = go_route_renderer.AddComponent<TraceRouteRenderer>();
		input.route_renderer.IsUseTracePoint = true;
		input.route_renderer.Initialize();
		if( input.route_renderer.GetMeshRenderer() != null )
		{
			input.route_renderer.GetMeshRenderer().material = new Material( Shader.Find( "UI/Default 16bit" ) );
		}
		input.route_renderer.SetWidth( WAY_POINT_ROUTE_WIDTH );
		input.route_renderer.GroundHeight = WAY_POINT_ROUTE_GROUND_HEIGHT;
		input.route_renderer.MiddlePointInterval = WAY_POINT_ROUTE_POINT_INTERVAL;
		// Starts hidden with its visible flag false; SetVisibleWayPointRoute or the global
		// renderer setter turns it on.
		input.route_renderer.IsEnabledRenderer = false;
		
		GameObject go_waypoint = new GameObject();
		// Fails if _goWayPointParent was not found in _Start.
		go_waypoint.transform.parent = _goWayPointParent.transform;
		go_waypoint.transform.localPosition = Vector3.zero;
		go_waypoint.transform.localRotation = Quaternion.identity;
		go_waypoint.transform.localScale = Vector3.one;
		input.container = go_waypoint.AddComponent<WayPointContainer>();
		input.container.name = "RouteInputWayPoint_" + iRouteId.ToString();
		input.container._bIgnoreY = true;
		input.container._fReachRadius = WAY_POINT_REACH_RADIUS;
		
		input.state = eState.eSTATE_NONE;
        input.b_input = false;
        input.b_input_visible = true;
        input.b_way_point_route_visible = false;
		
		_dicRouteInput.Add( iRouteId, input );
	}

	/// <summary>
	/// 経路入力データ削除
	/// </summary>
	private void RemoveRouteInput( int iRouteId )
	{
		if( _dicRouteInput == null )
		{
			return;
		}
		
		// 存在していたのが現在データであれば、削除する。
		if( m_CurrentRouteInputId == iRouteId )
		{
			m_CurrentRouteInput = null;
			m_CurrentRouteInputTracer = null;
		}
		
		if( !_dicRouteInput.ContainsKey( iRouteId ) )
		{
			return;
		}
		
		// ゲームオブジェクト破棄
		if( _dicRouteInput[ iRouteId ].tracer != null )
		{
			// The tracer's object and the container's object are destroyed before the entry is
			// removed.
			Destroy( _dicRouteInput[ iRouteId ].tracer.gameObject );
		}
		if( _dicRouteInput[ iRouteId ].container != null )
		{
			Destroy( _dicRouteInput[ iRouteId ].container.gameObject );
		}
		_dicRouteInput.Remove( iRouteId );
	}
	
	/// <summary>
	/// 現在の経路入力をしているか
	/// </summary>
	public bool IsRouteTracing()
	{
		// True only while the current route is in TRACING and its tracer is actively tracing.
		if( m_CurrentRouteInput == null )
		{
			return false;
		}
		
		if( m_CurrentRouteInput.state != eState.eSTATE_TRACE_TRACING )
		{
			return false;
		}
		
		if( m_CurrentRouteInputTracer == null )
		{
			return false;
		}
		
		return m_CurrentRouteInputTracer.IsTrace;
	}
	
	
	/// <summary>
	/// 更新可能状態であるか
	/// </summary>
	public bool IsUpdate
	{
		get
		{
            // With a SequenceManager present, updating needs it to be on route input and _bUpdate
            // to be set. It additionally needs map route input when the battle command UI exists;
            // without one, _bUpdate alone decides.
            if (ga.util.Singleton<SequenceManager>.instance != null)
            {
                if( ga.util.Singleton<SequenceManager>.instance.IsOnRouteInput() && _bUpdate )
                {
                    if ((SBattle._this != null) && (SBattle._this._uiCommand != null)) {
                        if (SBattle._this._uiCommand.IsMapRouteInput == true) {
                            return true;
                        }
                    } else {
                        return true;
                    }
                }

                return false;
            }
		
		return _bUpdate;
		
		}
		set
		{
			_bUpdate = value;
			// Turning updates off ends the current trace immediately rather than leaving it open.
			if( !_bUpdate )
			{
				// 経路入力終了
				this.EndCurrentInputTrace();
			}
		}
	}

}
