/*
 * Runs the mission selection scene: one tab per E_MISSION value (story chapters, event banners,
 * raid missions, character story), all fed into one list view through _CoordinateAdapter. PreStart
 * loads the banner prefabs, and coStart fires the story, banner, special and raid requests to
 * ProtoHandler, whose Res* callbacks fill the mission lists. Coroutines poll _IsResponseList,
 * which ResRaidMyInfo sets (and ResGetDailyMission sets during a daily refresh), and only then
 * call SetList to rebuild the view for the static _eMission tab. ReturnStart reacts to whichever
 * sub-scene or popup just closed, by its scene name. The favorites filter flag is kept per player
 * in a ByteArrayManager file named from lSuid.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using Defines;

public class SMission : NUIGameScene
{
    #region SMissionEnum
    public enum E_CLEAR_STATE { CLEARED, COMPLETE, NEW, PERFECT };
    #endregion
    /// <summary>
    /// One row of the event tab list, built by ResGetEventMissionBanner: row 0 is a fixed daily
    /// entry and the rest come from server banner ids; OnClickCell passes eType to SMissionSub when
    /// a banner cell is clicked.
    /// </summary>
    public class STEventBannerData
    {
        public E_EPISODE_TYPE eType;
        public bool bChecked;
        public int iIdx;
        public int iBannerId;
        public STEventBannerData()
        { }
    }
    /// <summary>
    /// Selected tab. It is static, so a rebuilt scene keeps the last tab. OnToggleBottom casts the
    /// toggle's trailing digit straight to E_MISSION and coStart compares the enum's int to the
    /// toggle index, so enum values and toggle indices must stay aligned.
    /// </summary>
    public static E_MISSION _eMission = E_MISSION.STORY;
    /// <summary>
    /// Set in Awake to the newest instance; sub-scenes and popups reach this scene through it.
    /// </summary>
    public static SMission _this { get; protected set; }
    /// <summary>
    /// Built in coStart as "&lt;lSuid&gt;chapterfilter.sav" and holds a single bool, _IsFilterOn.
    /// It must be set before LoadEntireFavoriteMission or SaveEntireFavoriteMission runs.
    /// </summary>
    private static string SAVE_FILE_CHAPTERFILTER;
    /// <summary>
    /// Built in coStart as "&lt;lSuid&gt;missionfilter.sav". LoadFavoriteMission reads it as an int
    /// count, that many bools, another int count, then that many episode ids.
    /// </summary>
    public static string SAVE_FILE_LISTFILTER;
    public ObtainMissionClear _ObtainMissionState;
    public MissionCoordinateAdapter _CoordinateAdapter;
    public NUIListViewVertical _listView;

    /// <summary>
    /// Story chapters, appended by ResGetStoryMission in ascending chapter key order; SetList shows
    /// them reversed.
    /// </summary>
    public List<STChapter> _listChapter;
    /// <summary>
    /// Genre 1 daily missions with state 0 or 1 from ResGetDailyMission; cleared before each daily
    /// refresh.
    /// </summary>
    public List<STBaseMission> _listDaily;
    /// <summary>
    /// Genre 2 missions with state 0 or 1 from ResGetDailyMission; OnClickCell checks SMissionSub's
    /// copy for emptiness before opening the fever list.
    /// </summary>
    public List<STBaseMission> _listEventFever;
    /// <summary>
    /// Character-story tab data. Each reset here adds two null entries at the front;
    /// ResGetSpecialMission clears the list and adds special missions, and ResGetDailyMission
    /// appends state-1 daily missions.
    /// </summary>
    public List<STBaseMission> _listIntegratedEvent;
    /// <summary>
    /// Holds STRaidMission objects only (ResGetRaidMission adds nothing else), which is why other
    /// methods cast its entries back to STRaidMission.
    /// </summary>
    public List<STBaseMission> _listRaidMission;
    /// <summary>
    /// Favorite story missions collected by SetEntireFavoriteMissionList; OnClickCell also hands it
    /// to SMission3 when a story cell is not a chapter cell.
    /// </summary>
    public List<STBaseMission> _listBaseMission;
    public List<STEventBannerData> _listEventBanner;

    public GameObject _goBG;
    public GameObject _goRight;
    public GameObject _goLeft;
    public GameObject _goTopBar;
    public GameObject _goRaidChatBtn;
    /// <summary>
    /// Prefab loaded in PreStart; every event-banner instance is created from it.
    /// </summary>
    [HideInInspector]
    public GameObject _goEventMissionBanner;
    [HideInInspector]
    public GameObject _goRaidMissionBaneer;
    /// <summary>
    /// Live event banner instance, shared by the EVENT and CHARACTER_STORY tabs; its
    /// EventMissionBanner component is cached in _eventMissionBanner.
    /// </summary>
    [HideInInspector]
    public GameObject _goBanner;
    /// <summary>
    /// Raid banner instance, created once on first need and reused afterwards.
    /// </summary>
    [HideInInspector]
    public GameObject _goRaidBanner;
    [HideInInspector]
    public EventMissionBanner _eventMissionBanner;
    [HideInInspector]
    public RaidMissionBanner _raidMissionBanner;
    /// <summary>
    /// One reader/writer shared by both save files; Load followed by sequential Read calls, or
    /// AddBool followed by Save.
    /// </summary>
    private ByteArrayManager _managerBA;
    /// <summary>
    /// When true, the story tab lists only favorite missions (SetEntireFavoriteMissionList) instead
    /// of chapters; persisted by SaveEntireFavoriteMission.
    /// </summary>
    [HideInInspector]
    public bool _IsFilterOn = false;
    /// <summary>
    /// Set of favorite episode ids. Only ContainsKey is read, and the shown code adds only the
    /// value true, never removing ids.
    /// </summary>
    private Dictionary<int, bool> _dicFavoriteMission;
    /// <summary>
    /// Sized to the chapter count in coStart before LoadFavoriteMission fills it. If the saved
    /// length is larger than the array, the write throws and the catch deletes the save file.
    /// </summary>
    private bool[] _abShowFavortieMission;
    /// <summary>
    /// Set when SetList finds chapter 1; OnCompleteIn then decides about the spinner from tutorial
    /// bit 30.
    /// </summary>
    public bool _bTutorialBitcheck = false;
    /// <summary>
    /// Handshake between requests and the waiting coroutines: cleared before a refresh request, set
    /// true by ResRaidMyInfo, or by ResGetDailyMission only while _IsDailyPop is true.
    /// </summary>
    private bool _IsResponseList = false;
    /// <summary>
    /// Sort caption texts; index 0 is the favorites caption and 1 the full-list caption, matching
    /// _asprLoadSortIcon.
    /// </summary>
    private string[] _astrSort;
    private Sprite[] _asprLoadSortIcon;

    /// <summary>
    /// Copied from _dicUnlockSetting for the chosen genre in ReturnStart; if that genre has no
    /// setting, the previous values stay.
    /// </summary>
    [HideInInspector]
    public int _iMaxReleaseCount;
    [HideInInspector]
    public int _iRemainReleaseCount;
    [HideInInspector]
    public List<STRaidFriendListData> _listAttendFriends;
    [HideInInspector]
    public Dictionary<int, STUnlockSetting> _dicUnlockSetting;

    /// <summary>
    /// Confirmation text built when an unlock is requested and shown later by
    /// ResDailyMissionUnlock.
    /// </summary>
    private string _strDailyName;
    /// <summary>
    /// True only during a daily refresh; it lets ResGetDailyMission end the wait in
    /// coWaitListRefreshToServer.
    /// </summary>
    private bool _IsDailyPop = false;
    /// <summary>
    /// Stops Update from starting the expiry refresh more than once; ResGetDailyMission clears it.
    /// </summary>
    private bool _IsOnceWork = false;
    /// <summary>
    /// Raid chosen in the emergency tab; ResRaidMissionReward and ResRaidJoinList read its serial
    /// and owner.
    /// </summary>
    public STRaidMission _stCurrentClickRaid;

    /// <summary>
    /// Sorted chapter keys from ResGetStoryMission, passed along to SMission2 and SMission3.
    /// </summary>
    public List<sbyte> _listKey;
    /// <summary>
    /// Among genre-1, state-1 daily missions with at least a minute left, the one with the earliest
    /// EndDate; Update watches it for expiry.
    /// </summary>
    STDailyMission _stShortRemainTimeDailyMission;
    [HideInInspector]
    public int _iGetPoint;
    public STRaidFriendListData _stMyRaidData;
    [HideInInspector]
	public bool _bShopOpen;

	/// <summary>
	/// Saves only the filter flag before destroying the scene object, then reports the destroy as
	/// handled.
	/// </summary>
	public override bool OnPreDestroy()
	{
		SaveEntireFavoriteMission();
		Destroy(gameObject);
		return true;
	}

	/// <summary>
	/// _this is assigned before base.Awake so anything run from the base class can already reach
	/// the instance. The lists are created here because the requests in coStart and the Res*
	/// handlers add to them without creating them. Left and right panels start off-screen; the
	/// right x of 1147 is the same target TweenOut uses, so TweenIn slides both in from there.
	/// </summary>
	protected override void Awake()
	{
		_this = this;

		base.Awake();

		_listBaseMission = new List<STBaseMission>();
		_listRaidMission = new List<STBaseMission>();
		_listDaily = new List<STBaseMission>();
		_listEventFever = new List<STBaseMission>();
		_listIntegratedEvent = new List<STBaseMission>();
		_listEventBanner = new List<STEventBannerData>();

		_listChapter = new List<STChapter>();
		_managerBA = new ByteArrayManager();
		_dicFavoriteMission = new Dictionary<int, bool>();
		_ObtainMissionState = new ObtainMissionClear();

		_CoordinateAdapter = new MissionCoordinateAdapter();
		// Needs _listView assigned on the object; every later SetData/notifyDataSetChanged goes
		// through this adapter.
		_CoordinateAdapter.SetScrollView(_listView);

		_listAttendFriends = new List<STRaidFriendListData>();

		// Index 0 is the favorites star icon and index 1 the full-list icon, chosen in
		// SetSortIconAndText by the filter flag.
		_asprLoadSortIcon = new Sprite[2];

		_asprLoadSortIcon[0] = AppUI.LoadSprite("img/mission/mark_star_small");
		_asprLoadSortIcon[1] = AppUI.LoadSprite("img/mission/mark_list_small");

		_astrSort = new string[2];
		_dicUnlockSetting = new Dictionary<int, STUnlockSetting>();
		AppUI.SetAnchoredPos(_goLeft.GetComponent<RectTransform>(), -700f, float.NaN);
		AppUI.SetAnchoredPos(_goRight.GetComponent<RectTransform>(), 1147f, float.NaN);
	}

	/// <summary>
	/// Called when a sub-scene or popup closes; strLastScene is its name and aParam its result.
	/// Popup names set elsewhere in this class (TimeOutPopup, TimeNotOpenEventMission, GoToShop)
	/// are routed here by that name. The spinner is hidden after the switch.
	/// </summary>
	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
        Debug.Log("ReturnStart " + strLastScene);
        switch (strLastScene)
        {
            case "PopupFuelList":
                {
                    break;
                }
            case "TimeNotOpenEventMission":
                break;
            // Daily missions expired: resets the daily lists and the two leading null entries,
            // re-requests event and daily missions, and lets coWaitListRefreshToServer rebuild the
            // list once ResGetDailyMission answers with _IsDailyPop set.
            case "TimeOutPopup":
                {
                    Loading.ShowSpin();
                    _IsResponseList = false;
                    _IsDailyPop = true;
                    _listDaily.Clear();
                    _listEventFever.Clear();
                    _listIntegratedEvent.Clear();
                    _listIntegratedEvent.Add(null);
                    _listIntegratedEvent.Add(null);
                    ProtoHandler._this.ReqGetEventMissions(0);
                    ProtoHandler._this.ReqGetDailyMissions();
                    StartCoroutine(coWaitListRefreshToServer());
                    break;
                }

            case "resultPopup":
                {
                    // Closes the reward-attendance view that ResRaidJoinList instantiated.
                    Destroy(RaidRewardAttend._this.gameObject);
                    break;
                }
            case "SFriendDetail":
                {
                    // Returns to whichever view was under the friend detail: the raid detail if it
                    // is still open, otherwise this scene with the banner, left panel and sort
                    // frame, and then the attendance list brought back to the front.
                    if (null != SRaidMission2._this)
                    {
                        SRaidMission2._this.TweenIn();
                    }
                    else
                    {
                        TweenIn(true, true, true);
                    }
                    if (null != RaidAttendList._this)
                    {
                        RaidAttendList._this.gameObject.SetActive(true);
                        RaidAttendList._this.transform.SetAsLastSibling();
                    }
                    break;
                }
            case "PopupFuel":
                {
                    // aParam[1] equal to 1 asks for the fuel shortage prompt; the yes/no popup is
                    // named "GoToShop", so its answer comes back in the GoToShop case.
                    if (aParam != null && 2 <= aParam.Length)
                    {
                        int index = (int)aParam[1];
                        if (index == 1)
                        {
                            PopupBoard.InstantiatePopup(gameObject

                            , TextManager.Get((int)ga.networkText.DEFINE.INDEX.FUEL_NOT_ENOUGH, TextManager.E_TYPE.TEXT).strText

                            , "GoToShop"

                            , false

                            , Defines.E_POPUP.YES_NO
                            , new object[] { });
                        }
                    }
                    Loading.HideSpin();
                    break;
                }
            case "GoToShop":
                {
                    // aParam[0] is the yes/no answer; yes switches to the shop scene.
                    bool bOk = (bool)aParam[0];
                    if (bOk)
                    {
                        App.sceneManager.ChangeScene("SShop", false, new object[] { });
                    }
                    break;
                }
            case "DailyMissionListPopup":
                {
                    // Two result shapes: three entries are [open flag, STDailyMission, genre] and
                    // ask for an unlock prompt; four entries carry a mission list at index 1 and
                    // the genre at index 2, and open the mission detail.
                    if (aParam.Length == 3)
                    {
                        int IsDaily = (int)aParam[2];

                        STUnlockSetting unlock = null;
                        _dicUnlockSetting.TryGetValue(IsDaily, out unlock);

                        if (null != unlock)
                        {
                            _iMaxReleaseCount = unlock.iMaxCount;
                            _iRemainReleaseCount = unlock.iRemianCount;
                        }

                        // With no remaining unlocks, only the toast is shown and no prompt opens.
                        if (_iRemainReleaseCount > 0)
                        {
                            string strPopupYesNo = string.Empty;
                            bool IsOpen = false;
                            STDailyMission stMsg = null;
                            IsOpen = (bool)aParam[0];
                            if (aParam.Length > 1)
                            {
                                stMsg = (STDailyMission)aParam[1];
                                string strName = TextManager.Get(stMsg.iEpisodeId, TextManager.E_TYPE.EPISODE).strText;
                                string strReward = string.Empty;
                                switch ((E_EVENT_TYPE)IsDaily)
                                {
                                    case E_EVENT_TYPE.eDaily:
                                        strReward = TextManager.Get(4026, TextManager.E_TYPE.TEXT).strText;
                                        break;
                                    case E_EVENT_TYPE.eEventFever:
                                        strReward = TextManager.Get(4032, TextManager.E_TYPE.TEXT).strText;
                                        break;
                                }
                                // The argument order is name, remaining count, count after this
                                // unlock; with 3 remaining the prompt gets 3 and 2.
                                strPopupYesNo = string.Format(strReward, strName, _iRemainReleaseCount, _iRemainReleaseCount-1);
                            }
                            if (IsOpen)
                            {
                                // The result array {true, stMsg, genre} has the layout the
                                // PopupBoard case reads back as aoBoardAlarm; its leading true
                                // marks it as an unlock prompt.
                                PopupBoard.InstantiatePopup(gameObject, strPopupYesNo, null, false, Defines.E_POPUP.YES_NO, new object[] { true, stMsg, IsDaily});
                            }
                        }
                        else
                        {
                            AppUI.Toast(TextManager.Get(4028, TextManager.E_TYPE.TEXT).strText, 3f);
                        }
                    }
                    else if (aParam.Length == 4)
                    {
                        List<STBaseMission> listMission = (List<STBaseMission>)aParam[1];
                        int IsDaily = (int)aParam[2];
                        App.sceneManager.AddSubScene(_this.gameObject, "SMission/SMission3", true, false, new object[] { listMission, IsDaily});
                        TweenOut(true);
                    }
                    break;
                }
            case "PopupBoard":
                {
                    // aParam[0] is the board's yes/no answer; an optional object[] at aParam[1]
                    // carries unlock data. An empty array, such as the one the fuel prompt passes,
                    // leaves bDailyMission false.
                    bool bOk = (bool)aParam[0];
                    bool bDailyMission = false;
                    int iIsDaily = 0;
                    STDailyMission stMsg = null;
                    object[] aoBoardAlarm = null;
                    if (aParam.Length > 1)
                    {
                        aoBoardAlarm = (object[])aParam[1];
                        if (aoBoardAlarm.Length > 0)
                        {
                            bDailyMission = (bool)aoBoardAlarm[0];
                            stMsg = (STDailyMission)aoBoardAlarm[1];
                            iIsDaily =(int)aoBoardAlarm[2];
                        }
                    }
                    if (bDailyMission)
                    {
                        if (bOk)
                        {
                            string strName = TextManager.Get(stMsg.iEpisodeId, TextManager.E_TYPE.EPISODE).strText;
                            _strDailyName = string.Format(TextManager.Get(4027, TextManager.E_TYPE.TEXT).strText, strName);
                            // The genre and daily id are narrowed to byte for the request. The
                            // local remaining count drops right away so the next prompt shows one
                            // fewer before the server answers.
                            ProtoHandler._this.ReqDailyMissionUnlock((byte)iIsDaily, (byte)stMsg.iDailyId, stMsg.iEpisodeId);
                            if (_dicUnlockSetting.ContainsKey(iIsDaily))
                            {
                                _dicUnlockSetting[iIsDaily].iRemianCount--;
                            }
                        }
                        else
                        {
                            // A declined unlock reopens the same genre's list popup with
                            // SMissionSub's list; other genres do nothing.
                            switch ((E_EVENT_TYPE)iIsDaily)
                            {
                                case E_EVENT_TYPE.eDaily:
                                    App.sceneManager.AddSubScene(
                                        gameObject
                                        , "SMission/DailyMissionListPopup"
                                        , true
                                        , false
                                        , new object[] { SMissionSub._this._listDaily, iIsDaily});
                                    break;

                                case E_EVENT_TYPE.eEventFever:
                                    App.sceneManager.AddSubScene(
                                        gameObject
                                        , "SMission/DailyMissionListPopup"
                                        , true
                                        , false
                                        , new object[] { SMissionSub._this._listEventFever, iIsDaily});
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Any other board result resets the daily state and asks SMissionSub to
                        // rebuild its list. No request is sent here, so _IsResponseList stays
                        // false until another response sets it.
                        Loading.ShowSpin();
                        _IsResponseList = false;
                        _IsDailyPop = true;
                        _listDaily.Clear();
                        _listEventFever.Clear();
                        _listIntegratedEvent.Clear();
                        _listIntegratedEvent.Add(null);
                        _listIntegratedEvent.Add(null);
                        if (null != SMissionSub._this)
                        {
                            SMissionSub._this.SetList(_eMission, true);
                        }
                    }
                    break;
                }
            case "SRaidMission2":
                {
                    // Back from the raid detail: favorites reloaded, sort frame moved out (refresh
                    // button shown, as in the emergency tab), and the raid banner tweened in with
                    // the left panel.
                    LoadFavoriteMission();
                    MoveSortFrame(false);
                    TweenIn(true, false, true);
                    break;
                }
            case "SMissionSub":
                {
                    // Back from the event sub-list: a new event banner is created on this scene
                    // and the panels slide in without touching banners.
                    _goBanner = EventMissionBanner.InstantiatePrefab(gameObject, _goEventMissionBanner);
                    _eventMissionBanner = _goBanner.GetComponent<EventMissionBanner>();
                    _eventMissionBanner.SetBannerImage(0);
                    TweenIn(false, false, false);
                    break;
                }
            case "SMission2":
                {
                    bool bTweenSortFrame = true;
                    // Re-reads which bottom toggle is on after SMission2 closes; a later toggle
                    // that is on overrides an earlier one.
                    for (int i = 0; i < 3; i++)
                    {
                        Toggle tog = _goRight.transform.FindChild
                            (string.Format("List/BG/ToggleGroup/Toggle{0}", i)).GetComponent<Toggle>();
                        switch (i)
                        {
                            case 0:
                                if (tog.isOn)
                                {
                                    _eMission = E_MISSION.STORY;
                                }
                                break;
                            case 1:
                                bTweenSortFrame = false;
                                if (tog.isOn)
                                {
                                    _eMission = E_MISSION.EVENT;
                                }
                                break;
                            case 2:
                                if (tog.isOn)
                                {
                                    _eMission = E_MISSION.EMERGENCY;
                                }
                                break;
                            case 3:
                                if (tog.isOn)
                                {
                                    _eMission = E_MISSION.CHARACTER_STORY;
                                }
                                break;
                        }
                    }

                    SetList(_eMission);
                    LoadFavoriteMission();
                    TweenIn(false, false, bTweenSortFrame);
                    break;
                }
            case "RaidRewardList":
                {
                    Debug.LogYellow("RaidRewardList");
                    break;
                }
            default:
                {
                    // Coming from SPlayerinfo while SMission3 or SMissionSub is still open leaves
                    // this scene as it is.
                    if ("SPlayerinfo" == strLastScene && (null != SMission3._this || null != SMissionSub._this))
                    { //승급시 바로 레벨업팝업에서 미션화면으로 넘어가는 경우
                                            }
                    else
                    {
                        LoadFavoriteMission();
                        bool IsBannerIn = false;
                        // Only the EVENT and CHARACTER_STORY tabs bring a banner back in.
                        if (_eMission==E_MISSION.EVENT || _eMission==E_MISSION.CHARACTER_STORY)
                        {
                            IsBannerIn = true;
                        }
                        TweenIn(IsBannerIn, false, true);
                    }
                    break;
                }
        }
        Loading.HideSpin();
    }

    /// <summary>
    /// Polls every TWEEN_DELAY until a response sets _IsResponseList, then rebuilds the current tab
    /// and ends the daily-refresh mode. If no response sets the flag, it keeps polling.
    /// </summary>
    private IEnumerator coWaitListRefreshToServer()
    {
        while (!_IsResponseList)
        {
            yield return new WaitForSeconds(TWEEN_DELAY);
        }
        SetList(_eMission);
        _IsDailyPop = false;


        //레이드 미션 완료시 미션 리스트의 상태값 변경
        if(null != SRaidMission2._this)
        {
            // If the raid detail is open, it is refreshed with the freshly received mission that
            // has the same serial, found in the new _listRaidMission.
            STRaidMission stRaid = SRaidMission2._this._stRaidMission;
            int iRaidCnt = _listRaidMission.Count;
            for(int i=0;i<iRaidCnt;i++)
            {
                STRaidMission stRaidMission = (STRaidMission)_listRaidMission[i];
                if(stRaid.lRaidMissionSn == stRaidMission.lRaidMissionSn)
                {
                    SRaidMission2._this.Refresh(stRaidMission); 
                    yield return null;
                }
            }
        }
        yield return null;
    }
	/// <summary>
	/// The banner prefabs are loaded before coStart starts, because SetList and TweenIn instantiate
	/// banners from them.
	/// </summary>
	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);
		_goEventMissionBanner = (GameObject)Resources.Load("Prefab/Scene/SRaidMission/EventMissionBanner");
		_goRaidMissionBaneer = (GameObject)Resources.Load("Prefab/Scene/SRaidMission/RaidMissionBanner");
		StartCoroutine(coStart(aoParam));
	}

	/// <summary>
	/// Order matters: save file names come from the player id before the filter flag is loaded, the
	/// two null entries go into the integrated list before requests are sent, and the wait ends on
	/// _IsResponseList. On first start that flag is set through ResGetRaidMission's ReqRaidMyInfo
	/// call, because _IsDailyPop is still false.
	/// </summary>
	private IEnumerator coStart(object[] aoParam)
	{
		SAVE_FILE_CHAPTERFILTER = SharedData.stPlayer.lSuid + "chapterfilter.sav";
		SAVE_FILE_LISTFILTER = SharedData.stPlayer.lSuid + "missionfilter.sav";

		LoadEntireFavoriteMission();
		_listIntegratedEvent.Add(null);
		_listIntegratedEvent.Add(null);

		AppUI.SetBG("SMission", _goBG, null);
		SoundOutputManager.PlayBGM("SMission");
		Loading.ShowSpin();

		ProtoHandler._this.ReqGetStoryMissions();
		ProtoHandler._this.ReqGetEventMissionBanner();
		ProtoHandler._this.ReqGetSpecialMissions();
		ProtoHandler._this.ReqGetRaidMissions();

		_astrSort[0] = TextManager.Get(4006, TextManager.E_TYPE.TEXT).strText;
		_astrSort[1] = TextManager.Get(4007, TextManager.E_TYPE.TEXT).strText;

		while (!_IsResponseList)
		{
			yield return new WaitForSeconds(TWEEN_DELAY);
		}

		// The favorite bool array is allocated with one slot per chapter before
		// LoadFavoriteMission writes into it.
		if (_listChapter != null)
		{
			int iAllocation = _listChapter.Count;
			_abShowFavortieMission = new bool[iAllocation];
			LoadFavoriteMission();
		}

		SetSortIconAndText(_IsFilterOn);

		// Labels the four bottom toggles and turns on the one whose index equals (int)_eMission,
		// which fires OnToggleBottom for that tab.
		for (int i = 0; i < 4; i++)
		{
			Toggle toggleBottom = _goRight.transform.FindChild
				(string.Format("List/BG/ToggleGroup/Toggle{0}", i)).GetComponent<Toggle>();
			Text txtToggle = toggleBottom.transform.FindChild("Text").GetComponent<Text>();
			int iTextIdx = 0;
			switch (i)
			{
				case 0:
					{
						iTextIdx = 4004;
						break;
					}
				case 1:
					{
						iTextIdx = 4002;
						break;
					}
				case 2:
					{
						iTextIdx = 4001;
						break;
					}
				case 3:
					{
						iTextIdx = 3516;
						break;
					}
			}
			AppUI.SetText(txtToggle, TextManager.Get(iTextIdx, TextManager.E_TYPE.TEXT));
			if ((int)_eMission == i)
			{
				toggleBottom.isOn = true;
			}
		}

		// When opened with "Notice" and tutorial bit 30 set, the toggle index in aoParam[1] is
		// turned on.
		if (null != aoParam && 0 < aoParam.Length)
		{
			string strUrl = (string)aoParam[0];
			int iBitCheck = 30;
			bool bBitCheck = SharedData.stPlayer.abitTutorialBitCheck.Get(iBitCheck);
			if (strUrl.CompareTo("Notice") == 0 && bBitCheck)
			{
				int iToggle = (int)aoParam[1];
				Toggle toggleBottom = _goRight.transform.FindChild
											(string.Format("List/BG/ToggleGroup/Toggle{0}", iToggle)).GetComponent<Toggle>();
				toggleBottom.isOn = true;
			}
		}

		// Button sprite 0 is used while the favorites filter is on and 1 while it is off, the same
		// index rule as SetSortIconAndText.
		int iSpriteIdx = _IsFilterOn ? 0 : 1;
		Sprite sprite = SharedData.GetMissionSwitchButton(iSpriteIdx);
		Image image = _goRight.transform.FindChild("sortframe/ChangeList/btnChangeList").GetComponent<Image>();
		AppUI.SetImage(image, sprite);

		BoxName._this.SetUI(SharedData.stPlayer);
		BoxFuel._this.SetUIFuel(SharedData.stFuel);

		bool IsBannerIn = false;
		if (_eMission == E_MISSION.EVENT || _eMission == E_MISSION.CHARACTER_STORY)
		{
			IsBannerIn = true;
		}
		TweenIn(IsBannerIn);
		yield return null;
	}

    /// <summary>
    /// Exists so Invoke("HideSpin", 0.5f) in SetList can call it by name; renaming it breaks those
    /// delayed calls.
    /// </summary>
    private void HideSpin()
    {
        Loading.HideSpin();
    }

    #region Right
    /// <summary>
    /// IsFavorite picks index 0 for both the caption and the icon, otherwise index 1.
    /// </summary>
    public void SetSortIconAndText(bool IsFavorite)
    {
        Transform trSortGroup = _goRight.transform.FindChild("sortframe");
        Image imgSort = trSortGroup.FindChild("sortIcon").GetComponent<Image>();
        Text textSort = trSortGroup.FindChild("Text").GetComponent<Text>();

        int index = IsFavorite ? 0 : 1;
        AppUI.SetText(textSort, _astrSort[index]);
        AppUI.SetImage(imgSort, _asprLoadSortIcon[index]);
    }
    #endregion //Right
    #region FavoriteMission


    /// <summary>
    /// Reads only the filter flag. A read failure deletes the file and leaves _IsFilterOn at its
    /// previous value.
    /// </summary>
    void LoadEntireFavoriteMission()
    {
        if (_managerBA.IsExist(SAVE_FILE_CHAPTERFILTER) == true)
        {
            try
            {
                _managerBA.Load(SAVE_FILE_CHAPTERFILTER);
                _IsFilterOn = _managerBA.ReadBool();
            }
            catch
            {
                _managerBA.DeleteFile(SAVE_FILE_CHAPTERFILTER);
            }
        }
    }

    /// <summary>
    /// Ids are added without clearing the dictionary, so repeated calls keep earlier favorites, and
    /// duplicate ids are skipped. Any read failure inside the try deletes the list file.
    /// </summary>
    void LoadFavoriteMission()
    {
        if (_managerBA.IsExist(SAVE_FILE_LISTFILTER) == true)
        {
            _managerBA.Load(SAVE_FILE_LISTFILTER);
            try
            {
                int iLength = _managerBA.ReadInt();
                for (int i = 0; i < iLength; i++)
                {
                    _abShowFavortieMission[i] = _managerBA.ReadBool();
                }

                int iListCount = _managerBA.ReadInt();
                for (int i = 0; i < iListCount; i++)
                {
                    int iSeq = _managerBA.ReadInt();
                    if (_dicFavoriteMission.ContainsKey(iSeq) == false)
                        _dicFavoriteMission.Add(iSeq, true);
                }
            }
            catch
            {
                _managerBA.DeleteFile(SAVE_FILE_LISTFILTER);
            }
        }
    }

    /// <summary>
    /// Writes just the filter flag; the mission list file is not written in this class.
    /// </summary>
    void SaveEntireFavoriteMission()
    {
        _managerBA.AddBool(_IsFilterOn);
        _managerBA.Save(SAVE_FILE_CHAPTERFILTER);
    }

    /// <summary>
    /// Ignored on the EVENT and CHARACTER_STORY tabs; on EMERGENCY the button is non-interactable
    /// from OnToggleBottom. Turning the filter off rebuilds the full chapter list and turning it on
    /// shows the favorites, then the caption and icon follow the new flag.
    /// </summary>
    public void OnClickSwitchList()
    {
        if (_eMission != E_MISSION.EVENT && _eMission != E_MISSION.CHARACTER_STORY)
        {
            _IsFilterOn = !_IsFilterOn;

            int iSpriteIdx = _IsFilterOn ? 0 : 1;
            Sprite sprite = SharedData.GetMissionSwitchButton(iSpriteIdx);
            Image image = _goRight.transform.FindChild("sortframe/ChangeList/btnChangeList").GetComponent<Image>();
            AppUI.SetImage(image, sprite);

            if (_IsFilterOn == false)
            {
                SetList(E_MISSION.STORY);
            }
            else
            {
                SetEntireFavoriteMissionList();
            }
            SetSortIconAndText(_IsFilterOn);
        }
    }
    #endregion
    /// <summary>
    /// Starts one daily refresh when server time reaches the EndDate of the earliest-ending tracked
    /// daily mission, but only on the EVENT tab and while no refresh is pending. For example, with
    /// EndDate ticks T, the refresh starts on the first frame where lServerTimeTick &gt;= T. On
    /// other tabs the check repeats each frame until the tab changes.
    /// </summary>
    public override void Update()
    {
        base.Update();
        if(null!=_stShortRemainTimeDailyMission && false==_IsOnceWork && true==_IsResponseList)
        {
            if (SharedData.lServerTimeTick >= _stShortRemainTimeDailyMission.EndDate.Ticks)
            {
                if(E_MISSION.EVENT == _eMission)
                {
                    // _IsOnceWork and the null tracked mission stop this block from firing again
                    // until ResGetDailyMission resets the flag and may pick a new mission.
                    _IsOnceWork = true;
                    _IsResponseList = false;
                    _stShortRemainTimeDailyMission = null;
                    _IsDailyPop = true;
                    _listDaily.Clear();
                    _listEventFever.Clear();
                    _listIntegratedEvent.Clear();
                    _listIntegratedEvent.Add(null);
                    _listIntegratedEvent.Add(null);
                    ProtoHandler._this.ReqGetEventMissions(0);
                    ProtoHandler._this.ReqGetDailyMissions();
                    StartCoroutine(coWaitListRefreshToServer());
                }
            }
        }
    }

    #region List
    /// <summary>
    /// Reacts only to a toggle turning on, and only while neither SMission2 nor SMission3 is open.
    /// "Toggle2" gives the last character 2, so the tab becomes (E_MISSION)2.
    /// </summary>
    public void OnToggleBottom(Toggle toggle)
    {
        if (toggle.isOn && (null == SMission2._this && null == SMission3._this))
        {
            int index = int.Parse(toggle.name.Substring(toggle.name.Length - 1));
            _eMission = (E_MISSION)index;
            SetList(_eMission);

            Button btnSort = _goRight.transform.FindChild("sortframe/ChangeList/btnChangeList").GetComponent<Button>();
            // The sort switch works everywhere except EMERGENCY, the only tab that shows the raid
            // chat button.
            switch (_eMission)
            {
                case E_MISSION.STORY:
                case E_MISSION.EVENT:
                case E_MISSION.CHARACTER_STORY:
                    btnSort.interactable = true;
                    _goRaidChatBtn.SetActive(false);
                    break;
                case E_MISSION.EMERGENCY:
                    btnSort.interactable = false;
                    _goRaidChatBtn.SetActive(true);
                    break;
            }
        }
    }

    public void OnClickRaidChatButton()
    {
        // The chat sub-scene receives a newly constructed, empty STRaidMission.
        STRaidMission stMission = new STRaidMission();
        App.sceneManager.AddSubScene(gameObject, "SSortie/SRaidMissionChatting", true, false, new object[] { stMission });
    }

    /// <summary>
    /// The cell index comes from every digit (and dot) in the cell's name, so "Cell12" gives 12; a
    /// name with no digits makes int.Parse throw. Returns false only when the tutorial gate blocks
    /// a chapter 1 click.
    /// </summary>
    public bool OnClickCell(RectTransform rtCell)
    {
        Loading.ShowSpin();
        int index = int.Parse(System.Text.RegularExpressions.Regex.Replace(rtCell.name, "[^0-9.]", System.String.Empty));
        switch (_eMission)
        {
            case E_MISSION.STORY:
                {
                    CellMission1 cell = rtCell.GetComponent<CellMission1>();
                    // Chapter 1 is blocked while tutorial check 30 returns true; nothing opens.
                    if (null != cell && 1 == cell._stChapter.iChapter && TutorialManager.ReqTutorialBitCheck(30))
                    { return false; }

                    int iChapterAmount = _listChapter.Count;


                    // Chapter cells (CellMission1) open the chapter view SMission2; any other cell
                    // opens SMission3 on the favorites list at that index.
                    if (iChapterAmount > 0)
                    {
                        TweenOut();
                        if (null != cell)
                        {
                            App.sceneManager.AddSubScene(gameObject, "SMission/SMission2", true, false, new object[] { _listChapter, cell._stChapter.iChapter, _listKey });
                        }
                        else
                        {
                            App.sceneManager.AddSubScene(gameObject, "SMission/SMission3", true, false, new object[] { _listBaseMission, index, _listKey });
                        }
                    }
                    else if (_listBaseMission.Count > 0)
                    {
                        TweenOut();
                        App.sceneManager.AddSubScene(gameObject, "SMission/SMission3", true, false, new object[] { _listBaseMission, index, _listKey });
                    }
                    else
                    {
                        Debug.LogError("There was no exist any data in _ListData");
                    }

                    break;
                }
            case E_MISSION.EVENT:
                {
                    Loading.ShowSpin();
                    // First level: without SMissionSub open, the cell is an event banner and opens
                    // SMissionSub for its episode type, under SMission2 if that is open. Second
                    // level: the cell is a CellDailyMission inside SMissionSub.
                    if (null == SMissionSub._this)
                    {
                        GameObject goparent = null;
                        if (null == SMission2._this)
                        {
                            goparent = gameObject;
                        }
                        else
                        {
                            goparent = SMission2._this.gameObject;
                        }

                        if (null != _eventMissionBanner)
                        {
                            _eventMissionBanner.TweenOut(true);
                        }
                        CellEventBannerList cBanner = rtCell.GetComponent<CellEventBannerList>();
                        App.sceneManager.AddSubScene(goparent, "SMission/SMissionSub", true, false, new object[] { cBanner._stData.eType });
                    }
                    else
                    {
                        GameObject goParent = null;
                        CellDailyMission cell = rtCell.GetComponent<CellDailyMission>();
                        if (null != SMissionSub._this)
                        {
                            goParent = SMissionSub._this.gameObject.gameObject;
                        }
                        else if (null != SMission2._this)
                        {
                            goParent = SMission2._this.gameObject;
                        }

                        // Cells without mission data act as list openers: _iIdx 1 opens the daily
                        // list and _iIdx 0 the fever list.
                        if (null == cell._stBase && 1 == cell._iIdx)
                        {
                            App.sceneManager.AddSubScene(
                                goParent, "SMission/DailyMissionListPopup"
                                , true
                                , false
                                , new object[] { SMissionSub._this._listDaily, (int)E_EVENT_TYPE.eDaily});
                            return true;
                        }

                        if (null == cell._stBase && 0 == cell._iIdx)
                        {
                            // The fever list opens only if it has entries and the eEventFever
                            // unlock count, when a setting exists, is above zero; otherwise an
                            // OK-only notice opens and the click ends here.
                            if (SMissionSub._this._listEventFever.Count < 1)
                            {
                                PopupBoard board = PopupBoard.InstantiatePopup(
                                    goParent
                                    , TextManager.Get(4033, TextManager.E_TYPE.TEXT).strText
                                    , null
                                    , false
                                    , E_POPUP.YES
                                    , new object[] { });
                                board.name = "NotOpenPopup";
                                Loading.HideSpin();
                                return true;
                            }
                            else
                            {
                                if(_dicUnlockSetting.ContainsKey((int)E_EVENT_TYPE.eEventFever))
                                {
                                    STUnlockSetting unlock = null;
                                    _dicUnlockSetting.TryGetValue((int)E_EVENT_TYPE.eEventFever, out unlock);
                                    if (null != unlock && 0 >= unlock.iRemianCount)
                                    {
                                        PopupBoard board = PopupBoard.InstantiatePopup(
                                            goParent
                                            , TextManager.Get(4028, TextManager.E_TYPE.TEXT).strText
                                            , null
                                            , false
                                            , E_POPUP.YES
                                            , new object[] { });
                                        board.name = "NotOpenPopup";
                                        Loading.HideSpin();
                                        return true;
                                    }
                                }
                            }

                            App.sceneManager.AddSubScene(
                                goParent, "SMission/DailyMissionListPopup"
                                , true
                                , false
                                , new object[] { SMissionSub._this._listEventFever, (int)E_EVENT_TYPE.eEventFever});
                            return true;
                        }

                        // iEventState 1 marks a daily mission. An EndDate at or before server time
                        // opens the "TimeOutPopup" board, which ReturnStart handles by refetching
                        // daily missions. The break leaves the whole switch, so nothing tweens
                        // out.
                        if (cell._stBase.iEventState == 1)
                        {
                            STDailyMission stBase = (STDailyMission)cell._stBase;
                            TimeSpan ts = new TimeSpan(stBase.EndDate.Ticks - SharedData.lServerTimeTick);

                            double test = ts.TotalSeconds;
                            if (test <= 0)
                            {
                                PopupBoard board =
                                    PopupBoard.InstantiatePopup(
                                        goParent
                                        , TextManager.Get(4034, TextManager.E_TYPE.TEXT).strText
                                        , null
                                        , false
                                        , E_POPUP.YES
                                        , new object[] { }
                                        );
                                board.name = "TimeOutPopup";
                                Loading.HideSpin();
                                break;
                            }
                        }

                        // iEventState 0 marks an event mission. When it is closed, the notice
                        // shows the ticket name and how many more tickets are needed: need 5, have
                        // 2, shows 3. For episode types other than EVENT_01 both stay empty and 0.
                        if (cell._stBase.iEventState == 0)
                        {
                            STEventMission stBase = (STEventMission)cell._stBase;
                            bool bOpen = stBase.bOpenFlag;
                            string strTicketName = string.Empty;
                            int iCount = 0;
                            int iTitle = 0;
                            switch (stBase.eEpisodeType)
                            {
                                case E_EPISODE_TYPE.EVENT_01:
                                    {
                                        strTicketName = TextManager.Get(stBase.iNeedItemId, TextManager.E_TYPE.ITEM).strText;
                                        iCount = stBase.iNeedItemCount - stBase.iCurrentItemCount;
                                        break;
                                    }
                                default:
                                    {
                                        break;
                                    }
                            }

                            if (false == bOpen)
                            {
                                iTitle = 46990 + (int)stBase.eEpisodeType;

                                PopupBoard board =
                                    PopupBoard.InstantiatePopup(
                                        goParent
                                        , string.Format(
                                            TextManager.Get(47000, TextManager.E_TYPE.TEXT).strText
                                            , strTicketName
                                            , iCount)
                                        , null
                                        , false
                                        , E_POPUP.YES
                                        , new object[] { }
                                        );

                                board.name = "TimeNotOpenEventMission";
                                Loading.HideSpin();
                                break;
                            }
                        }

                        // For an open mission, the visible layer and both banners slide out and
                        // SMission3 opens on SMissionSub's integrated list at the clicked index.
                        if (null == SMission2._this)
                        {
                            SMissionSub._this.TweenOut(true);
                        }
                        else
                        {
                            SMission2._this.TweenOut();
                        }

                        if (null != SMissionSub._this._eventMissionBanner)
                        {
                            SMissionSub._this._eventMissionBanner.TweenOut(true);
                        }

                        if (null != _raidMissionBanner)
                        {
                            _raidMissionBanner.TweenOut(true);
                        }

                        App.sceneManager.AddSubScene(goParent, "SMission/SMission3", true, false, new object[] { SMissionSub._this._listIntegratedEvent, index, _listKey });
                    }
                    // Reached after either level unless a notice broke out of the switch;
                    // SMission2, when open, and this scene's right panel also slide out.
                    if (null != SMission2._this)
                    {
                        SMission2._this.TweenOut();
                        SMissionSub._this.TweenOut(true);
                    }

                    TweenOut();
                    break;
                }
            case E_MISSION.EMERGENCY:
                {
                    CellRaidMission cell = rtCell.GetComponent<CellRaidMission>();

                    //공통 변수 세팅. 010, 011 팝업에서 게임시작 눌렀을때 필요.
                    _stCurrentClickRaid = cell._stRaid;

                    // An unfinished raid opens its detail; a finished one requests its reward, and
                    // ResRaidMissionReward carries on from there.
                    if (false == cell._stRaid.IsCompleteMission)
                    {
                        TweenOut(true);
                        App.sceneManager.AddSubScene(gameObject, "SRaidMission/SRaidMission2", true, false, new object[] { cell._stRaid });
                    }
                    else
                    {
                        ProtoHandler._this.ReqRaidMissionReward(cell._stRaid.lRaidMissionSn);
                    }
                    break;
                }
            case E_MISSION.CHARACTER_STORY:
                {
                    CellDailyMission cell = rtCell.GetComponent<CellDailyMission>();

                    if (null == SMission2._this)
                    {
                        TweenOut(true);
                    }
                    else
                    {
                        SMission2._this.TweenOut();
                    }

                    if (null != _eventMissionBanner)
                    {
                        _eventMissionBanner.TweenOut(true);
                    }

                    if (null != _raidMissionBanner)
                    {
                        _raidMissionBanner.TweenOut(true);
                    }

                    // Character story missions open in SMission3 straight from this scene's own
                    // integrated list.
                    App.sceneManager.AddSubScene(gameObject, "SMission/SMission3", true, false, new object[] { _listIntegratedEvent, index, _listKey});

                    break;
                }
        }

        return true;
    }

    public void OnClickCheckBox(RectTransform rtCell)
    {
    }

    /// <summary>
    /// bIn true parks the sort frame at y 288 and hides the refresh button at x 677. False raises
    /// the sort frame to y 468 and shows the refresh button at x 481, which only the emergency tab
    /// and the raid return use.
    /// </summary>
    public void MoveSortFrame(bool bIn)
    {
        GameObject goSortFrame = _goRight.transform.FindChild("sortframe").gameObject;
        GameObject goRefreshFrame = transform.FindChild("refreshframe").gameObject;
        if (false == bIn)
        {
            goRefreshFrame.SetActive(true);
            iTween.MoveTo(goSortFrame, iTween.Hash("y", 468, "time", TWEEN_TIME));
            iTween.MoveTo(goRefreshFrame, iTween.Hash("x", 481, "time", TWEEN_TIME));
        }
        else
        {
            goRefreshFrame.SetActive(false);
            iTween.MoveTo(goSortFrame, iTween.Hash("y", 288, "time", TWEEN_TIME));
            iTween.MoveTo(goRefreshFrame, iTween.Hash("x", 677, "time", TWEEN_TIME));
        }
    }

    /// <summary>
    /// Story with the filter on short-circuits to the favorites list, which refreshes the adapter
    /// itself. Every other path reaches the notifyDataSetChanged call at the end, including tabs
    /// whose case did nothing.
    /// </summary>
    private void SetList(E_MISSION eMissionType)
    {
        if (E_MISSION.STORY == eMissionType && true == _IsFilterOn)
        {
            Loading.ShowSpin();
            MoveSortFrame(true);
            if (null != _goBanner)
            {
                _eventMissionBanner.TweenOut(true);
            }
            if (null != _goRaidBanner)
            {
                _raidMissionBanner.TweenOut(true);
            }
            SetEntireFavoriteMissionList();
            Invoke("HideSpin", 0.5f);
            return;
        }

        switch (eMissionType)
        {
            case E_MISSION.STORY:
                {
                    Loading.ShowSpin();
                    MoveSortFrame(true);
                    if (null != _goBanner)
                    {
                        _eventMissionBanner.TweenOut(true);
                    }
                    if (null != _goRaidBanner)
                    {
                        _raidMissionBanner.TweenOut(true);
                    }

                    if (_listChapter != null)
                    {
                        int iChapterAmount = _listChapter.Count;
						List<STChapter> list = new List<STChapter>();
                        if (0 < iChapterAmount)
                        {
                            // Chapters are copied last to first, so keys 1, 2, 3 show as 3, 2, 1;
                            // seeing chapter 1 arms the tutorial spinner check.
                            for (int i = iChapterAmount - 1; i >= 0; i--)
                            {
                                STChapter st = _listChapter[i];
								list.Add(st);

                                if (st.iChapter == 1)
                                {
                                    _bTutorialBitcheck = true;
                                }
                            }
                        }

						_CoordinateAdapter.SetData(list, Defines.E_MISSION_SCENE_TYPE.ACT);
                        Invoke("HideSpin", 0.5f);
                    }
                    break;
                }
			case E_MISSION.CHARACTER_STORY:
				{
					Debug.LogYellow("미구현~");
					Loading.ShowSpin();
					MoveSortFrame(true);
					// A new banner is instantiated on every call after the old one tweens out, and
					// it replaces the cached references.
					if (null != _eventMissionBanner)
					{
						_eventMissionBanner.TweenOut(true);
					}
					_goBanner = EventMissionBanner.InstantiatePrefab(gameObject, _goEventMissionBanner);
					_eventMissionBanner = _goBanner.GetComponent<EventMissionBanner>();
					_eventMissionBanner.SetBannerImage(0, false, 5);
					if (null != _goRaidBanner)
					{
						_raidMissionBanner.TweenOut(true);
					}
					if(null!=_listIntegratedEvent)
					{
						_CoordinateAdapter.SetData(_listIntegratedEvent, Defines.E_MISSION_SCENE_TYPE.ACT);
						Invoke("HideSpin", 0.5f);
					}
					break;
				}
            case E_MISSION.EVENT:
                {
                    MoveSortFrame(true);
                    // Unlike the other tabs this case shows no spinner. The event banner is
                    // recreated each time and the banner rows go to the adapter.
                    if (null != _listEventBanner)
                    {
                        if (null != _goBanner)
                        {
                            _eventMissionBanner.TweenOut(true);
                        }

                        _goBanner = EventMissionBanner.InstantiatePrefab(gameObject, _goEventMissionBanner);
                        _eventMissionBanner = _goBanner.GetComponent<EventMissionBanner>();
                        _eventMissionBanner.SetBannerImage(0);
                        if (null != _goRaidBanner)
                        {
                            _raidMissionBanner.TweenOut(true);
                        }
                        _eventMissionBanner.TweenIn();
                        _CoordinateAdapter.SetData(_listEventBanner, Defines.E_MISSION_SCENE_TYPE.ACT);
                    }
                    break;
                }
            case E_MISSION.EMERGENCY:
                {
                    MoveSortFrame(false);
                    if (null != _goBanner)
                    {
                        _eventMissionBanner.TweenOut(true);
                    }
                    if (null != _listRaidMission)
                    {
                        // While the raid detail is open only the spinner is hidden and the list is
                        // left as it is; otherwise the cached raid banner is created on first use
                        // and the raid list is shown.
                        if (null == SRaidMission2._this)
                        {
                            if (null == _goRaidBanner)
                            {
                                _goRaidBanner = RaidMissionBanner.InstantiatePrefab(gameObject, _goRaidMissionBaneer);
                                _raidMissionBanner = _goRaidBanner.GetComponent<RaidMissionBanner>();
                                _raidMissionBanner.SetBannerImage(0);
                            }

                            _raidMissionBanner.TweenIn();
                            _CoordinateAdapter.SetData(_listRaidMission, Defines.E_MISSION_SCENE_TYPE.ACT);
                        }
                        else
                        {
                            Loading.HideSpin();
                        }
                    }
                    break;
                }
        }
        _CoordinateAdapter.notifyDataSetChanged();
    }

    /// <summary>
    /// Only acts on the STORY tab. Walking chapters and missions from last to first, each mission
    /// gets its chapter number and a favorite flag from the dictionary. Chapters 1 (a, b) and 2 (c)
    /// with favorites a and c give the list c, a.
    /// </summary>
    public void SetEntireFavoriteMissionList()
    {
        if (Defines.E_MISSION.STORY == _eMission)
        {
            _listBaseMission.Clear();
            if (_listChapter != null)
            {
                int iChapterAmount = _listChapter.Count;
                if (0 < iChapterAmount)
                {
                    for (int i = iChapterAmount - 1; i >= 0; i--)
                    {
                        List<STBaseMission> listMission = _listChapter[i].listMission;
                        int iMissionAmount = listMission.Count;
                        for (int j = iMissionAmount - 1; j >= 0; j--)
                        {
                            listMission[j].iChapter = _listChapter[i].iChapter;
                            int iID = listMission[j].iEpisodeId;
                            if (null != _dicFavoriteMission && _dicFavoriteMission.ContainsKey(iID))
                                listMission[j].IsFavoriteMission = true;
                            else
                                listMission[j].IsFavoriteMission = false;

                            if (listMission[j].IsFavoriteMission)
                                _listBaseMission.Add(listMission[j]);
                        }
                    }
                }
            }
            _CoordinateAdapter.SetData(_listBaseMission, Defines.E_MISSION_SCENE_TYPE.ACT);
            _CoordinateAdapter.notifyDataSetChanged();
        }
    }
    #endregion

    #region TWEEN

    /// <summary>
    /// The first argument brings in the banner for the current tab (event, character story or
    /// raid), creating it if missing; otherwise bBannerOut hides the event banner. The background
    /// fade calls OnCompleteIn by name when it finishes. Panel targets are top bar y 299, left x
    /// -446 and right x 558.
    /// </summary>
    public void TweenIn(bool IsRaidMission = false, bool bTweenLeft = false, bool bBannerOut = true)
    {
        SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_move);
        iTween.ColorTo(_goBG, iTween.Hash(
            "alpha", 1,
            "time", TWEEN_TIME,
            "oncompletetarget", gameObject,
            "oncomplete", "OnCompleteIn"));

        iTween.MoveTo(_goTopBar, iTween.Hash("y", 299, "time", TWEEN_TIME));
        iTween.MoveTo(_goLeft, iTween.Hash("x", -446f, "time", TWEEN_TIME));
        iTween.MoveTo(_goRight, iTween.Hash("x", 558f, "time", TWEEN_TIME));

        if(IsRaidMission)
        {
            switch(_eMission)
            {
                case E_MISSION.EVENT:
                    {
                        if (null == _goBanner)
                        {
                            _goBanner = EventMissionBanner.InstantiatePrefab(gameObject, _goEventMissionBanner);
                            _eventMissionBanner = _goBanner.GetComponent<EventMissionBanner>();
                            _eventMissionBanner.SetBannerImage(0, true);
                        }
                        _eventMissionBanner.TweenIn();
                        break;
                    }
                case E_MISSION.CHARACTER_STORY:
                    {
                        if (null == _goBanner)
                        {
                            _goBanner = EventMissionBanner.InstantiatePrefab(gameObject, _goEventMissionBanner);
                            _eventMissionBanner = _goBanner.GetComponent<EventMissionBanner>();
                            _eventMissionBanner.SetBannerImage(0, false, 5);
                        }
                        _eventMissionBanner.TweenIn();
                        break;
                    }
                case E_MISSION.EMERGENCY:
                    {
                        if (null == _goRaidBanner)
                        {
                            _goRaidBanner = RaidMissionBanner.InstantiatePrefab(gameObject, _goRaidMissionBaneer);
                            _raidMissionBanner = _goRaidBanner.GetComponent<RaidMissionBanner>();
                        }
                        _raidMissionBanner.SetBannerImage(0, true);
                        _raidMissionBanner.TweenIn();
                        break;
                    }
            }
        }
        else if (bBannerOut && null != _eventMissionBanner)
        {
            _eventMissionBanner.TweenOut(true);
        }

        if (bTweenLeft)
        {
            iTween.MoveTo(_goLeft, iTween.Hash("y", -210.8f, "time", TWEEN_TIME));
        }

        // While either tutorial step is pending, the first step plays and the spinner is left to
        // the tutorial; otherwise it is hidden here.
        if (TutorialManager.ReqTutorialSeq(E_TUTORIAL_SEQ.S11_MISSION_1_PREFAB2004)
            || TutorialManager.ReqTutorialSeq(E_TUTORIAL_SEQ.S12_SORTIE_1_PREFAB2005))
        {
            TutorialManager.ReqTutorialSeqPlay(E_TUTORIAL_SEQ.S11_MISSION_1_PREFAB2004);
        }
        else
        {
            Loading.HideSpin();
        }
    }

    /// <summary>
    /// Runs at the end of the background fade; it hides the spinner only when chapter 1 was listed
    /// and tutorial check 30 returns false.
    /// </summary>
    private void OnCompleteIn()
    {
        if (_bTutorialBitcheck)
        {
            int iBitCheck = 30;
            if (!TutorialManager.ReqTutorialBitCheck(iBitCheck))
            {
                Loading.HideSpin();
            }
        }
    }

    /// <summary>
    /// Re-requests the raid list; ResGetRaidMission requests ReqRaidMyInfo, whose response ends the
    /// coroutine's wait and rebuilds the current tab.
    /// </summary>
    public void OnClickRefresh()
    {
        Loading.ShowSpin();
        _IsResponseList = false;
        ProtoHandler._this.ReqGetRaidMissions();
        StartCoroutine(coWaitListRefreshToServer());
    }

    /// <summary>
    /// The right panel goes back to the off-screen x of 1147 used in Awake. The first argument also
    /// hides both banners, and bTweenLeft drops the left panel to y -345.
    /// </summary>
    public void TweenOut(bool IsRaidMission = false, bool bTweenLeft = false)
    {
        SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_move);
        iTween.MoveTo(_goRight, iTween.Hash("x", 1147f, "time", TWEEN_TIME));
        if (IsRaidMission)
        {
            if (null != _eventMissionBanner)
            {
                _eventMissionBanner.TweenOut(true);
            }
            if (null != _raidMissionBanner)
            {
                _raidMissionBanner.TweenOut(true);
            }
        }

        if (bTweenLeft)
        {
            iTween.MoveTo(_goLeft, iTween.Hash("y", -345, "time", TWEEN_TIME));
        }
    }
    #endregion

    #region PROTO

    /// <summary>
    /// Clearing also drops the two leading null entries. Each special mission becomes an
    /// STEventMission with event state 0 and type CHARACTER_STORY; a null mission list leaves the
    /// list empty.
    /// </summary>
    public void ResGetSpecialMission(GetSpecialMissionsRes res)
    {
        _listIntegratedEvent.Clear();
        if (res.Missions != null)
        {
            List<EventMissionData> pList = res.Missions;
            int nListSize = pList.Count;
            for (int i = 0; i < nListSize; i++)
            {
                STBaseMission data = new STEventMission(pList[i]);
                data.iEventState = 0;
                data.eEpisodeType = E_EPISODE_TYPE.CHARACTER_STORY;
                _listIntegratedEvent.Add(data);
            }
        }
    }

    /// <summary>
    /// Keys are sorted ascending, so keys {3, 1, 2} become chapters 1, 2, 3. Chapters are appended
    /// to _listChapter without clearing it. Every mission gets an empty buff list, its chapter and
    /// the response's VeryHardFlag, which is also copied to SharedData.
    /// </summary>
    public void ResGetStoryMission(GetStoryMissionsRes res)
    {
        Dictionary<sbyte, List<MissionData>> missions = res.Missions;
        _listKey = new List<sbyte>();

        foreach (KeyValuePair<sbyte, List<MissionData>> kvp in missions)    //key에는 챕터 
        {
            _listKey.Add(kvp.Key);
        }
        _listKey.Sort();

        SharedData.bVeryHardFlag = res.VeryHardFlag;

        int nKeyLength = _listKey.Count;
        for (int i = 0; i < nKeyLength; i++)
        {
            STChapter st = new STChapter();
            int nKey = _listKey[i];
            st.iChapter = nKey;
            st.listMission = new List<STBaseMission>();

            int lenMission = missions[(sbyte)nKey].Count;
            for (int j = 0; j < lenMission; j++)
            {
                STBaseMission story1 = new STStoryMission(missions[(sbyte)nKey][j]);
                story1.listActiveBuffs = new List<STActiveBuffAtMissions>();
                story1.iChapter = nKey;
                story1.bVeryHardFlag = res.VeryHardFlag;
                st.listMission.Add(story1);
            }
            _listChapter.Add(st);
        }
    }

    /// <summary>
    /// A null response only shows an error popup and leaves the old rows. Otherwise row 0 is the
    /// fixed daily entry with banner id 100, and each server id follows with iIdx i + 1 and its
    /// type looked up from BaseBannerManager. A null id list leaves only the daily row.
    /// </summary>
    public void ResGetEventMissionBanner(GetEventMissionBannerRes res)
    {
        if(null == res)
        {
            PopupError.InstantiatePopup(gameObject, "res is Null!", PopupError.E_ACTION.NONE);
            return;
        }
        _listEventBanner.Clear();
        STEventBannerData stMission = new STEventBannerData();
        stMission.bChecked = false;
        stMission.iBannerId = 100;
        stMission.iIdx = 0;
        stMission.eType = E_EPISODE_TYPE.DAILY;
        _listEventBanner.Add(stMission);

        if (null == res.BannerIdList)
        {
            Debug.LogRed("BannerIdList is NULL!");
            return;
        }
        List<int> list = res.BannerIdList;
        int Size = list.Count;
        for (int i = 0; i < Size; i++)
        {
            STEventBannerData st = new STEventBannerData();
            st.bChecked = false;
            st.iBannerId = list[i];
            st.iIdx = i + 1;
            BaseBannerByteData.Param stParam = BaseBannerManager.GetBannerData(list[i]);
            st.eType = (E_EPISODE_TYPE)stParam.iType;
            _listEventBanner.Add(st);
        }
    }

    public void ResGetEventMission(GetEventMissionsRes res)
    {
        if(null!=res.Missions)
        {
        }
    }

    /// <summary>
    /// Unlock settings are stored once per genre; a genre already in the dictionary keeps its first
    /// setting. Each mission is then sorted into the daily, fever and integrated lists, and the
    /// earliest-ending active daily mission is tracked for Update.
    /// </summary>
    public void ResGetDailyMission(GetDailyMissionsRes res)
    {
        if (null != res.Unlocks)
        {
            int nSize = res.Unlocks.Count;
            for (int i = 0; i < nSize; i++)
            {
                if (_dicUnlockSetting.ContainsKey((int)res.Unlocks[i].Genre))
                { continue; }
                STUnlockSetting data = new STUnlockSetting(res.Unlocks[i]);
                _dicUnlockSetting.Add(data.iGenre, data);
            }
        }
        else
        {
            Debug.LogRed("res.unlocks is null!");
        }
        if (null != res.Missions)
        {
            int nListSize = res.Missions.Count;
            for (int i = 0; i < nListSize; i++)
            {
                STDailyMission data = new STDailyMission(res.Missions[i]);
                data.iEventState = 1; //0:일반미션, 1:이벤트미션, 2:레이드미션
                if(1 == data.iState && 1 == data.iGenre)
                {
                    TimeSpan ts = new TimeSpan(data.EndDate.Ticks - SharedData.lServerTimeTick);
                    // At least a minute must remain: 30 seconds left leaves every checked part at
                    // zero and is not tracked, and 1 day 0 h 0 min passes on Days. Past end dates
                    // give negative parts and are skipped.
                    if (1 <= ts.Days || 1 <= ts.Hours || 0 < ts.Minutes)
                    {
                        if (null == _stShortRemainTimeDailyMission)
                        {
                            _stShortRemainTimeDailyMission = new STDailyMission();
                            _stShortRemainTimeDailyMission = data;
                        }
                        else
                        {
                            if(_stShortRemainTimeDailyMission.EndDate > data.EndDate)
                            {
                                _stShortRemainTimeDailyMission = data;
                            }
                        }
                    }
                }
                Debug.LogAzure("as : " + data.iGenre);
                // States 0 and 1 go to the daily (genre 1) or fever (genre 2) list; only state 1
                // also goes to the integrated list.
                if (0 == data.iState || 1 == data.iState)
                {
                    if(1 == data.iGenre)
                        _listDaily.Add(data);
                    else if(2 == data.iGenre)
                        _listEventFever.Add(data);
                }

                if (1 == data.iState)
                {
                    _listIntegratedEvent.Add(data);
                }
            }
        }

        // Re-arms the expiry check in Update; the response flag is set only inside a daily
        // refresh, so the first-load wait still depends on ResRaidMyInfo.
        _IsOnceWork = false;

        if (_IsDailyPop)
        {
            _IsResponseList = true;
        }
    }

    /// <summary>
    /// Applies each reward to SharedData, refreshes the top bar, then asks for the clicked raid's
    /// join list (ResRaidJoinList opens the attendance view) and a new raid list, which coWait
    /// pushes to the adapter.
    /// </summary>
    public void ResRaidMissionReward(RaidMissionRewardRes res)
    {
        Debug.LogYellow("ResRaidMissionReward!");
        if (null != res)
        {
            if(null!=res.RewardItems)
            {
                Debug.LogGreen("GetPoint : " + res.GetEventPoint + " TotalPoint : " + res.TotalEventPoint + " ItemCnt : " + res.RewardItems.Count + "Obtain!");
                _iGetPoint = res.GetEventPoint;
                List<RewardObjectData> stList = res.RewardItems;
                int nSize = stList.Count;
                for (int i = 0; i < nSize; i++)
                {
                    SharedData.SetProperty(stList[i]);
                }
            }
            _goTopBar.GetComponent<BaseTopbar>().SetProperty();

            Loading.ShowSpin();
            ProtoHandler._this.ReqRaidJoinList(_stCurrentClickRaid.lRaidMissionSn);
            _IsResponseList = false;
            ProtoHandler._this.ReqGetRaidMissions();
            StartCoroutine(coWait());
            
        }
        Loading.HideSpin();
    }

    /// <summary>
    /// Same polling as coWaitListRefreshToServer, but it shows _listRaidMission directly whatever
    /// the current tab is.
    /// </summary>
    private IEnumerator coWait()
    {
        while(!_IsResponseList)
        {
            yield return new WaitForSeconds(TWEEN_DELAY);
        }
        _CoordinateAdapter.SetData(_listRaidMission, Defines.E_MISSION_SCENE_TYPE.ACT);
        _CoordinateAdapter.notifyDataSetChanged();
        Loading.HideSpin();
        yield return null;
    }
    /// <summary>
    /// Rebuilds the attendee list, remembers the player's own entry and flags the raid owner's
    /// entry. The attendance prefab opens whenever the response is non-null, even with a null list;
    /// the resultPopup case in ReturnStart destroys it.
    /// </summary>
    public void ResRaidJoinList(RaidJoinListRes res)
    {
        if(null!=res)
        {
            if (null != res.RaidJoinList)
            {
                _listAttendFriends.Clear();
                int nSize = res.RaidJoinList.Count;
                for (int i = 0; i < nSize; i++)
                {
                    STRaidFriendListData stFriend = new STRaidFriendListData(res.RaidJoinList[i]);
                    if(stFriend.lSuid == SharedData.stPlayer.lSuid)
                    {
                        _stMyRaidData = stFriend;
                    }
                    if(stFriend.lSuid == _stCurrentClickRaid.lOwnerSuid)
                    {
                        stFriend.IsDicovery = true;
                    }
                    _listAttendFriends.Add(stFriend);
                }
            }
            else
            {
                Debug.LogError("res.RaidJoinList was null!");
            }
            GameObject goRewardAttand = (GameObject)Resources.Load("Prefab/Scene/SRaidMission/RaidRewardAttand");
            RaidRewardAttend.InstantiatePrefab(gameObject, goRewardAttand);
        }
    }
    /// <summary>
    /// Both branches end with ReqRaidMyInfo, whose response sets _IsResponseList; that chain is
    /// what coStart, OnClickRefresh and coWait wait on. With no list, the emptied list is pushed to
    /// the adapter only while on the EMERGENCY tab.
    /// </summary>
    public void ResGetRaidMission(GetRaidMissionsRes res)
    {
        _listRaidMission.Clear();
        if (null == res.RaidMissionList)
        {
            Debug.LogGreen("====There is not exists response RaidMission lists! ====");
            if(E_MISSION.EMERGENCY == _eMission)
            {
                _CoordinateAdapter.SetData(_listRaidMission, Defines.E_MISSION_SCENE_TYPE.ACT);
                _CoordinateAdapter.notifyDataSetChanged();
            }
            ProtoHandler._this.ReqRaidMyInfo();
        }
        else
        {
            List<RaidMissionListData> pList = res.RaidMissionList;
            bool IsOverTime = false;
            int nListSize = pList.Count;
            for (int i = 0; i < nListSize; i++)
            {
                STRaidMission data = new STRaidMission(pList[i]);
                long theDiffticks = data.EndDate.Ticks - SharedData.lServerTimeTick;

                TimeSpan ts = new TimeSpan(theDiffticks);
                // A raid with a positive hour, minute or second part of its remaining time is
                // kept. Otherwise it is kept only in state 1 or 2; any other state is dropped and
                // raises the over-time notice, for example 0 h 0 min 0 s left in state 0.
                if(1 <= ts.Hours || 1 <= ts.Minutes || 1 <= ts.Seconds)
                {
                }
                else if (data.iRaidMissionState != 1 && data.iRaidMissionState != 2)
                {
                    IsOverTime = true;
                    continue;
                }


                // A positive iMyJointCnt marks the battle as ongoing for this player; ownership is
                // marked when the owner id equals the player id.
                if (0 < data.iMyJointCnt)
                {
                    data.IsBattleOnGoing = true;
                }
                else
                {
                    data.IsBattleOnGoing = false;
                }

                if(SharedData.stPlayer.lSuid == data.lOwnerSuid)
                {
                    data.IsMyRaidMission = true;
                }

                // Complete missions (states 1 and 2) make OnClickCell request the reward instead
                // of opening the detail.
                switch (data.iRaidMissionState)
                {
                    case 1: //성공
                        data.IsCompleteMission = true;
                        data.IsSuccess = true;
                        data.IsFailed = false;
                        break;
                    case 2: //실패
                        data.IsCompleteMission = true;
                        data.IsFailed = true;
                        data.IsSuccess = false;
                        break;
                    default:
                        data.IsCompleteMission = false;
                        break;
                }
                
               

                data.IsRaidMission = true;

                _listRaidMission.Add(data);
            }

            ProtoHandler._this.ReqRaidMyInfo();
            
            if(IsOverTime)
            {
                // The expired-raid notice is parented to the object found by the name "overlay".
                PopupBoard.InstantiatePopup(GameObject.Find("overlay"), TextManager.GetNewAddText(1000015).strText, null, false, E_POPUP.YES);
            }

            Debug.LogGreen("====List`s response complete!====");
        }
    }
    

    /// <summary>
    /// A null response still sets _IsResponseList so waiting coroutines finish. Otherwise it stores
    /// the event point, shop flag and next invite time, then sets the flag and refreshes the raid
    /// banner image if the banner exists.
    /// </summary>
    public void ResRaidMyInfo(RaidMyInfoRes res)
    {
        if (null == res)
        {
            Debug.LogYellow("There was not exist MyRaidInfo");
            _IsResponseList = true;
        }
        else
        {
            SharedData.stProperty.iEventPoint = res.EventPoint;
			_bShopOpen = res.ShopOpen;

            SharedData._DateTime_Raid_NextCooperation = res.NextInviteTime;

            if (null != _listRaidMission && null != res.JoinRaidSN)
            {
                int nRaidSize = _listRaidMission.Count;
                List<long> list = res.JoinRaidSN;
                int nResSize = list.Count;
                for(int i =0;i<nRaidSize;i++)
                {
                    STRaidMission cur = (STRaidMission)_listRaidMission[i];
                    for(int n =0;n< nResSize;n++)
                    {
                        if (cur.lRaidMissionSn == list[n])
                        {
                        }
                    }
                }
            }       
            Debug.LogGreen("====My RaidInfo!====");
            _IsResponseList = true;
            if(null != _goRaidMissionBaneer && null != _raidMissionBanner)
            {
                _raidMissionBanner.SetBannerImage(0);
            }
        }
    }

    /// <summary>
    /// Refreshes the fuel box and top bar from SharedData after a fuel tank is used.
    /// </summary>
    public void ResFuelTankUse()
    {
        BoxFuel._this.SetUIFuel(SharedData.stFuel);
        _goTopBar.GetComponent<BaseTopbar>().SetProperty();
    }

    /// <summary>
    /// Shows the confirmation text prepared in ReturnStart's PopupBoard case when the unlock was
    /// requested.
    /// </summary>
    public void ResDailyMissionUnlock(DailyMissionUnlockRes res)
    {
        PopupBoard.InstantiatePopup(gameObject, _strDailyName, null, false, E_POPUP.YES);
    }
    #endregion
}
