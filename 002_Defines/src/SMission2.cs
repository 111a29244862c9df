/*
 * Runs the second mission screen, which has a left panel with a chapter map (BlackBoard) and a
 * title, and a right panel whose scrolling list is fed through MissionCoordinateAdapter. PreStart
 * receives the chapter list, a chapter key and a key list, and loads the saved per-chapter
 * favorites filter flags and the favorite episode IDs. coStart then turns the key into a list
 * position, labels the category toggles and the sort frame, and slides the panels in. The bottom
 * toggles write the category into SMission._eMission, and SetList rebuilds the list and the
 * banners for that category. A cell click opens SMission3 or the raid scene as a sub-scene, and
 * favorites are written back on TweenOut and OnPreDestroy, while banners and event and raid data
 * live on SMission._this.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class SMission2 : NUIGameScene {

    public MissionCoordinateAdapter _CoordinateAdapter;
    public NUIListViewVertical _listView;
    public GameObject _goBG;
    public GameObject _goRight;
    public GameObject _goLeft;

    /// <summary>
    /// One manager serves both LoadFavoriteMission and SaveFavoriteMission, which share the same
    /// file layout.
    /// </summary>
    private ByteArrayManager _managerBA;

    /// <summary>
    /// Holds the chapter key passed to PreStart until coStart replaces it with that key's position
    /// in _listKey; from then on it indexes _listChapter and _abShowFavortieMission.
    /// </summary>
    private int _iChapterIdx = 0;
    private List<Defines.STChapter> _listChapter;
    /// <summary>
    /// STORY rows on display, rebuilt by SetList in reverse chapter order and filtered to favorites
    /// when the chapter's flag is set.
    /// </summary>
    public List<Defines.STBaseMission> _listData;
    [HideInInspector]
	public Dictionary<int, bool> _dicFavoriteMission;
    /// <summary>
    /// One flag per chapter, sized to the chapter count in PreStart; true means the list shows
    /// favorites only.
    /// </summary>
    private bool[] _abShowFavortieMission;
    private BlackBoard _blackBoard;
    /// <summary>
    /// Index 0 is the favorites-only state and index 1 is the full-list state, matching _astrSort
    /// and SetSortIconAndText.
    /// </summary>
    private Sprite[] _asprLoadSortIcon;
    private string[] _astrSort;
    /// <summary>
    /// Chapter keys whose positions match the entries of _listChapter.
    /// </summary>
    private List<sbyte> _listKey;
    /// <summary>
    /// The original chapter key, used by SetPanel to look up the chapter title; it stays 0 if
    /// coStart finds no matching key.
    /// </summary>
    private int _iKey;

    /// <summary>
    /// Set in Awake so that other scenes, and this class itself, can reach the live instance.
    /// </summary>
    public static SMission2 _this { get; protected set; }

	/// <summary>
	/// Saves favorites and slides out, then lets the base class delay destruction by TWEEN_TIME so
	/// the tween can finish.
	/// </summary>
	public override bool OnPreDestroy()
	{
        SaveFavoriteMission();
        TweenOut();
        Loading.ShowSpin(false);
		return base.OnPreDestroy_Time(TWEEN_TIME);
	}

    protected override void Awake()
	{
        // Assigned before base.Awake so that code reached from the base class already finds this
        // instance.
        _this = this;
        base.Awake();

        _managerBA = new ByteArrayManager();
        _listData = new List<Defines.STBaseMission>();
        _listChapter = new List<Defines.STChapter>();
        _dicFavoriteMission = new Dictionary<int, bool>();

        // The adapter is built here and bound to the list view, so any value set on the public
        // field beforehand is replaced.
        _CoordinateAdapter = new MissionCoordinateAdapter();
        _CoordinateAdapter.SetScrollView(_listView);

        _asprLoadSortIcon = new Sprite[2];
        _asprLoadSortIcon[0] = AppUI.LoadSprite("img/mission/mark_star_small");
        _asprLoadSortIcon[1] = AppUI.LoadSprite("img/mission/mark_list_small");
        // Texts are filled in coStart; SetSortIconAndText relies on them being set first.
        _astrSort = new string[2];

        // Both panels start at the same x positions TweenOut moves them to (-571 and 1147), so
        // TweenIn slides them in from outside the view.
        AppUI.SetAnchoredPos(_goLeft.GetComponent<RectTransform>(), -571f, float.NaN);
        AppUI.SetAnchoredPos(_goRight.GetComponent<RectTransform>(), 1147f, float.NaN);
    }

    /// <summary>
    /// Runs when control comes back to this scene from another one; the title panel is reset to
    /// chapter mode before anything else.
    /// </summary>
    public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		base.ReturnStart(strLastScene, aParam);

        SetPanel(false);
		switch(strLastScene)
		{
			// Returns from these popups are forwarded to SMission so it handles them itself.
			case "DailyMissionListPopup":
			case "PopupBoard":
				SMission._this.ReturnStart(strLastScene, aParam);
				break;

			default:
				// STORY slides in both panels; EVENT and CHARACTER_STORY pass IsEventMission and
				// EMERGENCY passes IsRaidMission, so those three move only the right panel.
				switch(SMission._eMission)
				{
					case Defines.E_MISSION.STORY:
						TweenIn();
						break;
					case Defines.E_MISSION.EVENT:
					case Defines.E_MISSION.CHARACTER_STORY:
						TweenIn(true);
						break;
					case Defines.E_MISSION.EMERGENCY:
					{	
						TweenIn(false, true, true);
						break;
					}
				}
				
			break;
		}

		switch(strLastScene)
		{
			// Coming back from SMissionSub creates a fresh event banner under this scene and
			// stores it on SMission.
			case "SMissionSub":
				SMission._this._goBanner = EventMissionBanner.InstantiatePrefab(gameObject, SMission._this._goEventMissionBanner);
				SMission._this._eventMissionBanner = SMission._this._goBanner.GetComponent<EventMissionBanner>();
				SMission._this._eventMissionBanner.SetBannerImage (0, false, -1);
                break;

			default:
                break;
		}

		// Removes the SMission3 component if one is still alive after returning.
		if (null != SMission3._this)
			Destroy(SMission3._this);
    }
    
    /// <summary>
    /// aoParam is read as [chapter list, chapter key as int, key list], and the casts throw if the
    /// order or types differ.
    /// </summary>
    public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);
        if(aoParam != null)
        {
            _listChapter = (List<Defines.STChapter>)aoParam[0];
            _iChapterIdx = (int)aoParam[1];
            _listKey = (List<sbyte>)aoParam[2];
            if (_listChapter != null)
            {
                int iChapterCount = _listChapter.Count;
                // The flags array has to exist before LoadFavoriteMission, which writes into it by
                // index.
                _abShowFavortieMission = new bool[iChapterCount];
            }
            else
            {
                Debug.LogError("listChapter was null");
            }
        }        

        // The BlackBoard is looked up here because SetList and OnClickCell call it later.
        _blackBoard = _goLeft.transform.FindChild("BlackBoard").GetComponent<BlackBoard>();
        LoadFavoriteMission();

        StartCoroutine(coStart());
	}

    IEnumerator coStart()
    {
        // Turns the chapter key into a list position; for example, with _listKey {3, 5, 7} and key
        // 5, _iKey becomes 5 and _iChapterIdx becomes 1. If no key matches, _iChapterIdx keeps the
        // key value itself.
        int iListCount = _listKey.Count;
        for(int i = 0; i< iListCount; i++)
        {
            if(_listKey[i] == _iChapterIdx)
            {
                _iKey = _iChapterIdx;
                _iChapterIdx = i;
                break;
            }
        }

		// Sprite 0 marks favorites-only mode and sprite 1 the full list, the same mapping
		// OnClickSwitchList uses.
		int iSpriteIdx = _abShowFavortieMission[_iChapterIdx] == true ? 0 : 1;
		Sprite sprite = SharedData.GetMissionSwitchButton(iSpriteIdx);
		Image image = _goRight.transform.FindChild("sortframe/ChangeList/btnChangeList").GetComponent<Image>();
		AppUI.SetImage(image, sprite);

		// The four toggles are named Toggle0 to Toggle3, and each index equals an E_MISSION value,
		// which OnToggleBottom depends on when it parses the name.
		for (int i = 0; i < 4; i++)
        {
			Toggle toggleBottom = _goRight.transform.FindChild(string.Format("List/BG/ToggleGroup/Toggle{0}", i)).GetComponent<Toggle>();

			Text txtToggle = toggleBottom.transform.FindChild("Text").GetComponent<Text>();
			int iTextIdx = 0;
			switch (i)
			{
				case 0: iTextIdx = 4004; break;
				case 1: iTextIdx = 4002; break;
				case 2: iTextIdx = 4001; break;
				case 3: iTextIdx = 3516; break;
			}
            AppUI.SetText(txtToggle, TextManager.Get(iTextIdx, TextManager.E_TYPE.TEXT));
			// Turns on the toggle for the category that is already active.
			if ((int)SMission._eMission == i)
				toggleBottom.isOn = true;
        }
        
        _astrSort[0] = TextManager.Get(4006, TextManager.E_TYPE.TEXT).strText;
		_astrSort[1] = TextManager.Get(4007, TextManager.E_TYPE.TEXT).strText;

        SetSortIconAndText(_abShowFavortieMission[_iChapterIdx]);
        SetPanel(false);
        TweenIn();

        // Looks for episode 123 in the current chapter. If it is there and the tutorial is at the
        // matching step, the spinner is hidden and the tutorial plays; in every other case the
        // spinner is hidden once the slide-in time has passed.
        Defines.STBaseMission missin = _listChapter[_iChapterIdx].listMission.Find((Defines.STBaseMission Item) =>
        {
            return Item.iEpisodeId == 123;
        });

        if (missin != null)
        {
            if (SharedData.iTutorialSequence == (int)Defines.E_TUTORIAL_SEQ.S18_MISSION_AFTER_EP122_PREFAB2010)
            {
                Loading.ShowSpin(false);
                TutorialManager.ReqTutorialSeqPlay(Defines.E_TUTORIAL_SEQ.S18_MISSION_AFTER_EP122_PREFAB2010);
            }
            else
            {
                Invoke("WaitForTweenIn", TWEEN_TIME);
            }
        }
        else
        {
            Invoke("WaitForTweenIn", TWEEN_TIME);
        }

        // All the work runs before this single yield, in the first frame of the coroutine.
        yield return null;
    }

    void WaitForTweenIn()
    {
        Loading.HideSpin(false);
    }

	/// <summary>
	/// Acts only on the toggle that turned on; the category is the last character of its name, so
	/// "Toggle2" gives 2, and only single-digit suffixes parse this way.
	/// </summary>
	public void OnToggleBottom(Toggle toggle)
	{
		if (toggle.isOn)
		{
			int iValue = int.Parse(toggle.name.Substring(toggle.name.Length - 1));
			SMission._eMission = (Defines.E_MISSION)iValue;
			SetList(SMission._eMission);
		}
	}

    public void OnClickSwitchList()
    {
		// The favorites filter applies to STORY lists only, so the switch does nothing in the
		// EVENT and CHARACTER_STORY categories.
		if ((SMission._eMission != Defines.E_MISSION.EVENT) && (SMission._eMission != Defines.E_MISSION.CHARACTER_STORY))
		{
			_abShowFavortieMission[_iChapterIdx] = !_abShowFavortieMission[_iChapterIdx];
			int iSpriteIdx = _abShowFavortieMission[_iChapterIdx] == true ? 0 : 1;
			Sprite sprite = SharedData.GetMissionSwitchButton(iSpriteIdx);

			Transform sprBottuonSprite = _goRight.transform.FindChild("sortframe/ChangeList/btnChangeList");
			if (sprBottuonSprite != null)
			{
				Image image = _goRight.transform.FindChild("sortframe/ChangeList/btnChangeList").GetComponent<Image>();
				AppUI.SetImage(image, sprite);
			}

			// Rebuilds the list and the BlackBoard map under the new filter, then updates the sort
			// label to match.
			SetList(Defines.E_MISSION.STORY);
			SetSortIconAndText(_abShowFavortieMission[_iChapterIdx]);
		}
    }

    public bool OnClickCell(RectTransform rtCell)
    {
        Loading.ShowSpin(false);
        TweenOut(true);

        // Strips everything but digits and dots from the cell name, so "Cell12" gives 12; this is
        // the row's position in the displayed list.
        int iCellIdx = int.Parse(Regex.Replace(rtCell.name, "[^0-9.]", string.Empty));
        int iEpisodeCellIdx = 0;
        Debug.LogCyan("CellIdx : " + iCellIdx);

        // In full-list STORY mode the display position is passed straight to the BlackBoard.
        if (_abShowFavortieMission[_iChapterIdx] == false && SMission._eMission == Defines.E_MISSION.STORY)
        {
            _blackBoard.OnClickMissionChange(iCellIdx, false);
        }

        int iMissionCount = _listChapter[_iChapterIdx].listMission.Count;
        CellMission2 cellMission = rtCell.GetComponent<CellMission2>();

        switch (SMission._eMission)
        {
            case Defines.E_MISSION.STORY:
                {
                    // In favorites mode the filtered list positions don't match the chapter, so
                    // the row's episode is found in chapter order instead. With 10 missions and a
                    // match at j = 3, iCellIdx becomes 6 (reversed, as displayed) and
                    // iEpisodeCellIdx becomes 3.
                    if (_abShowFavortieMission[_iChapterIdx] == true)
                    {
                        for (int j = 0; j < iMissionCount; j++)
                        {
                            if (_listChapter[_iChapterIdx].listMission[j].iEpisodeId == cellMission._stMission.iEpisodeId)
                            {
                                iCellIdx = iMissionCount - 1 - j;
                                iEpisodeCellIdx = j;
                                Debug.LogError("cellidx : " + iCellIdx);
                            }
                        }
                        _blackBoard.OnClickMissionChange(iCellIdx, false);
                    }
                    SetPanel(true, cellMission._stMission.iEpisodeId);

                    break;
                }
        }

        // SMission3 needs an index into the chapter's listMission in chapter order. Favorites mode
        // uses the found j; full-list mode undoes the reversal, so 10 missions and display
        // position 6 give 10 - 6 - 1 = 3.
        int iMissionExpandCellIdx = 0;
        if (_abShowFavortieMission[_iChapterIdx] == true)
        {
            iMissionExpandCellIdx = iEpisodeCellIdx;
        }
        else
        {
            iMissionExpandCellIdx = iMissionCount - iCellIdx - 1;
        }

        switch (SMission._eMission)
        {
            case Defines.E_MISSION.STORY:
                {
                    // STORY hands SMission3 the whole chapter list together with the index to
                    // expand.
                    App.sceneManager.AddSubScene(gameObject, "SMission/SMission3", true, false, _listChapter[_iChapterIdx].listMission, iMissionExpandCellIdx);
                }
                break;
            case Defines.E_MISSION.CHARACTER_STORY:
                {
                    // _this was set in Awake, so this branch calls TweenOut on the SMission2
                    // instance, and both event and raid banners are slid away before SMission3
                    // opens on the integrated event list with the raw cell index and the key list.
                    if (null == _this)
                    {
                        TweenOut(true);
                    }
                    else
                    {
                        SMission2._this.TweenOut();
                    }

                    if (null != SMission._this._eventMissionBanner)
                        SMission._this._eventMissionBanner.TweenOut(true);
                    if (null != SMission._this._raidMissionBanner)
                        SMission._this._raidMissionBanner.TweenOut(true);
                        
                    App.sceneManager.AddSubScene(gameObject, "SMission/SMission3", true, false, SMission._this._listIntegratedEvent, iCellIdx, _listKey);
                }
                break;
            case Defines.E_MISSION.EVENT:
                {
                    if (null != SMission._this._eventMissionBanner)
                        SMission._this._eventMissionBanner.TweenOut(true);
                    if (null != SMission._this._raidMissionBanner)
                        SMission._this._raidMissionBanner.TweenOut(true);
                        
                    // EVENT passes the integrated event list and the raw cell index, with no key
                    // list.
                    App.sceneManager.AddSubScene(gameObject, "SMission/SMission3", true, false, SMission._this._listIntegratedEvent, iCellIdx);
                }
                break;
            case Defines.E_MISSION.EMERGENCY:
                {
                    // Records the clicked raid on SMission. An unfinished raid opens the raid
                    // scene; a finished one only requests its reward and stays on this screen.
                    CellRaidMission cellRaidMission = rtCell.GetComponent<CellRaidMission>();
                    SMission._this._stCurrentClickRaid = cellRaidMission._stRaid;
                    if (!cellRaidMission._stRaid.IsCompleteMission)
                    {
                        TweenOut(true);
                        App.sceneManager.AddSubScene(gameObject, "SRaidMission/SRaidMission2", true, false, cellRaidMission._stRaid);
                    }
                    else
                    {
                        ProtoHandler._this.ReqRaidMissionReward(cellRaidMission._stRaid.lRaidMissionSn);
                    }
                }
                break;
        }

        // Every path returns true.
        return true;
    }

    /// <summary>
    /// Here iIdx indexes the chapter's listMission directly, in chapter order, so no conversion
    /// from display position is needed.
    /// </summary>
    public void OnClickCellChange(int iIdx)
    {
        TweenOut(true);
        List<Defines.STBaseMission> listMission = _listChapter[_iChapterIdx].listMission;
        SetPanel(true, listMission[iIdx].iEpisodeId);
        
        App.sceneManager.AddSubScene(gameObject, "SMission/SMission3", true, false, listMission, iIdx);
    }

    public bool OnClickCheckBox(RectTransform rtCell)
    {
        CellMission2 cellMission = rtCell.GetComponent<CellMission2>();
        // Checkboxes respond only in full-list mode; in favorites-only mode the click is accepted
        // without any change.
        if (!_abShowFavortieMission[_iChapterIdx])
        {
            cellMission._stMission.IsFavoriteMission = !cellMission._stMission.IsFavoriteMission;
            int iEpisodeId = cellMission._stMission.iEpisodeId;

            if (cellMission._stMission.IsFavoriteMission == true)
            {
                // The dictionary is kept in step with the flag: an ID is added once and removed
                // only if present, so repeated toggles never throw. The change reaches the file on
                // the next save.
                if (_dicFavoriteMission.ContainsKey(iEpisodeId) == false)
                    _dicFavoriteMission.Add(iEpisodeId, true);
            }
            else
            {
                if (_dicFavoriteMission.ContainsKey(iEpisodeId) == true)
                    _dicFavoriteMission.Remove(iEpisodeId);
            }
            cellMission.SetCheckedBox(cellMission._stMission.IsFavoriteMission);
        }
        return true;
    }

    /// <summary>
    /// The file holds an int N, N bools for the chapter flags, an int M, then M episode IDs. If any
    /// read or store fails, such as N larger than the chapter count or a duplicate ID, the file is
    /// deleted, and values read before the failure stay in memory.
    /// </summary>
    private void LoadFavoriteMission()
    {
        if (_managerBA.IsExist(SMission.SAVE_FILE_LISTFILTER) == true)
        {
            try
            {
                _managerBA.Load(SMission.SAVE_FILE_LISTFILTER);
                int iCount = _managerBA.ReadInt();
                for (int i = 0; i < iCount; i++)
                {
                    _abShowFavortieMission[i] = _managerBA.ReadBool();
                }

                int iFavCount = _managerBA.ReadInt();

                for (int i = 0; i < iFavCount; i++)
                {
                    int iEpisodeId = _managerBA.ReadInt();
                    _dicFavoriteMission.Add(iEpisodeId, true);
                }
            }
            catch
            {
                _managerBA.DeleteFile(SMission.SAVE_FILE_LISTFILTER);
            }
        }
    }

    /// <summary>
    /// Writes the same layout that LoadFavoriteMission reads: the flag count and flags, then the
    /// favorite count and the episode IDs.
    /// </summary>
    private void SaveFavoriteMission()
    {
        int iShowFavortieMissionCount = _abShowFavortieMission.Length;

        _managerBA.AddInt(iShowFavortieMissionCount);
        for (int i = 0; i < iShowFavortieMissionCount; i++)
        {
            _managerBA.AddBool(_abShowFavortieMission[i]);
        }

        _managerBA.AddInt(_dicFavoriteMission.Count);
        foreach (KeyValuePair<int, bool> kVP in _dicFavoriteMission)
        {
            _managerBA.AddInt(kVP.Key);
        }

        _managerBA.Save(SMission.SAVE_FILE_LISTFILTER);
    }

    /// <summary>
    /// false (used for EMERGENCY) shows the refresh frame and moves the sort frame to y 468 and the
    /// refresh frame to x 481; true hides the refresh frame and uses 288 and 677. The refresh frame
    /// is found under SMission, not under this scene.
    /// </summary>
    public void MoveSortFrame(bool bIn)
    {
        GameObject goSortFrame = _goRight.transform.FindChild("sortframe").gameObject;
		GameObject goRefreshFrame = SMission._this.transform.FindChild("refreshframe").gameObject; 

        if (bIn == false)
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

    private void HideSpin()
    {
        Loading.HideSpin(false);
    }

    /// <summary>
    /// Clears _listData, fills the adapter according to SMission._eMission, then notifies it after
    /// whichever case ran.
    /// </summary>
    private void SetList(Defines.E_MISSION eMissionType)
	{		
        _listData.Clear();
        int iListCount = _listChapter[_iChapterIdx].listMission.Count;

		switch (SMission._eMission)
		{
			case Defines.E_MISSION.STORY:
			{
                Loading.ShowSpin(false);
				MoveSortFrame(true);
                List<Defines.STBaseMission> listMission = _listChapter[_iChapterIdx].listMission;
                // Walks the chapter from its last mission to its first, so the display is
                // reversed; OnClickCell's index arithmetic depends on this order.
                for (int i = iListCount - 1; i >= 0; i--)
                {
                    int iEpisodeId = listMission[i].iEpisodeId;
                    // Each mission's IsFavoriteMission is reset from the dictionary, so the flags
                    // always follow the saved favorites.
                    if (_dicFavoriteMission.ContainsKey(iEpisodeId) == true)
                    {
                        listMission[i].IsFavoriteMission = true;
                    }
                    else
                    {
                        listMission[i].IsFavoriteMission = false;
                    }

                    if (_abShowFavortieMission[_iChapterIdx])
                    {
                        if (listMission[i].IsFavoriteMission)
                        {
                            _listData.Add(listMission[i]);
                        }
                    }
                    else
                    {
                        _listData.Add(listMission[i]);
                    }
                }
                _CoordinateAdapter.SetData(_listData, Defines.E_MISSION_SCENE_TYPE.EPISODE);

                int iChaterCount = _listChapter[_iChapterIdx].listMission.Count;
                // The map always receives the full chapter list and count, even when the list view
                // shows only favorites.
                _blackBoard.ChangeMap(iChaterCount, listMission, _abShowFavortieMission[_iChapterIdx]);

                TweenLeft(true);
                if (null != SMission._this)
                {
                    if (null != SMission._this._eventMissionBanner)
                        SMission._this._eventMissionBanner.TweenOut(true);
                    if (null != SMission._this._raidMissionBanner)
                        SMission._this._raidMissionBanner.TweenOut(true);
                }

                // The spinner shown at the start of this case is hidden once the slide time has
                // passed.
                Invoke("HideSpin", TWEEN_TIME);

            }
            break;
            case Defines.E_MISSION.CHARACTER_STORY:
            {
                Debug.LogYellow("미구현~");

                Loading.ShowSpin(false);
                MoveSortFrame(true);

                TweenLeft(false);
                // Any existing event banner is slid out, then a new one is created and stored on
                // SMission, passing 5 as the last banner argument.
                if (null != SMission._this._goBanner)
                    SMission._this._eventMissionBanner.TweenOut(true);

                SMission._this._goBanner = EventMissionBanner.InstantiatePrefab(gameObject, SMission._this._goEventMissionBanner);
                SMission._this._eventMissionBanner = SMission._this._goBanner.GetComponent<EventMissionBanner>();
                SMission._this._eventMissionBanner.SetBannerImage(0, false, 5);

                if (null != SMission._this._goRaidBanner)
                    SMission._this._raidMissionBanner.TweenOut(true);
                if (null != SMission._this._listIntegratedEvent)
                {
                    _CoordinateAdapter.SetData(SMission._this._listIntegratedEvent, Defines.E_MISSION_SCENE_TYPE.EPISODE);
                    Invoke("HideSpin", 0.5f);
                }
            }
            break;
            case Defines.E_MISSION.EVENT:
            {
                TweenLeft(false);
                MoveSortFrame(true);

                if (null != SMission._this._raidMissionBanner)
                    SMission._this._raidMissionBanner.TweenOut(true);
                // An event banner is created only when none exists yet, then slid in; these rows
                // use the ACT scene type, unlike the other categories.
                if (null != SMission._this._listEventBanner)
                {
                    if (null == SMission._this._goBanner)
                    {
                        SMission._this._goBanner = EventMissionBanner.InstantiatePrefab(gameObject, SMission._this._goEventMissionBanner);
                        SMission._this._eventMissionBanner = SMission._this._goBanner.GetComponent<EventMissionBanner>();
                        SMission._this._eventMissionBanner.SetBannerImage(0, false, -1);
                    }

                    if (null != SMission._this._goRaidBanner)
                        SMission._this._raidMissionBanner.TweenOut(true);
                    SMission._this._eventMissionBanner.TweenIn();

                    _CoordinateAdapter.SetData(SMission._this._listEventBanner, Defines.E_MISSION_SCENE_TYPE.ACT);
                }
            }
            break;
            case Defines.E_MISSION.EMERGENCY:
            {
                // EMERGENCY is the only category that brings the refresh frame out and hides the
                // left panel while showing the raid banner.
                MoveSortFrame(false);
                TweenLeft(false);

                if (null != SMission._this._goBanner)
                    SMission._this._eventMissionBanner.TweenOut(true);
                if (null != SMission._this._listRaidMission)
                {
                    if (null == SMission._this._goRaidBanner)
                    {
                        SMission._this._goRaidBanner = RaidMissionBanner.InstantiatePrefab(gameObject, SMission._this._goRaidMissionBaneer);
                        SMission._this._raidMissionBanner = SMission._this._goRaidBanner.GetComponent<RaidMissionBanner>();
                        SMission._this._raidMissionBanner.SetBannerImage(0, false);
                    }
                    SMission._this._raidMissionBanner.TweenIn();

                    _CoordinateAdapter.SetData(SMission._this._listRaidMission, Defines.E_MISSION_SCENE_TYPE.EPISODE);
                }
            }
            break;
        }
        _CoordinateAdapter.notifyDataSetChanged(true);
    }
    

    /// <summary>
    /// x 558 is the right panel's on-screen position and -2.6 the left panel's. The left panel
    /// moves only when the call is neither an event nor a raid call.
    /// </summary>
    private void TweenIn(bool IsEventMission = false, bool bPlaySound = true, bool IsRaidMission = false)
	{
        if(bPlaySound == true)
        {
            SoundOutputManager.PlaySE( SoundOutputManager.E_SOUND.se_tap_move );
        }

        if (!IsRaidMission)
        {
            if (!IsEventMission)
            {
                iTween.MoveTo(_goLeft, iTween.Hash("x", -2.6f, "time", TWEEN_TIME));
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

    /// <summary>
    /// IsNextScene leaves the left panel where it is while a sub-scene opens; a raid banner, if
    /// found, moves to x -750, and favorites are saved every time.
    /// </summary>
    public void TweenOut(bool IsNextScene = false)
	{
        SoundOutputManager.PlaySE( SoundOutputManager.E_SOUND.se_tap_move );

        if(IsNextScene == false)
		    iTween.MoveTo(_goLeft, iTween.Hash("x", -571f, "time", TWEEN_TIME));

		if (null != GameObject.Find("RaidMissionBanner"))
			iTween.MoveTo(GameObject.Find("RaidMissionBanner"), iTween.Hash("x", -750, "time", TWEEN_TIME));

        iTween.MoveTo(_goRight, iTween.Hash("x", 1147f, "time", TWEEN_TIME));
        SaveFavoriteMission();
    }

    /// <summary>
    /// The left panel moves between the same on-screen (-2.6) and off-screen (-571) x values used
    /// by TweenIn and TweenOut, and any raid banner returns to x 0.
    /// </summary>
    void TweenLeft(bool IsIn)
	{
        if (!IsIn)
        {
            iTween.MoveTo(_goLeft, iTween.Hash("x", -571f, "time", TWEEN_TIME));
        }
        else
        {
            iTween.MoveTo(_goLeft, iTween.Hash("x", -2.6f, "time", TWEEN_TIME));
        }


		if (null != GameObject.Find("RaidMissionBanner"))
			iTween.MoveTo(GameObject.Find("RaidMissionBanner"), iTween.Hash("x", 0, "time", TWEEN_TIME));
    }

    public void SetSortIconAndText(bool IsFavorite)
	{
        Transform refreshFrame = _goRight.transform.FindChild("sortframe");
        Image imgSortIcon = refreshFrame.FindChild("sortIcon").GetComponent<Image>();
        Text txtSort = refreshFrame.FindChild("Text").GetComponent<Text>();

        // Index 0 is favorites-only and 1 is the full list, which needs _astrSort to have been
        // filled in coStart.
        int iStateIdx = IsFavorite == true ? 0 : 1;
		AppUI.SetText(txtSort, _astrSort[iStateIdx]);
		AppUI.SetImage(imgSortIcon, _asprLoadSortIcon[iStateIdx], false);
    }
    /// <summary>
    /// false sets narrow widths (150) and shows the chapter title from _iKey plus
    /// CHAPTER_EPISODE_INDEX; true sets wider widths (400 and 350) and shows the title of
    /// iEpisodeId. Either way the title text then fades to full alpha.
    /// </summary>
    public void SetPanel(bool IsThirdScene, int iEpisodeId = 0)
    {
		if (null != GameObject.Find("RaidMissionBanner"))
			iTween.MoveTo(GameObject.Find("RaidMissionBanner"), iTween.Hash("x", 0, "time", TWEEN_TIME)); 
    
        Text txtSceneTitle = _goLeft.transform.FindChild("imgPanel/Text").GetComponent<Text>();
        Image imgTitle = _goLeft.transform.FindChild("imgPanel").GetComponent<Image>();
		
        AppUI.SetTextColorA(txtSceneTitle);
        if (IsThirdScene == false)
        {
            iTween.ImageDeltaSize(imgTitle.gameObject, iTween.Hash("x", 150f, "time", TWEEN_DELAY));
			iTween.ImageDeltaSize(txtSceneTitle.gameObject, iTween.Hash("x", 150f, "time", TWEEN_DELAY));
            AppUI.SetText(txtSceneTitle, TextManager.Get(_iKey + Defines.Define.CHAPTER_EPISODE_INDEX, TextManager.E_TYPE.EPISODE));
        }
        else
        {
            iTween.ImageDeltaSize(imgTitle.gameObject, iTween.Hash("x", 400f, "time", TWEEN_DELAY));
			iTween.ImageDeltaSize(txtSceneTitle.gameObject, iTween.Hash("x", 350, "time", TWEEN_DELAY));

			var strText = TextManager.Get(iEpisodeId, TextManager.E_TYPE.EPISODE).strText;
			AppUI.SetText(txtSceneTitle, strText);
        }
        iTween.ColorTo(txtSceneTitle.gameObject, iTween.Hash("alpha", 1, "time", TWEEN_TIME));
    }
}
