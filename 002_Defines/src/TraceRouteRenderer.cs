/*
 * Draws a route line along the ground. Callers clear the route, add base points, then call
 * UpdateBasePoint, which raises each point by GroundHeight along its normal. When a middle
 * interval is set, UpdateBasePoint also fills each segment with evenly spaced points snapped to
 * the background layer by a ground hit. UpdateRenderPoint then flattens base and middle points
 * from CurrentStartBasePointIndex onward into m_RenderPointInfos and pushes positions and normals
 * to CustomLineRenderer. With a tracer enabled, the first segment is cut so the line starts at the
 * tracer's projected place. The render list holds the same PointInfo objects as the base points.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TraceRouteRenderer : CustomLineRenderer 
{
    /// <summary>
    /// pos is the ground position, norm the surface normal, and render_pos is pos + norm *
    /// m_GroundHeight, the position actually drawn.
    /// </summary>
    public class PointInfo
    {
        public Vector3 pos;
        public Vector3 render_pos;
        public Vector3 norm;
    }
    /// <summary>
    /// back_base_point is the previous base point, and dir and len are the horizontal direction and
    /// distance from it; interpolation_points lie between the two, ordered from the previous point.
    /// </summary>
    public class BasePointInfo
    {
        public PointInfo point;
        public List<PointInfo> interpolation_points = new List<PointInfo>();
        public BasePointInfo back_base_point;
        public Vector3 dir;
        public float len;
    }

    protected override void _Start()
    {
        base._Start();
        // UpdateRenderPoint feeds a normal for each vertex through SetNormal.
        CalcNormalMode = CustomLineRenderer.eCalcNormalMode.eCALC_NORMAL_MODE_POINTS;
    }

    /// <summary>
    /// 경로 지우기.
    /// </summary>
    public void ClearBasePoint()
    {
        if (m_BasePoints != null)
        {
            m_BasePoints.Clear();
        }
        if (m_RenderPointInfos != null)
        {
            m_RenderPointInfos.Clear();
        }

        // Resets the start index and vertex count, so nothing is drawn until the next
        // UpdateRenderPoint.
        m_CurrentStartBasePointIndex = 0;
        SetVertexCount(0);
    }
    /// <summary>
    /// 경로 추가.
    /// </summary>
    public void AddBasePoint(PointInfo io_Point)
    {
        // Null is ignored; the point is kept by reference, so later changes to its pos or norm are
        // seen by the next UpdateBasePoint.
        if (io_Point == null)
        {
            return;
        }
        if (m_BasePoints == null)
        {
            return;
        }

        // Extra points beyond POINT_MAX_NUM_LIMIT are dropped with a warning.
        if (m_BasePoints.Count > CustomLineRenderer.POINT_MAX_NUM_LIMIT - 1)
        {
            Debug.LogWarning("[W] BasePointNum " + m_BasePoints.Count + " is limit(" + CustomLineRenderer.POINT_MAX_NUM_LIMIT + ")!");
            return;
        }

        BasePointInfo pBasePointInfo = new BasePointInfo();
        pBasePointInfo.point = io_Point;
        m_BasePoints.Add(pBasePointInfo);
    }
    public void UpdateBasePoint()
    {
        // Spreads the vertex limit over the Count - 1 segments, minus one slot per segment; for
        // instance, a limit of 100 with 5 base points allows at most 24 middle points per segment.
        int iMiddlePointMaxNum = m_BasePoints.Count > 1 ? CustomLineRenderer.POINT_MAX_NUM_LIMIT / (m_BasePoints.Count - 1) - 1 : 0;
        float fMiddlePointInterval = m_MiddlePointInterval;
        BasePointInfo pBasePointInfo = null;
        PointInfo pPointInfo = null;
        PointInfo pPointInfo1 = null;
        RaycastHit pRaycastHit;
        Vector3 base_pos = Vector3.zero;
        int middle_point_num = 0;

        for (int i = 0; i < m_BasePoints.Count; i++)
        {
            pBasePointInfo = m_BasePoints[i];
            if (pBasePointInfo == null)
            {
                continue;
            }

            pPointInfo = pBasePointInfo.point;
            pBasePointInfo.interpolation_points.Clear();

            // Recomputed on every call, so moved points and a changed GroundHeight are picked up.
            pPointInfo.render_pos = pPointInfo.pos + pPointInfo.norm * m_GroundHeight;
            if (i > 0)
            {
                // The first base point never has a previous point, so it gets no middle points.
                pBasePointInfo.back_base_point = m_BasePoints[i - 1];
            }

            if (!m_IsEnabledMiddlePointInterval)
            {
                continue;
            }
            if (pBasePointInfo.back_base_point == null)
            {
                continue;
            }

            base_pos = pBasePointInfo.back_base_point.point.pos;
            pBasePointInfo.dir = pBasePointInfo.point.pos - base_pos;
            // Flattened to the XZ plane; middle points get their height from the ground hit
            // instead.
            pBasePointInfo.dir.y = 0;
            pBasePointInfo.len = pBasePointInfo.dir.magnitude;
            pBasePointInfo.dir.Normalize();

            // Segments no longer than the interval get no middle points.
            if (pBasePointInfo.len <= m_MiddlePointInterval)
            {
                continue;
            }

            fMiddlePointInterval = m_MiddlePointInterval;
            middle_point_num = Mathf.FloorToInt(pBasePointInfo.len / fMiddlePointInterval);
            // Since floor(len / interval) * interval never exceeds len, this always drops one
            // point. With len 9 and interval 3, the count goes from 3 to 2, giving points at 3 and
            // 6 and none on the end point.
            if (fMiddlePointInterval * middle_point_num - pBasePointInfo.len <= 0)
            {//끝에서 겹침을 방지하기위한 백오프(마우스 포인터 자리에 선 경로 중간 포인트가 고정되게 하기 위함).
                middle_point_num--;
            }

            #region 경로 중간 지점 정보 계산.
            // Over budget, the spacing is stretched to len / max and one point is dropped again;
            // with len 10 and a budget of 4, spacing becomes 2.5 and points fall at 2.5, 5 and
            // 7.5.
            if (middle_point_num > iMiddlePointMaxNum)
            {
                middle_point_num = iMiddlePointMaxNum;

                if (middle_point_num > 0)
                {
                    fMiddlePointInterval = pBasePointInfo.len / middle_point_num;
                    if (fMiddlePointInterval * middle_point_num - pBasePointInfo.len <= 0)
                    {//끝에서 겹침을 방지하기위한 백오프.
                        middle_point_num--;
                    }
                }
            }
            for (int j = 0; j < middle_point_num; j++)
            {
                pPointInfo1 = new PointInfo();
                // Laid on the straight horizontal line from the previous base point, keeping its
                // height until the ground hit adjusts it.
                pPointInfo1.pos = base_pos + pBasePointInfo.dir * (fMiddlePointInterval * (j + 1));

                // A hit on the background layer snaps the point and takes the surface normal; a
                // miss keeps the straight-line position with an up normal.
                if (AppUtil.GetGroundHit(
                    pPointInfo1.pos,
                    out pRaycastHit,
                    (1 << Defines.Define.LAYER_BG)
                    )
                    )
                {
                    pPointInfo1.pos = pRaycastHit.point;
                    pPointInfo1.norm = pRaycastHit.normal;
                }
                else
                {
                    pPointInfo1.norm = Vector3.up;
                }
                pPointInfo1.render_pos = pPointInfo1.pos + pPointInfo1.norm * m_GroundHeight;

                pBasePointInfo.interpolation_points.Add(pPointInfo1);
            }
            #endregion
        }
    }
    /// <summary>
    /// First base point drawn; UpdateRenderPoint draws nothing when it is outside the list.
    /// </summary>
    public int CurrentStartBasePointIndex
    {
        get { return m_CurrentStartBasePointIndex; }
        set { m_CurrentStartBasePointIndex = value; }
    }
    public float MiddlePointInterval
    {
        get { return m_MiddlePointInterval; }
        set
        {
            // Infinity, NaN or any value of 0 or less disables middle points; the default of
            // positive infinity starts it disabled.
            m_MiddlePointInterval = value;
            if (float.IsInfinity(m_MiddlePointInterval) || float.IsNaN(m_MiddlePointInterval) || m_MiddlePointInterval <= 0.0f)
            {
                m_IsEnabledMiddlePointInterval = false;
                return;
            }

            m_IsEnabledMiddlePointInterval = true;
        }
    }
    public float GroundHeight
    {
        get { return m_GroundHeight; }
        set
        {
            float fPreGroundHeight = m_GroundHeight;
            m_GroundHeight = value; 
            
            // An unchanged value does nothing; otherwise only the points in the current render
            // list are raised again and pushed, without rebuilding the list.
            if (m_GroundHeight == fPreGroundHeight)
            {
                return;
            }
            PointInfo pPointInfo = null;

            for (int i = 0; i < m_RenderPointInfos.Count; i++)
            {
                pPointInfo = m_RenderPointInfos[i];
                pPointInfo.render_pos = pPointInfo.pos + pPointInfo.norm * m_GroundHeight;
                SetPosition(i, pPointInfo.render_pos);
            }
        }
    }
    public void UpdateRenderPoint()
    {
        m_RenderPointInfos.Clear();

        int idx = m_CurrentStartBasePointIndex;

        // An out-of-range start index empties the line.
        if (idx < 0 || idx >= m_BasePoints.Count)
        {
            SetVertexCount(0);
            return;
        }

        BasePointInfo pStartBasePointInfo = null;

        #region 시작점을 List에 넣는다.
        int idxCount = 0;
        bool is_started = m_IsUseTracerPoint && m_TracerPoint != null;
        
        if (is_started)
        {
            pStartBasePointInfo = m_BasePoints[idx];
            if (pStartBasePointInfo != null)
            {
                Vector3 trace_router_pos = m_TracerPoint.pos;
                int interpolation_points = pStartBasePointInfo.interpolation_points.Count;
                PointInfo base_point = pStartBasePointInfo.point;
                PointInfo next_point = interpolation_points > 0 ? pStartBasePointInfo.interpolation_points[0] : base_point;                
                // Measuring starts from the previous base point, or from the tracer itself when
                // the start point has none.
                PointInfo point_info = pStartBasePointInfo.back_base_point != null ? pStartBasePointInfo.back_base_point.point : m_TracerPoint;
                PointInfo last_point_info = point_info;
                PointInfo insert_point_info = next_point;
                float dot_val = 0;
                float dist_limit = 0;
                Vector3 normalize_dir = Vector3.zero;
                Vector3 dir = Vector3.zero;
                bool is_inserted = false;
                bool is_find = false;
                // Middle points the tracer has already passed along the segment are skipped. The
                // tracer is inserted before the first point it has not reached, and all later
                // points are added unchanged.
                foreach (PointInfo tempPointInfo in pStartBasePointInfo.interpolation_points)
                {
                    if (!is_find)
                    {
                        dir = tempPointInfo.render_pos - point_info.render_pos;
                        dir.y = 0;
                        // A zero-length horizontal step moves the reference point on without
                        // testing the tracer.
                        if (dir.sqrMagnitude <= 0)
                        {
                            point_info = tempPointInfo;
                            continue;
                        }

                        normalize_dir = dir;
                        dist_limit = normalize_dir.magnitude;
                        normalize_dir.Normalize();
                        dir = trace_router_pos - point_info.render_pos;
                        dir.y = 0;
                        dot_val = Vector3.Dot(dir, normalize_dir);

                        // The tracer counts as past the next point when its projection along the
                        // step reaches the step's length; for example, a projection of 2.5 on a
                        // 2-unit step.
                        if (dot_val >= dist_limit)
                        {
                            point_info = tempPointInfo;
                            idxCount++;
                            continue;
                        }

                        is_find = true;
                        insert_point_info = tempPointInfo;
                        m_RenderPointInfos.Add(m_TracerPoint);

                        is_inserted = true;
                    }

                    m_RenderPointInfos.Add(tempPointInfo);
                }
                
                // If every middle point was passed, the final piece to the base point is tested;
                // if the tracer is past that too, no tracer is drawn and the line starts at the
                // base point.
                if (!is_find)
                {
                    dir = base_point.render_pos - point_info.render_pos;
                    dir.y = 0;
                    if (dir.sqrMagnitude > 0)
                    {
                        normalize_dir = dir;
                        dist_limit = normalize_dir.magnitude;
                        normalize_dir.Normalize();
                        dir = trace_router_pos - point_info.render_pos;
                        dir.y = 0;
                        dot_val = Vector3.Dot(dir, normalize_dir);

                        if (dot_val < dist_limit)
                        {
                            is_find = true;
                            insert_point_info = base_point;
                            m_RenderPointInfos.Add(m_TracerPoint);

                            is_inserted = true;
                        }
                    }
                }
                
                // Places the tracer on the piece from the last passed point. The horizontal
                // progress dot_val is divided by the cosine between this 3D piece and the flat
                // direction, then clamped to the piece's length. For example, progress 1 on a
                // slope with cosine 0.8 gives 1.25 along the slope.
                if (is_inserted)
                {
                    dir = insert_point_info.render_pos - point_info.render_pos;
                    if (dir.sqrMagnitude <= 0)
                    {
                        m_TracerPoint.render_pos = point_info.render_pos;
                    }
                    else
                    {
                        dist_limit = dir.magnitude;
                        dir.Normalize();
                        float fDotVal1 = Vector3.Dot(dir, normalize_dir);
                        float f = fDotVal1 > 0 ? dot_val / fDotVal1 : 0;
                        if (f > dist_limit) 
                        {
                            f = dist_limit;
                        }
                        m_TracerPoint.render_pos = point_info.render_pos + f * dir;
                    }
                    // The tracer takes the normal of the last passed point.
                    m_TracerPoint.norm = point_info.norm;
                }
                
                // The start base point is always appended after the tracer handling.
                m_RenderPointInfos.Add(base_point);
            }
            else
            {
                // If the start entry is null, the tracer alone starts the line, raised by
                // GroundHeight.
                m_RenderPointInfos.Add(m_TracerPoint);
                m_TracerPoint.render_pos = m_TracerPoint.pos + m_TracerPoint.norm * m_GroundHeight;
            }

            // The start base point is done, so the loop below begins at the next one.
            idx++;
        }
        #endregion

        #region 현재 기준 인덱스 이후의 경로 정보만 List에 넣는다.
        // Each base point's middle points go before the point itself, so vertices run along the
        // route in order.
        for (int i = idx; i < m_BasePoints.Count; i++)
        {
            pStartBasePointInfo = m_BasePoints[i];

            for (int j = 0; j < pStartBasePointInfo.interpolation_points.Count; j++)
            {
                m_RenderPointInfos.Add(pStartBasePointInfo.interpolation_points[j]);
            }

            m_RenderPointInfos.Add(pStartBasePointInfo.point);
        }
        #endregion
        // The vertex count is set before the positions; an empty list leaves zero vertices.
        SetVertexCount(m_RenderPointInfos.Count);

        if (m_RenderPointInfos.Count <= 0)
        {
            return;
        }

        PointInfo pPointInfo = null;

        for (int i = 0; i < m_RenderPointInfos.Count; i++)
        {
            pPointInfo = m_RenderPointInfos[i];
            SetPosition(i, pPointInfo.render_pos);
            SetNormal(i, pPointInfo.norm);
        }

    }
    public bool IsUseTracePoint
    {
        get { return m_IsUseTracerPoint; }
        set { m_IsUseTracerPoint = value; }
    }
    /// <summary>
    /// Setting this changes only pos; render_pos is recomputed by the next UpdateRenderPoint.
    /// </summary>
    public Vector3 TracerPointPosition
    {
        get 
        {
            if (m_TracerPoint != null)
            {
                return m_TracerPoint.pos;
            }
            return Vector3.zero;
        }
        set 
        {
            if (m_TracerPoint != null)
            {
                m_TracerPoint.pos = value;
            }
        }
    }
    public Vector3 TracerPointNormal
    {
        get
        {
            if (m_TracerPoint != null)
            {
                return m_TracerPoint.norm;
            }
            return Vector3.zero;
        }
        set
        {
            if (m_TracerPoint != null)
            {
                m_TracerPoint.norm = value;
            }
        }
    }

    /// <summary>
    /// Uses the same width at both ends.
    /// </summary>
    public void SetWidth(float i_Width)
    {
        SetWidth(i_Width, i_Width);
    }
    /// <summary>
    /// Uses the same color at both ends.
    /// </summary>
    public void SetColor(Color i_Color)
    {
        SetColors(i_Color, i_Color);
    }

    private int m_CurrentStartBasePointIndex = 0;
    private List<BasePointInfo> m_BasePoints = new List<BasePointInfo>();
    private float m_GroundHeight = 0;
	private float m_MiddlePointInterval = float.PositiveInfinity;
    private bool m_IsEnabledMiddlePointInterval = false;
    private bool m_IsUseTracerPoint = false;
    private List<PointInfo> m_RenderPointInfos = new List<PointInfo>();
    /// <summary>
    /// A single tracer instance, added to the render list by reference and repositioned in place.
    /// </summary>
    private PointInfo m_TracerPoint = new PointInfo();
}
