/*
 * Drives the mission sub-list panel shown beside SMission. PreStart takes the episode type from
 * its parameters and borrows chapter, key and mission lists from SMission._this. SetList then
 * sends a daily- or event-mission request, and coWaitServer polls until ResGetDailyMission or
 * ResGetEventMission fills _listIntegratedEvent and raises _IsResponseList. The coroutine then
 * creates or shows the event banner, hands the list to the coordinate adapter and slides the right
 * panel in. Per-chapter favourite-view flags and favourite episode IDs are kept in memory, with a
 * byte-file layout in LoadFavoriteMission and SaveFavoriteMission.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class SMissionSub : NUIGameScene
{
    //==========================[object]========================//
    //======instanceObject======//
    //public
    public MissionCoordinateAdapter _CoordinateAdapter;
    public NUIListViewVertical _listView;
    public GameObject _goBG;
    public GameObject _goRight;

    //private
    private ByteArrayManager _managerBA;

    //=======staticObject=======//
    public static SMissionSub _this {
        // Holds the instance whose Awake ran most recently; only this class or subclasses can set
        // it.
        get;
        protected set;
    }

    //==========================[value]========================//
    //======instanceValue======//
    //private
    private int _iChapterIdx;
    /// <summary>
    /// Chapter list taken from SMission._this in PreStart; its count sizes _abShowFavortieMission.
    /// </summary>
    private List<Defines.STChapter> _listChapter;
    public List<Defines.STBaseMission> _listData;
    /// <summary>
    /// One flag per chapter: true means the favourite view is on for that chapter, which makes
    /// OnClickCheckBox ignore toggles and selects sprite and sort index 0.
    /// </summary>
    private bool[] _abShowFavortieMission;
    /// <summary>
    /// Index 0 is used for the favourite view and index 1 for the full list; SetSortIconAndText
    /// uses the same index for _astrSort.
    /// </summary>
    private Sprite[] _asprLoadSortIcon;
    private string[] _astrSort;
    /// <summary>
    /// Chapter keys taken from SMission._this; coStart searches it for the current chapter key to
    /// get a list position.
    /// </summary>
    private List<sbyte> _listKey;

    //public
    [HideInInspector]
    public Dictionary<int, bool> _dicFavoriteMission;
    [HideInInspector]
    public bool _IsFilterOn;

    //==========================[function]========================//
    //======instanceFunc======//
    //public

    //protected
    protected override void Awake()
    {
        // _this is assigned before base.Awake, so it is already set while the base initialises.
        _this = this;
        base.Awake();

        _managerBA = new ByteArrayManager();

        _CoordinateAdapter = new MissionCoordinateAdapter();

        // All four lists are created here, so the response handlers can call Clear on them.
        _listData = new List<Defines.STBaseMission>();
        _listDaily = new List<Defines.STBaseMission>();
        _listEventFever = new List<Defines.STBaseMission>();
        _listIntegratedEvent = new List<Defines.STBaseMission>();
        // The adapter is bound to the list view now; data reaches it later through SetData in
        // coWaitServer.
        _CoordinateAdapter.SetScrollView(_listView);

        _asprLoadSortIcon = new Sprite[2];
        _asprLoadSortIcon[0] = AppUI.LoadSprite("img/mission/mark_star_small");
        _asprLoadSortIcon[1] = AppUI.LoadSprite("img/mission/mark_list_small");
        // The sort strings are filled in coStart, which must run before SetSortIconAndText reads
        // them.
        _astrSort = new string[2];

        // The right panel starts at x 1147, the same x TweenOut moves it to; TweenIn brings it to
        // 558.
        AppUI.SetAnchoredPos(_goRight.GetComponent<RectTransform>(),
            1147f, float.NaN);

        _goEventMissionBanner = (GameObject)Resources.Load("Prefab/Scene/SRaidMission/EventMissionBanner");
    }

    public override bool OnPreDestroy()
    {
        // Slides the panel out and hides the spinner, then passes TWEEN_TIME to the base so the
        // delay matches the tween length.
        TweenOut();

        Loading.ShowSpin(false);
        return base.OnPreDestroy_Time(TWEEN_TIME);
    }

    public override void ReturnStart(string strLastScene, params object[] aParam)
    {
        base.ReturnStart(strLastScene, aParam);
        // Destroys the SMission3 instance left by the sub-scene opened in OnClickCellChange, if it
        // still exists, before SMission may open a new one from the daily list.
        if (null != SMission3._this)
        {
            Destroy(SMission3._this);
        }
        // Returning from these three popups hands the return on to SMission; any other scene
        // replays the slide-in for the current mission kind.
        if (strLastScene == "DailyMissionListPopup" || strLastScene == "PopupBoard" || strLastScene == "TimeNotOpenEventMission")
        {
            SMission._this.ReturnStart(strLastScene, aParam);
        }
        else
        {
            switch (SMission._eMission)
            {
                case Defines.E_MISSION.STORY:
                    TweenIn();
                    break;

                case Defines.E_MISSION.EVENT:
                    TweenIn(IsEventMission: true);
                    // An earlier banner is destroyed before a new one is made, so only one banner
                    // exists after each return.
                    if (null != _goBanner)
                        Destroy(_goBanner);
                    _goBanner = EventMissionBanner.InstantiatePrefab(gameObject, _goEventMissionBanner);
                    _eventMissionBanner = _goBanner.GetComponent<EventMissionBanner>();
                    // The banner image uses _iDailyMissionId, which ResGetDailyMission sets.
                    _eventMissionBanner.SetBannerImage(_iDailyMissionId, false, (int)_eType);
                    _eventMissionBanner.TweenIn();
                    break;

                case Defines.E_MISSION.EMERGENCY:
                    TweenIn(IsRaidMission: true);
                    break;
            }
        }
    }

    public override void PreStart(object[] aoParam)
    {
        base.PreStart(aoParam);

        // aoParam[0] must be a boxed int convertible to E_EPISODE_TYPE; the three lists are
        // references to SMission's lists, not copies.
        if (aoParam != null)
        {
            //chapter index 받아오기
            _eType = (Defines.E_EPISODE_TYPE)(int)aoParam[0];

            //받아온 chapter index로 sitemission listdata 받아오기
            _listChapter = SMission._this._listChapter;
            // _iChapterIdx starts as 0 and is treated as a key in coStart, which then replaces it
            // with that key's position in _listKey.
            _iChapterIdx = 0;
            _listKey = SMission._this._listKey;
            _listBaseMission = SMission._this._listBaseMission;

            if (_listChapter != null)
            {
                int count = _listChapter.Count;
                _abShowFavortieMission = new bool[count];
            }
            else
                Debug.LogError("listChapter was null");

        }

        // SetList branches on _eType, so the mission kind argument does not change which request
        // is sent.
        SetList(SMission._eMission);

        StartCoroutine(coStart());
    }

    private IEnumerator coStart()
    {
        int iListCount = _listKey.Count;
        for (int i = 0; i < iListCount; i++)
        {
            // Finds the first position holding key 0, the value PreStart set. For _listKey {2, 0,
            // 1}, _iKey becomes 0 and _iChapterIdx becomes 1; if no key matches, _iChapterIdx
            // stays 0.
            if (_listKey[i] == _iChapterIdx)
            {
                _iKey = _iChapterIdx;
                _iChapterIdx = i;
                break;
            }
        }
        // Sprite index 0 when the favourite view is on for this chapter, 1 otherwise;
        // OnClickSwitchList uses the same mapping.
        int iSpriteIdx = (_abShowFavortieMission[_iChapterIdx] == true) ? 0 : 1;
        Sprite sprite = SharedData.GetMissionSwitchButton(iSpriteIdx);
        Image Img_sprite = _goRight.transform.FindChild("sortframe/ChangeList/btnChangeList").GetComponent<Image>();
        AppUI.SetImage(Img_sprite, sprite, true);
        _astrSort[0] = TextManager.Get(4006, TextManager.E_TYPE.TEXT).strText;
        _astrSort[1] = TextManager.Get(4007, TextManager.E_TYPE.TEXT).strText;

        SetSortIconAndText(_abShowFavortieMission[_iChapterIdx]);

        yield return null;

    }

    private void WaitForTweenIn()
    {
        Loading.HideSpin(false);
    }

    //listviewHeader버튼 누른 후 sortButton눌렀을 때 리스트 순서 바꿈
    public void OnClickSwitchList()
    {
        // Event missions have no favourite view, so the toggle is ignored for them.
        if (SMission._eMission != Defines.E_MISSION.EVENT)
        {
            _abShowFavortieMission[_iChapterIdx] = !_abShowFavortieMission[_iChapterIdx];
            int iSpriteIdx = (_abShowFavortieMission[_iChapterIdx] == true) ? 0 : 1;
            Sprite sprite = SharedData.GetMissionSwitchButton(iSpriteIdx);
            Transform trObejct = _goRight.transform.FindChild("sortframe/ChangeList/btnChangeList");

            // The sprite is set only when the button child exists.
            if (trObejct != null)
            {
                Image Img_sprite = _goRight.transform.FindChild("sortframe/ChangeList/btnChangeList").GetComponent<Image>();
                AppUI.SetImage(Img_sprite, sprite, true);
            }

            // Sends a new server request for the current _eType and redraws the list when the
            // response arrives.
            SetList(Defines.E_MISSION.STORY);
            SetSortIconAndText(_abShowFavortieMission[_iChapterIdx]);
        }
    }

    public void OnClickCellChange(int iIdx)
    {
        TweenOut(true);
        // The clicked index is passed to SMission3 together with the integrated list the list
        // view shows.
        List<Defines.STBaseMission> DataList = _listIntegratedEvent;
        App.sceneManager.AddSubScene(
            gameObject, "SMission/SMission3", true, false, DataList, iIdx);
    }

    public bool OnClickCheckBox(RectTransform rtCell)
    {
        CellMission2 cell = rtCell.GetComponent<CellMission2>();
        // Favourite marks can be toggled only while the chapter shows the full list; the click
        // returns true either way.
        if (_abShowFavortieMission[_iChapterIdx] == false)
        {
            cell._stMission.IsFavoriteMission = !cell._stMission.IsFavoriteMission;
            int iEpisodeId = cell._stMission.iEpisodeId;

            if (cell._stMission.IsFavoriteMission == true)
            {
                // The ContainsKey check keeps Add from throwing on an ID that is already present.
                if (!_dicFavoriteMission.ContainsKey(iEpisodeId))
                {
                    _dicFavoriteMission.Add(iEpisodeId, true);
                }
            }
            else
            {
                if (_dicFavoriteMission.ContainsKey(iEpisodeId))
                {
                    _dicFavoriteMission.Remove(iEpisodeId);
                }
            }

            // The cell's checkbox is redrawn from the toggled flag.
            cell.SetCheckedBox(cell._stMission.IsFavoriteMission);
        }
        return true;
    }


    //==========================[function]========================//
    //======instanceFunc======//
    //public


    //private
    private void LoadFavoriteMission()
    {
        if (_managerBA.IsExist(SMission.SAVE_FILE_LISTFILTER))
        {
            try
            {
                // The file holds an int count, that many bools for the per-chapter flags, then an
                // int count and that many episode IDs, each loaded as a favourite.
                _managerBA.Load(SMission.SAVE_FILE_LISTFILTER);

                //bool[] 불러오기
                int iBoolSize = _managerBA.ReadInt();
                for (int i = 0; i < iBoolSize; i++)
                {
                    // A saved count larger than the current array throws here; like any read error
                    // it lands in the catch, which deletes the file and leaves values read so far
                    // in place.
                    _abShowFavortieMission[i] = _managerBA.ReadBool();
                }

                //즐겨찾기 목록 불러오기
                int iDictLen = _managerBA.ReadInt();
                for (int i = 0; i < iDictLen; ++i)
                {
                    int iFirst = _managerBA.ReadInt();
                    // A duplicate saved ID makes Add throw, which also deletes the file.
                    _dicFavoriteMission.Add(iFirst, true);
                }
            }
            catch
            {
                _managerBA.DeleteFile(SMission.SAVE_FILE_LISTFILTER);
            }

        }
    }

    private void SaveFavoriteMission()
    {
        // Writes the layout LoadFavoriteMission reads; dictionary values are not stored because
        // only true is ever added.
        int iArrayLen = _abShowFavortieMission.Length;
        _managerBA.AddInt(iArrayLen);
        for (int i = 0; i < iArrayLen; i++)
        {
            _managerBA.AddBool(_abShowFavortieMission[i]);
        }

        _managerBA.AddInt(_dicFavoriteMission.Count);

        foreach (KeyValuePair<int, bool> pair in _dicFavoriteMission)
        {
            _managerBA.AddInt(pair.Key);
        }

        _managerBA.Save(SMission.SAVE_FILE_LISTFILTER);
    }

    public void MoveSortFrame(bool bIn)
    {
        // Both frames are found by name on each call; the left frame belongs to SMission._this.
        GameObject goSortFrame = _goRight.transform.FindChild("sortframe").gameObject;
        GameObject goLeftSortFrame = SMission._this.transform.FindChild("refreshframe").gameObject;

        if (bIn == false)
        {
            // Moving out shows SMission's refresh frame and slides it to x 481 while the sort
            // frame goes to y 468; moving in hides it and uses y 288 and x 677.
            goLeftSortFrame.SetActive(true);

            iTween.MoveTo(goSortFrame, iTween.Hash("y", 468, "time", TWEEN_TIME));
            iTween.MoveTo(goLeftSortFrame, iTween.Hash("x", 481, "time", TWEEN_TIME));
        }
        else
        {
            goLeftSortFrame.SetActive(false);
            iTween.MoveTo(goSortFrame, iTween.Hash("y", 288, "time", TWEEN_TIME));
            iTween.MoveTo(goLeftSortFrame, iTween.Hash("x", 677, "time", TWEEN_TIME));
        }
    }

    private void HideSpin()
    {
        Loading.HideSpin(false);
    }

    public void TweenIn(bool IsEventMission = false, bool bPlaySound = true, bool IsRaidMission = false)
    {
        // The move sound plays unless bPlaySound is false.
        if (bPlaySound)
            SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_move);

        // Each branch moves the right panel to the same x of 558 over TWEEN_TIME.
        if (!IsRaidMission)
        {
            if (!IsEventMission)
            {
                iTween.MoveTo(_goRight, iTween.Hash("x", 558f, "time", TWEEN_TIME));
            }
            else
            {
                iTween.MoveTo(_goRight, iTween.Hash("x", 558f, "time", TWEEN_TIME));
            }
        }
        else
        {
            iTween.MoveTo(_goRight, iTween.Hash("x", 558f, "time", TWEEN_TIME));
        }
    }

    public void TweenOut(bool IsNextScene = false)
    {
        SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_move);
        // GameObject.Find looks up an active object by name, so the raid banner slides to x -750
        // only when one is active.
        if (null != GameObject.Find("RaidMissionBanner"))
        {
            iTween.MoveTo(GameObject.Find("RaidMissionBanner"), iTween.Hash("x", -750, "time", TWEEN_TIME));
        }
        
        // x 1147 is the same position Awake places the panel at.
        iTween.MoveTo(_goRight, iTween.Hash("x", 1147f, "time", TWEEN_TIME));
    }

    private void TweenLeft(bool IsIn)
    {
        if (null != GameObject.Find("RaidMissionBanner")){
            // Slides an active raid banner back to x 0.
            iTween.MoveTo(GameObject.Find("RaidMissionBanner"), iTween.Hash("x", 0, "time", TWEEN_TIME));
        }       
    }

    public void SetSortIconAndText(bool IsFavorite)
    {
        Transform trSortFrame = _goRight.transform.FindChild("sortframe");
        Image imgSortIcon = trSortFrame.FindChild("sortIcon").GetComponent<Image>();
        Text txtSort = trSortFrame.FindChild("Text").GetComponent<Text>();

        // Index 0 for the favourite view and 1 for the full list, used for both the text and the
        // icon.
        int iIconIdx = (IsFavorite) ? 0 : 1;

        AppUI.SetText(txtSort, _astrSort[iIconIdx]);
        AppUI.SetImage(imgSortIcon, _asprLoadSortIcon[iIconIdx], false);
    }

    //이벤트 미션

    public void ResGetEventMission(GetEventMissionsRes res)
    {
        // The list is cleared even when Missions is null, so a null response shows an empty list.
        _listIntegratedEvent.Clear();
        if (res.Missions != null)
        {
            List<EventMissionData> listEventMission = res.Missions;
            int iCount = listEventMission.Count;
            for (int i = 0; i < iCount; ++i)
            {
                Defines.STBaseMission stMission = new Defines.STEventMission(listEventMission[i]);
                // Event missions get iEventState 0 and the current _eType; daily missions get 1
                // and DAILY.
                stMission.iEventState = 0;
                stMission.eEpisodeType = _eType;
                _listIntegratedEvent.Add(stMission);
            }
        }
        // Raising the flag releases coWaitServer.
        _IsResponseList = true;
    }

    public void ResGetDailyMission(GetDailyMissionsRes res)
    {
        _listIntegratedEvent.Clear();
        _listDaily.Clear();
        _listEventFever.Clear();
        // Two null placeholders go first, so daily missions start at index 2 of the list given to
        // the adapter.
        _listIntegratedEvent.Add(null);
        _listIntegratedEvent.Add(null);

        if (res.Unlocks != null)
        {
            var genreList = res.Unlocks;
            var unlockSettingCount = genreList.Count;
            for (var unlockSettingIdx = 0; unlockSettingIdx < unlockSettingCount; ++unlockSettingIdx)
            {
                // Genres already in SMission's unlock dictionary are skipped, so the first setting
                // received for a genre is kept.
                if (SMission._this._dicUnlockSetting.ContainsKey((int)(genreList[unlockSettingIdx].Genre)))
                        continue;

                Defines.STUnlockSetting missionID_Data = new Defines.STUnlockSetting(genreList[unlockSettingIdx]);
                SMission._this._dicUnlockSetting.Add(missionID_Data.iGenre, missionID_Data);
            }
        }
        else
        {
            Debug.LogRed("res.unlocks is null!");
        }

        if (res.Missions != null)
        {
            var missionCount = res.Missions.Count;

            //Daily Mission 데이타.
            for (int q = 0; q < missionCount; ++q)
            {
                Defines.STDailyMission dailyMission = new Defines.STDailyMission(res.Missions[q]);
                dailyMission.iEventState = 1;
                dailyMission.eEpisodeType = Defines.E_EPISODE_TYPE.DAILY;

                // DayOfWeek counts Sunday as 0 through Saturday as 6, so a mission matches today
                // when its iDailyId has that value; a later match overwrites an earlier one.
                int serverDayOfWeek = (int)(res.CurrentDate.DayOfWeek);
                if (dailyMission.iState == 1 && serverDayOfWeek == dailyMission.iDailyId)
                {
                    _iDailyMissionId = dailyMission.iEpisodeId;
                }

                if (dailyMission.iState == 1 && dailyMission.iGenre == (int)(Defines.E_DAILY_GENRE.E_EVENT))
                {
                    // Remaining time is EndDate minus the server time, in ticks.
                    TimeSpan remainTime = new TimeSpan(dailyMission.EndDate.Ticks - SharedData.lServerTimeTick);

                    // For a positive span this keeps missions with at least one minute left: 30
                    // seconds fails all three tests and 5 minutes passes. A negative span also
                    // fails.
                    if (remainTime.Days >= 1 || remainTime.Hours >= 1 || remainTime.Minutes > 0)
                    {
                        // Of the qualifying missions, the one with the earliest EndDate is kept;
                        // the field is not cleared in this method, so a mission from an earlier
                        // response can remain.
                        if (_stShortRemainTimeDailyMission == null)
                        {
                            _stShortRemainTimeDailyMission = new Defines.STDailyMission();
                            _stShortRemainTimeDailyMission = dailyMission;
                        }
                        else
                        {
                            if (_stShortRemainTimeDailyMission.EndDate > dailyMission.EndDate)
                            {
                                _stShortRemainTimeDailyMission = dailyMission;
                            }
                        }
                    }
                }

                // Selectable or in-progress missions go to _listDaily for genre 1 and to
                // _listEventFever for genre 2; other genres go to neither.
                if (dailyMission.iState == (int)(Defines.E_DAILY_STATE.SELECTABLE) ||
                    dailyMission.iState == (int)(Defines.E_DAILY_STATE.IN_PROGRESS))
                {
                    if (dailyMission.iGenre == 1)
                    {
                        _listDaily.Add(dailyMission);
                    }
                    else if (dailyMission.iGenre == 2)
                    {
                        _listEventFever.Add(dailyMission);
                    }
                }

                // Only in-progress missions join the integrated list that the panel shows.
                if (dailyMission.iState == (int)(Defines.E_DAILY_STATE.IN_PROGRESS))
                {
                    _listIntegratedEvent.Add(dailyMission);
                }
            }
        }
        _IsResponseList = true;
    }
    public void SetList(Defines.E_MISSION eMissionType, bool IsRequest = true)
    {
        // The request is chosen by _eType. With IsRequest false no request is sent, but
        // coWaitServer still waits for a response handler to raise _IsResponseList.
        switch (_eType)
        {
            case (Defines.E_EPISODE_TYPE.DAILY):
                if (IsRequest)
                    ProtoHandler._this.ReqGetDailyMissions();
                StartCoroutine(coWaitServer());
                break;

            default:
                if (IsRequest)
                    ProtoHandler._this.ReqGetEventMissions((byte)_eType);
                StartCoroutine(coWaitServer());
                break;
        }
    }

    private IEnumerator coWaitServer()
    {
        // Polls once per frame until a response handler sets the flag.
        while (_IsResponseList == false)
        {
            yield return new WaitForEndOfFrame();
        }

        if (_listIntegratedEvent != null)
        {
            //배너관련 드로우
            if (null == _goBanner)
            {
                // The banner is created only once; later passes reuse it and just tween it in.
                _goBanner = EventMissionBanner.InstantiatePrefab(gameObject, _goEventMissionBanner);
                _eventMissionBanner = _goBanner.GetComponent<EventMissionBanner>();
                _eventMissionBanner.SetBannerImage(_iDailyMissionId, false, (int)_eType);
            }

            // SMission's raid banner is tweened out before the event banner comes in.
            if (null != SMission._this._goRaidBanner)
            {
                SMission._this._raidMissionBanner.TweenOut(true);
            }

            _eventMissionBanner.TweenIn();


            // The adapter gets the integrated list, including any leading null entries.
            _CoordinateAdapter.SetData(_listIntegratedEvent, Defines.E_MISSION_SCENE_TYPE.ACT);
        }


        _CoordinateAdapter.notifyDataSetChanged();
        // The flag is reset so that the next SetList waits for a fresh response.
        _IsResponseList = false;

        TweenIn();

        yield return null;

    }

    //==========================[object]========================//
    //======instanceObject======//
    public GameObject _goBanner;
    public EventMissionBanner _eventMissionBanner;
    public GameObject _goEventMissionBanner;
    //==========================[value]========================//
    //======instanceValue======//
    private int _iKey;
    //일일미션
    private Defines.STDailyMission _stShortRemainTimeDailyMission;
    /// <summary>
    /// Episode ID of the in-progress daily mission for the server's current weekday, used to pick
    /// the banner image.
    /// </summary>
    private int _iDailyMissionId;

    public List<Defines.STBaseMission> _listDaily;
    public List<Defines.STBaseMission> _listEventFever;
    /// <summary>
    /// The list the panel displays and passes to SMission3; after a daily response its first two
    /// entries are null.
    /// </summary>
    public List<Defines.STBaseMission> _listIntegratedEvent;
    public List<Defines.STBaseMission> _listBaseMission;

    
    

    /// <summary>
    /// Episode type from PreStart's first parameter; it selects which request SetList sends.
    /// </summary>
    private Defines.E_EPISODE_TYPE _eType;
    /// <summary>
    /// Set by the response handlers and reset by coWaitServer after each redraw.
    /// </summary>
    private bool _IsResponseList;
}
