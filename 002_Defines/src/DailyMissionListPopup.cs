/*
 * Runs a popup scene that lists daily or fever event missions in a recycled vertical list and
 * sends the chosen mission back to the scene that opened it. PreStart takes the mission list and
 * the event genre from its parameters and wraps each mission in an STData row. It hands the rows
 * to the adapter, which instantiates a pool of CellDailyLong cells and refills them as the list
 * scrolls. Clicking a cell returns through BackScene, passing either the mission itself or a
 * mission list with the clicked index, depending on the mission's state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.UI;

public class DailyMissionListPopup : NUIGameScene  {

    /// <summary>
    /// Set in Awake so the adapter's cells can reach OnClickCell; only the most recently awakened
    /// popup is reachable.
    /// </summary>
    public static DailyMissionListPopup _this;
    public NUIListViewVertical  _listView;
    public List<EfficientAdapter.STData> _listData;
    public EfficientAdapter  _adapter;
    List<Defines.STBaseMission> _listMissions;
    [HideInInspector] public int _iGenre;

    public Text _txtConfirm;
    public Text _txtMission;

    #region AWAKE

    public override bool OnPreDestroy()
    {
        // Destroys the object at once when the scene manager asks the popup to tear down.
        DestroyImmediate(gameObject);
        return true;    // true:파괴 false:파괴되지 않음.
    }
  
    protected override void Awake()
    {
        // Assigned before base.Awake, so _this is already set while the base setup runs.
        _this = this;
        base.Awake();
        _listMissions = new List<Defines.STBaseMission>();
        _listData = new List<EfficientAdapter.STData>();
        _adapter = new EfficientAdapter();
        _adapter.SetScrollView(_listView);
    }

    public override void ReturnStart(string strLastScene, params object[] aParam)
    {
        base.ReturnStart(strLastScene, aParam);

        switch (strLastScene)
        {
            case "PopupBoard":
                //닫기버튼
                {
                    bool bClose = (bool)aParam[0];
                }
                break;
        }
    }

    public override void PreStart(object[] aoParam)
    {
        base.PreStart(aoParam);

        // With null parameters the list stays as created in Awake and no rows are shown; otherwise
        // aoParam[0] must be the mission list and aoParam[1] the genre as an int.
        if (null != aoParam)
        {
            _listMissions = (List<Defines.STBaseMission>)aoParam[0];
            _iGenre = (int)aoParam[1];

            AppUI.SetText(_txtConfirm, TextManager.Get(4, TextManager.E_TYPE.TEXT));

            switch((Defines.E_EVENT_TYPE)_iGenre)
            {
                
                case Defines.E_EVENT_TYPE.eDaily:
                    AppUI.SetText(_txtMission, TextManager.Get(4020, TextManager.E_TYPE.TEXT));
                    break;
                case Defines.E_EVENT_TYPE.eEventFever:
                    AppUI.SetText(_txtMission, TextManager.Get(4031, TextManager.E_TYPE.TEXT));
                    break;
                default:
                    break;
            }
        }
        // Each mission gets one row in the same order, so a row's position equals the mission's
        // index in _listMissions.
        for (int ii = _listMissions.Count, jj = 0; jj < ii; ++jj)
        {
            EfficientAdapter.STData stItem = new EfficientAdapter.STData();
            stItem.stBaseMission = _listMissions[jj];
            _listData.Add(stItem);
        }

        _adapter.SetData(_listData);
        _adapter.notifyDataSetChanged(true);

        Loading.HideSpin();
    }

    public void OnClickConfirm()
    {
        App.sceneManager.BackScene();
    }

    public bool OnClickCell(RectTransform rtCell)
    {
        // The cell index is the position of the cell's mission in the mission list, not the
        // shuttle index set in getShuttleView.
        CellDailyLong item = rtCell.GetComponent<CellDailyLong>();
        int iIdx = _listMissions.IndexOf(item._stData.stBaseMission);
        // An iEventState of 0 marks a general event mission; the popup logs it and returns false,
        // leaving the click unhandled.
        if (item._stData.stBaseMission.iEventState == 0)
        {
            Debug.LogError("General Event mission should not be included in this list.");
            return false;
        }
        // The cast requires every listed mission with a non-zero iEventState to be an
        // STDailyMission.
        Defines.STDailyMission stMission = (Defines.STDailyMission)item._stData.stBaseMission;
        switch (stMission.iState)
        {
            case 0:  //받기버튼
                {
                    // State 0 returns the mission itself together with the genre.
                    App.sceneManager.BackScene(true, stMission, _iGenre);
                }
                break;
            case 1:  //시트하기
                {
                    // State 1 returns a whole list plus the clicked index. The list comes from
                    // SMissionSub rather than this popup, so iIdx matches only if both lists hold
                    // the missions in the same order.
                    switch ((Defines.E_EVENT_TYPE)_iGenre)
                    {
                        case Defines.E_EVENT_TYPE.eDaily:
                            {
                                // Reads the list from the mission sub-scene, which the daily answer fills.
                                List<Defines.STBaseMission> listMissions = SMissionSub._this._listDaily;
                                App.sceneManager.BackScene(true, listMissions, iIdx, _iGenre);
                            }
                            break;
                        case Defines.E_EVENT_TYPE.eEventFever:
                            {
                                List<Defines.STBaseMission> listMissions = SMissionSub._this._listEventFever;
                                App.sceneManager.BackScene(true, listMissions, iIdx, _iGenre);
                            }
                            break;
                    }
                }
                break;
        }

        // Any state other than 0 or 1, or a genre other than daily or fever, does nothing here and
        // still reports the click as handled.
        return true;
    }
    #endregion

    public class EfficientAdapter : NUIShuttleAdapter
    {

        public class STData
        {
            public Defines.STBaseMission   stBaseMission;
        }
        private List<STData> _listData;
        public List<CellOrganizeUnit> _listCell = new List<CellOrganizeUnit>();
        public EfficientAdapter()
        {
 
        }

        public void SetData(List<STData> listData)
        {
            _listData = listData;
        }

        public List<STData> GetData()
        {
            return _listData;
        }

        public override int getCount()
        {
            return _listData.Count;
        }

        public override int getShuttleCount()
        {
            // At most 20 cells are instantiated and reused, however many missions there are.
            return 20;
        }

        public override float getShuttleWidth()
        {
            // Spacing of each cell along the list, 116 units.
            return 116f;
        }

        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            // Loads the cell prefab from Resources on first use and caches it through the ref
            // parameter.
            if (null == rtProto)
            {
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/SMission/CellDailyLong")).GetComponent<RectTransform>();
            }
            return rtProto;
        }

        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            RectTransform rect = Instantiate(rtProto);
            rect.name = "c" + iShuttleIdx;
            CellDailyLong cell = rect.GetComponent<CellDailyLong>();
            // Each new cell is wired to the popup's click handler through the static _this.
            cell.AddListener(DailyMissionListPopup._this.OnClickCell);
            return rect;
        }

        //하나 채운다
        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellDailyLong cell = rtCell.GetComponent<CellDailyLong>();
            // iPosition is the data row the recycled cell now shows, not the cell's own shuttle
            // index.
            cell.Enter(_listData[iPosition]);
            yield return null;
        }
        public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            yield return null;
        }
        public override void OnCompleteDataSetChanged()
        {

        }

        public override void notifyDataSetChanged(bool bUpdatePos = true)
        {
            base.notifyDataSetChanged(bUpdatePos);
        }
    }
}
