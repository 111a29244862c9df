/*
 * Runs a raid-mission scene as a small state machine. Three delegates hold the start, per-frame
 * update and end handlers of the current state, and ChangeState swaps them. It calls the old end
 * handler before installing and starting the new trio. Setup runs from PreStart: it takes raid
 * data from SBattleResult._this when that scene exists, then enters the production state. That
 * state counts down a timer with unscaled time and then moves to the end state, which backs out of
 * the scene. The invite-list response fills both the adapter rows and the friend ids that
 * OnClickYes later sends. Returns from sub-scenes and popups are routed by scene name in
 * ReturnStart.
 */
using Defines;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SRaidMission : NUIGameScene
{
    /// <summary>
    /// Each value selects a delegate trio in ChangeState. eNone (0) is the default of
    /// _eCurrentState, and Update skips the update delegate while in it.
    /// </summary>
    public enum ERaidMissionState
    {
        eNone = 0,
        eProductionStart = 1,
        eShowCooperationPopup = 2,
        eCooperateList = 3,
        eCooperateRequest = 4,

        eEnd = 5,
    }

    //공동작전 상태 리스트
    protected delegate void StartRaidMissionScene();
    protected delegate void UpdateRaidMissionScene(float fTimeDelta);
    protected delegate void EndRaidMissionScene();

    /// <summary>
    /// Set in PreStart; EfficientAdapter.getShuttleView reads it to bind cell clicks, so it must be
    /// set before the list creates cells.
    /// </summary>
    public static SRaidMission _this;

    /// <summary>
    /// Carries the RaidProduction component; it is hidden when the production state ends.
    /// </summary>
    public GameObject _goTemporary;
    public GameObject _goCooperateList;
    public Image _imgBG;
    /// <summary>
    /// Created in coStart and bound to _listView before it has any rows.
    /// </summary>
    [HideInInspector]
    public EfficientAdapter _adapter;
    public NUIListViewVertical _listView;
    /// <summary>
    /// SetData hands this same list object to the adapter, so clearing it in ResRaidInviteList also
    /// empties the adapter's rows until they are refilled.
    /// </summary>
    public List<EfficientAdapter.STData> _listData;

    public Text _txtYes;
    public Text _txtNo;

    /// <summary>
    /// Seconds left in production. coStart sets it to 60 and StartProductionUpdate subtracts
    /// unscaled frame time; at 60 fps each frame removes about 0.0167, so it ends after about 3600
    /// frames.
    /// </summary>
    [HideInInspector]
    public float _fTemporaryPDTime;

    /// <summary>
    /// Replaced by the list object from each invite-list response.
    /// </summary>
    List<RaidUnitedFriendData> _listRaidFriends;
    /// <summary>
    /// lSuid of every row built from the last invite-list response, in row order; it stays empty
    /// until such a response has rows.
    /// </summary>
    List<long> _listFriendSns;

    /// <summary>
    /// Starts at eNone (0), so the first ChangeState to eProductionStart passes the equality check.
    /// </summary>
    ERaidMissionState _eCurrentState;

    /// <summary>
    /// These must be non-null before any ChangeState, because it invokes _RaidEnd first; coStart
    /// assigns the empty defaults for that reason.
    /// </summary>
    protected StartRaidMissionScene    _RaidStart;
    protected UpdateRaidMissionScene   _RaidUpdate;
    protected EndRaidMissionScene      _RaidEnd;
    private STRaidMission _stRaidMissionData;

    /// <summary>
    /// Empty handlers for states with no work in that phase.
    /// </summary>
    protected void __StartDefault()
    {

    }

    protected void __UpdateDefault(float fTimeDelta)
    {

    }
    protected void __EndDefault()
    {

    }

    /// <summary>
    /// StartCoroutine runs coStart up to its only yield at once, so all setup and the first state
    /// change happen inside this call.
    /// </summary>
    public override void PreStart(object[] aoParam)
    {
        _this = this;

        base.PreStart(aoParam);
        StartCoroutine(coStart());
    }

    IEnumerator coStart()
    {
        _adapter = new EfficientAdapter();
        _listData = new List<EfficientAdapter.STData>();
        _adapter.SetScrollView(_listView);

        _fTemporaryPDTime = 60.0f;

        AppUI.SetText(_txtYes, TextManager.Get(43011, TextManager.E_TYPE.TEXT));
        AppUI.SetText(_txtNo, TextManager.Get(43010, TextManager.E_TYPE.TEXT));

        // If SBattleResult._this is null, _stRaidMissionData stays null without a log; later null
        // checks in the state and click handlers cover that case.
        if(null != SBattleResult._this)
        {
            if(null != SBattleResult._this._stRaidMissionData)
            {
                _stRaidMissionData = SBattleResult._this._stRaidMissionData;
            }
            else
            {
                Debug.LogError("_stRaidMissionData is null");
            }
        }


        // Defaults go in before the first ChangeState, which calls the previous state's _RaidEnd.
        _RaidStart = __StartDefault;
        _RaidUpdate = __UpdateDefault;
        _RaidEnd = __EndDefault;

        _listRaidFriends = new List<RaidUnitedFriendData>();
        _listFriendSns = new List<long>();
        // This runs StartProduction immediately, through ChangeState.
        ChangeState(ERaidMissionState.eProductionStart);

        yield return null;
    }

    /// <summary>
    /// RaidCooperationList and PopupMetal back out of the scene. PopupBoard carries a bool answer
    /// in aParam[0]: true opens the cooperation list state and false backs out. Other names do
    /// nothing beyond the base call.
    /// </summary>
    public override void ReturnStart(string strLastScene, params object[] aParam)
    {
        base.ReturnStart(strLastScene, aParam);
        switch (strLastScene)
        {
            case "RaidCooperationList":
                App.sceneManager.BackScene();
                break;
            case "PopupBoard":
                bool bResult = (bool)aParam[0];
                if (bResult)
                {
                    ChangeState(ERaidMissionState.eCooperateList);
                }
                else
                {
                    App.sceneManager.BackScene();
                }
                break;
            case "PopupMetal":
                App.sceneManager.BackScene();
                break;
        }
    }

    /// <summary>
    /// Requesting the state already current does nothing, so a state cannot be restarted through
    /// this method. Otherwise: old end handler, store state, choose trio, new start handler.
    /// </summary>
    void ChangeState(ERaidMissionState eNewState)
    {
        if (_eCurrentState == eNewState)
        {
            return;
        }

        // Runs while _eCurrentState still holds the leaving state; leaving eProductionStart, for
        // example, hides _goTemporary and the spinner.
        _RaidEnd.Invoke();

        _eCurrentState = eNewState;

        switch (eNewState)
        {
            case ERaidMissionState.eNone:
                _RaidStart = __StartDefault;
                _RaidUpdate = __UpdateDefault;
                _RaidEnd = __EndDefault;
                break;
            case ERaidMissionState.eProductionStart:
                _RaidStart = StartProduction;
                _RaidUpdate = StartProductionUpdate;
                _RaidEnd = StartProductionEnd;
                break;
            case ERaidMissionState.eShowCooperationPopup:
                _RaidStart = StartShowCooperationPopup;
                _RaidUpdate = __UpdateDefault;
                _RaidEnd = __EndDefault;
                break;
            case ERaidMissionState.eCooperateList:
                _RaidStart = StartCooperateList;
                _RaidUpdate = __UpdateDefault;
                _RaidEnd = __EndDefault;
                break;
            case ERaidMissionState.eCooperateRequest:
                _RaidStart = StartCooperationRequest;
                _RaidUpdate = StartCooperationUpdate;
                _RaidEnd = StartCooperationEnd;
                break;
            case ERaidMissionState.eEnd:
                _RaidStart = StartEnd;
                _RaidUpdate = __UpdateDefault;
                _RaidEnd = __EndDefault;
                break;
            default:
                break;
        }

        // Runs last, once all three delegates of the new state are in place.
        _RaidStart.Invoke();

    }

    #region 제작 연출 관련
    /// <summary>
    /// Logs the serial only when data exists, but always hands the data, possibly null, to
    /// RaidProduction.
    /// </summary>
    void StartProduction()
    {
        if(null != _stRaidMissionData)
        {
            Debug.LogCyan("RaidMission Production Start!\nSn : " + _stRaidMissionData.lRaidMissionSn);
        }

        var comp = _goTemporary.GetComponent<RaidProduction>();
        comp.StartProduction(_stRaidMissionData);
    }

    /// <summary>
    /// When the countdown reaches zero it switches to eEnd. ChangeState first runs
    /// StartProductionEnd, then StartEnd backs out of the scene.
    /// </summary>
    void StartProductionUpdate(float fTimeDelta)
    {
        _fTemporaryPDTime -= fTimeDelta;
        if(_fTemporaryPDTime <= 0f)
        {
            ChangeState(ERaidMissionState.eEnd);
        }

    }

    void StartProductionEnd()
    { 
        Debug.LogCyan("RaidMission Production 종료");
        _goTemporary.SetActive(false);
        Loading.HideSpin();
    }
    #endregion
    #region 공동명령 요청 팝업
    /// <summary>
    /// Stops all sound, plays one cue and opens a yes/no board; the answer returns through
    /// ReturnStart under "PopupBoard". The spinner hides one second later.
    /// </summary>
    void StartShowCooperationPopup()
    {
        ga.util.SingletonMono<SoundManager>.instance.StopAll();
        ga.util.SingletonMono<SoundManager>.instance.Play(67009, null, false, -1, false, false, 0, 0.0f, null, false);
        
        PopupBoard.InstantiatePopup(this.gameObject, TextManager.Get(43018, TextManager.E_TYPE.TEXT).strText, null, false, Defines.E_POPUP.YES_NO);
        Invoke("HideSpin", 1.0f);
    }

    /// <summary>
    /// Target of the name-based Invoke above; renaming it would silently break that delayed call.
    /// </summary>
    void HideSpin()
    {
        Loading.HideSpin();
    }

    //[계획]공동작전 리스트 화면
    void StartCooperateList()
    {
        // Opens the cooperation list only when raid data exists; its return is routed to BackScene
        // in ReturnStart.
        if(null != _stRaidMissionData)
        {
            App.sceneManager.AddSubScene(this.gameObject, "SRaidMission/RaidCooperationList", true, false, new object[] { _stRaidMissionData });
        }
    }
    #endregion

    #region OnClick 관련
    /// <summary>
    /// Sends the raid serial with the ids gathered from the last invite-list response.
    /// ResRaidInvite hides the spinner afterwards.
    /// </summary>
    public void OnClickYes()
    {
        if (null != _stRaidMissionData)
        {
            Loading.ShowSpin();
            //RaidInvite 프로토콜 요청
            //Param : raidSn, 친구sn 리스트

            ProtoHandler._this.ReqRaidInvite(_stRaidMissionData.lRaidMissionSn, _listFriendSns);
        }
    }

    /// <summary>
    /// The answer arrives in ResRaidInviteList, which rebuilds the rows and hides the spinner.
    /// </summary>
    public void OnClickNo()
    {
        if(null != _stRaidMissionData)
        {
            Loading.ShowSpin();
            //RaidInviteList 프로토콜 요청
            //Param : raidSn
            ProtoHandler._this.ReqRaidInviteList(_stRaidMissionData.lRaidMissionSn);
        }
    }

    /// <summary>
    /// Registered on every cell in getShuttleView; it returns true without acting on the cell.
    /// </summary>
    bool OnClickCell(RectTransform rt)
    {
        return true;
    }

    /// <summary>
    /// Returns true for any row data.
    /// </summary>
    bool OnClickDetail(EfficientAdapter.STData stData)
    {
        return true;
    }
    #endregion

    #region 공동명령 요청
    /// <summary>
    /// The eCooperateRequest handlers do no work.
    /// </summary>
    void StartCooperationRequest()
    {

    }

    void StartCooperationUpdate(float fTimeDelta)
    {
    }

    void StartCooperationEnd()
    {

    }
    #endregion
    #region 마무리
    /// <summary>
    /// The end state's only action is to leave the scene.
    /// </summary>
    void StartEnd()
    {
        App.sceneManager.BackScene();
    }

    #endregion

    /// <summary>
    /// Unscaled delta keeps the production countdown running even when Time.timeScale is 0.
    /// </summary>
    public override void Update()
    {
        base.Update();
        if (ERaidMissionState.eNone != _eCurrentState)
        {
            _RaidUpdate.Invoke(Time.unscaledDeltaTime);
        }
    }

    /// <summary>
    /// Subtracts from the same countdown as StartProductionUpdate but takes no action when it
    /// reaches zero.
    /// </summary>
    void UpdateRaidMission(float fDeltaTime)
    {
        _fTemporaryPDTime -= fDeltaTime;
        if (_fTemporaryPDTime <= 0f)
        {
        }

    }

    /// <summary>
    /// If server time is still before NextInviteTime (for example next 10:05, now 10:00),
    /// PopupMetal opens and its return backs out through ReturnStart. Otherwise the scene backs out
    /// at once. The spinner hides only when res is non-null.
    /// </summary>
    public void ResRaidInvite(RaidInviteRes res)
    {
        if (null != res)
        {
            System.DateTime NexstTime = res.NextInviteTime;

            if(SharedData.lServerTimeTick < NexstTime.Ticks) //공투 요청 불가
            {
                Debug.LogYellow("시간..공투요청 불가능");
                PopupMetal.InstantiatePopup(this.gameObject, TextManager.Get(43019, TextManager.E_TYPE.TEXT).strText, null,false, Defines.E_POPUP.YES_NO);
            }
            else
            {
                Debug.LogYellow("공투 요청 성공!");
                App.sceneManager.BackScene();
            }

            Loading.HideSpin();
        }
    }

    /// <summary>
    /// Non-null friends with at least one entry fill the rows, show the list and notify the
    /// adapter. An empty or null list hides the list or toasts. The spinner is hidden in every
    /// path.
    /// </summary>
    public void ResRaidInviteList(RaidInviteListRes res)
    {
        Debug.LogGreen("ResRaidInviteList\n==Log for Test==");

        if(null != res.RaidUnitedFriends)
        {
            if(null != _listRaidFriends)
            {
                // The old object is the previous response's own list, so this empties that list as
                // well.
                _listRaidFriends.Clear();
            }

            _listData.Clear();
            _listFriendSns.Clear();
            _listRaidFriends = res.RaidUnitedFriends;
            Debug.LogCyan("Raid Status : " + res.RaidStatus);

            int iCount = _listRaidFriends.Count;

            if(0 < iCount)
            {
                for (int i = 0; i < iCount; ++i)
                {
                    // Three friends give three rows and three ids, in the same order.
                    STRaidFriendData stRaidFriend = new STRaidFriendData(_listRaidFriends[i]);
                    EfficientAdapter.STData stData = new EfficientAdapter.STData();
                    stData.stRaidFriendData = stRaidFriend;
                    _listData.Add(stData);
                    _listFriendSns.Add(stData.stRaidFriendData.lSuid);
                }

                // SetData must come before notifyDataSetChanged so the adapter counts the new
                // rows.
                _adapter.SetData(_listData);
                _goCooperateList.SetActive(true);
                _adapter.notifyDataSetChanged();
            }
            else
            {
                _goCooperateList.SetActive(false);
                AppUI.Toast(TextManager.Get(43020, TextManager.E_TYPE.TEXT).strText);
            }
        }
        else
        {
            AppUI.Toast(TextManager.Get(43020, TextManager.E_TYPE.TEXT).strText);
        }
        Loading.HideSpin();
    }

    /// <summary>
    /// Supplies the list view with its row count, 20 reusable cell views each 115 wide, and the
    /// cell prefab. The prefab is loaded once into the caller's ref slot and cloned for every view.
    /// </summary>
    public class EfficientAdapter : NUIShuttleAdapter
    {
        /// <summary>
        /// SetData replaces this with the scene's list, so both share one object.
        /// </summary>
        public List<STData> _listData = new List<STData>();

        public EfficientAdapter()
        { }

        public void SetData(List<STData> listData)
        {
            _listData = listData;
        }

        public override int getCount()
        {
            return _listData.Count;
        }

        /// <summary>
        /// A fixed number of views is reused as rows scroll.
        /// </summary>
        public override int getShuttleCount()
        {
            return 20;
        }

        public override float getShuttleWidth()
        {
            return 115f;
        }

        /// <summary>
        /// Loads the prefab only while the slot is null; later calls reuse the cached one.
        /// </summary>
        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            if (null == rtProto)
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/SRaidMission/CellCooperation")).GetComponent<RectTransform>();

            return rtProto;
        }

        /// <summary>
        /// Clones are named by index (index 3 gives "c3"), and clicks reach the scene through the
        /// static _this.
        /// </summary>
        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            RectTransform rt = Instantiate(rtProto);
            rt.name = "c" + iShuttleIdx;

            CellCooperation cell = rt.GetComponent<CellCooperation>();
            cell.AddListener(_this.OnClickCell);

            return rt;
        }

        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            yield return null;
        }

        public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            // Calls Out on each cell as it leaves the visible range.
            CellCooperation cell = rtCell.GetComponent<CellCooperation>();
            cell.Out();

            yield return null;
        }

        public override void OnCompleteDataSetChanged()
        {
        }

        /// <summary>
        /// Row record; the shown code sets only stRaidFriendData.
        /// </summary>
        public class STData
        {
            public bool bChecked;
            public bool bUsed;
            public STRaidFriendData stRaidFriendData;
        }
    }
}
