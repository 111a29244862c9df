/*
 * Turns pointer input into a drawn polyline. World-space points are appended to m_TracePoint,
 * filtered by a minimum spacing and an optional total-length limit, and copied into a
 * CustomLineRenderer with extra corner vertices. UpdateTrace drives one frame: it asks
 * RouteInputManager for a valid point from the current input and adds it. When the manager reports
 * the stroke finished, UpdateTrace fills the gap to the pointer with an A* path over the command
 * map grid. UpdateTrace does nothing until ClearPoints, called from Initialize, clears the
 * over-limit flag, which starts true. FirstPoint can act as an extra leading vertex and as the
 * distance origin.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 入力のトレースを描画して表示するクラス
/// </summary>
public class InputTraceLineRenderer : BaseMonoBehaviour
{
    /// <summary>
    /// Half the renderer's limit, because UpdateLineRendererPointPosition can emit up to twice as
    /// many vertices as points. With n points it emits n points, plus at most n-1 corner vertices,
    /// plus the optional first point, which is at most 2n.
    /// </summary>
    static public readonly int POINT_MAX_NUM_LIMIT  = CustomLineRenderer.POINT_MAX_NUM_LIMIT / 2;

    private CustomLineRenderer  	m_LineRenderer;
    private List<Vector3>       	m_TracePoint        = new List<Vector3>();
    private int                 	m_CurrentDispVertexCount;

    public Camera               	m_TargetCamera;

    public float                	m_LineWidthStart    = 1f;
    public float                	m_LineWidthEnd      = 1f;
    public Color                	m_LineColorStart    = Color.white;
    public Color                	m_LineColorEnd      = Color.white;
    public int                  	m_PointMaxNum       = POINT_MAX_NUM_LIMIT;
    
    /// <summary>
    /// The number of leading trace points that are skipped when drawing. The points are still
    /// stored and still count toward m_PointMaxNum.
    /// </summary>
    private int                 	m_RenderStartIndex  = 0;

    public float                	m_PointMinScreenDistance    = 2f;
    /// <summary>
    /// Derived from m_PointMinScreenDistance and the camera by CalcPointMinDistanceSqr. It is
    /// recomputed whenever either of them changes.
    /// </summary>
    private float               	m_PointMinDistanceSqr;

    public float                	m_PointDepth        = 0f;

    public float                	m_ScaledInputLimitLength    = float.PositiveInfinity;
    private bool                	m_IsCheckScaledInputLimitLength = false;
    private float               	m_ScaledInputLength         = 0f;
    /// <summary>
    /// Starting as true blocks UpdateTrace until ClearPoints sets it to false.
    /// </summary>
    private bool                	m_IsScaledInputLengthLimitOver  = true;

    public bool                 	m_IsTrace           = true;

    private bool                	m_IsUseFirstPoint;

    private bool                	m_IsInitialized;

    protected override void _Start()
    {
        Initialize();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize()
    {
        // Makes repeated calls harmless, since both _Start and callers may invoke it.
        if( m_IsInitialized )
        {
            return;
        }

        // An existing CustomLineRenderer is used as it is. Material, normal mode, width and color
        // are applied only when the component is created here.
        m_LineRenderer = this.gameObject.GetComponent< CustomLineRenderer >();
        if( m_LineRenderer == null )
        {
            m_LineRenderer = this.gameObject.AddComponent< CustomLineRenderer >();
            m_LineRenderer.Initialize();
            m_LineRenderer.CalcNormalMode   = CustomLineRenderer.eCalcNormalMode.eCALC_NORMAL_MODE_SPECIFIED;
            if( m_LineRenderer.GetMeshRenderer() != null )
            {
                m_LineRenderer.GetMeshRenderer().material = new Material( Shader.Find( "UI/Default 16bit" ) );
            }

            SetLineWidth( m_LineWidthStart, m_LineWidthEnd );
            SetLineColor( m_LineColorStart, m_LineColorEnd );
        }
        if ( m_TargetCamera == null )
        {
            // Picks the first camera whose culling mask includes this object's layer, so points
            // are projected by a camera that actually renders the line.
            Camera[]    pCameras    = FindObjectsOfType( typeof( Camera ) ) as Camera[];
            foreach( var camera in pCameras )
            {
                if( camera == null ) continue;

                if( ( camera.cullingMask & ( 1 << this.gameObject.layer ) ) == 0 )
                {// 当たり判定のレイの対象としていない
                    continue;
                }

                m_TargetCamera = camera;
                break;
            }
            if ( m_TargetCamera == null )
            {
                // Falls back to Camera.main when no camera renders this layer. This can still
                // leave null if there is no main camera.
                m_TargetCamera = Camera.main;
            }
        }
        if( m_TargetCamera != null && m_LineRenderer != null )
        {
            // Points the line's normal back toward the camera so the strip faces the viewer.
            m_LineRenderer.SpecifiedNormal  = -m_TargetCamera.transform.forward;
        }

        // A finite limit turns on length checking. The default positive infinity, or NaN, leaves
        // it off.
        m_IsCheckScaledInputLimitLength = !float.IsNaN( m_ScaledInputLimitLength ) && ! float.IsInfinity( m_ScaledInputLimitLength ) ? true : false;

        // 始点から追加するポイントの最小距離の2乗を算出しておく
        CalcPointMinDistanceSqr();

        // Resets the points, the accumulated length and the over-limit flag. The flag reset is
        // what lets UpdateTrace start working.
        ClearPoints();

        m_IsInitialized = true;
    }

    /// <summary>
    /// 更新
    /// </summary>
    public void UpdateTrace(RouteInputManager inputMgr, bool bForce )
    {
        // bForce bypasses only the m_IsTrace switch. Once the length limit has been exceeded,
        // tracing stops even when forced.
        if( !m_IsTrace && !bForce ) return;

        if( m_IsScaledInputLengthLimitOver ) return;
    
        InputData       inputData       =   InputManager._this._inputData;
        if( inputData.isOn )
        {
            Vector3         vInputPoint         =   new Vector3();
            vInputPoint                         =   inputData.position;
            // The route manager measures the new input against the last stored point, or against
            // m_FirstPoint when nothing is stored yet.
            Vector3         vPrevRoutePoint     = ( m_TracePoint.Count >= 1 ) ? m_TracePoint[m_TracePoint.Count - 1] : m_FirstPoint;

            bool            bAddedIntermediate  =   false;
            bool            bFinish             =   true;
            bool            bNotContinuous      =   false;

            Vector3         vWorldPos           =   new Vector3();
            // When the manager rejects the point and marks it as not continuous, the frame ends
            // without redrawing. Any other rejection still goes on to the finish handling below.
            if( !inputMgr.GetValidPoint( ref vWorldPos, ref bFinish, ref bNotContinuous, vInputPoint, vPrevRoutePoint ) )
            {
                if( bNotContinuous )
                {
                    return;
                }
            }
            else
            {
                bAddedIntermediate = AddWorldPoint( vWorldPos, true );
            }

            // bFinish starts true, so the A* fill runs unless GetValidPoint clears it.
            if( bFinish )
            {
                Vector3     vFinalPos           =   m_TargetCamera.ScreenToWorldPoint( vInputPoint );

                // The grid conversion shifts world coordinates by half the map size and then
                // scales them. For example, with a map width of 512, fMapGridWidth is 256/512 =
                // 0.5, and world x = 0 becomes (0 + 256) * 0.5 = 128.
                Vector2     vCommandMapSize     =   SBattle._this._uiCommand.GetCommandMapSize();
                float       fMapWidth           =   vCommandMapSize.x;
                float       fMapHeight          =   vCommandMapSize.y;
                float       fMapGridWidth       =   256f / vCommandMapSize.x;
                float       fMapGridHeight      =   205f / vCommandMapSize.y;
                
                Vector3     vHitPosFromMapSize  =   vWorldPos;
                vHitPosFromMapSize.x            +=  fMapWidth  * 0.5f;
                vHitPosFromMapSize.y            +=  fMapHeight * 0.5f;
                Vector2     vStartGridPos       =   ( Vector2 )vHitPosFromMapSize;
                vStartGridPos.x                 *=  fMapGridWidth;
                vStartGridPos.y                 *=  fMapGridHeight;
                
                Vector3     vFinalPosFromMapSize=   vFinalPos;
                vFinalPosFromMapSize.x          +=  fMapWidth  * 0.5f;
                vFinalPosFromMapSize.y          +=  fMapHeight * 0.5f;
                Vector2     vEndGridPos         =   ( Vector2 )vFinalPosFromMapSize;
                vEndGridPos.x                   *=  fMapGridWidth;
                vEndGridPos.y                   *=  fMapGridHeight;

                Point       iStartGridPos       =   new Point( ( int )vStartGridPos.x, ( int )vStartGridPos.y );
                Point       iEndGridPos         =   new Point( ( int )vEndGridPos.x, ( int )vEndGridPos.y );
                
                // Nothing needs filling when the last valid point and the pointer fall into the
                // same grid cell.
                if( iStartGridPos.X != iEndGridPos.X || iStartGridPos.Y != iEndGridPos.Y )
                {				
                    List<PathFinderNode>    aPath = SBattle._this._uiCommand._aStar.FindPath(iStartGridPos, iEndGridPos);				
                    // Walks the path backward from its second-to-last entry down to entry 0,
                    // skipping the last entry. It undoes the grid scaling and offset to get world
                    // positions.
                    for(int i = aPath.Count - 2; i >= 0; i--)
                    {
                        Vector3 vNewWorldPos;
                        vNewWorldPos            =   new Vector3();
                        vNewWorldPos.x          =   aPath[i].X * 1.0f / fMapGridWidth;
                        vNewWorldPos.y          =   aPath[i].Y * 1.0f / fMapGridHeight;
                        vNewWorldPos.x          -=  fMapWidth  * 0.5f;
                        vNewWorldPos.y          -=  fMapHeight * 0.5f;
                        vNewWorldPos.z          =   0;

                        bAddedIntermediate      =   AddWorldPoint( vNewWorldPos, true );
                        
                        // The final path node skips the spacing check if the spaced attempt
                        // failed, so the stroke still reaches the pointer's cell. The length limit
                        // and capacity checks still apply.
                        if( i == 0 && !bAddedIntermediate )
                        {
                            bAddedIntermediate  =   AddWorldPoint( vNewWorldPos, false );
                        }
                    }
                }
            }
        }

        // Also runs when the input is off, so the stored points are redrawn every call.
        UpdateLineRendererPointPosition();
    }

    /// <summary>
    /// スクリーン座標の点を直接追加する(スクリーン座標→ワールド座標に変換されて追加される)
    /// </summary>
    /// <param name="i_ScreenPoint">スクリーン座標</param>
    /// <param name="i_bCheckMinDist">最小距離の判定するかどうか</param>
    /// <returns>追加されたか？</returns>

    public bool AddScreenPoint(Vector3 i_ScreenPoint , bool i_bCheckMinDist )
    {
        // Once the list is full, extra points are rejected before any length is added.
        if(m_TracePoint.Count >= m_PointMaxNum)
        {
            return false;
        }

        Vector3     vNewWorldPos = i_ScreenPoint;
        if( m_TargetCamera != null )
        {
            // The projected point's depth is replaced by m_PointDepth. Without a camera, the
            // screen coordinates are stored as they are.
            vNewWorldPos    =   m_TargetCamera.ScreenToWorldPoint( i_ScreenPoint );
            vNewWorldPos.z  =   m_PointDepth;
        }
        
        bool        bUseLastPoint   =   ( m_TracePoint.Count > 0 ) ? true : false;
        Vector3     vLastPos        =   bUseLastPoint ? m_TracePoint[ m_TracePoint.Count - 1 ] : m_FirstPoint;

        // 最小距離の判定?
        if( i_bCheckMinDist && bUseLastPoint )
        {
            // The very first stored point is never filtered by spacing, even when i_bCheckMinDist
            // is true.
            Vector3     vToNewPoint = vNewWorldPos - vLastPos;

            if( vToNewPoint.sqrMagnitude < m_PointMinDistanceSqr ) return false;
        }

        // スケール入力値の制限値による判定
        if( m_IsCheckScaledInputLimitLength )
        {
            // The length is measured from the last point, or from m_FirstPoint when the list is
            // empty and IsUseFirstPoint is on. With neither, the first point adds no length.
            bool        bIsCalcScaledInputLimitLength   = ( bUseLastPoint || m_IsUseFirstPoint ) ? true : false;

            if( bIsCalcScaledInputLimitLength )
            {
                // 新規座標から前回座標までのスケール入力距離を算出する
                float   fScaledInputPointDistance = CalcScaledInputPointDistance( vNewWorldPos, vLastPos );
                // For example, with a limit of 10, an accumulated length of 8 and a step of 3, the
                // total is 11 > 10, so the point is rejected. If a previous point exists, the flag
                // is set and the length becomes 11. That makes UpdateTrace stop for good until
                // ClearPoints.
                if( m_ScaledInputLength + fScaledInputPointDistance > m_ScaledInputLimitLength )
                {// 制限値をオーバー
                    if( bUseLastPoint )
                    {	// 前回座標を使用するなら最後の座標まで入れる
                        m_IsScaledInputLengthLimitOver  = true;
                        m_ScaledInputLength             += fScaledInputPointDistance;   // 制限超えるのは１回しかないので最後に足し込む
					}
					return false;
				}

				m_ScaledInputLength += fScaledInputPointDistance;
			}
		}

        // トレースポイントへ追加します。
        AddPoint(vNewWorldPos);

        return true;
    }
    /// <summary>
    /// ワールド座標の点を直接追加する
    /// </summary>
    /// <param name="vWorldPos">ワールド座標</param>
    /// <param name="bCheckMinDist">最小距離の判定するかどうか</param>
    /// <returns>追加されたか？</returns>
    public bool AddWorldPoint(Vector3 vWorldPos , bool bCheckMinDist )
    {
        // Same rules as AddScreenPoint, except that no projection is done, and the depth is forced
        // to m_PointDepth only when a camera is set.
        if( m_TracePoint.Count >= m_PointMaxNum )
        {
            return false;
        }
        
        Vector3 vNewWorldPos = vWorldPos;
        if( m_TargetCamera != null )
        {
            vNewWorldPos.z = m_PointDepth;
        }

        // 始点データが存在するか?
        bool    bUseLastPoint   = ( m_TracePoint.Count > 0 ) ? true : false;
        // 始点座標
        Vector3 vLastPos        = bUseLastPoint ? m_TracePoint[ m_TracePoint.Count - 1 ] : m_FirstPoint;

        // 最小距離の判定?
        if( bCheckMinDist && bUseLastPoint )
        {
            Vector3     vToNewPoint = vNewWorldPos - vLastPos;

            if( vToNewPoint.sqrMagnitude < m_PointMinDistanceSqr ) return false;
        }

        // スケール入力値の制限値による判定
        if( m_IsCheckScaledInputLimitLength )
        {
            // スケール入力値の計算に使用する値から前回座標を使用するかどうか
            bool    bIsCalcScaledInputLimitLength   =   ( bUseLastPoint || m_IsUseFirstPoint ) ? true : false;

            if( bIsCalcScaledInputLimitLength )
            {
                // 新規座標から前回座標までのスケール入力距離を算出する
                float   fScaledInputPointDistance   =   CalcScaledInputPointDistance( vNewWorldPos, vLastPos );

                if( m_ScaledInputLength + fScaledInputPointDistance > m_ScaledInputLimitLength )
                {// 制限値をオーバー
                    if( bUseLastPoint )
                    {	// 前回座標を使用するなら最後の座標まで入れる
                        m_IsScaledInputLengthLimitOver  = true;
                        m_ScaledInputLength             += fScaledInputPointDistance;           // 制限超えるのは１回しかないので最後に足し込む
					}
					return false;
				}

				m_ScaledInputLength += fScaledInputPointDistance;
			}
		}

        // トレースポイントへ追加します。
        AddPoint(vNewWorldPos);

        return true;
    }

    /// <summary>
    /// 追加
    /// </summary>
    /// <param name="i_Point"></param>
    public void AddPoint(Vector3 i_Point)
    {
        // A raw append: it applies no spacing or length check and adds nothing to
        // m_ScaledInputLength. Only the capacity limit applies.
        if( m_TracePoint.Count >= m_PointMaxNum )
        {
            return;
        }

        if( m_TracePoint == null )
        {
            m_TracePoint    =   new List<Vector3>();
        }
        m_TracePoint.Add(i_Point);
    }

    /// <summary>
    /// クリア
    /// </summary>
    public void ClearPoints()
    {
        // Also resets m_RenderStartIndex and the length state, so a new stroke starts with a fresh
        // limit.
        if( m_TracePoint != null ) m_TracePoint.Clear();

        // 線描画クラスのクリア
        if( m_LineRenderer != null )
        {
            m_LineRenderer.SetVertexCount(0);
            m_CurrentDispVertexCount = 0;
        }

        // 描画し始めるインデックスもクリア
        m_RenderStartIndex      = 0;
        m_ScaledInputLength     = 0f;
        m_IsScaledInputLengthLimitOver  = false;
    }

    /// <summary>
    /// 描画部分のみクリア
    /// </summary>
    public void ClearPointsOnlyRender()
    {
        // 線描画クラスのクリア
        if( m_LineRenderer != null )
        {
            // Keeps the stored points and the accumulated length. The next
            // UpdateLineRendererPointPosition draws them again.
            m_LineRenderer.SetVertexCount(0);
            m_CurrentDispVertexCount = 0;
        }
    }
    
    
    /// <summary>
    /// プロパティ:トレースしている3次元上のポイント情報
    /// </summary>
    public List< Vector3 >  TracePoint
    {
        get
        {
            return  m_TracePoint;
        }
    }
    
    /// <summary>
    /// プロパティ：3Dポイントを算出する際に使用するカメラ
    /// </summary>
    public Camera   TargetCamera
    {
        get
        {
            return  m_TargetCamera;
        }
        set
        {
            m_TargetCamera  =   value;
            // The minimum spacing depends on the camera's projection, so it is recomputed after a
            // camera change.
            if( m_TargetCamera != null && m_LineRenderer != null )
            {
                m_LineRenderer.SpecifiedNormal  = -m_TargetCamera.transform.forward;
            }
            CalcPointMinDistanceSqr();
        }
    }

    /// <summary>
    /// プロパティ：ポイントの最大表示数
    /// </summary>
    public int  PointMaxNum
    {
        get
        {
            return  m_PointMaxNum;
        }
        set
        {
            // Values above the limit are rejected with a warning and the old value is kept.
            if( value > POINT_MAX_NUM_LIMIT )
            {
                Debug.LogWarning("[W] Num " + value + " is over limit(" + POINT_MAX_NUM_LIMIT + ")!");
                return;
            }

            m_PointMaxNum   =   value;

            if( m_TracePoint.Count > m_PointMaxNum )
            {
                // Lowering the maximum drops the newest points at the end of the list. The
                // accumulated length is not reduced.
                for( int ii = m_TracePoint.Count - 1; ii >= m_PointMaxNum; --ii )
                {
                    m_TracePoint.RemoveAt( ii );
                }
            }
        }
    }

    /// <summary>
    /// プロパティ：描画するポイント位置のインデックスの開始位置（誤操作防止用)
    /// </summary>
    public int  RenderStartIndex
    {
        get
        {
            return  m_RenderStartIndex;
        }
        set
        {
            // Not clamped. If the value exceeds the point count, UpdateLineRendererPointPosition
            // draws no trace points.
            m_RenderStartIndex  =   value;
        }
    }

    /// <summary>
    /// ラインの太さの設定（始点、終点の太さを統一）
    /// </summary>
    /// <param name="i_Width"></param>
	public void	SetLineWidth( float i_Width )
	{
		SetLineWidth( i_Width, i_Width );
	}

	/// <summary>
	/// ラインの太さの設定
	/// </summary>
	/// <param name="i_WidthStart">始点の太さ</param>
	/// <param name="i_WidthEnd">終点の太さ</param>
	public void	SetLineWidth( float i_WidthStart, float i_WidthEnd )
    {
        // The width is stored even before a renderer exists. The start width also sets the
        // corner-vertex spacing in UpdateLineRendererPointPosition.
        m_LineWidthStart    =   i_WidthStart;
        m_LineWidthEnd      =   i_WidthEnd;

        if( m_LineRenderer != null )
        {
            m_LineRenderer.SetWidth( m_LineWidthStart, m_LineWidthEnd );
        }
    }
    /// <summary>
    /// プロパティ:始点のラインの太さ
    /// </summary>
    public float    LineWidthStart
    {
        get
        {
            return m_LineWidthStart;
        }
    }
    /// <summary>
    /// プロパティ:終点のラインの太さ
    /// </summary>
    public float    LineWidthEnd
    {
        get
        {
            return  m_LineWidthEnd;
        }
    }

    /// <summary>
    /// カラーの設定（始点、終点のカラーを統一）
    /// </summary>
    /// <param name="i_Color"></param>
	public void	SetLineColor( Color i_Color )
	{
		SetLineColor( i_Color, i_Color );
	}

	/// <summary>
	/// カラーの設定
	/// </summary>
	/// <param name="i_ColorStart">始点のカラー</param>
	/// <param name="i_ColorEnd">終点のカラー</param>
	public void	SetLineColor( Color i_ColorStart, Color i_ColorEnd )
    {
        // Stored even before a renderer exists, and applied to the renderer only when one is
        // present.
        m_LineColorStart    =   i_ColorStart;
        m_LineColorEnd      =   i_ColorEnd;

        if( m_LineRenderer != null )
        {
            m_LineRenderer.SetColors( m_LineColorStart, m_LineColorEnd );
        }
    }
    /// <summary>
    /// プロパティ:始点のカラー
    /// </summary>
    public Color    LineColorStart
    {
        get
        {
            return  m_LineColorStart;
        }
    }
    /// <summary>
    /// プロパティ:終点のカラー
    /// </summary>
    public Color    LineColorEnd
    {
        get
        {
            return  m_LineColorEnd;
        }
    }

    /// <summary>
    /// プロパティ:始点から追加するポイントの最小距離（スクリーン座標）
    /// </summary>
    public float    PointMinScreenDistance
    {
        get
        {
            return  m_PointMinScreenDistance;
        }
        set
        {
            // Recomputes the squared world-space spacing at once, so later additions use the new
            // distance.
            m_PointMinScreenDistance    =   value;
            CalcPointMinDistanceSqr();
        }
    }

    /// <summary>
    /// ポイントを追加する最小距離（2乗）を算出
    /// </summary>
    private void CalcPointMinDistanceSqr()
    {
        if( m_TargetCamera != null )
        {
            // Projects a horizontal screen offset of m_PointMinScreenDistance pixels and the
            // screen origin, and measures the world distance between them with z ignored. For
            // example, if 2 pixels map to 0.02 world units, the stored value is 0.0004.
            Vector3     vPointMinDistance   = m_TargetCamera.ScreenToWorldPoint( new Vector3( m_PointMinScreenDistance, 0f ) );
            Vector3     vOrigin             = m_TargetCamera.ScreenToWorldPoint( new Vector3( 0f, 0f ) );

            // 3dmaxの併せるとz方向につぶれているので比較座標としてはいけない
            Vector3     vDistance           = vPointMinDistance - vOrigin;
            vDistance.z     = 0;

            m_PointMinDistanceSqr    =   vDistance.sqrMagnitude;
        }
        else
        {
            // Without a camera, the screen distance is used directly. For example, 2 becomes 4.
            m_PointMinDistanceSqr    =   m_PointMinScreenDistance * m_PointMinScreenDistance;
        }
    }

    /// <summary>
    /// スケール入力値の移動距離を算出
    /// </summary>
    /// <param name="i_Pos1"></param>
    /// <param name="i_Pos2"></param>
    /// <returns></returns>
    private float   CalcScaledInputPointDistance( Vector3 i_Pos1, Vector3 i_Pos2 )
    {
        // 3dmaxの併せるとz方向につぶれているので比較座標としてはいけない
        Vector3     vDistance       = i_Pos2 - i_Pos1;
        // Only the XY distance counts, so depth changes add no length.
        vDistance.z                 = 0;

        if( vDistance.sqrMagnitude <= 0f )  return  0f;

        return vDistance.magnitude;
    }

    /// <summary>
    /// トレース点の削除（先端部から指定個所まで）
    /// </summary>
    /// <param name="iStartIndex"></param>
    public void ReRangeTracePoint( int iStartIndex )
    {
        // Removes the first iStartIndex points. It does not change m_RenderStartIndex or
        // m_ScaledInputLength.
        m_TracePoint.RemoveRange( 0, iStartIndex );
    }

    /// <summary>
    /// 線描画クラスのポイント座標を更新する
    /// </summary>
    public void UpdateLineRendererPointPosition()
    {
        if( m_LineRenderer == null )
        {
            return;
        }

        if( m_TracePoint != null )
        {
            // The number of trace points from m_RenderStartIndex to the end, or zero if the start
            // index lies past the end.
            int             iLineVertexNum          =   ( m_RenderStartIndex <= m_TracePoint.Count )
                                                    ?   m_TracePoint.Count - m_RenderStartIndex : 0;

            // 追加で使用する座標のリスト
            List<Vector3>   vAddPosition            =   new List<Vector3>();

            // 現在の座標から算出する方向
            Vector3         vNowPosDirection        =   Vector3.zero;

            // 線描画に設定する頂点数（追加分もカウントします）
            int             iSetLineVertexCount     =   0;

            // The first point is drawn ahead of the trace points. It also supplies the initial
            // direction for the corner check.
            if( m_IsUseFirstPoint )
            {
                vAddPosition.Add( m_FirstPoint );
                if( iLineVertexNum > 0 )
                {
                    vNowPosDirection    =   ( m_TracePoint[ m_RenderStartIndex ] - m_FirstPoint ).normalized;
                }

                ++iSetLineVertexCount;
            }

            // 曲げ過ぎチェックで使う値を算出
            float   fLineWidthHalf  =   m_LineWidthStart *  0.5f;
            // This is half the width squared, so the corner check runs only for segments longer
            // than half the line width.
            float   fLineWidthSqr   =   fLineWidthHalf   * fLineWidthHalf;
            // sin 45° equals cos 45°, about 0.707. A dot product of unit vectors at or below it
            // means the path turns by 45° or more.
            float   fSinHalf45      =   Mathf.Sin( Mathf.PI * 0.25f );

            for( int ii = 0; ii < iLineVertexNum; ++ii )
            {
                vAddPosition.Add( m_TracePoint[ m_RenderStartIndex + ii ] );
                ++iSetLineVertexCount;

                // The last point has no following segment, so it gets no corner vertex.
                if( ii < iLineVertexNum - 1 )
                {
                    Vector3     vToNextPosDirection =   m_TracePoint[ m_RenderStartIndex + ii + 1 ] - m_TracePoint[ m_RenderStartIndex + ii ];

                    // 座標追加された中でLineの太さ分以上離れていたら「曲げ過ぎチェック」をする
                    if( iSetLineVertexCount > 1 && vToNextPosDirection.sqrMagnitude > fLineWidthSqr )
                    {
                        // Needs a previous vertex so the current direction is known. For example,
                        // moving along (1,0,0) and then turning to (0,1,0) gives a dot product of
                        // 0 ≤ 0.707, so a corner vertex is added.
                        vToNextPosDirection.Normalize();

                        // 進行方向に対して45度以上曲がっていたら手前に補助的に座標を設定する
                        if( Vector3.Dot( vNowPosDirection, vToNextPosDirection ) <= fSinHalf45 )
                        {
                            // The corner vertex sits half a line width along the new direction.
                            // This keeps the strip from folding at a sharp turn.
                            Vector3     vAssistPosition = m_TracePoint[ m_RenderStartIndex + ii ] + vToNextPosDirection * fLineWidthHalf;

                            vAddPosition.Add( vAssistPosition );
                            ++iSetLineVertexCount;
                        }
                    }

                    // 計算用に現在の座標の進行方向を記憶
                    vNowPosDirection    =   vToNextPosDirection.normalized;
                }
            }

            // The vertex count includes the first point and the corner vertices, which is why
            // points are capped at half the renderer limit.
            m_CurrentDispVertexCount    =   vAddPosition.Count;
            m_LineRenderer.SetVertexCount( m_CurrentDispVertexCount );
            for( int ii = 0; ii < vAddPosition.Count; ++ii )
            {
                m_LineRenderer.SetPosition( ii, vAddPosition[ ii ] );
            }
        }
        else
        {
            // A null list draws nothing.
            m_LineRenderer.SetVertexCount( 0 );
            m_CurrentDispVertexCount = 0;
        }
    }

    /// <summary>
    /// デプス値の再設定
    /// </summary>
    /// <param name="fDepth"></param>
    public void ChangeDepth( float fDepth )
    {
        // Depths below 0.1 are raised to 0.1.
        if( fDepth < 0.1f ) fDepth = 0.1f;

        PointDepth  =   fDepth;

        UpdateLineRendererPointPosition();
    }

    /// <summary>
    /// プロパティ：ポイントのデプス値
    /// </summary>
    public float    PointDepth
    {
        get
        {
            return  m_PointDepth;
        }
        set
        {
            // Rewrites the z of every stored point and of m_FirstPoint, so existing points move to
            // the new depth along with new ones.
            m_PointDepth    =   value;
            for( int ii = 0; ii < m_TracePoint.Count; ++ii )
            {
                m_TracePoint[ ii ] = new Vector3( m_TracePoint[ ii ].x, m_TracePoint[ ii ].y, m_PointDepth );
            }
            if( m_IsUseFirstPoint ) m_FirstPoint.z = m_PointDepth;
        }
    }

    /// <summary>
    /// プロパティ：入力値の制限値
    /// </summary>
    public float    ScaledInputLimitLength
    {
        get
        {
            return  m_ScaledInputLimitLength;
        }
        set
        {
            // Only toggles checking. It does not reset the accumulated length or the over-limit
            // flag; ClearPoints does that.
            m_ScaledInputLimitLength        = value;
            m_IsCheckScaledInputLimitLength =   ( ! float.IsNaN( m_ScaledInputLimitLength ) && ! float.IsInfinity( m_ScaledInputLimitLength ) )
                                            ?   true : false;
        }
    }
    /// <summary>
    /// プロパティ：スケール入力値の制限値オーバーしたか？
    /// </summary>
    public bool     IsScaledInputLengthLimitOver
    {
        get
        {
            return  m_IsScaledInputLengthLimitOver;
        }
    }

    /// <summary>
    /// プロパティ：トレースするかどうか
    /// </summary>
    public bool     IsTrace
    {
        get
        {
            return  m_IsTrace;
        }
        set
        {
            m_IsTrace   =   value;
        }
    }

    /// <summary>
    /// Used as the distance origin and leading vertex when IsUseFirstPoint is on. Its z is kept at
    /// m_PointDepth by the FirstPoint and PointDepth setters.
    /// </summary>
    private Vector3     m_FirstPoint        = Vector3.zero;
    /// <summary>
    /// プロパティ：入力値にスケール入力値の距離を計算する際に始点を使うかどうか
    /// </summary>
    public bool IsUseFirstPoint
    {
        get
        {
            return  m_IsUseFirstPoint;
        }
        set
        {
            // Affects both drawing (the first point is prepended) and the length limit (the first
            // segment counts).
            m_IsUseFirstPoint   =   value;
        }
    }
    /// <summary>
    /// プロパティ：始点
    /// </summary>
    public Vector3  FirstPoint
    {
        get
        {
            return  m_FirstPoint;
        }
        set
        {
            // The depth is overwritten, so only x and y of the assigned value are kept.
            m_FirstPoint    =   value;
            m_FirstPoint.z  =   m_PointDepth;
        }
    }
}
