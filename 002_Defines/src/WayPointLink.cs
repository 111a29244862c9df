/*
 * A waypoint node holding one-way links to other waypoints, plus a reach radius and a connect
 * radius. PathFindingManager turns each LinkPoint entry into an edge from this waypoint to the
 * target. It uses ReachRadius as the path point's radius and ConnectRadius as the minimum width of
 * its wider clearance check, copying these values and the position when it builds its graph.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections.Generic;

public class WayPointLink : BaseMonoBehaviour
{
    /////////////////////////////////////////////////////////////////
    // Variable
    /////////////////////////////////////////////////////////////////
    public List<WayPointLink> m_LinkPoint = new List<WayPointLink>();

    public float m_ReachRadius = RouteInputManager.WAY_POINT_REACH_RADIUS;
    public float m_ConnectRadius = RouteInputManager.WAY_POINT_REACH_RADIUS;

    /////////////////////////////////////////////////////////////////
    // Function
    /////////////////////////////////////////////////////////////////
    protected override void _Start()
    {
        
    }

    protected override void _Update()
    {
        
    }
    /////////////////////////////////////////////////////////////////
    // Inline
    /////////////////////////////////////////////////////////////////
    public List<WayPointLink> LinkPoint
    {
        get
        {
            return m_LinkPoint;
        }
    }

    public float ReachRadius
    {
        get
        {
            return m_ReachRadius;
        }

        set
        {
            m_ReachRadius = value;
        }
    }

    public float ConnectRadius
    {
        get
        {
            return m_ConnectRadius;
        }

        set
        {
            m_ConnectRadius = value;
        }
    }

    // ///////////////////////////////////////////////////////////////
    // Editor Only
    // ///////////////////////////////////////////////////////////////
    public void AddPoint(WayPointLink i_Point)
    {
        if (i_Point == null)
        {
            return;
        }
    
        if (m_LinkPoint == null)
        {
            return;
        }

        // Duplicates are ignored, so each target added through here appears once.
        if (m_LinkPoint.Contains(i_Point))
        {
            return;
        }

        m_LinkPoint.Add(i_Point);
    }

    public void RemovePoint(WayPointLink i_Point)
    {
        if (m_LinkPoint == null)
        {
            return;
        }

        // List.Remove removes only the first matching entry; a point that is not in the list
        // changes nothing.
        m_LinkPoint.Remove(i_Point);
    }

    public void ClearPoint()
    {
        m_LinkPoint.Clear();
    }
}
