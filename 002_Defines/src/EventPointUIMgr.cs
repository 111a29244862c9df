/*
 * Shows timed markers on the battle command map. CreateEventPointUI loads the prefab once, places
 * a copy at the map position of a terrain point and keeps that point. Update ages every marker and
 * destroys it once its age reaches fLife. UpdateCommandMapPos places all kept points again when it
 * is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventPointUIMgr : MonoBehaviour
{
  public GameObject         _goEventPointUIGroup;
  protected GameObject      _goEventPointUIPrefab;
  protected List<EventPointUI>   _eventPointUIList;

  /// <summary>
  /// The list is created in Start, so this must be called after Start has run.
  /// </summary>
  public void CreateEventPointUI(int iId, Vector3 vPos, float fLife, int iIconNumber)
  {
    if (_goEventPointUIPrefab == null)
    {
      _goEventPointUIPrefab = (GameObject)Resources.Load("Prefab/Scene/SBattle/eventpointUI");
    }

    GameObject goEventPointUI = GameObject.Instantiate(_goEventPointUIPrefab);

    goEventPointUI.name = "eventPointUI_" + iId;
    goEventPointUI.transform.SetParent(_goEventPointUIGroup.transform);

    float fPosX = 0.0f;
    float fPosY = 0.0f;

    Vector2 vUIPos = SBattle._this._uiCommand.TerrainPos_To_CommandMapPos(vPos, true);

    fPosX = vUIPos.x;
    fPosY = vUIPos.y;

    goEventPointUI.transform.localPosition = new Vector3(fPosX, fPosY, 0.0f);

    EventPointUI eventPointUI = goEventPointUI.GetComponent<EventPointUI>();

    eventPointUI._fLife = fLife;
    eventPointUI._fCurAge = 0.0f;
    eventPointUI._iIconNumber = iIconNumber;
    eventPointUI._vPos = vPos;
    // Keeping the terrain position lets UpdateCommandMapPos place the marker again later.
    _eventPointUIList.Add(eventPointUI);
  }

  public void UpdateCommandMapPos()
  {
    for (var i=0; i<_eventPointUIList.Count; ++i)
    {
      Vector2 vPos = SBattle._this._uiCommand.TerrainPos_To_CommandMapPos(_eventPointUIList[i]._vPos, true);
      _eventPointUIList[i].gameObject.transform.localPosition = new Vector3(vPos.x, vPos.y, 0.0f);
    }
  }

  void Start()
  {
    _eventPointUIList = new List<EventPointUI>();
  }

  void Update()
  {
    EventPointUI eventPointUI = null;
    for (int i = 0; i < _eventPointUIList.Count; ++i)
    {
      eventPointUI = _eventPointUIList[i];
      eventPointUI._fCurAge += Time.deltaTime;
      // The decrement after RemoveAt keeps the element that moves into index i from being skipped;
      // an fLife of 0 or less removes the marker on its first Update.
      if (eventPointUI._fCurAge >= eventPointUI._fLife)
      {
        _eventPointUIList.RemoveAt(i);
        Destroy(eventPointUI.gameObject);
        i--;
      }
    }
  }
}
