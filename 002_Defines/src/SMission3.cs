/*
 * Drives the difficulty-selection screen for one mission. It takes a mission list and index,
 * resolves the chapter and mission, builds one list row per difficulty whose configured level is
 * above zero, and shows reward, all-clear and banner state beside the list. PreStart stores the
 * parameters, resolves the chapter and loads the saved favourites, then coStart fills the list and
 * slides the right panel in. A row click goes through OnClickCell, which checks difficulty locks
 * and fuel before TweenOut and coDestroy open the SSortie sub-scene. Most branches depend on
 * whether SMission2._this exists and on SMission._eMission, and the code reads and writes static
 * state on SMission, SMission2 and SharedData.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Defines;
using ga.util;

/// <summary>
/// Stores itself in the static _this during Awake, so the list cells' click handlers reach the live
/// instance through it.
/// </summary>
public class SMission3 : NUIGameScene
{
	#region member variable
	/// <summary>
	/// Created in Awake and bound to _listView; it renders the rows held in _listData.
	/// </summary>
	public Mission3Adapter		_Mission3Adapter;
	public NUIListViewVertical	_listView;

	public GameObject			_goBG;
	public GameObject			_goRight;
	public GameObject			_goLeft;

	/// <summary>
	/// Only LoadFavoriteMission reads through it, from the SMission.SAVE_FILE_LISTFILTER file.
	/// </summary>
	ByteArrayManager			_managerBA;


	public Image				_imgNoReward;
	public Image				_imgRewardIcon;
	public Image				_imgGet;
	public	Text				_txtSRankReward;
	public Image				_imgFlower;
	public Image				_imgDetailButton;

	[HideInInspector]
	public Dictionary<int,bool>	_dicFavoriteMission;
	public List<Defines.STBaseMission> _listMissions		= null;

	/// <summary>
	/// Cleared and refilled by each SetListView call; the adapter holds a reference to this same
	/// list object.
	/// </summary>
	public List<Mission3Adapter.STData> _listData			= null;

	/// <summary>
	/// Sized to the chapter count in PreStart before LoadFavoriteMission fills it, one flag per
	/// chapter.
	/// </summary>
	private bool[]				_abShowFavortieMission;

	private BlackBoard			_blackBoard;

	private int					_iMissionIdx			=	0;			//스토리&캐릭터 에피소드에서 받아도 미션의 Idx
	private List<Defines.STChapter>	_listChapter		=	null;
	/// <summary>
	/// One-based: every lookup reads _listChapter[_iChapterIdx - 1], so the value must be between 1
	/// and the chapter count.
	/// </summary>
	private int					_iChapterIdx			=	0;

	private Transform			_trBlackBoard;
	private Image				_imgListView;
	private Image				_imgPanel;
	private Image				_imgMaps;

	/// <summary>
	/// Set in Awake; the adapter's cell listeners call OnClickCell and OnClickRewardDetail through
	/// it.
	/// </summary>
	public static SMission3 _this { get; protected set; }
	#endregion

	#region Event Banner
	private	int			_iiEpisodeId;
	[HideInInspector]
	public GameObject	_goRaidMissionBanner;
	[HideInInspector]
	public GameObject	_goBanner;
	[HideInInspector]
	public EventMissionBanner	_raidMissionBanner;
	#endregion Event Banner

	#region app basic logic
	/// <summary>
	/// Slides the panels out, then lets the base class delay destruction by TWEEN_TIME so the tween
	/// can finish.
	/// </summary>
	public override bool OnPreDestroy()
	{
		TweenOut();
		Loading.ShowSpin(false);
		return base.OnPreDestroy_Time(TWEEN_TIME);
	}

	/// <summary>
	/// Creates the byte-array manager, the adapter and the collections, and parks the right panel
	/// at x 1147, the same x that TweenOut moves it back to (TweenIn moves it to 558).
	/// </summary>
	protected override void Awake()
	{
		_this							=	this;
		base.Awake();
		_managerBA						=	new ByteArrayManager();
		_Mission3Adapter				=	new Mission3Adapter();
		_Mission3Adapter.SetScrollView(_listView);
		_dicFavoriteMission				=	new Dictionary<int, bool>();
		_listData						=	new List<Mission3Adapter.STData>();

		AppUI.SetAnchoredPos(_goRight.GetComponent<RectTransform>(), 1147, float.NaN);
	}

	/// <summary>
	/// Runs when a sub-scene closes; strLastScene picks what to restore or do next.
	/// </summary>
	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		base.ReturnStart(strLastScene, aParam);

		switch(strLastScene)
		{
		case "PopupFuel":
			if(aParam != null && aParam.Length >= 2)
			{
				int	iState	=	(int)aParam[1];

				if(iState == 1)
				{	//아이템구매 : 1
					// The callback name "GoToShop" matches the case below, so the yes/no answer
					// comes back into this method as aParam[0].
					PopupBoard.InstantiatePopup(gameObject, TextManager.Get((int)ga.networkText.DEFINE.INDEX.FUEL_NOT_ENOUGH, TextManager.E_TYPE.TEXT).strText,
												"GoToShop", false, Defines.E_POPUP.YES_NO);
				}
			}
            //연료 구매나 아이템구매 미클릭상황
            Loading.HideSpin(false);
			break;

		case "GoToShop":
			// Expects aParam[0] to be the bool answer of the yes/no popup.
			bool	bYes	=	(bool)aParam[0];
			if(bYes)
			{
				App.sceneManager.ChangeScene("SShop", false);
			}
			break;

		// Covers returning from any other scene, such as SSortie opened by coDestroy; it re-shows
		// the panels, board and BackFrameEx that TweenOut(…, true) faded or deactivated.
		default:
			TweenIn();
			iTween.ColorTo(SMission._this._goLeft, iTween.Hash("alpha", 1, "time", TWEEN_TIME));

			switch(SMission._eMission)
			{
			case Defines.E_MISSION.NORMAL:
				if(SMission2._this != null)
				{
					iTween.ColorTo(SMission2._this._goLeft, iTween.Hash("alpha", 1, "time", TWEEN_TIME));
				}
				else
				{	//스토리 또는 캐릭터 에피소드에서 스페셜 -> 별의꿈 넘어갈때 미션리스트 정보 setting 추가
					// SetFavoriteList may have turned _iMissionIdx into a chapter-local index, so
					// the index saved in PreStart is restored first; the _listMissions lookup in
					// SetFavoriteMission and the chapter search in SetFavoriteList both need the
					// original index.
					_iMissionIdx = _iWhenFavoriteSelectKeyIdx;
					SetFavoriteMission();
					SetFavoriteList(true, false);
				}
				break;
			}

			if(SMission._this != null)
			{
				SMission._this._goLeft.SetActive(true);
			}

			if(null != SMission2._this)
			{
				GameObject goBoard	=	SMission2._this._goLeft.transform.FindChild("BlackBoard").gameObject;
				if(null != goBoard)
				{
					goBoard.SetActive(true);
				}
			}
			else
			{
				GameObject goBoard	=	_goLeft.transform.FindChild("BlackBoard").gameObject;
				if(null != goBoard)
				{
					goBoard.SetActive(true);
				}
			}

			iTween.ColorTo(GameObject.Find("BackFrameEx"), iTween.Hash("alpha", 1, "time", TWEEN_TIME));
			break;
		}
	}

	/// <summary>
	/// Copy of the incoming mission index, taken in PreStart only when SMission2._this is null;
	/// ReturnStart uses it to restore the selection.
	/// </summary>
	private int		_iWhenFavoriteSelectKeyIdx;

	/// <summary>
	/// Optional third PreStart parameter; when set, _iChapterIdx becomes the one-based position of
	/// the mission's chapter value in this list.
	/// </summary>
	private List<sbyte>			_listKey;

	/// <summary>
	/// Expects aoParam[0] to be the mission list and aoParam[1] the index into it; the chapter and
	/// favourite setup below runs only when no SMission2 instance exists.
	/// </summary>
	public override void PreStart(object[] aoParam)
	{
		base.PreStart(aoParam);
		
		if (aoParam != null)
		{
			///1 : List Data
			///2 : idx
			///3 : (optional) list - episodeId
			_listMissions = (List<Defines.STBaseMission>)aoParam[0];
			_iMissionIdx = (int)aoParam[1];
			if (null == SMission2._this)	//캐릭터, 스토리일경우 구분해주기 위해.
			{
				if (aoParam.Length > 2)
					_listKey = (List<sbyte>)aoParam[2];
				Debug.LogGreen("Favorite Mission");
				_iWhenFavoriteSelectKeyIdx = _iMissionIdx;
			}

			// Only loaded here; SetList instantiates it when an event or character-story banner is
			// needed.
			_goRaidMissionBanner = (GameObject)Resources.Load("Prefab/Scene/SRaidMission/EventMissionBanner");
			_blackBoard = _goLeft.transform.FindChild("BlackBoard").GetComponent<BlackBoard>();
		}

		if(null == SMission2._this)
		{
			_listChapter = SMission._this._listChapter;
			// Example: with _listKey [5, 7, 9] and iChapter 7, the loop matches at j = 1, so
			// _iChapterIdx becomes 2 and later reads _listChapter[1]. With no match, the raw
			// iChapter value stays.
			_iChapterIdx = _listMissions[_iMissionIdx].iChapter;
			if (_listKey != null)
			{
				for (int i = _listKey.Count, j = 0; j < i; j++)
				{
					if (_listKey[j] == _iChapterIdx)
					{
						_iChapterIdx = j + 1;
						break;
					}
				}
			}
			int	iChapterCount = _listChapter.Count;
			// Must exist before LoadFavoriteMission writes the saved flags into it.
			_abShowFavortieMission	=	new bool[iChapterCount];

			LoadFavoriteMission();
		}

		// Cached because TweenIn fades these three images, so PreStart must run before any TweenIn
		// call.
		_trBlackBoard	=	_goLeft.transform.FindChild("BlackBoard");
		_imgListView	=	_trBlackBoard.FindChild("BG").GetComponent<Image>();
		_imgPanel		=	_goLeft.transform.FindChild("imgPanel").GetComponent<Image>();
		_imgMaps		=	_trBlackBoard.FindChild("ListView").GetComponent<Image>();
		Text	txtDescription = _goRight.transform.FindChild("imgNotification/Text").GetComponent<Text>();
		AppUI.SetText(txtDescription, TextManager.Get(4017, TextManager.E_TYPE.TEXT));

		StartCoroutine(coStart());
	}

	/// <summary>
	/// Everything here runs in the first frame, before the single yield: it sets up the panel,
	/// builds the list, slides in and schedules the spinner hide.
	/// </summary>
	private IEnumerator	coStart()
	{
		if(null == SMission2._this)
		{
			switch(SMission._eMission)
			{
			case Defines.E_MISSION.NORMAL:
				SetFavoriteMission();
				break;
			}
		}
		
		SetList();
		TweenIn();

		// Invoked by method name, so renaming WaitForTweenIn stops the spinner from hiding after
		// the tween.
		Invoke("WaitForTweenIn", TWEEN_TIME);
		yield return null;
	}

	private void WaitForTweenIn()
	{
        Loading.HideSpin(false);
	}

	/// <summary>
	/// Returns false only when CheckTamaAndFuel opened a popup. Lock popups and a normal start both
	/// return true.
	/// </summary>
	public bool OnClickCell(RectTransform rtCell)
	{
		Loading.ShowSpin(false);
		// Cells are named "c" plus their shuttle index in getShuttleView, so "c3" becomes "3" and
		// then 3.
		int iIdx		=	int.Parse(Regex.Replace(rtCell.name, "[^0-9.]", string.Empty));
		CellMission3	cell	=	rtCell.GetComponent<CellMission3>();
		// Written before any check, so SharedData keeps the clicked difficulty even when a popup
		// stops the click.
		SharedData.iDifficultyCurrentmission	=	(int)cell._stData.eDifficulty;

		Defines.STBaseMission	stMission	=	null;
		if(null == SMission2._this && SMission._eMission == Defines.E_MISSION.NORMAL)
		{
			// In normal mode without SMission2, _iMissionIdx is chapter-local after
			// SetFavoriteList, so the mission comes from the chapter. OnClickRewardDetail and
			// coDestroy pick it the same way.
			stMission	=	_listChapter[_iChapterIdx - 1].listMission[_iMissionIdx];
		}
		else
		{
			stMission	=	_listMissions[_iMissionIdx];
		}

		int _iDiffType = 0;

		// With no event record, _iDiffType stays 0 and the lock checks below apply.
		EventMissionByteData.Param param = EventMissionDataManager.getEventMissionData(stMission.iEpisodeId);
		if (param != null)
		{
			_iDiffType = param.iOpenDiff;
		}

		Debug.LogYellow("DiffType : " + _iDiffType);

		if (_iDiffType == 0)
		{
			// A difficulty value d above 1 needs listClearState[d - 1] set; for example d = 2
			// checks index 1.
			if ((int)cell._stData.eDifficulty > 1 && !stMission.listClearState[(int)cell._stData.eDifficulty - 1])
			{
				string strMessage = string.Empty;
				// Only HARD and HELL have a message; any other value shows an empty popup text.
				switch ((E_DIFFICULTY)SharedData.iDifficultyCurrentmission)
				{
					case E_DIFFICULTY.HARD:
						strMessage = TextManager.Get(4018, TextManager.E_TYPE.TEXT).strText;
						break;
					case E_DIFFICULTY.HELL:
						strMessage = TextManager.Get(4019, TextManager.E_TYPE.TEXT).strText;
						break;
				}
				PopupBoard.InstantiatePopup(gameObject, strMessage, null, true, Defines.E_POPUP.YES);
				Loading.HideSpin(false);
				return true;
			}

			// Value 3 also needs SharedData.bVeryHardFlag, even when the earlier difficulty is
			// cleared.
			if (SharedData.iDifficultyCurrentmission == 3 && SharedData.bVeryHardFlag == false)
			{
				PopupBoard.InstantiatePopup(gameObject,
					TextManager.Get(4029, TextManager.E_TYPE.TEXT).strText,
					null, true, Defines.E_POPUP.YES);
				Loading.HideSpin(false);
				return true;
			}
		}

		// On false, CheckTamaAndFuel has already shown its popup and set the spinner.
		if(CheckTamaAndFuel(stMission, (int)cell._stData.eDifficulty) == false)
		{
			return false;
		}

		// Fades out the shared panels and, through coDestroy, opens SSortie once the tween ends.
		TweenOut(true, true);
		return true;
	}

	/// <summary>
	/// Picks the detail sub-scene by which reward counts are positive. If both counts are zero,
	/// nothing opens and true is still returned.
	/// </summary>
	public bool OnClickRewardDetail(RectTransform rtCell)
	{
		CellMission3	cell	=	rtCell.GetComponent<CellMission3>();
		EpisodeData.STReward	stReward = cell._stData.stReward;
		EpisodeData.STReward	stRSReward = cell._stData.stRewardSRank;
		int		iRank	= cell._stData.iRank;


		if(0 < stReward.iCount && 0 < stRSReward.iCount)
		{
			App.sceneManager.AddSubScene(gameObject, "SMission/RewardDetail", true, false, Defines.E_MISSION_REWARD.NORMAL, stReward, stRSReward, iRank);
		}
		else if(0 < stReward.iCount && stRSReward.iCount == 0)
		{
			App.sceneManager.AddSubScene(gameObject, "SMission/RewardDetailSingle", true, false, Defines.E_MISSION_REWARD.SINGLE_FIRST, stReward, iRank);
		}
		else if(stReward.iCount == 0 && 0 < stRSReward.iCount)
		{
			App.sceneManager.AddSubScene(gameObject, "SMission/RewardDetailSingle", true, false, Defines.E_MISSION_REWARD.SINGLE_SRANK, stRSReward, iRank);
		}


		return	true;
	}

	/// <summary>
	/// Raises the click reward detail event.
	/// </summary>
	public void OnClickRewardDetail()
	{
		// This overload shows reward slot 4, one past the four difficulty slots 0–3 that
		// SetListView reads, and passes the mission's whole listRanks instead of one rank.
		Defines.STBaseMission	stMission	=	(null == SMission2._this && SMission._eMission == Defines.E_MISSION.NORMAL)
			? _listChapter[_iChapterIdx - 1].listMission[_iMissionIdx] : _listMissions[_iMissionIdx];
		EpisodeData.Param	param	=	ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData(stMission.iEpisodeId);

		int			iIdx		=	4;
		EpisodeData.STReward	stReward	=	new EpisodeData.STReward();
		EpisodeData.STReward	stRewardSR	=	new EpisodeData.STReward();
		stReward.Copy(param.aReward[iIdx]);
		stRewardSR.Copy(param.aSReward[iIdx]);

		if(0 < stReward.iCount && 0 < stRewardSR.iCount)
		{
			App.sceneManager.AddSubScene(gameObject, "SMission/RewardDetail", true, false, Defines.E_MISSION_REWARD.ALL, stReward, stRewardSR, stMission.listRanks);
		}
		else if(0 < stReward.iCount && stRewardSR.iCount == 0)
		{
			App.sceneManager.AddSubScene(gameObject, "SMission/RewardDetailSingle", true, false, Defines.E_MISSION_REWARD.ALL_FIRST, stReward, stMission.listRanks);
		}
		else if(stReward.iCount == 0 && 0 < stRewardSR.iCount)
		{
			App.sceneManager.AddSubScene(gameObject, "SMission/RewardDetailSingle", true, false, Defines.E_MISSION_REWARD.ALL_SRANK, stRewardSR, stMission.listRanks);
		}
	}

	/// <summary>
	/// The save file is read as an int chapter count, that many bools, an int mission count, then
	/// that many int mission indices. A chapter count larger than _abShowFavortieMission, a
	/// duplicate mission index or a short file throws, and the empty catch keeps whatever was read
	/// before that point.
	/// </summary>
	private void LoadFavoriteMission()
	{
		if(true == _managerBA.IsExist(SMission.SAVE_FILE_LISTFILTER))
		{
			_managerBA.Load(SMission.SAVE_FILE_LISTFILTER);

			try
			{
				int iChapterCount = _managerBA.ReadInt();

				for(int i = 0; i<iChapterCount; i++)
				{
					_abShowFavortieMission[i] = _managerBA.ReadBool();
				}

				int	iMissionCount	=	_managerBA.ReadInt();
				for(int i=0; i<iMissionCount; i++)
				{
					int iMissionIdx	=	_managerBA.ReadInt();
					_dicFavoriteMission.Add(iMissionIdx, true);
				}
			}
			catch
			{}
		}
	}

	/// <summary>
	/// Shows the left panel, fades the board background, the panel and the map in over TWEEN_TIME,
	/// and sets the episode name.
	/// </summary>
	public void	SetFavoriteMission()
	{
		_goLeft.SetActive(true);

		Transform		trBlackBoard	=	_goLeft.transform.FindChild("BlackBoard");
		
		Image			imgListView		=	trBlackBoard.FindChild("BG").GetComponent<Image>();
		Image			imgMaps			=	trBlackBoard.FindChild("ListView").GetComponent<Image>();
		Image			imgPanel		=	_goLeft.transform.FindChild("imgPanel").GetComponent<Image>();
		
		// The background and panel start from alpha 0, so they fade in from transparent; the map
		// image keeps its current alpha as the tween's start.
		AppUI.SetColorA(imgListView, 0);
		AppUI.SetColorA(imgPanel, 0);
		
		iTween.ColorTo(imgListView.gameObject, iTween.Hash("alpha", 1, "time", TWEEN_TIME));
		iTween.ColorTo(imgPanel.gameObject, iTween.Hash("alpha", 1, "time", TWEEN_TIME));
		iTween.ColorTo(imgMaps.gameObject, iTween.Hash("alpha", 1, "time", TWEEN_TIME));

		// Needs _iChapterIdx set by PreStart; 0 reads index -1 and throws.
		int	iMapCount	=	_listChapter[_iChapterIdx-1].listMission.Count;

		if(null != SMission2._this)
		{
			_blackBoard.ChangeMap(iMapCount, _listChapter[_iChapterIdx-1].listMission, true);
		}

		Text txtName	= _goLeft.transform.FindChild("imgPanel/Text").GetComponent<Text>();
		Defines.STBaseMission	stMission	=	null;
		if(null == SMission2._this)
		{
			stMission	=	_listMissions[_iMissionIdx];
		}
		else
		{
			stMission	=	_listMissions[_iMissionIdx];
		}
		AppUI.SetText(txtName, TextManager.Get(stMission.iEpisodeId, TextManager.E_TYPE.EPISODE));
	}

	/// <summary>
	/// Sets the list.
	/// </summary>
	public void SetList(int iMissionIdx = -1, bool IsMapIcon = false)
	{
		// -1 keeps the current selection. Any other value replaces _iMissionIdx; in normal mode
		// without SMission2 it is then read as a chapter-local index when IsMapIcon is true.
		if(iMissionIdx == -1)
		{
			iMissionIdx = _iMissionIdx;
		}
		else
		{
			_iMissionIdx = iMissionIdx;
		}

		Defines.STBaseMission	stMission	=	null;
		if(null == SMission2._this && SMission._eMission == Defines.E_MISSION.NORMAL)
		{
			// SetFavoriteList picks the mission and may rewrite _iMissionIdx and redraw the board
			// map.
			stMission = SetFavoriteList(true, IsMapIcon);
		}
		else
		{
			stMission = SetFavoriteList(false, IsMapIcon);
		}

		SetListView(stMission);

		AppUI.SetText(_txtSRankReward, TextManager.Get(4013, TextManager.E_TYPE.TEXT));

		int iImageID = 0;
		int iRewardIdx = 0;
			// Same reward slot 4 that the parameterless OnClickRewardDetail shows.
			iRewardIdx = 4;

		// A positive count shows the item icon and a count of zero or less shows the no-reward
		// image. A null list also shows the no-reward image. A list with four or fewer entries
		// leaves the images as they were.
		if (stMission.listRewardObject != null)
		{
			if (stMission.listRewardObject.Count > iRewardIdx)
			{
				if (stMission.listRewardObject[iRewardIdx].iCount > 0)
				{
					_imgDetailButton.gameObject.SetActive(false);
					_imgFlower.gameObject.SetActive(false);
					_imgRewardIcon.gameObject.SetActive(true);
					_imgNoReward.gameObject.SetActive(false);
					iImageID = stMission.listRewardObject[iRewardIdx].iId;
					AppUI.SetItemImage(_imgRewardIcon, (Defines.E_OBJECT_KIND)stMission.listRewardObject[iRewardIdx].iKind, iImageID);
				}
				else
				{
					_imgDetailButton.gameObject.SetActive(false);
					_imgFlower.gameObject.SetActive(false);
					_imgRewardIcon.gameObject.SetActive(false);
					_imgNoReward.gameObject.SetActive(true);
				}
			}
		}
		else
		{
			_imgRewardIcon.gameObject.SetActive(false);
			_imgNoReward.gameObject.SetActive(true);
		}

		//전부 클리어했는지 확인
		bool bAllClear = true;
		// Example: flags [false, true, true, true] with iMissionLevel_Easy 0 count as all clear,
		// because index 0 is skipped and SetListView makes no EASY row in that case.
		int iCount = stMission.listClearState.Count;
		EpisodeData.Param epData = ga.util.Singleton<EpisodeManager>.instance.GetData().param.Find(item => item.iEpisodeId == stMission.iEpisodeId);
		// A missing episode returns here, before the name panel and banners are updated.
		if (epData == null)
		{
			Debug.LogError("episode is NULL");
			return;
		}

		// An already collected reward counts as all clear, whatever the flags say.
		if (stMission.bAlreadyGetReward)
			bAllClear = true;
		else
		{
			for (int i = 0; i < iCount; i++)
			{
				bool bFlag = stMission.listClearState[i];
				if (epData.iMissionLevel_Easy <= 0 && i == 0)
					continue;

				if (!bFlag)
				{
					bAllClear = false;
					break;
				}
			}
		}
		_imgGet.enabled = bAllClear;

		// Outside event mode with SMission2 present, SMission2 shows the episode name. Otherwise
		// this scene widens its own panel and text over TWEEN_DELAY and sets the name itself.
		if(SMission._eMission != E_MISSION.EVENT && null != SMission2._this)
		{
			SMission2._this.SetPanel(true, stMission.iEpisodeId);
		}
		else
		{
			Text txtName = _goLeft.transform.FindChild("imgPanel/Text").GetComponent<Text>();
			Image imgPanel = _goLeft.transform.FindChild("imgPanel").GetComponent<Image>();
			iTween.ImageDeltaSize(imgPanel.gameObject, iTween.Hash("x", 400f, "time", TWEEN_DELAY));
			iTween.ImageDeltaSize(txtName.gameObject, iTween.Hash("x", 350, "time", TWEEN_DELAY));
			AppUI.SetText(txtName, TextManager.Get(stMission.iEpisodeId, TextManager.E_TYPE.EPISODE));
		}




		// In event mode the banner is created only once, and only if some banner entry of type 3
		// carries this episode id. Later calls reuse it and tween it in.
		if (SMission._eMission == E_MISSION.EVENT)
		{
			if(_goBanner == null)
			{
				int iCount1 = BaseBannerManager.stData.param.Count;
				bool bResult = false;
				for (int i = 0; i < iCount1; i++)
				{
					if (BaseBannerManager.stData.param[i].iType == 3)
					{
						if (BaseBannerManager.stData.param[i].iEpisodeId == stMission.iEpisodeId)
						{
							bResult = true;
							break;
						}
					}
				}
				if (bResult)
				{
					_goBanner = EventMissionBanner.InstantiatePrefab(gameObject, _goRaidMissionBanner);
					_raidMissionBanner = _goBanner.GetComponent<EventMissionBanner>();
					_raidMissionBanner.SetBannerImage(stMission.iEpisodeId);
				}
			}

			if (_goBanner != null)
			{
				_raidMissionBanner.TweenIn();
			}
		}

		// Character-story mode always gets a banner; the first call creates it, and later calls
		// tween the existing one in.
		if (SMission._eMission == E_MISSION.CHARACTER_STORY)
		{
			if (_goBanner == null)
			{
				_goBanner = EventMissionBanner.InstantiatePrefab(gameObject, _goRaidMissionBanner);
				_raidMissionBanner = _goBanner.GetComponent<EventMissionBanner>();
				_raidMissionBanner.SetBannerImage(0, false, 6);
			}
			else
			{
				_raidMissionBanner.TweenIn();
			}
		}

		_iiEpisodeId = stMission.iEpisodeId;
	}
	
	/// <summary>
	/// Tries difficulties 0 to 3 and adds a row only when that difficulty's level is above zero, so
	/// the list has zero to four rows.
	/// </summary>
	private	void	SetListView(Defines.STBaseMission stBaseMission)
	{
		_listData.Clear();
		
		EpisodeData.Param	param	=	ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData(stBaseMission.iEpisodeId);

		int	iLevel	=	0;
		
		for(int i=0; i<4; i++)
		{
			Defines.E_DIFFICULTY	eDiff	=	(Defines.E_DIFFICULTY)i;
			
			switch(eDiff)
			{
			case Defines.E_DIFFICULTY.EASY:			iLevel	=	param.iMissionLevel_Easy;			break;
			case Defines.E_DIFFICULTY.NORMAL:		iLevel	=	param.iMissionLevel_Normal;			break;
			case Defines.E_DIFFICULTY.HARD:			iLevel	=	param.iMissionLevel_Hard;			break;
			case Defines.E_DIFFICULTY.HELL:			iLevel	=	param.iMissionLevel_VeryHard;		break;
			}

			if(0 < iLevel)
			{
				Mission3Adapter.STData	stData	=	new Mission3Adapter.STData();

				stData.eMissionType		=	SMission._eMission;
				stData.eDifficulty		=	eDiff;
				stData.stReward			= param.aReward[(int)eDiff];
				stData.stRewardSRank	= param.aSReward[(int)eDiff];

				// Only non-daily event missions take iDiffType from the event data; all other rows
				// keep 0.
				if (SMission._eMission == E_MISSION.EVENT && param.eEpisodeType != Defines.E_EPISODE_TYPE.DAILY)
				{
					Defines.STEventMission stEvnetMission = (Defines.STEventMission)stBaseMission;
					EventMissionByteData.Param eventMissionData = EventMissionDataManager.getEventMissionData(stBaseMission.iEpisodeId);
					stData.iDiffType = eventMissionData.iOpenDiff;
				}
				stData.bActiveDifficulty = true;

				switch(eDiff)
				{
				case Defines.E_DIFFICULTY.EASY:			stData.iDevLevel = param.iDevelopLevel_Easy;		break;
				case Defines.E_DIFFICULTY.NORMAL:		stData.iDevLevel = param.iDevelopLevel_Normal;		break;
				case Defines.E_DIFFICULTY.HARD:			stData.iDevLevel = param.iDevelopLevel_Hard;		break;
				case Defines.E_DIFFICULTY.HELL:			stData.iDevLevel = param.iDevelopLevel_VeryHard;	break;
				}
				
				// Rows are still listed when locked, only marked inactive: HARD needs NORMAL
				// cleared, and HELL needs NORMAL and HARD cleared plus SharedData.bVeryHardFlag.
				if(SMission._eMission == Defines.E_MISSION.NORMAL || stData.iDiffType == 0)
				{
					switch(eDiff)
					{
					case Defines.E_DIFFICULTY.HARD:
						if(stBaseMission.listClearState[(int)Defines.E_DIFFICULTY.NORMAL] == false)
						{
							stData.bActiveDifficulty	=	false;
						}
						break;
					case Defines.E_DIFFICULTY.HELL:
						if(stBaseMission.listClearState[(int)Defines.E_DIFFICULTY.NORMAL]  == false ||
						   stBaseMission.listClearState[(int)Defines.E_DIFFICULTY.HARD] == false ||
						   SharedData.bVeryHardFlag == false)
						{
							stData.bActiveDifficulty	=	false;
						}
						break;
					}
				}
				
				// Uncleared difficulties keep the default rank of 0 from the new STData.
				if(stBaseMission.listClearState[(int)eDiff])
				{
					stData.iRank	=	stBaseMission.listRanks[(int)eDiff];
				}

				bool bIsTama = false;

				// When both fuel lists have entries, the cost comes from ListNeedFuel; otherwise
				// listConsumeFuel must have an entry at the difficulty's index.
				if(stBaseMission.listConsumeFuel.Count > 0 && stBaseMission.ListNeedFuel != null)
				{
					int iNeedFuelCount = stBaseMission.ListNeedFuel.Count;

					if(iNeedFuelCount > 0)
					{
						bIsTama = true;
					}
				}
				
				stData.iConsumefuel		=	bIsTama ? stBaseMission.ListNeedFuel[(int)eDiff] : stBaseMission.listConsumeFuel[(int)eDiff];

				stData.stReward.Copy(param.aReward[(int)eDiff]);
				stData.stRewardSRank.Copy(param.aSReward[(int)eDiff]);
				
				_listData.Add(stData);
			}
		}

		// Passes the same list object, then refreshes the view; the adapter's
		// OnCompleteDataSetChanged hides the spinner.
		_Mission3Adapter.SetData(_listData);
		_Mission3Adapter.notifyDataSetChanged(true);
	}

	/// <summary>
	/// In normal mode without SMission2, this turns _iMissionIdx from an index into _listMissions
	/// into an index within the current chapter. It finds the chapter entry that is the same
	/// object, then redraws the board map. In all other cases it returns
	/// _listMissions[_iMissionIdx] unchanged.
	/// </summary>
	private Defines.STBaseMission SetFavoriteList(bool IsFavoriteMission, bool IsMapIcon)
	{
		Defines.STBaseMission stMission = null;
		if (null == SMission2._this && SMission._eMission == Defines.E_MISSION.NORMAL)
		{
			int iMapCount = _listChapter[_iChapterIdx - 1].listMission.Count;
			for (int i = 0; i < iMapCount; i++)
			{
				if (IsMapIcon == false)
				{
					// If no entry matches, _iMissionIdx keeps its old value and is used as a
					// chapter index below.
					if (_listChapter[_iChapterIdx - 1].listMission[i] == _listMissions[_iMissionIdx])
					{
						_iMissionIdx = i;
						break;
					}
				}
				else
				{
					// With IsMapIcon set, _iMissionIdx is already chapter-local, so the mission is
					// returned without redrawing the map.
					stMission = _listChapter[_iChapterIdx - 1].listMission[_iMissionIdx];
					return stMission;
				}
			}
			stMission = _listChapter[_iChapterIdx - 1].listMission[_iMissionIdx];

			if (IsMapIcon == false)
			{
				int iMapCnt_Inverse = _listChapter[_iChapterIdx - 1].listMission.Count;
				// The position is counted from the end: with 5 missions and _iMissionIdx 1, the
				// board gets 5 - 2 = 3.
				_blackBoard.ChangeMap(iMapCnt_Inverse, _listChapter[_iChapterIdx - 1].listMission, true, (iMapCount - (_iMissionIdx+1)));
			}
		}
		else
		{
			stMission = _listMissions[_iMissionIdx];
		}

		return stMission;
	}
	#endregion

	#region tween
	/// <summary>
	/// Slides the right panel to x 558, tweens the top bar in and, without SMission2, fades in the
	/// images cached in PreStart.
	/// </summary>
	public void TweenIn(bool bPlaySound = true)
	{
		if(bPlaySound)
		{
			SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_move);
		}

		iTween.MoveTo(_goRight, iTween.Hash("x", 558, "time", TWEEN_TIME,
			"oncompletetarget", gameObject, "oncomplete", "OnCompleteIn"));

		BaseTopbar	topbar	=	SMission._this._goTopBar.GetComponent<BaseTopbar>();
		topbar.TweenIn();

		if(null == SMission2._this)
		{
			iTween.ColorTo(_imgListView.gameObject, iTween.Hash("alpha", 1, "time", TWEEN_TIME));
			iTween.ColorTo(_imgPanel.gameObject, iTween.Hash("alpha", 1, "time", TWEEN_TIME));
			iTween.ColorTo(_imgMaps.gameObject, iTween.Hash("alpha", 1, "time", TWEEN_TIME));

		}

		if(_goBanner != null)
		{
			_raidMissionBanner.TweenIn();
		}
	}
	
	/// <summary>
	/// Named as the oncomplete target of the MoveTo in TweenIn, so it must keep this name.
	/// </summary>
	private void OnCompleteIn()
	{
	}

	/// <summary>
	/// Tweens the out.
	/// </summary>
	public void TweenOut(bool bUseDestory = false, bool bChangeScene = false)
	{
		// Reverses TweenIn. bChangeScene also fades or hides the SMission and SMission2 panels,
		// the board and BackFrameEx, which the default case of ReturnStart restores. bUseDestory
		// starts coDestroy.
		if(_goBanner != null)
		{
			_raidMissionBanner.TweenOut(false);
		}


		SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_move);
		
		iTween.MoveTo(_goRight, iTween.Hash("x", 1147, "time", TWEEN_TIME));

		if(null == SMission2._this)
		{
			// Looked up again here rather than read from the fields cached in PreStart.
			Transform		trBlackBoard	=	_goLeft.transform.FindChild("BlackBoard");
			Image			imgListView		=	trBlackBoard.FindChild("BG").GetComponent<Image>();
			Image			imgPanel		=	_goLeft.transform.FindChild("imgPanel").GetComponent<Image>();
			Image			imgMaps			=	trBlackBoard.FindChild("ListView").GetComponent<Image>();
			
			iTween.ColorTo(imgListView.gameObject, iTween.Hash("alpha", 0, "time", TWEEN_TIME));
			iTween.ColorTo(imgPanel.gameObject, iTween.Hash("alpha", 0, "time", TWEEN_TIME));
			iTween.ColorTo(imgMaps.gameObject, iTween.Hash("alpha", 0, "time", TWEEN_TIME));
		}

		if(bChangeScene)
		{
			iTween.ColorTo(SMission._this._goLeft, iTween.Hash("alpha", 0, "time", TWEEN_TIME));

			switch(SMission._eMission)
			{
			case Defines.E_MISSION.NORMAL:
				if(null != SMission2._this)
				{
					GameObject			goBoard			=	SMission2._this._goLeft.transform.FindChild("BlackBoard").gameObject;
					if(null != goBoard)
					{
						goBoard.SetActive(false);
					}

					iTween.ColorTo(SMission2._this._goLeft, iTween.Hash("alpha", 0, "time", TWEEN_TIME));
				}
				else
				{
					GameObject			goBoard			=	_goLeft.transform.FindChild("BlackBoard").gameObject;
					if(null != goBoard)
					{
						goBoard.SetActive(false);
					}
				}

				break;
			}

			iTween.ColorTo(GameObject.Find("BackFrameEx"), iTween.Hash("alpha", 0, "time", TWEEN_TIME));
		}
		
		if(bUseDestory)
		{
			StartCoroutine(coDestroy(bChangeScene));
		}
	}

	/// <summary>
	/// Waits TWEEN_TIME so the fade-out can finish. A scene change then opens SSortie with the
	/// selected mission, and otherwise the object is destroyed.
	/// </summary>
	private IEnumerator coDestroy(bool bChangeScene)
	{
		if(bChangeScene)
		{
			Defines.STBaseMission	stMission	=	null;

			yield return new WaitForSeconds(TWEEN_TIME);

			// Same mission selection as OnClickCell, so SSortie gets the mission that was clicked.
			if(null == SMission2._this && SMission._eMission == Defines.E_MISSION.NORMAL)
			{
				stMission	=	_listChapter[_iChapterIdx-1].listMission[_iMissionIdx];
			}
			else
			{
				stMission	=	_listMissions[_iMissionIdx];
			}
			
			BaseTopbar	topbar	=	SMission._this._goTopBar.GetComponent<BaseTopbar>();
			topbar.TweenOut();

			App.sceneManager.AddSubScene(gameObject, "SSortie", true, false, 0, stMission, SMission._eMission);
		}
		else
{
			yield return new WaitForSeconds(TWEEN_TIME);

			Destroy(gameObject);
		}

		yield return null;
	}
	#endregion


	/// Prepass 관련 로직 시작 ---------------------------------------------------

	/// <summary>
	/// Checks the tama and fuel.
	/// </summary>
	/// <param name="stMission"> 선택한 에피소드 데이터 </param>
	/// <returns><c>false</c>, Popup 이 뜬 경우 | <c>true</c> otherwise.</returns>
	private bool	CheckTamaAndFuel(Defines.STBaseMission stMission, int iDifficulty)
	{
		//필요 연료
		List<short>	ListConsume = null;
		
		// ListNeedFuel, when it has entries, overrides listConsumeFuel. If both are empty, the
		// method logs an error and returns true, so the sortie goes ahead.
		if(0 < stMission.listConsumeFuel.Count)
		{
			ListConsume	=	stMission.listConsumeFuel;
		}

		if(stMission.ListNeedFuel != null && 0 < stMission.ListNeedFuel.Count)
		{
			ListConsume	=	stMission.ListNeedFuel;
		}
		
		if (ListConsume != null && ListConsume.Count > 0)
		{
			// Example: with 10 fuel left and a cost of 15 at this difficulty index, a popup opens
			// and false is returned.
			if (SharedData.stFuel.iRestFuel < ListConsume[iDifficulty])
			{
				//아이템을 보유하고 있는지 확인하여 출력 결정
				int cnt = 0;
				// Counts inventory items whose effect type is VALUE or PERCENT. Any such item
				// opens the fuel list sub-scene instead of the shop prompt.
				List<Defines.STInventory>	ListInventory	=	SharedData.stInventoryList.tableInven.GetList();

				int					iInventoryCount	=	ListInventory.Count;
				for(int i=0; i<iInventoryCount; i++)
				{
					Defines.STInventory stInventory = ListInventory[i];

					ItemByteData.Param itemData = ga.util.Singleton<ItemManager>.instance.Get(stInventory.iItemId);

					switch (itemData.eEffectType)
					{
						case E_ITEM_EFFECT_TYPE.VALUE:
						case E_ITEM_EFFECT_TYPE.PERCENT:
							cnt++;
							break;
					}
				}

				if (cnt == 0)
				{//아이템을 보유하고 있지 않으므로 출력하지않음
					// The "GoToShop" callback sends the yes/no answer back to ReturnStart.
					PopupBoard.InstantiatePopup(gameObject, TextManager.Get(1226, TextManager.E_TYPE.TEXT).strText,
					                            "GoToShop", false, Defines.E_POPUP.YES_NO);
					
					Loading.HideSpin(false);
				}
				else
				{//연료 구입 출력.
					Loading.ShowSpin(false);
					App.sceneManager.AddSubScene(gameObject, "SMission/PopupFuelList", true, false, Defines.E_POPUP_FUEL.NEEDCOUNT, (int)ListConsume[iDifficulty]);				
				}
				
				return false;
			}
		}
		else
		{
			Debug.LogError("Popupfuel list is null");
		}
		
		return true;
	}
	/// End Prepass 관련 로직 <--- FUEL CHECKER

	public class Mission3Adapter : NUIShuttleAdapter
	{
		private Defines.STBaseMission				_stMission			=	null;
		
		/// <summary>
		/// The same list object as SMission3._listData, so SetListView's refill is what the view
		/// shows.
		/// </summary>
		private List<STData>						_listData			=	null;

		public	Mission3Adapter()
		{
		}

		public void SetData(Defines.STBaseMission stMission)
		{
			_stMission	=	stMission;
		}

		public	void	SetData(List<STData> listData)
		{
			_listData	=	listData;
		}

		public override int getCount()
		{
			// Both counts equal the row count, so each row gets its own cell.
			return _listData.Count;
		}

		public override int getShuttleCount()
		{
			return _listData.Count;
		}

		public override float getShuttleWidth()
		{
			return 108f;
		}

		/// <summary>
		/// Loads the prototype only while rtProto is null and stores it through the ref parameter,
		/// so later calls reuse it.
		/// </summary>
		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			string	strPath	=	"Prefab/Scene/SMission/CellMission3";
			
			if(null == rtProto)
			{
				rtProto		=	((GameObject)Resources.Load(strPath)).GetComponent<RectTransform>();
			}
			
			return	rtProto;
		}

		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			// The name "c" plus the index is what OnClickCell parses. Both listeners go through
			// SMission3._this, the instance that last ran Awake.
			RectTransform	rtCell	=	UnityEngine.Object.Instantiate(rtProto);
			rtCell.name=	"c"+iShuttleIdx;
			rtCell.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
			{
				SMission3._this.OnClickCell(rtCell);
			});
			rtCell.transform.FindChild("rewardicon/btnDetail").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
			{
				SMission3._this.OnClickRewardDetail(rtCell);
			});

			return	rtCell;
		}
		
		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellMission3	cell	=	rtCell.GetComponent<CellMission3>();
			// iPosition indexes the shared row list that SetListView fills.
			cell.Enter(_listData[iPosition], iShuttleIdx);
			
			yield	return	null;
		}

		public override void	OnCompleteDataSetChanged()
		{
			Loading.HideSpin(false);
		}

		/// <summary>
		/// One list row per offered difficulty, filled by SetListView and shown by
		/// CellMission3.Enter.
		/// </summary>
		public	class	STData
		{
			public	Defines.E_MISSION			eMissionType;
			public	Defines.E_DIFFICULTY		eDifficulty;
			/// <summary>
			/// 0 unless the mission is a non-daily event mission; 0 turns on the HARD/HELL lock
			/// rules in SetListView.
			/// </summary>
			public	int							iDiffType;
			public	bool						bActiveDifficulty;
			public	bool						bUseAddedFuel;
			public	int							iRank;
			public	int							iConsumefuel;
			public	int							iDevLevel;
			
			public	EpisodeData.STReward		stReward;
			public	EpisodeData.STReward		stRewardSRank;
		}
	}
}
