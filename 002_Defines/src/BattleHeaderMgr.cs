/*
 * Drives the battle screen's header bar. Every frame it refreshes a clock and, outside command
 * mode, the selected tank's speed. It also keeps per-grade drop counters and a target count, a
 * mission popup that pauses route input while open, a give-up confirmation, and a one-line tip
 * banner that slides in, stays, then slides out. Init must run before the counters are used so
 * their labels start at zero, and Awake hides the popup and the banner. StartHeaderTip only
 * records a pending tip type, and Update advances the banner's state machine, so a requested tip
 * appears on a later frame.
 */
using System;
using UnityEngine;

public class BattleHeaderMgr : MonoBehaviour
{
    /// <summary>
    /// Phase of the tip banner animation; None means no banner is active.
    /// </summary>
    protected enum eHeaderTipSlideState
    {
        None,
        SlideDown,
        SlideUp,
        Show
    }

    public enum eHeaderTipType
    {
        None,
        CommandMap_In,
        Route_Input,
        ChangeTeam_NoRoute,
        ChangeTeam_ExistRoute,
        Change_Map_RouteInput,
        Change_Map_SacleMove,
        Change_SingleSelect,
        Change_MultiSelect
    }

    public GameObject _goMissionBtn;
    public UnityEngine.UI.Image _imgMissionBtn;

    protected int _itemGradeCount1;
    protected int _itemGradeCount2;
    protected int _itemGradeCount3;
    protected int _itemGradeCount4;
    public UnityEngine.UI.Text _itemGradeText1;
    public UnityEngine.UI.Text _itemGradeText2;
    public UnityEngine.UI.Text _itemGradeText3;
    public UnityEngine.UI.Text _itemGradeText4;

    public UnityEngine.UI.Text _targetText;
    public UnityEngine.UI.Text _targetCountText;
    public UnityEngine.UI.Text _timeText;
    public UnityEngine.UI.Text _selTankSpeedText;

    public GameObject _goMissionPopUp;
    public UnityEngine.UI.Text _missionTitleText;
    public UnityEngine.UI.Text _missionTitleContentsText;
    public UnityEngine.UI.Text _missionText;
    public UnityEngine.UI.Text _missionContentsText;
    public UnityEngine.UI.Text _noText;
    public UnityEngine.UI.Text _yesText;

    protected Sprite _sprMissionBtnNormal;
    protected Sprite _sprMissionBtnOn;

    public RectTransform _rtHeaderTip;
    public UnityEngine.UI.Text _headerTipText;

    /// <summary>
    /// Seconds spent in the current slide phase, counted with unscaled time and reset at every
    /// phase change.
    /// </summary>
    protected float _fHeaderTipAge;

    public RaidStamp _raidStamp;

    /// <summary>
    /// Tip now on screen, or None; Update copies _nextHeaderTipType into it only while this is
    /// None.
    /// </summary>
    protected eHeaderTipType _curHeaderTipType = eHeaderTipType.None;
    /// <summary>
    /// Single pending-tip slot; a newer StartHeaderTip call overwrites one that Update has not yet
    /// taken.
    /// </summary>
    protected eHeaderTipType _nextHeaderTipType;
    protected eHeaderTipSlideState _curHeaderTipSlideState = eHeaderTipSlideState.None;

    /// <summary>
    /// Resets the four grade counters to zero and writes them to their labels, then sets the target
    /// label text and initialises the raid stamp.
    /// </summary>
    public void Init()
    {
        _itemGradeCount1 = 0;
        _itemGradeCount2 = 0;
        _itemGradeCount3 = 0;
        _itemGradeCount4 = 0;

        _itemGradeText1.text = _itemGradeCount1.ToString();
        _itemGradeText2.text = _itemGradeCount2.ToString();
        _itemGradeText3.text = _itemGradeCount3.ToString();
        _itemGradeText4.text = _itemGradeCount4.ToString();

        AppUI.SetText(_targetText, TextManager.Get(5004));
        _raidStamp.Init();
    }

    void Awake()
    {
        _goMissionPopUp.SetActive(false);
        _rtHeaderTip.gameObject.SetActive(false);

        // For episode ids up to 102 the popup's No button is made non-interactable; it is found by
        // child path, so renaming that hierarchy breaks this lookup.
        if (SharedData.iEpisodeId <= 102)
        {
            UnityEngine.UI.Button tCancelBtn = transform.FindChild("MissionPopupMetal/btnNo").GetComponent<UnityEngine.UI.Button>();
            tCancelBtn.interactable = false;
        }
    }

    void Update()
    {
        // Hour is unpadded and minute is two digits, so 9:05 shows as "9:05" and 14:30 as "14:30".
        var curTime = System.DateTime.Now;
        _timeText.text = string.Format("{0}:{1:d2}", curTime.Hour, curTime.Minute);

        // Speed is refreshed only while its label is visible, which SetBattleHeader turns on
        // outside command mode.
        if (_selTankSpeedText.gameObject.activeSelf)
        {
            if (SBattle._this._SelectTank != null)
            {
                // Multiplying by 3.6 converts metres per second to km/h, and the cast truncates,
                // so 10.4 becomes 37.44 and then 37.
                var tkmh = (int)(SBattle._this._SelectTank._tankPhysics._fCurTankSpeed * 3.6f);
                _selTankSpeedText.text = string.Format("{0} km/h", tkmh);
            }
        }

#region Tip
        // A pending tip starts only once the banner is idle; while a tip is showing, the Show
        // branch below sees the pending type and slides the current one out first.
        if (_curHeaderTipType == eHeaderTipType.None && _nextHeaderTipType != eHeaderTipType.None)
        {
            _rtHeaderTip.gameObject.SetActive(true);

            _curHeaderTipType = _nextHeaderTipType;
            _nextHeaderTipType = eHeaderTipType.None;
            
            _rtHeaderTip.gameObject.SetActive(true);
            // The banner starts at y = 42, the hidden position above its resting y = 0.
            _rtHeaderTip.localPosition = new Vector3(-228f, 42f, 0f);

            // Each tip type maps to one text id; an unmatched type leaves the previous text in
            // place.
            if (_curHeaderTipType == eHeaderTipType.CommandMap_In)
                _headerTipText.text = TextManager.Get(5031).strText;
            else if (_curHeaderTipType == eHeaderTipType.Route_Input)
                _headerTipText.text = TextManager.Get(5032).strText;
            else if (_curHeaderTipType == eHeaderTipType.ChangeTeam_NoRoute)
                _headerTipText.text = TextManager.Get(5033).strText;
            else if (_curHeaderTipType == eHeaderTipType.ChangeTeam_ExistRoute)
                _headerTipText.text = TextManager.Get(5034).strText;
            else if (_curHeaderTipType == eHeaderTipType.Change_Map_RouteInput)
                _headerTipText.text = TextManager.Get(5049).strText;
            else if (_curHeaderTipType == eHeaderTipType.Change_Map_SacleMove)
                _headerTipText.text = TextManager.Get(5050).strText;
            else if (_curHeaderTipType == eHeaderTipType.Change_SingleSelect)
                _headerTipText.text = TextManager.Get(5053).strText;
            else if (_curHeaderTipType == eHeaderTipType.Change_MultiSelect)
                _headerTipText.text = TextManager.Get(5054).strText;

            _fHeaderTipAge = 0f;
            _curHeaderTipSlideState = eHeaderTipSlideState.SlideDown;
        }
        else if (_curHeaderTipType != eHeaderTipType.None)
        {
            // Unscaled delta keeps the banner moving even while Time.timeScale is 0.
            _fHeaderTipAge += Time.unscaledDeltaTime;

            if (_curHeaderTipSlideState == eHeaderTipSlideState.SlideDown)
            {
                float fRate = 0f;
                // On reaching 0.25 s the banner snaps to y = 0 and the age restarts, so Show can
                // measure its 5 s from zero.
                if (_fHeaderTipAge >= 0.25f)
                {
                    fRate = 1f;
                    _fHeaderTipAge = 0f;
                    _curHeaderTipSlideState = eHeaderTipSlideState.Show;
                }
                else
                {
                    // Linear progress over 0.25 s: at age 0.1 the rate is 0.4 and y = 42 - 16.8 =
                    // 25.2.
                    fRate = _fHeaderTipAge / 0.25f;
                }

                float fPosY = 42f + (fRate * (0f - 42f));
                Vector3 vPos = _rtHeaderTip.localPosition;
                vPos.y = fPosY;
                _rtHeaderTip.localPosition = vPos;
            }
            else if (_curHeaderTipSlideState == eHeaderTipSlideState.SlideUp)
            {
                float fRate = 0f;
                // When the slide-out finishes, type and state return to None so a later frame can
                // pick up a pending tip.
                if (_fHeaderTipAge >= 0.25f)
                {
                    _fHeaderTipAge = 0f;
                    _curHeaderTipSlideState = eHeaderTipSlideState.None;
                    _curHeaderTipType = eHeaderTipType.None;
                    _rtHeaderTip.gameObject.SetActive(false);
                }
                else
                {
                    fRate = _fHeaderTipAge / 0.25f;
                }

                // Mirror of the slide-in: at age 0.1, y = 0.4 * 42 = 16.8.
                float fPosY = 0f + (fRate * 42f);
                Vector3 vPos = _rtHeaderTip.localPosition;
                vPos.y = fPosY;
                _rtHeaderTip.localPosition = vPos;
            }
            else if (_curHeaderTipSlideState == eHeaderTipSlideState.Show)
            {
                // A tip stays up for 5 s unless another is queued, which cuts it short.
                if (_fHeaderTipAge >= 5.0f || _nextHeaderTipType != eHeaderTipType.None)
                {
                    _fHeaderTipAge = 0f;
                    _curHeaderTipSlideState = eHeaderTipSlideState.SlideUp;
                }
            }
        }
#endregion
    }

    /// <summary>
    /// Command mode shows the mission button and hides the speed label; otherwise the reverse. In
    /// the EMERGENCY mission the raid stamp follows the speed label's visibility.
    /// </summary>
    public void SetBattleHeader(bool bIsCommand)
    {
        if (bIsCommand)
        {
            _goMissionBtn.SetActive(true);
            _selTankSpeedText.gameObject.SetActive(false);

            if (SMission._eMission == Defines.E_MISSION.EMERGENCY)
                _raidStamp.SetActive(false);
        }
        else
        {
            _goMissionBtn.SetActive(false);
            _selTankSpeedText.gameObject.SetActive(true);

            if (SMission._eMission == Defines.E_MISSION.EMERGENCY)
                _raidStamp.SetActive(true);
        }
    }

    /// <summary>
    /// Adds one to the counter for grades 1 to 4 and refreshes that label; any other grade changes
    /// nothing.
    /// </summary>
    public void AddDropItemCount(int iGrade, int iCount)
    {
        switch (iGrade)
        {
            case 1:
                _itemGradeCount1++;
                _itemGradeText1.text = _itemGradeCount1.ToString();
                break;
            case 2:
                _itemGradeCount2++;
                _itemGradeText2.text = _itemGradeCount2.ToString();
                break;
            case 3:
                _itemGradeCount3++;
                _itemGradeText3.text = _itemGradeCount3.ToString();
                break;
            case 4:
                _itemGradeCount4++;
                _itemGradeText4.text = _itemGradeCount4.ToString();
                break;
        }
    }

    public void SetTextTargetCount(int iCount)
    {
        _targetCountText.text = iCount.ToString();
    }

    /// <summary>
    /// Toggles the mission popup. Opening it stops route input updates, fills its texts from the
    /// text table and the current mission, and swaps the button sprite; closing it resumes route
    /// input. Each sprite is loaded from Resources on first use and cached in its field.
    /// </summary>
    public void OnClickMissionBtn()
    {
        if (_goMissionPopUp.activeSelf)
        {
            _goMissionPopUp.SetActive(false);
            SBattle._this._uiCommand.RouteInputManager.IsUpdate = true;

            if (_sprMissionBtnNormal == null)
                _sprMissionBtnNormal = (Sprite)Resources.Load("img/battle/btn_mission_on", typeof(Sprite));

            _imgMissionBtn.sprite = _sprMissionBtnNormal;
            ga.util.SingletonMono<SoundManager>.instance.Play(76013);
        }
        else
        {
            _goMissionPopUp.SetActive(true);
            SBattle._this._uiCommand.RouteInputManager.IsUpdate = false;
            _missionTitleText.text = TextManager.Get(5043).strText;
            _missionText.text = TextManager.Get(5044).strText;
            _noText.text = TextManager.Get(5045).strText;
            _yesText.text = TextManager.Get(5046).strText;
            _missionTitleContentsText.text = ga.util.Singleton<SequenceManager>.instance.GetCurrentMissionText();
            _missionContentsText.text = ga.util.Singleton<SequenceManager>.instance.GetCurrentMissionDetailText();

            if (_sprMissionBtnOn == null)
                _sprMissionBtnOn = (Sprite)Resources.Load("img/battle/btn_mission_off", typeof(Sprite));

            _imgMissionBtn.sprite = _sprMissionBtnOn;
            ga.util.SingletonMono<SoundManager>.instance.Play(76012);
        }
    }

    public void OnClickGiveUp()
    {
        // Toggles the mission popup first, which closes it when this is called from inside it and
        // re-enables route input; the assignment at the end disables route input again while the
        // confirmation is up.
        OnClickMissionBtn();

        var body = TextManager.Get(5013).strText;
        PopupMetal popup = PopupMetal.InstantiatePopup(SBattle._this.gameObject, body, null, true, Defines.E_POPUP.YES_NO);
        // Clearing listeners before adding keeps each button bound to exactly one handler.
        popup._btnYes.onClick.RemoveAllListeners();
        popup._btnYes.onClick.AddListener(() =>
        {
            GiveUp();
        });
        popup._btnNo.onClick.RemoveAllListeners();
        popup._btnNo.onClick.AddListener(() =>
        {
            GiveUpCancel();
        });

        SBattle._this._uiCommand.RouteInputManager.IsUpdate = false;
    }

    /// <summary>
    /// Restores the route input that OnClickGiveUp suspended.
    /// </summary>
    public void GiveUpCancel()
    {
        SBattle._this._uiCommand.RouteInputManager.IsUpdate = true;
    }

    /// <summary>
    /// Logs the battle end as unsuccessful, then starts the fade-out toward the exit state.
    /// </summary>
    public void GiveUp()
    {
        ga.util.Singleton<BattleNetManager>.instance.AddLog_EndBattle(false);
        SBattle._this.FadeOutStart((int)SBattle.BATTLE_SCENE_STATE.F_OUT_EXIT);
    }

    /// <summary>
    /// The cover behaves exactly like the mission button and toggles the popup the same way.
    /// </summary>
    public void OnClickMissionCover()
    {
        OnClickMissionBtn();
    }

    /// <summary>
    /// Queues a tip only when the global tip flag is set. A request for the tip already shown is
    /// ignored unless that tip is sliding out, so it can return after leaving.
    /// </summary>
    public void StartHeaderTip(eHeaderTipType type)
    {
        if (!SBattle._bCommandMapTip)
        {
            return;
        }

        if (_curHeaderTipType != type || _curHeaderTipSlideState == eHeaderTipSlideState.SlideUp)
            _nextHeaderTipType = type;
    }

    /// <summary>
    /// Hides the banner at once and clears current, pending and timer, dropping any queued tip
    /// without animation.
    /// </summary>
    public void SetHeaderTipOff()
    {
        _rtHeaderTip.gameObject.SetActive(false);
        _curHeaderTipType = eHeaderTipType.None;
        _curHeaderTipSlideState = eHeaderTipSlideState.None;
        _nextHeaderTipType = eHeaderTipType.None;
        _fHeaderTipAge = 0f;
    }


}
