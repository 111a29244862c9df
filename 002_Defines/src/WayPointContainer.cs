/*
 * Keeps a reusable pool of waypoint GameObjects and a count of how many are in use.
 * ResetWayPointList sets the count to zero without removing any objects. AddWayPoint then reuses
 * the pooled object at the count's index, or creates and appends a new one when the pool is used
 * up. At start, if this object has children, they replace the list and all count as in use.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class WayPointContainer : BaseMonoBehaviour
{
    ////////////////////////////////////////////////////
    /// Variables
    ////////////////////////////////////////////////////
    #region Variables
    protected int _iCurWayPointCount = 0;

    protected List<GameObject> _wayPointList = new List<GameObject>();
    public float _fReachRadius = 10;
    public bool _bLoop = true;
    public bool _bIgnoreY = true;

    // Debug
    public Color _ColorGizmo = Color.yellow;

    #endregion
    ////////////////////////////////////////////////////
    /// Function
    ////////////////////////////////////////////////////
    #region Functions
    public int GetCurrentWayPointCount()
    {
        return _iCurWayPointCount;
    }

    public List<GameObject> GetWayPointList()
    {
        return _wayPointList;
    }

    /// <summary>
    /// Bounds are checked against the whole pool, so an index past the in-use count still returns a
    /// pooled object.
    /// </summary>
    public GameObject GetWayPoint_By_Index(int iIndex)
    {
        if (iIndex < 0 || _wayPointList.Count <= iIndex)
        {
            return null;
        }

        return _wayPointList[iIndex];
    }

    public void ResetWayPointList()
    {
        _iCurWayPointCount = 0;
    }

    public void AddWayPoint(Vector3 vPos, string strName, Transform trParent)
    {
        GameObject gObj = null;

        // Example: with a pool of 5 after a reset, three calls reuse indices 0, 1 and 2 and leave
        // the count at 3, with objects 3 and 4 untouched.
        if (_iCurWayPointCount < _wayPointList.Count)
        {
            gObj = _wayPointList[_iCurWayPointCount];
            gObj.transform.SetParent(trParent);
            gObj.transform.localPosition = vPos;
            gObj.transform.localRotation = Quaternion.identity;
            gObj.transform.localScale = Vector3.one;
            gObj.name = strName;
        }
        else
        {
            gObj = new GameObject();
            gObj.transform.SetParent(trParent);
            gObj.transform.localPosition = vPos;
            gObj.transform.localRotation = Quaternion.identity;
            gObj.transform.localScale = Vector3.one;
            gObj.name = strName;
            _wayPointList.Add(gObj);
        }

        _iCurWayPointCount++;
    }

    protected override void _Start()
    {
        // Without children, the existing list and count are kept.
        if (0 < transform.childCount)
        {
            _wayPointList.Clear();
            for (int i = 0; i < transform.childCount; ++i)
            {
                Transform trChild = transform.GetChild(i);
                _wayPointList.Add(trChild.gameObject);
            }

            _iCurWayPointCount = transform.childCount;
        }
    }
    #endregion
}
