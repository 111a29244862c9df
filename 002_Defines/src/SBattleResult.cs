/*
 * Runs the battle result screen as a small state machine driven by taps on a transparent
 * background button. PreStart starts coStart, which unpacks the positional parameters passed by
 * the battle, records episode and base progress, may request the next tutorial step, and enters
 * the left summary state. ChangeState swaps the _Start/_End delegates and runs the new start
 * handler at once. Tapping moves from the left panel to the right reward panel, which applies each
 * reward to SharedData as it is shown, and then through the level-up, reward and friend popups to
 * the next scene. ReturnStart re-enters the flow whenever a popup or sub-scene closes and picks
 * the next state from the flags set by CheckPopups.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using ga.util;
using Defines;

/// <summary>
/// Result scene; Awake publishes the instance through _this before calling base.Awake, and PreStart
/// starts the flow.
/// </summary>
public class SBattleResult : NUIGameScene
{
	/// <summary>
	/// Assigned in Awake; the setter is protected, so only this class and its subclasses can
	/// replace it.
	/// </summary>
	public static SBattleResult _this { get; protected set; }

	public GameObject _goBG;
    public GameObject _goLeft;
	public GameObject _goMask1;
	public GameObject _goRank;
	public Button _btnHandle1;
	public Button _btnHandle2;
	public Button _btnTransBG;

	public Image _imgClearRank;
	/// <summary>
	/// Static, so the fifteen stamp sprites are loaded once and shared by every instance: indices
	/// 0-4 are the normal set, 5-9 hard and 10-14 hell, each in the order A, B, C, D, S; Calc_Rank
	/// reads only 10-14.
	/// </summary>
	protected static Sprite[] _sprRanks = null;
	public Text _txtDamage;
	public Image _imgDamage;
	public Image _imgRankClearStamp;
	public Text _txtDamageCount;

	public Image _imgSurplus1;
	public Image _imgSurplus2;
	public Image _imgSurplus3;

	public	Image _imgClearTime;
	public	Text _txtClearTime;
	public Text _txtClearTime2;

	public Image _imgRemainHPRate;
	public Text _txtRemainHPRate;
    public Text _txtRemainHPRate2;

    public Text _txtPurposeTime;
	public Text _txtPurposeTime2;

    private STBaseMission _stCurrentMission;
    private STPartyData _stCurrentParty;
    /// <summary>
    /// Per-unit battle results from parameter 2, handed unchanged to each team cell.
    /// </summary>
    private List<ResultUnit> _listUnitValues;
    /// <summary>
    /// Null unless the extended parameter layout was passed; coRightShow reorders it so rarity-1
    /// items sit at the end.
    /// </summary>
    private List<ResultGainItem> _listGainItems;
	private STResultPlayer _stResultPlayer;
    /// <summary>
    /// Read from parameter 7; it selects the colouring in SetBGMAndBG and the tap handler in
    /// AddListenerForNextState.
    /// </summary>
    private E_BATTLERESULT_TYPE _eResultType;
    /// <summary>
    /// Gates the reward popup, the raid data read, CoAction and the end drama.
    /// </summary>
    private bool _bBattleClear = false;
    /// <summary>
    /// Cast to E_CLEARRANK for the stamp; the S-rank reward checks compare it with 5.
    /// </summary>
    public int _iRankScore = 0;

    [HideInInspector]
    public STRaidMission _stRaidMissionData;       // 스코어는 여기에...

    /// <summary>
    /// Two slots, one for each support team in SharedData.aTeamSorie[3] and [4]; each slot is
    /// nulled once its friend-request popup has been created.
    /// </summary>
    private STTeamData[]    _stRequestFriendteam;
    
	/// <summary>
	/// Queue of text ids for unlock notices; coShowPopup removes entries from the front.
	/// </summary>
	private List<int> _listTextForTeamLock;
	/// <summary>
	/// Once set by coShowPopup, any coShowPopup that is still waiting keeps yielding each frame
	/// instead of showing another notice.
	/// </summary>
	private bool _bPopupOnce = false;

    /// <summary>
    /// Hidden each time a rarity-1 reward icon is revealed in coRightShow.
    /// </summary>
    public GameObject _goDiamondProduction;

    /// <summary>
    /// _this is assigned before base.Awake, so it is already set while the base class initialises.
    /// </summary>
    protected override void Awake()
    {
        _this = this;

        base.Awake();

        _listTextForTeamLock = new List<int>();

        // The static array is null only on first use, so later instances reuse the loaded sprites.
        if (null == _sprRanks)
        {
            _sprRanks = new Sprite[15];

            _sprRanks[0] = AppUI.LoadSprite("img/mission/icon_stamp_nomal_Ax2");
            _sprRanks[1] = AppUI.LoadSprite("img/mission/icon_stamp_nomal_Bx2");
            _sprRanks[2] = AppUI.LoadSprite("img/mission/icon_stamp_nomal_Cx2");
            _sprRanks[3] = AppUI.LoadSprite("img/mission/icon_stamp_nomal_Dx2");
            _sprRanks[4] = AppUI.LoadSprite("img/mission/icon_stamp_nomal_Sx2");
            _sprRanks[5] = AppUI.LoadSprite("img/mission/icon_stamp_hard_Ax2");
            _sprRanks[6] = AppUI.LoadSprite("img/mission/icon_stamp_hard_Bx2");
            _sprRanks[7] = AppUI.LoadSprite("img/mission/icon_stamp_hard_Cx2");
            _sprRanks[8] = AppUI.LoadSprite("img/mission/icon_stamp_hard_Dx2");
            _sprRanks[9] = AppUI.LoadSprite("img/mission/icon_stamp_hard_Sx2");
            _sprRanks[10] = AppUI.LoadSprite("img/mission/icon_stamp_hell_Ax2");
            _sprRanks[11] = AppUI.LoadSprite("img/mission/icon_stamp_hell_Bx2");
            _sprRanks[12] = AppUI.LoadSprite("img/mission/icon_stamp_hell_Cx2");
            _sprRanks[13] = AppUI.LoadSprite("img/mission/icon_stamp_hell_Dx2");
            _sprRanks[14] = AppUI.LoadSprite("img/mission/icon_stamp_hell_Sx2");
        }

        // Both slots start null; bSetFriend and StartFriendPopUp fill them only when support teams
        // exist.
        _stRequestFriendteam = new STTeamData[2];
    }

    public override bool OnPreDestroy()
    {
		return base.OnPreDestroy();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// Re-entry point after a popup or sub-scene closes; strLastScene identifies which one, for
    /// example "raidpopup", the name given to the raid yes/no board.
    /// </summary>
    public override void ReturnStart(string strLastScene, params object[] aParam)
    {
        base.ReturnStart(strLastScene, aParam);

        switch (strLastScene)
        {
            // 레이드 쿠퍼레이션 리스트, 레이드 미션 .. 씬 종료시 끝남
            case "RaidCooperationList":
            case "SRaidMission":
            {
                // Clearing the raid data makes NextSceneStart take its no-production branch, so
                // the player is not sent into the raid again.
                _stRaidMissionData = null;

                NextSceneStart();
                // ChangeState already stores its new state; here it is set directly because
                // NextSceneStart was called without ChangeState.
                _eCurrentSceneState = eResultState.eNextScene;

                Loading.HideSpin(false);
            }
            break;

            case "raidpopup":
            {
                // 팝업창에서 yes를 눌렀을때
                bool bYes = (bool)aParam[0];
                // aParam[0] is the board's answer: yes opens the cooperation list sub-scene, no
                // binds the tap to OnClickNext.
                if (true == bYes)
                {
                    // The cast holds because "raidpopup" is created only inside IsRaidMission
                    // branches of this class, each of which casts to STRaidMission itself.
                    STRaidMission _stMission = (STRaidMission)_stCurrentMission;
                    App.sceneManager.AddSubScene(gameObject, "SRaidMission/RaidCooperationList", true, false, _stMission);
                }
                else
                {
                    // This break leaves the case early, skipping the raid-data reset and
                    // NextSceneStart so that only OnClickNext stays bound.
                    _btnTransBG.onClick.AddListener(() => { OnClickNext(); });
                    break;
                }
                _stRaidMissionData = null;

                NextSceneStart();
                _eCurrentSceneState = eResultState.eNextScene;
            }
            break;

            case "PopupBoard":
            {
				// Continues in the same priority order as CheckPopups: the reward popup, then the
				// friend popup, then the next scene.
				if (_IsActiveRewardPopUp == true)
				{
					ChangeState(eResultState.ePopUpDropObject);
					_eCurrentSceneState = eResultState.ePopUpDropObject;
				}
                else if(true == _IsActiveFriendPopUp)
                {
                    ChangeState(eResultState.ePopUpFriend);
                    _eCurrentSceneState = eResultState.ePopUpFriend;
                }
                else
                {
                    ChangeState(eResultState.eNextScene);
                    _eCurrentSceneState = eResultState.eNextScene;
                }
			}
            break;

            case "PopupReward":
			{
				// Each return from PopupReward clears the earliest flag that is still set and
				// reopens the popup if a later flag remains. With first clear and entire clear
				// both set, the first return clears first clear and reopens; the second clears
				// entire clear and falls through to the friend or next-scene step.
				if (_IsFirstClear == true)
				{
					_IsFirstClear = false;

					if (_IsFirstSRankClear == true || _IsFirstEntireClear == true || _IsFirstEntireClear_S == true)
					{
						StartRewardPopUp();
						return;
					}
				}

				if (_IsFirstSRankClear == true)
				{
					_IsFirstSRankClear = false;

					if (_IsFirstEntireClear == true || _IsFirstEntireClear_S == true)
					{
						StartRewardPopUp();
						return;
					}
				}

				if (_IsFirstEntireClear == true)
				{
					_IsFirstEntireClear = false;

					if (_IsFirstEntireClear_S == true)
					{
						StartRewardPopUp();
						return;
					}
				}

				// The popup chain ends here, so the friend requests or the next scene follow.
				if (_IsActiveFriendPopUp == true)
                {
                    ChangeState(eResultState.ePopUpFriend);
                    _eCurrentSceneState = eResultState.ePopUpFriend;
                }
                else
				{
					ChangeState(eResultState.eNextScene);
					_eCurrentSceneState = eResultState.eNextScene;
				}
			}
			break;

            case "PopupFriendRequest":
            {
                // Counts empty slots. If both slots were filled, SetFriendPopUp showed slot 0, the
                // first return shows slot 1 with a count of 1, and the second return counts 2 and
                // moves on.
                int iCount = 0;
                for(int i = 0; i < 2; ++i)
                {
                    if(null != _stRequestFriendteam[i])
                    {
                       
                        // Every slot still set is shown here and then nulled, so each support team
                        // is offered at most once.
                        PopupFriendRequest.InstantiatePopup(
                        gameObject, string.Empty, null, false, E_POPUP.YES_NO, _stRequestFriendteam[i] );
						_stRequestFriendteam[i] = null;
					}    
                    else
                    {
                        ++iCount;
                    }
                }

                // The state moves on only when both slots were already empty when this popup
                // closed.
                if( iCount == 2 )
                {
                    ChangeState(eResultState.eNextScene);
                    _eCurrentSceneState = eResultState.eNextScene;
                }
                
            }
			break;

		}
    }

    /// <summary>
    /// Set by CheckPopups and read on re-entry to decide which popup comes next.
    /// </summary>
    private bool _IsActivatePlayerPopUp = false;
	private bool _IsActiveRewardPopUp = false;
	private bool _IsActiveFriendPopUp = false;
	
	/// <summary>
	/// Sized to the full gain-item count; entries stay null for items with a count of zero, so code
	/// that reads it skips nulls.
	/// </summary>
	public GameObject[] _agoRewards = null;

	/// <summary>
	/// Work runs in a coroutine, so PreStart returns before the result screen is set up.
	/// </summary>
	public override void PreStart(object[] aoParam)
    {
		base.PreStart(aoParam);

        StartCoroutine(coStart(aoParam));
	}

    /// <summary>
    /// Computed together in bSetReward, passed to PopupReward, and cleared one at a time in
    /// ReturnStart.
    /// </summary>
    private	bool _IsFirstClear = false;
	private	bool _IsFirstSRankClear = false;
	private bool _IsFirstEntireClear = false;
	private bool _IsFirstEntireClear_S = false;

    /// <summary>
    /// Parameter layout: [0] index into SharedData.listMyParty, [1] mission, [2] unit results, [3]
    /// player result, [4] clear flag, [5] rank score; with more than six entries, [6] gain items
    /// and [7] result type, plus [10] raid mission data when the battle was cleared.
    /// </summary>
    IEnumerator coStart(object[] aoParam)
    {
		AppUI.SetBG(name, _goBG);
		SingletonMono<SoundManager>.instance.Stop(SoundManager.E_SOUND_CATEGORY.BGM, -1f);
		// The friend request panel stays hidden; friend requests are shown as popups instead.
		transform.FindChild("FriendRequest").gameObject.SetActive(false);

		_stCurrentParty = SharedData.listMyParty[(int)aoParam[0]];

        // The cast type follows the current mission kind, and every case stores the result as
        // STBaseMission.
        switch(SMission._eMission)
        {
            case E_MISSION.STORY :
                _stCurrentMission = (STStoryMission)aoParam[1];
                break;

			case E_MISSION.EVENT :
			case E_MISSION.CHARACTER_STORY:
				_stCurrentMission = (STBaseMission)aoParam[1];
                break;

            case E_MISSION.EMERGENCY:
                _stCurrentMission = (STRaidMission)aoParam[1];
                break;
        }

		_listUnitValues	= (List<ResultUnit>)aoParam[2];
		_stResultPlayer = (STResultPlayer)aoParam[3];
        _bBattleClear = (bool)aoParam[4];       // 배틀을 클리어 했는지를 확인..
        _iRankScore = (int)aoParam[5];      // 랭킹 점수

        // With six or fewer parameters the gain items stay null and the result type keeps its
        // default, so coRightShow shows no rewards.
        if (6 < aoParam.Length)
        {
            _listGainItems = (List<ResultGainItem>)aoParam[6];
            // The boxed int is unboxed first and then converted; casting the object straight to
            // the enum would throw.
            _eResultType = (E_BATTLERESULT_TYPE)(int)aoParam[7];

            if (true == _bBattleClear)
            {
                // Index 10 is read only on a clear, so a failed battle leaves _stRaidMissionData
                // null.
                _stRaidMissionData = (STRaidMission)aoParam[10];

				EpisodeData.Param stEpisode = Singleton<EpisodeManager>.instance.GetEpisodeData(SharedData.iEpisodeId);

				// Advances the furthest cleared episode only for story episodes outside chapter 1
				// that lie beyond the recorded one; a replay of an earlier episode leaves it
				// unchanged.
				if (SharedData.iEpisodeId > SharedData.iCurrentClearEpisodeId && stEpisode.eEpisodeType == E_EPISODE_TYPE.STORY && stEpisode.iEpisodeChapter != 1)
				{
					SharedData.iCurrentClearEpisodeId = SharedData.iEpisodeId;

					// Finds the first base whose iOutBase equals the newly cleared episode and
					// adds it to the player's base list at level 1 if it is not there yet.
					List<BaseByteData.Param> listBase = BasementManager.baseByteData.param.GetList();

					for (int i = 0; i < listBase.Count; ++i)
					{
						if (listBase[i].iOutBase == SharedData.iCurrentClearEpisodeId)
						{
                            // The lambda captures the loop variable i, which is safe because Find
                            // runs it before the loop moves on.
                            STBaseGrowthData stTarget = SharedData.stBaseList.listBaseId.Find(
                                (STBaseGrowthData b) => { return b.iBaseId == listBase[i].iId; });

                            if (null == stTarget)
                            {
                                stTarget = new STBaseGrowthData();
                                stTarget.iBaseId = listBase[i].iId;
                                stTarget.iBaseLevel = 1;

                                SharedData.stBaseList.listBaseId.Add(stTarget);
                            }
                            // Only the first matching base is handled, even if several share the
                            // same iOutBase.
                            break;
						}
					}

				}
				
				// 01-15 튜토리얼 S3 을 클리어하면 이동해야 할 장소
				switch (SharedData.iTutorialSequence)
				{
					// Each case requests the next tutorial step once the cleared episode reaches
					// its threshold; cases 19 and 21 read that threshold from limit-table entries
					// 202 and 203, and do nothing if the entry is missing.
					case 2:
						TutorialManager.ReqTutorialSeq(E_TUTORIAL_SEQ.S4_PERSONALITY);
						break;
					case 13:
						if (SharedData.iCurrentClearEpisodeId >= 104)
						{
							TutorialManager.ReqTutorialSeq(E_TUTORIAL_SEQ.S14_BASE_2_PREFAB2007);
						}
						break;
					case 17:
						if (SharedData.iCurrentClearEpisodeId >= 122)
						{
							TutorialManager.ReqTutorialSeq(E_TUTORIAL_SEQ.S18_MISSION_AFTER_EP122_PREFAB2010);
						}
						break;
					case 19:
						{
							TutorialLimitFunctionByteData.Param stVariable = null;
							stVariable = TutorialLimitFunctionManager.byteData.param2.Find((TutorialLimitFunctionByteData.Param item) => { return item.iId == 202; });
							if (stVariable != null)
							{
								if (SharedData.iCurrentClearEpisodeId >= stVariable.iEpisodeId)
								{
									TutorialManager.ReqTutorialSeq(E_TUTORIAL_SEQ.S20_ORGANIZE_1_PREFAB2011);
									break;
								}
							}
							break;
						}
					case 21:
						{
							TutorialLimitFunctionByteData.Param stVariable = null;
							stVariable = TutorialLimitFunctionManager.byteData.param2.Find((TutorialLimitFunctionByteData.Param item) => { return item.iId == 203; });
							if (stVariable != null)
							{
								if (SharedData.iCurrentClearEpisodeId >= stVariable.iEpisodeId)
								{
									TutorialManager.ReqTutorialSeq(E_TUTORIAL_SEQ.S22_ORGANIZE_2_PREFAB2012);
									break;
								}
							}
							break;
						}
				}
            }
        }

		// Removes any leftover Target_Mark object found in the scene.
		GameObject goTargetMark = GameObject.Find("Target_Mark");

		if (null != goTargetMark)
		{
			Destroy(goTargetMark);
		}

		// The no-op delegates let the first ChangeState call _End without a null check. eNone
		// matters because the field defaults to eLeftStart (value 0), so without it
		// ChangeState(eLeftStart) would return early and the left panel would never be built.
		_Start = this._StartDefault;
		_End = this._EndDefault;
		_eCurrentSceneState = eResultState.eNone;
		ChangeState(eResultState.eLeftStart);

		yield return null;
	}

	/// <summary>
	/// Only StartState and EndState are used as field types below.
	/// </summary>
	private delegate void StartState();
	private delegate void UpdateState();
	private delegate void EndState();

	private StartState _Start;
	private EndState _End;
	
	/// <summary>
	/// Placeholder handler so _Start and _End always hold something to invoke.
	/// </summary>
	private void _StartDefault()
	{
	}
	
	private void _UpdateDefault()
	{
	}
	
	private void _EndDefault()
	{
	}

	/// <summary>
	/// eLeftStart is first and so is the default value of _eCurrentSceneState; coStart sets eNone
	/// before the first transition.
	/// </summary>
	private enum eResultState
	{
		eLeftStart,
		eRight,
		ePopUpPlayer,
		ePopUpDropObject,
		ePopUpFriend,
		eNextScene,
		eNone,
	};

	private eResultState _eCurrentSceneState;
	
	/// <summary>
	/// A request for the state already stored is ignored. Otherwise the old end handler runs, the
	/// new state is stored, its start handler is chosen and run at once.
	/// </summary>
	private void ChangeState(eResultState eNewState)
	{
		if(eNewState == this._eCurrentSceneState)
			return;
		
		// The end handler runs before the new state is stored, so it still sees the previous
		// state.
		this._End();
		
		this._eCurrentSceneState = eNewState;
		
		switch(eNewState)
		{
		case eResultState.eLeftStart:
			this._Start = this.LeftStart;
			this._End = this._EndDefault;
			break;
		case eResultState.eRight:
			this._Start = this.RightStart;
			this._End = this._EndDefault;
			break;
		case eResultState.ePopUpPlayer:
			this._Start = this.StartPlayerPopUp;
			this._End = this._EndDefault;
			break;
		case eResultState.ePopUpDropObject:
			this._Start = this.StartRewardPopUp;
			this._End = this._EndDefault;
			break;
		case eResultState.ePopUpFriend:
			this._Start = this.StartFriendPopUp;
			this._End = this._EndDefault;
			break;
		case eResultState.eNextScene:
			this._Start = this.NextSceneStart;
			this._End = this._EndDefault;
			break;
		default:
			break;
		}
		
		// Runs synchronously with the new state already stored, so a handler that changes state
		// again, such as SetFriendPopUp moving to eNextScene, nests safely inside this call.
		this._Start();
	}

    /// <summary>
    /// Decides the final tap. No raid data and a normal mission binds OnClickNext. No raid data and
    /// a raid mission binds OnClickNext if the cooperation list is open, or else runs
    /// CheckMyRaidMission. Raid data on a normal mission binds the raid production. Raid data on a
    /// raid mission runs CheckMyRaidMission.
    /// </summary>
    private void NextSceneStart()
    {
        // Listeners are cleared first because each AddListener adds another handler, and a single
        // tap would then run several.
        _btnTransBG.onClick.RemoveAllListeners();

        if (null == _stRaidMissionData)   // 레이드 미션일경우.. 
        {
            if (false == _stCurrentMission.IsRaidMission)
            {
                _btnTransBG.onClick.AddListener(() => { OnClickNext(); });
            }
            else
            {
                if (null == RaidCooperationList._this)
                {
                    CheckMyRaidMission();
                }
                else
                {
                    _btnTransBG.onClick.AddListener(() => { OnClickNext(); });
                }
            }
        }
        else
        {
            if (false == _stCurrentMission.IsRaidMission)
            {
                // 레이드 미션 생성 인보크시키기
                _btnTransBG.onClick.AddListener(() => { OnClickStartRaidMissionPD(); });
            }
            else
            {
                CheckMyRaidMission();
            }
        
        }
    }

    /// <summary>
    /// Asks yes or no only when the raid belongs to this player and still has HP left; the board is
    /// named "raidpopup" so that ReturnStart can route the answer.
    /// </summary>
    private void CheckMyRaidMission()
    {
        STRaidMission _stMission = (STRaidMission)_stCurrentMission;
        // 내가 공격한 레이드 미션에다가, 레이드가 완료되지 않았다면..
        if (true == _stMission.IsMyRaidMission && _stMission.iRemainHp > 0)
        {
            PopupBoard popupBoard = PopupBoard.InstantiatePopup(
            gameObject, TextManager.Get(43030).strText, null, false, E_POPUP.YES_NO);
            popupBoard.gameObject.name = "raidpopup";
        }
        else
        {
            _btnTransBG.onClick.AddListener(() => { OnClickNext(); });
        }
    }

    /// <summary>
    /// Order matters: the header and layout come first, the team cells next (their creation also
    /// fills rank, time and damage), then the slide animation, and only then is the tap enabled.
    /// </summary>
    private void LeftStart()
    {
		SetBGMAndBG();
		SetRightIllust();
		LoadAndSettingCoverPrefab();
		MoveHandle();
		AddListenerForNextState();
    }

    /// <summary>
    /// Fills the title texts, target time, raid or normal layout and the success or failure styling
    /// of the left panel.
    /// </summary>
    private void SetBGMAndBG()
    {
        Transform transTitle = transform.FindChild("Title");
		Text txtName = transTitle.FindChild("missionName").GetComponent<Text>();
		Text txtMission = transTitle.FindChild("mission").GetComponent<Text>();
        AppUI.SetText(_txtPurposeTime, TextManager.Get(6026));

        // If the episode is not found, the target time text keeps whatever it held before.
        EpisodeData.Param episode = Singleton<EpisodeManager>.instance.GetEpisodeData(_stCurrentMission.iEpisodeId);

        if (episode != null)
        {
            int iPurposeTime = 0;

            // Difficulty values outside the four cases leave the target time at 0, shown as
            // "00:00".
            switch ((E_DIFFICULTY)SharedData.iDifficultyCurrentmission)
            {
                case E_DIFFICULTY.EASY:
                    iPurposeTime = episode.iBasicTime_Easy;
                    break;

                case E_DIFFICULTY.NORMAL:
                    iPurposeTime = episode.iBasicTime_Normal;
                    break;

                case E_DIFFICULTY.HARD:
                    iPurposeTime = episode.iBasicTime_Hard;
                    break;

                case E_DIFFICULTY.HELL:
                    iPurposeTime = episode.iBasicTime_VeryHard;
                    break;

            }
            // Splits the target seconds into minutes and seconds, for example 125 gives 2 and 5.
            int iMinute = iPurposeTime / 60;
            int iSecond = iPurposeTime % 60;
            // Pads single digits with a leading zero, so 125 seconds displays as "02:05" while 600
            // seconds gives "10:00".
            string minute = iMinute/10==0?"0"+iMinute:iMinute.ToString();
            string second = iSecond/10==0?"0"+iSecond:iSecond.ToString();
                AppUI.SetText(_txtPurposeTime2, minute + ":" + second);
        }

        // Raid missions show the damage count and hide the rank stamp, clear time and HP rate;
        // other missions do the opposite, and the rank panel is resized and moved to suit each
        // layout.
        if (true == _stCurrentMission.IsRaidMission)
        {
            _txtDamage.gameObject.SetActive(false);
            _imgDamage.gameObject.SetActive(true);
            _txtDamageCount.gameObject.SetActive(true);

            _imgClearRank.gameObject.SetActive(false);
            _imgRankClearStamp.gameObject.SetActive(false);

            _imgClearTime.gameObject.SetActive(false);

			_imgRemainHPRate.gameObject.SetActive(false);

			// These sizes and positions pair with the x targets used for _goRank in MoveHandle2.
			AppUI.SetSizeDelta(_goRank.GetComponent<RectTransform>(), 274.04f, 650.3f);
			AppUI.SetLocalPosition(_goRank.transform, 99f, 150f);
		}
        else
        {
            _txtDamage.gameObject.SetActive(false);
            _imgDamage.gameObject.SetActive(false);
            _txtDamageCount.gameObject.SetActive(false);

            _imgClearRank.gameObject.SetActive(true);
            _imgRankClearStamp.gameObject.SetActive(true);

            _imgClearTime.gameObject.SetActive(true);

            _imgRemainHPRate.gameObject.SetActive(true);

			AppUI.SetSizeDelta(_goRank.GetComponent<RectTransform>(), 228, 100);
			AppUI.SetLocalPosition(_goRank.transform, 310, 221);
		}

		// Result types other than success, material fever and failure keep the default colours and
		// play no sound.
		switch (_eResultType)
        {
            case E_BATTLERESULT_TYPE.SUCCESS:
            case E_BATTLERESULT_TYPE.MATERIALFEVER:
				SingletonMono<SoundManager>.instance.Play(67009); //성공적으로 끝난경우
                AppUI.SetColor(txtMission, new Color32(141, 28, 28, 255));
                break;

            case E_BATTLERESULT_TYPE.FAILED:
				{
					RawImage img = _goBG.GetComponent<RawImage>();

                    Transform transTemp = _goLeft.transform.FindChild("Maskslider/handle1/slider");
                    Image imgBox = transTemp.GetComponent<Image>();     // NOT result
                    // A failed result greys the stamp and background, swaps the slot image for the
                    // failed variant and recolours the rank and damage widgets.
                    AppUI.SetMaterial(_imgRankClearStamp, "Shader/UI/GrayScale");
                    AppUI.SetMaterial(img, "Shader/UI/GrayScale");
                    AppUI.SetImage(imgBox, "img/battle/result/bg_cell_failed");
                    AppUI.SetColor(_imgClearRank, new Color32(141, 28, 28, 255));
                    AppUI.SetTextColor(_txtDamage, new Color32(141, 28, 28, 255));
					AppUI.SetColor(_imgDamage, new Color32(141, 28, 28, 255));
					AppUI.SetColor(txtMission, new Color32(105, 222, 255, 255));
					AppUI.SetColor(_txtDamageCount, new Color32(105, 222, 255, 255));
				}
                break;

        }

        // Names come from the episode text table, using the mission's episode id as the key.
        AppUI.SetText(txtName, TextManager.Get(_stCurrentMission.iEpisodeId, TextManager.E_TYPE.EPISODE));
        AppUI.SetText(txtMission, TextManager.Get(4004));
	}

    private void SetRightIllust()
    {
        STUnitData stUnitData = SharedData.FindUnit(SSortie._stStart.listTeam[0].lUnitCommanderSn);

		stUnitData = null;

		// The commander illustration is loaded only when a unit was resolved and the tutorial
		// sequence is past step 3.
		if (null != stUnitData && 3 < SharedData.iTutorialSequence)
        {
            Transform transTemp = transform.FindChild("Right/Character");
            
			Image imgCharacter = transTemp.GetComponent<Image>();

			// The asset name is built from the unit's image id in the form u{id}s.png.
			AppUI.SetImageByAB(imgCharacter.gameObject, string.Format("u{0}s.png", stUnitData.GetImgId()), true);

			if (_eResultType == E_BATTLERESULT_TYPE.FAILED)
			{
				// 지우지 마세요
				AppUI.SetMaterial(imgCharacter, "Shader/UI/GrayScale");
			}
		}
	}

    // 왼쪽에 팀원 캐릭터 들 을 셋팅
    private void LoadAndSettingCoverPrefab()
    {
		// Calc_Rank runs before any cell is made, so the rank and time texts are filled while the
		// left panel is built.
		GameObject goCellOr_Cover =
			(GameObject)UnityEngine.Resources.Load("Prefab/Scene/SBattle/CELL_OR_COVER");

		Calc_Rank();

		// Iterates the teams of the sortie start data held by SSortie, not the party passed to
		// this scene.
		int iCnt = SSortie._stStart.listTeam.Count;

		int iIndex = 0;
		for (int i = 0; i < iCnt; i++)
        {
            // Only teams of type 0 or 3 that are not fixed-open get a cell.
            if (SSortie._stStart.listTeam[i].iTeamType == 0 || SSortie._stStart.listTeam[i].iTeamType == 3)
            {
                if (false == SSortie._stStart.listTeam[i].IsFixedOpenTeam)
                {
                    // Each cell goes under _goLeft; Init and SetData then run on its component in
                    // that order with the same team data.
                    GameObject goCell = Cell_OR_Cover.InstantiatePrefab(
                                                goCellOr_Cover,
                                                _goLeft,
                                                SSortie._stStart.listTeam[i],
                                                _listUnitValues,
                                                _stCurrentParty,
                                                _eResultType,
                                                _bBattleClear,
                                                SSortie._stStart.listTeam[i].iTeamSlotId);

                    Cell_OR_Cover cellOr_CoverScript = goCell.GetComponent<Cell_OR_Cover>();

                    cellOr_CoverScript.Init(SSortie._stStart.listTeam[i], _stCurrentParty, SSortie._stStart.listTeam[i].iTeamSlotId);

                    cellOr_CoverScript.SetData(SSortie._stStart.listTeam[i], _listUnitValues, _bBattleClear);

                    ++iIndex;
                }
            }
        }

    }
    
    /// <summary>
    /// Normal missions get a rank stamp, the clear time and the remaining HP; raid missions get the
    /// damage dealt.
    /// </summary>
    private void Calc_Rank()
    {
        if (false == _stCurrentMission.IsRaidMission)
        {
            // The stamp always comes from the hell set, indices 10-14; rank values outside A to S
            // leave the stamp sprite unchanged.
            switch((E_CLEARRANK)_iRankScore)
            {
                case E_CLEARRANK.A:
                    AppUI.SetImage(_imgRankClearStamp, _sprRanks[10]);
                    break;
                case E_CLEARRANK.B:
                    AppUI.SetImage(_imgRankClearStamp, _sprRanks[11]);
                    break;
                case E_CLEARRANK.C:
                    AppUI.SetImage(_imgRankClearStamp, _sprRanks[12]);
                    break;
                case E_CLEARRANK.D:
                    AppUI.SetImage(_imgRankClearStamp, _sprRanks[13]);
                    break;
                case E_CLEARRANK.S:
                    AppUI.SetImage(_imgRankClearStamp, _sprRanks[14]);
                    break;
            }
            
            // The cast applies to fClearTime before the division, so 754.6 seconds becomes 754,
            // giving 12 minutes and 34 seconds.
            int iCheckmin = (int)_stResultPlayer.fClearTime / 60;
            int iChecksec = (int)_stResultPlayer.fClearTime % 60;

            int iTempmin10 = iCheckmin / 10;
            int iTempmin = iCheckmin % 10;

            int iTempsec10 = iChecksec / 10;
            int iTempsec = iChecksec % 10;

            AppUI.SetText(_txtClearTime,TextManager.Get(28023));
            AppUI.SetText(_txtRemainHPRate, TextManager.Get(28024));
            // The digits are joined as text, so 12 minutes 34 seconds displays as "12 : 34"; over
            // 99 minutes the tens part grows to more digits.
            AppUI.SetText(_txtClearTime2, iTempmin10.ToString() + iTempmin + " : " + iTempsec10 + iTempsec);
            // Remaining HP is truncated toward zero, so 87.9 displays as "87%".
            AppUI.SetText(_txtRemainHPRate2, ((int)_stResultPlayer.fRemainHp).ToString() + "%");
            
        }
        else
        {
            STRaidMission _stMission = (STRaidMission)_stCurrentMission;

            if (null != _stMission)
            {
                // "#,#" inserts the culture's group separator, so 1234567 becomes "1,234,567"; the
                // format prints zero as an empty string, so values of zero or less use plain
                // "{0}".
                if (_stMission.iAttackHp > 0)
                {
                    AppUI.SetText(_txtDamageCount, string.Format( "{0:#,#}", _stMission.iAttackHp ));
                }
                else
                {
                    AppUI.SetText(_txtDamageCount, string.Format("{0}", _stMission.iAttackHp));
                }
            }
            

        }
    }

	/// <summary>
	/// The handle and the rank and damage widgets slide over 0.4 s after a 0.5 s delay, using
	/// iTween.
	/// </summary>
	private void MoveHandle()
	{
		iTween.MoveTo(_btnHandle1.gameObject, iTween.Hash("x", 391, "easeType", iTween.EaseType.easeInQuart, "time", 0.4f, "delay", 0.5f));
		iTween.MoveTo(_imgClearRank.gameObject, iTween.Hash("x", -1, "easeType", iTween.EaseType.easeInQuart, "time", 0.4f, "delay", 0.5f));
		iTween.MoveTo(_imgDamage.gameObject, iTween.Hash("x", -1, "easeType", iTween.EaseType.easeInQuart, "time", 0.4f, "delay", 0.5f));
		iTween.MoveTo(_txtDamageCount.gameObject, iTween.Hash("x", -1, "easeType", iTween.EaseType.easeInQuart, "time", 0.4f, "delay", 0.5f));
	}

	/// <summary>
	/// The first tap on a failed normal mission goes straight to OnClickNext with no reward panel;
	/// a failed raid runs the raid check; any other result opens the right panel.
	/// </summary>
	private void AddListenerForNextState()
	{
		_btnTransBG.onClick.RemoveAllListeners();

		switch (_eResultType)
		{
			case E_BATTLERESULT_TYPE.FAILED:
				{
					if (false == _stCurrentMission.IsRaidMission)
					{
						_btnTransBG.onClick.AddListener(() => { OnClickNext(); });
					}
					else
					{
                        _btnTransBG.onClick.AddListener(() => { OnClickRaidFailed(); });       
					}
				}
				break;

			default:
				_btnTransBG.onClick.AddListener(() => { OnClickBG(); });
				break;
		}
	}
    
    /// <summary>
    /// Reached only from a failed raid mission, so the cast inside CheckMyRaidMission holds.
    /// </summary>
    private void OnClickRaidFailed()
    {
        CheckMyRaidMission();
    }

	/// <summary>
	/// The left-to-right move happens through ChangeState, which runs RightStart.
	/// </summary>
	private void OnClickBG()
	{
		ChangeState(eResultState.eRight);
		_eCurrentSceneState = eResultState.eRight;
	}

    /// <summary>
    /// The right panel needs waits, so its work runs in coRightShow.
    /// </summary>
    private void RightStart()
    {
		StartCoroutine(coRightShow());
	}

	private IEnumerator coRightShow()
	{
		// 터치 금지
		_btnTransBG.onClick.RemoveAllListeners();

        // The player panel and experience animation start before the rewards are built.
        SetTextAndImages();
		
		GameObject goRewards = (GameObject)UnityEngine.Resources.Load("Prefab/Scene/SBattle/ResultRewards");

		// Stays 0 when no gain items exist, which MoveHandle2 treats as a short list.
		int iItemCnt = 0;

		if (null != _listGainItems)
		{
			int iCount = -1;
			int iListCnt = _listGainItems.Count;

			_agoRewards = new GameObject[iListCnt];

			// Only the first twelve items are checked for rarity 1, but every item is still shown
			// below.
			if (12 < iListCnt)
			{
				iListCnt = 12;
			}
			List<ResultGainItem> listItems = new List<ResultGainItem>();
			// Rarity-1 items found in the first twelve are removed and added again at the end; for
			// example [A, D(rare), B] becomes [A, B, D].
			for (int i = 0; i < iListCnt; ++i)
			{
				if (_listGainItems[i].ObjectRarity == 1)
				{
					listItems.Add(_listGainItems[i]);
				}
			}
			int iItems = listItems.Count;
			for (int i = 0; i < iItems; ++i)
			{
				_listGainItems.Remove(listItems[i]);
			}
			for (int i = 0; i < iItems; ++i)
			{
				_listGainItems.Add(listItems[i]);
			}

			// Removing and re-adding keeps the count the same, so it still matches the length of
			// _agoRewards.
			iListCnt = _listGainItems.Count;
			int iRareCnt = 0;
			for (int i = 0; i < iListCnt; ++i)
			{
				// SBattle fills the list with STDropItems.
				STDropItem stItem = (STDropItem)_listGainItems[i];

				// Items with a count of zero create no prefab and leave their array slot null.
				if (stItem.ObjectCount > 0)
				{
					// iCount starts at -1, so the first shown reward gets 0 and later ones follow
					// in shown order, skipping zero-count items.
					iCount += 1;
					bool IsPrevReward_Rare = false;

					// Tells the prefab whether the item just before this one in the list is rare,
					// whether or not that item was shown.
					if (((i - 1) >= 0) && (_listGainItems[i - 1].ObjectRarity == 1))
					{
						IsPrevReward_Rare = true;
					}
					if(_listGainItems[i].ObjectRarity == 1)
					{
						iRareCnt++;
					}

					// The instance goes under the rewards scroll content of the left panel, along
					// with its shown index, its list index and the number of rare items so far.
					GameObject goReward = ResultRewards.InstantiatePrefab(
						  goRewards
						, _goLeft.transform.FindChild("rewards/Viewport/Content").gameObject
						, stItem
						, iCount
						, i
						, iListCnt
						, IsPrevReward_Rare
						, iRareCnt
					);

					ResultRewards reward = goReward.GetComponent<ResultRewards>();

					// Waits until this reward reports its setup is done before the next one is
					// created, so rewards appear one by one.
					while (false == reward._IsSettingComplete)
					{
						yield return new WaitForEndOfFrame();
					}

					_agoRewards[i] = goReward;
				}
				
				// Set to the array length, not to the number of shown rewards, so zero-count items
				// still count toward the wide layout.
				iItemCnt = _agoRewards.Length;

				// Every item, including those with a count of zero, is added to the local
				// SharedData caches.
				ItemSynchronization(stItem);
			}

		}

		// Passing more than eight items selects the wider panel layout.
		MoveHandle2(iItemCnt);

		// The spinner stays up for a fixed second while the panel slides.
		Loading.ShowSpin(false);

		yield return new WaitForSeconds(1);

		Loading.HideSpin(false);

		// Once the last slot holds a reward, each rare reward waits for its execution flag, then
		// one more second, before its icon and text are set; after waiting for the last reward,
		// every rare reward has its icon set again, with half a second before the first.
		if (null != _agoRewards)
		{
			int iRewardCnt = _agoRewards.Length;

			if (0 < iRewardCnt)
			{
				if (null != _agoRewards[iRewardCnt - 1])
				{
					Transform trLastEffect = _agoRewards[iRewardCnt - 1].transform;

					ResultRewards reward_ = trLastEffect.GetComponent<ResultRewards>();
					
					int iArrayCnt1 = _agoRewards.Length;
					// Looks one slot ahead, so slot 0 itself is never checked in this loop.
					for (int i = 0; i < iArrayCnt1; ++i)
					{
						if ((i + 1) <= (iArrayCnt1 - 1) && null != _agoRewards[i + 1])
						{
							ResultRewards rewardData = _agoRewards[i + 1].transform.GetComponent<ResultRewards>();

							if(rewardData._stGainItem.ObjectRarity == 1)
							{
								while (false == rewardData._IsExecution)
								{
									yield return new WaitForSeconds(TWEEN_DELAY);
								}
								yield return new WaitForSeconds(1);
								rewardData.SetIcon_Text(rewardData._stGainItem);
								_goDiamondProduction.SetActive(false);
							}
						}
					}

					// Waits for the last reward's own execution flag before moving on.
					while (false == reward_._IsExecution)
					{
						yield return new WaitForSeconds(TWEEN_DELAY);
					}
				}
				int iArrayCnt = _agoRewards.Length;
				int iDiaCnt = 0;
				// Null slots from zero-count items are skipped.
				for (int i = 0; i < iArrayCnt; ++i)
				{
					if (null == _agoRewards[i])
					{
						continue;
					}
					ResultRewards rewardData = _agoRewards[i].transform.GetComponent<ResultRewards>();

					if (rewardData._stGainItem.ObjectRarity == 1)
					{
						if (iDiaCnt == 0)
						{
							yield return new WaitForSeconds(0.5f);
						}
						rewardData.SetIcon_Text(rewardData._stGainItem);
						_goDiamondProduction.SetActive(false);
						iDiaCnt++;
					}
				}

			}
		}
		// The spinner covers the half second before the popups are checked.
		Loading.ShowSpin(false);
		// Invoke finds the method by its name string, so renaming WaitProductionEnd would silently
		// stop the flow here.
		Invoke("WaitProductionEnd", 0.5f);
		
        yield return null;
	}

	/// <summary>
	/// Runs after the reward animation, so the popups begin only once the panel is filled.
	/// </summary>
	void WaitProductionEnd()
	{
		CheckPopups();
		Loading.HideSpin(false);
	}

	/// <summary>
	/// Fills the player panel: name, level, material and experience gains with buff bonuses shown
	/// apart, then starts the experience bar animation.
	/// </summary>
	private void SetTextAndImages()
	{
		// 왼쪽--reward -- Button_02/12 // 팝업은 넣지 말고
		Transform transTemp = _goLeft.transform.FindChild("Maskslider/handle1/slider");
		Transform transTemp1 = _goLeft.transform.FindChild("Maskslider2/handle1");

		Text txtMaterial  = transTemp.FindChild("meterial"   ).GetComponent<Text>();	
		Text txtAddMaterial  = transTemp.FindChild("addmeterial"   ).GetComponent<Text>();	
		Text txtGainMaterial  = transTemp.FindChild("txtGainMaterial"   ).GetComponent<Text>();	
		Text txtCharterName  = transTemp.FindChild("charname"   ).GetComponent<Text>();	
		Text txtLevel 		 = transTemp.FindChild("level"		).GetComponent<Text>();		Image imgExp  = transTemp.FindChild("imgexp"     ).GetComponent<Image>();	
		Text txtAddExpMaterial  = transTemp.FindChild("addexp"   ).GetComponent<Text>();	
		Image ImgLevelUp = transTemp.transform.FindChild("levelUp").GetComponent<Image>();	
		
		Text txtInformation  = transTemp1.FindChild("information").GetComponent<Text>();
		Text txtBuff  = transTemp.FindChild("addBuff1").GetComponent<Text>();
		AppUI.SetText(txtInformation, TextManager.Get(28012));
		AppUI.SetText(txtGainMaterial, TextManager.Get(1110).strText + " : ");

        // Until limit bit 0 is set, the player name is hidden behind "? ? ?".
        if (false == SharedData.stPlayer.abitTutorialLimitFunction.Get(0))   // 쿠레하 데뷔전?
        {
            AppUI.SetText(txtCharterName, "? ? ?");
        }
        else
        {
		    AppUI.SetText(txtCharterName, SharedData.stPlayer.strName);
        }

		AppUI.SetText(txtLevel, TextManager.Get(11).strText + _stResultPlayer.iAfterLv);

        // The slot counts are copied into the shared player data before any popup reads them.
        SharedData.stPlayer.iPartsSlot = _stResultPlayer.iPartsSlot;
        SharedData.stPlayer.iUnitSlot = _stResultPlayer.iUnitSlot;

		// The buff share is removed from the gain: before 1000, after 1300 and buff 50 shows 250,
		// with the 50 on the buff line.
		int iGainExp = _stResultPlayer.iAfterExp - _stResultPlayer.iBeforeExp;
		iGainExp = iGainExp - _stResultPlayer.iPlayerBuffExpUp;
		AppUI.SetText(txtMaterial, TextManager.Get(23).strText + " : " + _stResultPlayer.iBeforeMaterial);

		// Same split for material: before 500, after 800 and buff 100 shows 200.
		int iGainMaterial = _stResultPlayer.iAfterMaterial - _stResultPlayer.iMaterialBuffup - _stResultPlayer.iBeforeMaterial;
		Text txtAddMaterial_RealCount = transTemp.FindChild("txtAddMaterial_RealCount").GetComponent<Text>();
		AppUI.SetText(txtAddMaterial_RealCount, iGainMaterial.ToString());
		if (_stResultPlayer.iMaterialBuffup > 0)
		{
			AppUI.SetText(txtAddMaterial, TextManager.Get(31501).strText + _stResultPlayer.iMaterialBuffup.ToString());
		}

        AppUI.SetText(txtAddExpMaterial, TextManager.Get(17005).strText + " : ");
		Text txtAddExp_RealCount = transTemp.FindChild("txtAddExp_RealCount").GetComponent<Text>();
        AppUI.SetText(txtAddExp_RealCount, iGainExp.ToString());
		if (_stResultPlayer.iPlayerBuffExpUp > 0)
		{
			AppUI.SetText(txtBuff, TextManager.Get(31501).strText + _stResultPlayer.iPlayerBuffExpUp.ToString());
		}

		// The experience bar, level-up image and level text animate in their own coroutine,
		// alongside the reward display.
		STExperience stExperience = new STExperience(_stResultPlayer, 351);
		StartCoroutine(ExperienceManager.coWorkIncreaseExp(stExperience, imgExp, ImgLevelUp, txtLevel));        
    }

	/// <summary>
	/// Slides the left panel aside and places the handles; more than eight rewards widens the panel
	/// and moves the handle and information text further.
	/// </summary>
	private void MoveHandle2(int iItemCnt)
	{
        float fMoveXValue = 0;
        float fGoLeftSetX = 0;

        GameObject goInfo = _btnHandle2.transform.FindChild("information").gameObject;

		// With nine or more items the handle goes to 738, the information text to -412, and the
		// parent widens to 1600; otherwise 475 and -301.
		if(( iItemCnt ) > 8)
        {
            fMoveXValue = 738;
            fGoLeftSetX = -412;

            GameObject trParent = _btnHandle2.transform.parent.gameObject;

			iTween.ImageDeltaSize(trParent, iTween.Hash("x", 1600, "time", TWEEN_DELAY));
        }
        else
        {
            fMoveXValue = 475;
            fGoLeftSetX = -301;
            
        }
        AppUI.SetLocalPosition(goInfo.transform, fGoLeftSetX,float.NaN, float.NaN);

        iTween.MoveTo(_btnHandle1.gameObject, iTween.Hash("x", 391, "easeType", iTween.EaseType.easeInQuart, "time", 0.4f, "delay", 0f));
        iTween.MoveTo(_imgClearRank.gameObject, iTween.Hash("x", -1, "easeType", iTween.EaseType.easeInQuart, "time", 0.4f, "delay", 0f));
        iTween.MoveTo(_txtDamage.gameObject, iTween.Hash("x", -1, "easeType", iTween.EaseType.easeInQuart, "time", 0.4f));
        iTween.MoveTo(_imgDamage.gameObject, iTween.Hash("x", -1, "easeType", iTween.EaseType.easeInQuart, "time", 0.4f));

		iTween.MoveTo(_goLeft.gameObject, iTween.Hash("x", -440, "easeType", iTween.EaseType.easeInQuart, "time", 0.4f, "delay", 0f));
        iTween.MoveTo(_goMask1.gameObject, iTween.Hash("x", 505, "easeType", iTween.EaseType.easeInQuart, "time", 0.4f, "delay", 0.4f));
        
        // These rank panel targets match the raid and normal layouts set in SetBGMAndBG.
        if( false == _stCurrentMission.IsRaidMission )
        {
            iTween.MoveTo(_goRank.gameObject, iTween.Hash("x", 756, "easeType", iTween.EaseType.easeInQuart, "time", 0.4f, "delay", 0.4f));
        }
        else
        {
            iTween.MoveTo(_goRank.gameObject, iTween.Hash("x", 531, "easeType", iTween.EaseType.easeInQuart, "time", 0.4f, "delay", 0.4f));
        }
        iTween.MoveTo(_btnHandle2.gameObject, iTween.Hash("x", fMoveXValue, "easeType", iTween.EaseType.easeInQuart, "time", 0.4f, "delay", 0.4f));
        
    }

    /// <summary>
    /// Checks all three popup conditions first, then enters the first that applies in the order
    /// level-up, reward, friend; ReturnStart carries the rest of the chain.
    /// </summary>
    private void CheckPopups()
    {
		// bSetPlayerExp also sends a fuel refresh request when the level changed, and bSetReward
		// stores the four reward flags, so both calls must run here even if an earlier popup wins.
		if (true == bSetPlayerExp())
		{
			_IsActivatePlayerPopUp = true;
		}
		if (true == bSetReward())
		{
			_IsActiveRewardPopUp = true;
		}

		if (true == bSetFriend() )
		{
			_IsActiveFriendPopUp = true;
		}

		// ChangeState runs the popup's start handler at once.
		if (true == _IsActivatePlayerPopUp)
		{
			ChangeState(eResultState.ePopUpPlayer);
			_eCurrentSceneState = eResultState.ePopUpPlayer;
		}
		else if (true == _IsActiveRewardPopUp)
		{
			ChangeState(eResultState.ePopUpDropObject);
			_eCurrentSceneState = eResultState.ePopUpDropObject;
		}
		else if (true == _IsActiveFriendPopUp)
		{
			ChangeState(eResultState.ePopUpFriend);
			_eCurrentSceneState = eResultState.ePopUpFriend;
		}
		else
		{
			// OnClickNext 가 계속 여러번 호출되서 방지시스템 넣음
			_btnTransBG.onClick.RemoveAllListeners();

			// With no popup to show, the tap is bound as in NextSceneStart, except that the raid
			// branch does not check whether the cooperation list is open.
			if (null == _stRaidMissionData)
			{
				if (true == _stCurrentMission.IsRaidMission) 
				{
                    STRaidMission _stMission = (STRaidMission)_stCurrentMission;
                    // 내가 공격한 레이드 미션에다가, 레이드가 완료되지 않았다면..
                    if (true == _stMission.IsMyRaidMission && _stMission.iRemainHp > 0)
                    {
                        PopupBoard popupBoard = PopupBoard.InstantiatePopup(
                        gameObject, TextManager.Get(43030).strText, null, false, E_POPUP.YES_NO);

                        popupBoard.gameObject.name = "raidpopup";
                    }
                    else
                    {
                        _btnTransBG.onClick.AddListener(() => { OnClickNext(); });
                    }
				}
				else
				{
					_btnTransBG.onClick.AddListener(() => { OnClickNext(); });
				}
			}
			else
			{	
                _btnTransBG.onClick.AddListener(() => { OnClickStartRaidMissionPD(); });
			}
		}
	}

    /// <summary>
    /// A level change also requests updated fuel data; the reply arrives in ResGetFuel.
    /// </summary>
    private bool bSetPlayerExp()
    {
        if (_stResultPlayer.iBeforeLv != _stResultPlayer.iAfterLv)
        {
            // 유저 정보가 변경되었을 때 꾸레바/푸르타 정보 갱신...
            ProtoHandler._this.ReqGetFuel();

            return true;
        }
        return false;
    }

    private void StartPlayerPopUp()
    {
		SetResultPlayerPopUp(_stResultPlayer);
	}
    
    /// <summary>
    /// All four flags are always computed, so later clearing in ReturnStart starts from a full set.
    /// </summary>
    private bool bSetReward()
    {
		_IsFirstClear = IsFirstClearReward();
		_IsFirstSRankClear = IsFirstSRankClear();
		_IsFirstEntireClear = IsEntireClear();
		_IsFirstEntireClear_S = IsEntireClear_S();
		if (_IsFirstClear == true ||
			_IsFirstSRankClear == true ||
			_IsFirstEntireClear == true ||
			_IsFirstEntireClear_S == true)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// True when clear state exists and the current difficulty is not yet marked cleared; a null
	/// list counts as not first. The popup itself opens only on a clear, in StartRewardPopUp.
	/// </summary>
	private bool IsFirstClearReward()
	{
		// 리스트 클리어 값이 null값이 아닌지 체크
		if (null != _stCurrentMission.listClearState)
		{
			if (true == _stCurrentMission.listClearState[SharedData.iDifficultyCurrentmission])
			{
				return false;
			}
		}
		else
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// True only for rank score 5 when this difficulty has an S-rank reward with a non-zero count
	/// and its stored rank is not already 5.
	/// </summary>
	private bool IsFirstSRankClear()
	{
		if (null != _stCurrentMission.listClearState)
		{ 
			if (5 == _iRankScore)
			{
				// 받을 수 있는 S 보상이 없는 스테이지
				if(_stCurrentMission.listRewardObjectSRank[SharedData.iDifficultyCurrentmission].iCount == 0)
				{
					return false;
				}
				// 기존 S 를 못받은 스테이지이고
				if(_stCurrentMission.listRanks[SharedData.iDifficultyCurrentmission] == 5)
				{
					return false;
				}
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Requires no earlier full-clear reward, a cleared battle, a non-zero count on the last reward
	/// entry, this difficulty not yet cleared, and every other difficulty cleared.
	/// </summary>
	private bool IsEntireClear()
	{
		if (false == _stCurrentMission.bAlreadyGetReward)
		{
			if (null != _stCurrentMission.listClearState)
			{
				int iSet = _stCurrentMission.listClearState.Count;
				if (true == _bBattleClear)
				{
					// Only the last entry of listRewardObject is checked for the full-clear
					// reward.
					int iTest = _stCurrentMission.listRewardObject.Count;
					// 보상이 없는 스테이지
					if (_stCurrentMission.listRewardObject[iTest - 1].iCount == 0)
					{
						return false;
					}
					// 기존 전체 클리어 보상의 클리어 못한 상태이고	
					if (true == _stCurrentMission.listClearState[SharedData.iDifficultyCurrentmission])
					{
						return false;
					}

					EpisodeData.Param episodeData = Singleton<EpisodeManager>.instance.GetEpisodeData(_stCurrentMission.iEpisodeId);

					// Example: playing index 3 with states [false, true, true, false] and no easy
					// level, index 0 is skipped and 1 and 2 are cleared, so the result is true.
					for (int i = 0; i < iSet; i++)
                    {
						if (i == SharedData.iDifficultyCurrentmission)
						{
							continue;
						}
						
						if (false == _stCurrentMission.listClearState[i])
                        {
							// An episode whose easy level is 0 or less does not need the easy
							// difficulty cleared.
							if ((episodeData.iMissionLevel_Easy <= 0) && (i == 0))
							{
								continue;
							}
						
							return false;
                        }
                    }
					return true;
				}
				return false;
			}
			return false;
		}
		return false;
	}

	/// <summary>
	/// As IsEntireClear but for S ranks: rank score 5, a non-zero last S reward, this difficulty's
	/// stored rank not already 5, every other difficulty cleared, and every other stored rank equal
	/// to 5, with the same exception for missing easy.
	/// </summary>
	private bool IsEntireClear_S()
	{
		if (false == _stCurrentMission.bAlreadyGetSRankReward)
		{
			if (null != _stCurrentMission.listClearState)
			{
				if (true == _bBattleClear)
				{
					if (5 == _iRankScore)
					{
						int iTest = _stCurrentMission.listRewardObjectSRank.Count;
						//보상이 없는 스테이지
						if (_stCurrentMission.listRewardObjectSRank[iTest - 1].iCount == 0)
						{
							return false;
						}
						// 기존 SRank 보상의 받지 못한 SRank 스테이지이고
						if (_stCurrentMission.listRanks[SharedData.iDifficultyCurrentmission] == 5)
						{
							return false;
						}

						EpisodeData.Param episodeData = Singleton<EpisodeManager>.instance.GetEpisodeData(_stCurrentMission.iEpisodeId);

						{
							int iSet = _stCurrentMission.listClearState.Count;
							for (int i = 0; i < iSet; i++)
							{
								if (i == SharedData.iDifficultyCurrentmission)
								{
									continue;
								}
								if ((episodeData.iMissionLevel_Easy <= 0) && (i == 0))
								{
									continue;
								}

								if (false == _stCurrentMission.listClearState[i])
								{
									return false;
								}
							}
						}
						{
							// The second pass uses listRanks for its own length and applies the
							// same skips as the clear-state pass.
							int iSet = _stCurrentMission.listRanks.Count;
							for (int i = 0; i < iSet; i++)
							{
								if (i == SharedData.iDifficultyCurrentmission)
								{
									continue;
								}
								if ((episodeData.iMissionLevel_Easy <= 0) && (i == 0))
								{
									continue;
								}

								if (_stCurrentMission.listRanks[i] != 5)
								{
									return false;
								}
							}
						}
						return true;
					}
					return false;
				}
				return false;
			}
			return false;
		}
		return false;
	}

    /// <summary>
    /// On a failed battle no reward popup is created.
    /// </summary>
    private void StartRewardPopUp()
    {
		if (true == _bBattleClear)
		{
			Debug.LogCyan("처음클리어 보상 팝업");
			PopupReward popupReward = PopupReward.InstantiatePopup(
						gameObject
						, string.Empty
						, _stCurrentMission
						, _IsFirstClear
						, _IsFirstSRankClear
						, _IsFirstEntireClear
						, _IsFirstEntireClear_S
						, null
						, false
						, E_POPUP.YES );

			popupReward.transform.SetAsLastSibling();
		}
	}

    /// <summary>
    /// Only support slots 3 and 4 are checked; any non-null team counts, whatever its type.
    /// </summary>
    private bool bSetFriend()
    {
        // 최대 2개의 서포트에 대해서 처리 한다.
        for(int i = 0; i < 2; ++i)
        {
            // 서포트 캐릭이 있는 경우
            if(null != SharedData.aTeamSorie[i+3])
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Fills the request slots from the support teams of type 2 and then shows the first pending
    /// popup, or moves to the next scene when none is pending.
    /// </summary>
    private void StartFriendPopUp()
    {
        int iFriendCount = 0;
        // With more than 20 friends a toast is shown and no slot is filled, so SetFriendPopUp goes
        // straight to the next scene unless slots still hold earlier entries.
        if(20 < SharedData.listMyFriend.Count)
        {

			AppUI.Toast(TextManager.Get(28014).strText
				, 3
				, E_TOAST_TYPE.DEFAULT
				, true);
		}
        else
        {
            // 스토리 팀 확인
            for(int i = 0; i < 2; ++i)
            {
                // 서포트 캐릭이 있는 경우
                if(null != SharedData.aTeamSorie[i + 3])
                {
                    // 서포트 팀 인지 확인 , 팀 번호는 0번부터 2번까지 3까지는 서포트팀
                    if(2 == SharedData.aTeamSorie[i + 3].iTeamType)
                    {
						_stRequestFriendteam[i] = SharedData.aTeamSorie[i + 3];
						++iFriendCount;
                    }
                    else
                    {
                        _stRequestFriendteam[i] = null;
                    }
                }
                else
                {
                    _stRequestFriendteam[i] = null;
                }
            }
        }

       SetFriendPopUp();
    }

	/// <summary>
	/// Builds the level-up board: a header with "before =&gt; after" level, then a line for max
	/// fuel, parts slots and unit slots, each only when it rose.
	/// </summary>
	private void SetResultPlayerPopUp(STResultPlayer stResultPlayer)
	{
		string strResult = TextManager.Get(28015).strText + "\n\n" + _stResultPlayer.iBeforeLv + " => " + _stResultPlayer.iAfterLv;
		string strTemp = strResult;

		string strSpaceA = "        ";
		string strSpaceB = "   ";

		
		int iAfter = 0;
		int iBefore = 0;
		// Text ids 28016 to 28018 give the three labels in order; the first two get extra padding
		// spaces.
		for(int i = 0; i < 3; ++i)
		{
			string strTemp1 = TextManager.Get(28016 + i).strText;
            switch(i)
            {
                case 0:
                     iAfter = stResultPlayer.iAfterMaxFuel;
                     iBefore = stResultPlayer.iBeforeMaxFuel;
                     strTemp1+=strSpaceA;
                    break;

                case 1:
                    iAfter = stResultPlayer.iPartsSlot;
                    iBefore = stResultPlayer.iBeforePartsSlot;
                     strTemp1+=strSpaceB;
                    break;

                case 2:
                    iAfter = stResultPlayer.iUnitSlot;
                    iBefore = stResultPlayer.iBeforeUnitSlot;
                    break;
            }
            
			string strCompare = Compare_MakeString(strTemp1, iBefore, iAfter);

			// Compare_MakeString returns an empty string for unchanged or lower values, so those
			// lines are left out.
			if (0 < strCompare.Length)
			{
				strTemp = strTemp + "\n\n" + strCompare;
			}
		}
		PopupBoard popupBoard = PopupBoard.InstantiatePopup(
						gameObject
						, strTemp
						, null
						, false
						, E_POPUP.YES);

		popupBoard.transform.SetAsLastSibling();
	}
	/// <summary>
	/// Shows at most one friend popup per call, nulling its slot and returning; ReturnStart shows
	/// the rest when that popup closes.
	/// </summary>
	private void SetFriendPopUp()
	{
		for (int i = 0; i < 2; ++i)
		{
			// null 이 아니 면 하나씩 팝업을 띄운다
			if (null != _stRequestFriendteam[i])
			{
				PopupFriendRequest popupFriendRequest = PopupFriendRequest.InstantiatePopup(
							gameObject
							, string.Empty
							, null
							, false
							, E_POPUP.YES_NO
							, _stRequestFriendteam[i]);

				popupFriendRequest.transform.SetAsLastSibling();
				_stRequestFriendteam[i] = null;
				return;

			}
		}

		ChangeState(eResultState.eNextScene);
		_eCurrentSceneState = eResultState.eNextScene;
	}
	/// <summary>
	/// Opens the raid mission sub-scene; its return, "SRaidMission", clears the raid data in
	/// ReturnStart.
	/// </summary>
	private void OnClickStartRaidMissionPD()
    {
    
        Loading.ShowSpin(false);

        Debug.LogYellow("Start RaidMission Production");

        App.sceneManager.AddSubScene( gameObject, "SRaidMission/SRaidMission", true, false);
    }

    /// <summary>
    /// On a cleared non-emergency mission, CoAction runs first; it has no yield before its final
    /// line, so its unlocks finish before the scene change below.
    /// </summary>
    private void OnClickNext()
    {
        if (SMission._eMission != E_MISSION.EMERGENCY)
        {
            if (true == _bBattleClear)
            {
                StartCoroutine(CoAction());
            }
        }
		
		// Sequences up to and including the personality step clear the team and party lists and go
		// to the personality scene.
		if (SharedData.iTutorialSequence <= (int)Defines.E_TUTORIAL_SEQ.S4_PERSONALITY)
        {
            SharedData.listMyTeam.Clear();
            SharedData.listMyParty.Clear();

			SingletonMono<SoundManager>.instance.StopAll();
			Loading.ShowTip(false);

			App.sceneManager.ChangeScene("SPersonality");
        }
        else
        {
            List<TutorialLimitFunctionByteData.Param> listTutorial = TutorialLimitFunctionManager.byteData.param1;
            // Hack! : 주인공 획득 끝나고 기본조직으로 이동, 쿠레하 획득 끝나고 획득 연출씬으로 이동하는데, 이때 갱신 안되는 테이블 귀찮으니까 그냥 손으로 하드코딩
            for (int i = 0, iLength = listTutorial.Count; i < iLength; ++i)
            {
                TutorialLimitFunctionByteData.Param stTutorial = listTutorial[i];

                // Only entry 102 is acted on; every other entry continues the loop.
                switch (stTutorial.iId)
                {
                    case 102:
                        if (SharedData.stPlayer.abitTutorialLimitFunction.Get(stTutorial.iBitPos))
                        {
                            // 이미 둘다 열렸음...relative.
                            break;
                        }
                        else
                        {
                            if (SharedData.iEpisodeId == stTutorial.iEpisodeId)
                            {
                                Debug.LogYellow("[주인공&쿠레하]가 [병아리 쿠레하로 변경]! 되었으니 새로운 정보를 가져온다.");
                                STUnitData stUnitData = null;

                                List<STUnitData> listUnit = SharedData.tableMyUnit.GetList();
                                
                                for (int j = 0; j < listUnit.Count; j++)
                                {
                                    stUnitData = listUnit[j];

                                    // Stops at the first unit whose id is 200 or below; if none
                                    // qualifies, stUnitData ends as the last unit in the list and
                                    // stays null only for an empty list.
                                    if (200 >= stUnitData.iId) // 캐릭 쿠레하
                                    {
                                        break;
                                    }
                                }

                                if (stUnitData != null)
                                {
                                    ProtoHandler._this.ReqGetUnit(stUnitData.lUnitSn);

                                    // Returns so the scene changes from ResGetUnit after the
                                    // server replies.
                                    return;
                                }
                                else
                                {
                                    NextScene();
                                }
                            }
                            break;
                        }
                    default:
                        continue;
                }

                

                
            }

            NextScene();
        }
    }

    public void ResGetTeam(GetTeamRes res)
    {
    }

    /// <summary>
    /// Replaces the cached unit with the server copy, files it in the kept or main table by bKeep,
    /// marks it owned, and continues to NextScene.
    /// </summary>
    public void ResGetUnit(GetUnitRes res)
    {
        //유니트 정보를 갱신해주자
        STUnitData stOldUnit = SharedData.tableMyUnit.Find(res.Unit.UnitSn);
        // The old entry is removed first, so adding the refreshed unit under the same serial does
        // not collide.
        SharedData.tableMyUnit.Remove(res.Unit.UnitSn, stOldUnit);

        STUnitData stNewUnit = new STUnitData(res.Unit);
        if (false == stNewUnit.bKeep)
        {
            SharedData.tableMyUnit.Add(stNewUnit.lUnitSn, stNewUnit);
        }
        else
        {
            SharedData.tableMyUnitKeep.Add(stNewUnit.lUnitSn, stNewUnit);
        }

        // iLibId is used as the index into the owned-unit flags.
        SharedData.baHaveUnit[stNewUnit.iLibId] = true;

        NextScene();
    }

    /// <summary>
    /// Story episodes and other episodes differ only in how the drama flag is found; both go to
    /// SDrama with END_DRAMA when a drama with strName2 exists, the battle was cleared and the flag
    /// is set, and to SBase otherwise.
    /// </summary>
    private void NextScene()
    {
		bool bHaveSeenDrama = false;
		DramaByteData.Param drama = DramaManager.Get(SharedData.iEpisodeId);

		// 초기화
		E_EPISODE_TYPE eType = SharedData.eEpisodeType;

		if (eType == E_EPISODE_TYPE.STORY)
		{
			// For story episodes the flag is set when the episode id is above iSawDrama.
			if (SharedData.iEpisodeId > SharedData.iSawDrama)
			{
				bHaveSeenDrama = true;
			}

			if (drama != null && !string.IsNullOrEmpty(drama.strName2) && _bBattleClear == true && bHaveSeenDrama == true)
			{
				SingletonMono<SoundManager>.instance.StopAll();
				Loading.ShowTip(false);
				App.sceneManager.ChangeScene("SDrama", true, new object[] { SharedData.iEpisodeId, E_EPISODE_TYPE.END_DRAMA });
			}
			else
			{
				Loading.ShowTip(false);
				App.sceneManager.ChangeScene("SBase");
			}
		}
		else
		{
			// Other episode types get the flag from SharedData.HaveSeenDramaFromNoStrory.
			bHaveSeenDrama = SharedData.HaveSeenDramaFromNoStrory(gameObject, true);

			if (drama != null)
			{
				if (!string.IsNullOrEmpty(drama.strName2) && _bBattleClear == true && bHaveSeenDrama == true)
				{
					SingletonMono<SoundManager>.instance.StopAll();
					Loading.ShowTip(false);
					App.sceneManager.ChangeScene("SDrama", true, new object[] { SharedData.iEpisodeId, E_EPISODE_TYPE.END_DRAMA });
				}
				else
				{
					Loading.ShowTip(false);
					App.sceneManager.ChangeScene("SBase");
				}
			}
			else
			{
				Loading.ShowTip(false);
				App.sceneManager.ChangeScene("SBase");
			}
		}
	}

	/// <summary>
	/// For example label X with 100 and 110 gives "X       100 =&gt; 110"; equal or lower values
	/// give an empty string.
	/// </summary>
	private string Compare_MakeString(string strCategory, int iBefore, int iAfter)
    {
        // 빈 문자열 
        string strCopmare = string.Empty;
        // 계산 결과
        int iResultCompare = iAfter - iBefore;
        // 결과가 0 보다 큰 경우에만 비교 문자열을 만들어준다.
        if(0 < iResultCompare)
        {
			strCopmare = strCategory + "       " + iBefore + " => " + iAfter;
        }

        strCopmare = strCopmare.PadLeft(strCopmare.Length);

        return strCopmare;

    } // end Compare_MakeString

    public class SortReward : IComparer<ResultGainItem>
    {
        private int iWeight = 0;
        public int Compare(ResultGainItem a, ResultGainItem b)
        {
            if (a.ObjectRarity == 1)
            {
                iWeight += a.ObjectRarity.CompareTo(b.ObjectRarity)*1000;
                
            }
            return iWeight;
            
        }
    }
    
    /// <summary>
    /// Mirrors one reward into the local SharedData caches: counters are increased for currencies,
    /// items are merged by serial, units and parts are added only with a non-zero serial, and
    /// unverified goods are merged by id; other kinds are ignored.
    /// </summary>
    private void ItemSynchronization(ResultGainItem stItem)
    {
        switch((E_OBJECT_KIND)stItem.ObjectKind)
        {
            case E_OBJECT_KIND.TAMAHAGANE:
                SharedData.stProperty.iTamahaganeFree += stItem.ObjectCount;
                break;
           

            case E_OBJECT_KIND.FAME:
                SharedData.stProperty.iFame += stItem.ObjectCount;
                break;
            

            case E_OBJECT_KIND.MATERIAL:
                SharedData.stProperty.iMaterial += stItem.ObjectCount;
                break;
            

            case E_OBJECT_KIND.FP:
                SharedData.stProperty.iFp += stItem.ObjectCount;
                break;

            case E_OBJECT_KIND.EVENT_POINT:
                SharedData.stProperty.iEventPoint+= stItem.ObjectCount;
                break;

            case E_OBJECT_KIND.GATYA_TICKET:
                SharedData.stProperty.iGachaTicket += stItem.ObjectCount;
                break;

            case E_OBJECT_KIND.SSR_GATYA_TICKET:
                SharedData.stProperty.iSSRGachaTicket += stItem.ObjectCount;
                break;

            case E_OBJECT_KIND.ITEM:  // 아이템 데이터 테이블 동기화
                {
                    // An existing stack grows by the reward count, so 3 plus a reward of 2 gives
                    // 5; otherwise a new entry is created keyed by the object serial.
                    STInventory stTarget = SharedData.stInventoryList.tableInven.Find(stItem.ObjectSn);
                    if(null == stTarget)
                    {
                        stTarget = new STInventory();
                        stTarget.lInventorySn = stItem.ObjectSn;
                        stTarget.iItemId = stItem.ObjectId;
                        stTarget.iObjectKind = stItem.ObjectKind;
                        stTarget.iItemCount = stItem.ObjectCount;

                        SharedData.stInventoryList.tableInven.Add(stTarget.lInventorySn, stTarget);
                    }
                    else
                    {
                        stTarget.iItemCount += stItem.ObjectCount;
                    }
                }
                break;

            case E_OBJECT_KIND.UNIT:
                // New units start at level 1 with no raise and partner flag -1, and are filed in
                // the kept or main table by bKeep.
                if (0 != stItem.ObjectSn)
                {
                    UnitByteData.Param pUnit = TeamDatabase.GetUnit(stItem.ObjectId);

                    STUnitData pUnitData = new STUnitData(pUnit);

                    pUnitData.lUnitSn = stItem.ObjectSn;
                    pUnitData.iLevel = 1;
                    pUnitData.iLevelRaise = 0;
                    pUnitData.iPartnerFlag = -1;

                    if (false == pUnitData.bKeep)
                    {
                        SharedData.tableMyUnit.Add(pUnitData.lUnitSn, pUnitData);
                    }
                    else
                    {
                        SharedData.tableMyUnitKeep.Add(pUnitData.lUnitSn, pUnitData);
                    }

                    SharedData.SetHaveUnit(pUnitData.iLibId);
                }

                break;

            case E_OBJECT_KIND.PARTS:
                // Parts are added by serial and id only, into the kept or main table, and marked
                // as owned.
                if(0 != stItem.ObjectSn)
                {
                    STPartsData pParts = new STPartsData();

                    pParts.lPartsSn = stItem.ObjectSn;
                    pParts.iPartsId = stItem.ObjectId;

                    if (false == pParts.bKeep)
                    {
                        SharedData.tableMyParts.Add(pParts.lPartsSn, pParts);
                    }
                    else
                    {
                        SharedData.tableMyPartsKeep.Add(pParts.lPartsSn, pParts);
                    }

                    SharedData.SetHaveParts(pParts.iPartsId);
                }

                break;

            case E_OBJECT_KIND.EVENT_BUFF:
                break;

            case E_OBJECT_KIND.UNVERIFIED_GOODS:
                // Unverified goods are keyed by object id, not serial; a new entry starts from its
                // default count plus the reward.
                STUnverifiedGoodsData stTarget1 = SharedData.tableUnverifiedGoods.Find(stItem.ObjectId);
                
                if(null == stTarget1)
                {
                    stTarget1 = new STUnverifiedGoodsData();
                    stTarget1.iGoodsId = stItem.ObjectId;
                    stTarget1.iGoodsCount += stItem.ObjectCount;

                    SharedData.tableUnverifiedGoods.Add(stTarget1.iGoodsId, stTarget1);
                }
                else
                {
                    stTarget1.iGoodsCount += stItem.ObjectCount;
                }
                break;

        } 
    }

	/// <summary>
	/// Waits at least one frame and then while a notice is already up; shows the front queued text
	/// on SBase once that scene exists, and removes it. Each run shows at most one notice.
	/// </summary>
	private IEnumerator coShowPopup()
	{
		do
		{
			yield return null;
		} while (true == _bPopupOnce);
		
		// An empty queue ends the coroutine without showing anything.
		if(0 < _listTextForTeamLock.Count)
		{
			while (null == SBase._this)
			{
				yield return new WaitForSeconds(TWEEN_DELAY);
			}

			_bPopupOnce = true;

			PopupBoard.InstantiatePopup(
				SBase._this.gameObject
				, TextManager.Get(_listTextForTeamLock[0]).strText
				, "PopupLF"
				, false
				, E_POPUP.YES );

			_listTextForTeamLock.RemoveAt(0);
		}

		yield return null;
	}


	// 현재 에피소드에서 해금되어야 하는 기능을 체크해서 해금 시키는 기능도 수행한다.
	private IEnumerator CoAction()
	{
		// Goes through every limit-table entry whose episode is not beyond the furthest cleared
		// one, and sets the team-open state for it even when the unlock bit is already set.
		List<TutorialLimitFunctionByteData.Param> list = TutorialLimitFunctionManager.byteData.param2;
		int iSize = list.Count;

		for (int i = 0; i < iSize; i++)
		{
			TutorialLimitFunctionByteData.Param stLimit = list[i];

			// Entries for later episodes are skipped; their unlocks come after a later clear.
			if (stLimit.iEpisodeId > SharedData.iCurrentClearEpisodeId)
			{
				continue;
			}

			// On first unlock each case sets the bit, queues its notice text and starts a popup
			// coroutine; every case except 200 also reports the bit to the server.
			switch (stLimit.iId)
			{
				case 200:
					TutorialLimitFunction._eTeamOpen = E_TEAM_OPEN.T_1_4;
					if (SharedData.stPlayer.abitTutorialLimitFunction.Get(stLimit.iBitPos) == true)
					{
						continue;
					}

					// Setting the bit before queuing means a later call skips this entry through
					// the check above.
					SharedData.stPlayer.abitTutorialLimitFunction.Set(stLimit.iBitPos, true);
					_listTextForTeamLock.Add(stLimit.iTextId);
					StartCoroutine(coShowPopup());

					continue;
				case 201:
					TutorialLimitFunction._eTeamOpen = E_TEAM_OPEN.T_1_4_5;
					if (SharedData.stPlayer.abitTutorialLimitFunction.Get(stLimit.iBitPos) == true)
					{
						continue;
					}

					SharedData.stPlayer.abitTutorialLimitFunction.Set(stLimit.iBitPos, true);
					ProtoHandler._this.ReqUpdateTutorial(E_TutorialType.TUTORIAL_TYPE_LIMIT_FUNCTION, stLimit.iBitPos, true);
					_listTextForTeamLock.Add(stLimit.iTextId);
					StartCoroutine(coShowPopup());

					continue;
				case 202:
					TutorialLimitFunction._eTeamOpen = E_TEAM_OPEN.T_1_4_5_2;
					TutorialLimitFunction._eFixedTeamOpen2 = E_FIXED_TEAM_OPEN.NONE;
					if (SharedData.stPlayer.abitTutorialLimitFunction.Get(stLimit.iBitPos) == true)
					{
						continue;
					}

					SharedData.stPlayer.abitTutorialLimitFunction.Set(stLimit.iBitPos, true);
					ProtoHandler._this.ReqUpdateTutorial(E_TutorialType.TUTORIAL_TYPE_LIMIT_FUNCTION, stLimit.iBitPos, true);
					
					if (SharedData.iEpisodeId == stLimit.iEpisodeId)
					{
						// Team index is 1 for entry 202 and 2 for entry 203; that team slot in
						// parties 0-2 has its stats reset, is no longer fixed-open, and is
						// requested again from the server.
						int iTeam = 1 + stLimit.iId - 202;

						long lTeamSn1 = SharedData.listMyParty[0].alTeamSn[iTeam];
						long lTeamSn2 = SharedData.listMyParty[1].alTeamSn[iTeam];
						long lTeamSn3 = SharedData.listMyParty[2].alTeamSn[iTeam];

						List<long> listSN = new List<long>();
						listSN.Add(lTeamSn1); listSN.Add(lTeamSn2); listSN.Add(lTeamSn3);

						SharedData.listMyParty[0].aiTeamStats[iTeam] = 0;
						SharedData.listMyParty[1].aiTeamStats[iTeam] = 0;
						SharedData.listMyParty[2].aiTeamStats[iTeam] = 0;

						STTeamData stTeam1 = SharedData.FindTeam(lTeamSn1);
						STTeamData stTeam2 = SharedData.FindTeam(lTeamSn2);

						stTeam1.IsFixedOpenTeam = false;
						stTeam2.IsFixedOpenTeam = false;

						ProtoHandler._this.ReqGetTeam(listSN);
					}
					// Text ids are queued in table order; coShowPopup shows them one at a time.
					_listTextForTeamLock.Add(stLimit.iTextId);
					StartCoroutine(coShowPopup());
					continue;
				case 203:
					TutorialLimitFunction._eTeamOpen = E_TEAM_OPEN.T_1_4_5_2_3;
					TutorialLimitFunction._eFixedTeamOpen3 = E_FIXED_TEAM_OPEN.NONE;
					if (SharedData.stPlayer.abitTutorialLimitFunction.Get(stLimit.iBitPos) == true)
					{
						continue;
					}

					SharedData.stPlayer.abitTutorialLimitFunction.Set(stLimit.iBitPos, true);
					ProtoHandler._this.ReqUpdateTutorial(E_TutorialType.TUTORIAL_TYPE_LIMIT_FUNCTION, stLimit.iBitPos, true);

					if (SharedData.iEpisodeId == stLimit.iEpisodeId)
						{
							int iTeam = 1 + stLimit.iId - 202;

							long lTeamSn1 = SharedData.listMyParty[0].alTeamSn[iTeam];
							long lTeamSn2 = SharedData.listMyParty[1].alTeamSn[iTeam];
							long lTeamSn3 = SharedData.listMyParty[2].alTeamSn[iTeam];

							List<long> listSN = new List<long>();
							listSN.Add(lTeamSn1); listSN.Add(lTeamSn2); listSN.Add(lTeamSn3);

							SharedData.listMyParty[0].aiTeamStats[iTeam] = 0;
							SharedData.listMyParty[1].aiTeamStats[iTeam] = 0;
							SharedData.listMyParty[2].aiTeamStats[iTeam] = 0;

							STTeamData stTeam1 = SharedData.FindTeam((lTeamSn1));
							STTeamData stTeam2 = SharedData.FindTeam((lTeamSn2));
							STTeamData stTeam3 = SharedData.FindTeam((lTeamSn3));

							stTeam1.IsFixedOpenTeam = false;
							stTeam2.IsFixedOpenTeam = false;
							stTeam3.IsFixedOpenTeam = false;

							ProtoHandler._this.ReqGetTeam(listSN);
						}
					
					_listTextForTeamLock.Add(stLimit.iTextId);
					StartCoroutine(coShowPopup());
					continue;
				case 205:
					TutorialLimitFunction._eFixedTeamOpen2 = E_FIXED_TEAM_OPEN.T_FIXED_2;
					if (SharedData.stPlayer.abitTutorialLimitFunction.Get(stLimit.iBitPos) == true)
					{
						continue;
					}

					SharedData.stPlayer.abitTutorialLimitFunction.Set(stLimit.iBitPos, true);
					ProtoHandler._this.ReqUpdateTutorial(E_TutorialType.TUTORIAL_TYPE_LIMIT_FUNCTION, stLimit.iBitPos, true);
					_listTextForTeamLock.Add(stLimit.iTextId);
					StartCoroutine(coShowPopup());

					continue;
				case 206:
					TutorialLimitFunction._eFixedTeamOpen3 = E_FIXED_TEAM_OPEN.T_FIXED_2_3;
					if (SharedData.stPlayer.abitTutorialLimitFunction.Get(stLimit.iBitPos) == true)
					{
						continue;
					}

					SharedData.stPlayer.abitTutorialLimitFunction.Set(stLimit.iBitPos, true);
					ProtoHandler._this.ReqUpdateTutorial(E_TutorialType.TUTORIAL_TYPE_LIMIT_FUNCTION, stLimit.iBitPos, true);
					_listTextForTeamLock.Add(stLimit.iTextId);
					StartCoroutine(coShowPopup());

					continue;
			}
		}
		yield return null;
	}
    /// <summary>
    /// Only result -1302 is reported, as a toast with the text from the protocol error table; other
    /// results show nothing here.
    /// </summary>
    public void ResFriendRequest(FriendRequestRes res, short result)
    {
        if(-1302 == result)
        {
                       AppUI.Toast(TextManager.Get(result, TextManager.E_TYPE.ERROR_PROTOCOL).strText, 3, E_TOAST_TYPE.DEFAULT, true);
        }
    }

	public void ResGetFuel(GetFuelRes res)
	{
		
	}
}
