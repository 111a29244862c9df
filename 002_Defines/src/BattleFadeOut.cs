/*
 * Runs the end-of-battle presentation as a small state machine. StartFade picks the first state
 * from the result code. ChangeBattleEndUIState runs the old state's end hook and then the new
 * state's start hook, and Update passes unscaled frame time to the current state's update hook. On
 * a success with an end-direction target, the camera orbits that target and the screen fades to
 * black. Start then shows a result cut-in while the camera keeps turning. FadeOut darkens to full
 * black, and its end hook either opens the continue popup or requests mission end.
 */
using ga.util;
using UnityEngine;
using UnityEngine.UI;

public class BattleFadeOut : NUIGameScene
{
    /// <summary>
    /// Set in Awake. StartFade, StopFade and the start hooks reach the component through it, so
    /// only one instance is expected.
    /// </summary>
    public static BattleFadeOut _this;

    /// <summary>
    /// Full-screen image from the "bg" child. Its alpha is the fade level, and every fading state
    /// reads it back each frame as its starting value.
    /// </summary>
    private Image _imgBG;

    public GameObject _goSuccessCutInObject;
    public GameObject _goFailCutInObject;
    public GameObject _goLastDirectionCameraPos;
    public GameObject _goLastDirectionSkip;

    /// <summary>
    /// Result code given to StartFade. 0 takes the success path with the orbiting camera, success
    /// cut-in and success sound; any other value takes the fail path. 1 also shakes the camera and
    /// may open the continue popup, and 2 hides the header mission popup and starts the fade at
    /// half alpha.
    /// </summary>
    protected int _iMissionResultType;
    /// <summary>
    /// Alpha change per second in the fading states. In Start it also acts as a flag: it is set to
    /// 0 once the fade reaches 0.5.
    /// </summary>
    protected float _fTempSpeed;
    /// <summary>
    /// Countdown in seconds, reused by each state. The fade states reload it from TWEEN_DELAY once
    /// the screen is fully black.
    /// </summary>
    protected float _fTempTime;

    /// <summary>
    /// True only after LastEnd_FadeOut has started for this result, so Start fades down from black
    /// instead of setting its own starting alpha. StartFade clears it.
    /// </summary>
    protected bool _bIsFadeInStart;
    /// <summary>
    /// Camera yaw speed in degrees per second, added to _fDegreeY while the camera orbits.
    /// </summary>
    protected float _fRotSpeed;
    /// <summary>
    /// Makes sure the camera shake in Start begins only once per result.
    /// </summary>
    protected bool _bIsShake;

    public enum eBattleEndUIState
    {
        None = 0,
        LastEndDirection = 1,
        LastEnd_FadeOut = 2,
        Start = 3,
        FadeOut = 4
    }
    protected eBattleEndUIState _curUIState = eBattleEndUIState.None;

    /// <summary>
    /// Hooks of the current state. Awake fills them with the default hooks so that the first state
    /// change has an end hook to call.
    /// </summary>
    protected StartBattleEndUI _startBattleEndUI;
    protected UpdateBattleEndUI _updateBattleEndUI;
    protected EndBattleEndUI _endBattleEndUI;
    protected delegate void StartBattleEndUI();
    protected delegate void UpdateBattleEndUI(float fDeltaTime);
    protected delegate void EndBattleEndUI();

    /// <summary>
    /// 배틀 종료 UI 상태전환
    /// </summary>
    public void ChangeBattleEndUIState(eBattleEndUIState newState)
    {
        // Entering the current state again is ignored, so a start hook never runs twice in a row,
        // and a repeated skip click during the fade does nothing.
        if (_curUIState == newState) return;

        //이전 운영 끝
        _endBattleEndUI();

        // The end hook has already run for the old state, and the start hook runs only after all
        // three delegates point at the new state. This lets a start hook call
        // ChangeBattleEndUIState itself, as __start_LastEndDirection does, and the nested call
        // cleanly ends and replaces the state.
        _curUIState = newState;
        switch (newState)
        {
            case eBattleEndUIState.None:
                {
                    _startBattleEndUI = new StartBattleEndUI(__start_Default);
                    _updateBattleEndUI = new UpdateBattleEndUI(__update_Default);
                    _endBattleEndUI = new EndBattleEndUI(__end_Default);
                } break;
            case eBattleEndUIState.LastEndDirection:
                {
                    _startBattleEndUI = new StartBattleEndUI(__start_LastEndDirection);
                    _updateBattleEndUI = new UpdateBattleEndUI(__update_LastEndDirection);
                    _endBattleEndUI = new EndBattleEndUI(__end_Default);
                } break;
            case eBattleEndUIState.LastEnd_FadeOut:
                {
                    _startBattleEndUI = new StartBattleEndUI(__start_LastEnd_FadeOut);
                    _updateBattleEndUI = new UpdateBattleEndUI(__update_LastEnd_FadeOut);
                    _endBattleEndUI = new EndBattleEndUI(__end_LastEnd_FadeOut);
                } break;
            case eBattleEndUIState.Start:
                {
                    _startBattleEndUI = new StartBattleEndUI(__start_Start);
                    _updateBattleEndUI = new UpdateBattleEndUI(__update_Start);
                    _endBattleEndUI = new EndBattleEndUI(__end_Default);
                } break;
            case eBattleEndUIState.FadeOut:
                {
                    _startBattleEndUI = new StartBattleEndUI(__start_FadeOut);
                    _updateBattleEndUI = new UpdateBattleEndUI(__update_FadeOut);
                    _endBattleEndUI = new EndBattleEndUI(__end_FadeOut);
                } break;
        }

        _startBattleEndUI();
    }
    /// <summary>
    /// Start hook for None: hides both cut-ins.
    /// </summary>
    protected void __start_Default()
    {
        _goSuccessCutInObject.SetActive(false);
        _goFailCutInObject.SetActive(false);
    }
    protected void __update_Default(float fDeltaTime)
    {
    }
    protected void __end_Default()
    {
    }

    //무조건 카메라 고정한다.
    protected void __start_LastEndDirection()
    {
        _this.gameObject.SetActive(true);

        this.transform.localPosition = Vector3.zero;
        _goSuccessCutInObject.SetActive(false);
        _goFailCutInObject.SetActive(false);
        _goLastDirectionSkip.SetActive(true);

        _imgBG.enabled = false;

        // The orbit lasts 5 seconds at 30 / 5 = 6 degrees per second, a 30-degree sweep in all.
        // Update counts this time in unscaled seconds.
        _fTempTime = 5.0f;      //총 5초 시간동안..
        _fRotSpeed = 30.0f / _fTempTime;   //회전거리

        // If no end-direction tank or object is available, the state hands over to Start at once.
        if (Singleton<SequenceManager>.instance.IsEndDirectionTank())
        {
            Tank tank = Singleton<BattleFlowMgr>.instance.GetEndDirectionTank();
            if (tank != null)
            {
                SharedData.ChangeGameSpeed(0.25f);
                SBattle._this._camera3D.ResetRotationDegreeY();
                _goLastDirectionCameraPos.SetActive(true);
                // The helper is parented with worldPositionStays false, so it keeps its local pose
                // relative to the leg. Its world rotation then gives the camera angles, and
                // afterwards it is moved back under this object. Distance scales with the leg's y
                // scale; for example, 2 gives 24.58 * 2 = 49.16.
                _goLastDirectionCameraPos.transform.SetParent(tank._goLegObject.transform, false);
                SBattle._this._camera3D._tranTarget = tank._goNodeCameraTarget.transform;
                tank._goNodeCameraTarget.transform.localPosition = new Vector3(0.0f, 2.33f, 0.0f);
                SBattle._this._camera3D._fDistance = 24.58f * tank._goLegObject.transform.localScale.y;

                SBattle._this._camera3D._fDegreeX = _goLastDirectionCameraPos.transform.rotation.eulerAngles.x;
                SBattle._this._camera3D._fDegreeY = _goLastDirectionCameraPos.transform.rotation.eulerAngles.y;
                SBattle._this._camera3D._bControlEnabled = false;
                SBattle._this._camera3D._bAutoCamera = false;
                _goLastDirectionCameraPos.transform.SetParent(this.gameObject.transform, false);
            }
            else
            {
                ChangeBattleEndUIState(eBattleEndUIState.Start);
            }
        }
        else if (Singleton<SequenceManager>.instance.IsEndDirectionObject())
        {
            FieldObject destroyObj = Singleton<BattleFlowMgr>.instance.GetEndDirectionObject();
            if (destroyObj != null)
            {
                SharedData.ChangeGameSpeed(0.25f);
                SBattle._this._camera3D.ResetRotationDegreeY();
                _goLastDirectionCameraPos.SetActive(true);
                // Same camera setup as the tank branch, but aimed at the object's own transform.
                _goLastDirectionCameraPos.transform.SetParent(destroyObj.transform, false);
                SBattle._this._camera3D._tranTarget = destroyObj.transform;

                GameObject pTarget = new GameObject("CameraTarget");
                pTarget.transform.SetParent(destroyObj.transform);
                pTarget.transform.localPosition = new Vector3(0.0f, 2.33f, 0.0f);
                pTarget.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                SBattle._this._camera3D._fDistance = 24.58f * destroyObj.transform.localScale.y;

                SBattle._this._camera3D._fDegreeX = _goLastDirectionCameraPos.transform.rotation.eulerAngles.x;
                SBattle._this._camera3D._fDegreeY = _goLastDirectionCameraPos.transform.rotation.eulerAngles.y;
                SBattle._this._camera3D._bControlEnabled = false;
                SBattle._this._camera3D._bAutoCamera = false;
                _goLastDirectionCameraPos.transform.SetParent(this.gameObject.transform, false);
            }
            else
            {
                ChangeBattleEndUIState(eBattleEndUIState.Start);
            }
        }
        else
        {
            ChangeBattleEndUIState(eBattleEndUIState.Start);
        }
    }
    protected void __update_LastEndDirection(float fDeltaTime)
    {
        // Yaw grows by _fRotSpeed per unscaled second. After 5 seconds the state moves on to
        // LastEnd_FadeOut.
        SBattle._this._camera3D._fDegreeY += _fRotSpeed * fDeltaTime;

        _fTempTime -= fDeltaTime;
        if (_fTempTime <= 0.0f)
        {
            ChangeBattleEndUIState(eBattleEndUIState.LastEnd_FadeOut);
        }
    }

    protected void __start_LastEnd_FadeOut()
    {
        _bIsFadeInStart = true;
        // Alpha rises by 6.002401 per second, so going from 0 to 1 takes about 0.1666 seconds.
        _fTempSpeed = 6.002401f;

        _imgBG.enabled = true;
        Color colorBlack = Color.black;
        colorBlack.a = 0;
        _imgBG.color = colorBlack;
    }
    protected void __update_LastEnd_FadeOut(float fDeltaTime)
    {
        // First, alpha rises until it clamps at 1, which loads TWEEN_DELAY. Second, that delay
        // counts down, and then the state goes to Start, which finds _bIsFadeInStart set and fades
        // back down from black.
        float fAlpha = _imgBG.color.a;
        if (fAlpha < 1.0f)
        {
            fAlpha += _fTempSpeed * fDeltaTime;
            if (fAlpha >= 1.0f)
            {
                fAlpha = 1.0f;
                _fTempTime = TWEEN_DELAY;
            }
            Color outputColor = Color.black;
            outputColor.a = fAlpha;
            _imgBG.color = outputColor;
        }
        else
        {
            _fTempTime -= fDeltaTime;
            if (_fTempTime <= 0.0f)
            {
                ChangeBattleEndUIState(eBattleEndUIState.Start);
            }
        }
    }
    protected void __end_LastEnd_FadeOut()
    {
        // Hides the camera helper and gives back camera control. Start disables camera control
        // again right after this.
        _goLastDirectionCameraPos.SetActive(false);
        SBattle._this._camera3D._bControlEnabled = true;
    }

    protected void __start_Start()
    {
        // Saves the clip index in the BGM slot before the sounds are stopped further down.
        SoundOutputManager._iBgmClipBackUp_Continue = SoundManager.instance.GetClipIdx_Form_SoundSlot(SoundOutputManager._iBgmSlot);

        _goLastDirectionSkip.SetActive(false);
        _goSuccessCutInObject.SetActive(false);
        _goFailCutInObject.SetActive(false);
        _this.gameObject.SetActive(true);

        this.transform.localPosition = Vector3.zero;

        _imgBG.enabled = true;
        _fTempSpeed = 1.0f;
        // Without the black lead-in, alpha starts at 0 for results 0 and 1 and at 0.5 for any
        // other. With it, alpha stays at 1 from LastEnd_FadeOut.
        if (!_bIsFadeInStart)
        {
            Color colorStart = Color.black;
            if (_iMissionResultType == 0) colorStart.a = 0;
            else colorStart.a = (_iMissionResultType == 1) ? 0.0f : 0.5f;
            _imgBG.color = colorStart;
        }

        SBattle._this._camera3D._bControlEnabled = false;

        // On success the camera orbits at 22.5 degrees per second around the tank returned by
        // Get_AttackerTank_Dead on the end-direction tank or object. If there is none, it uses
        // SBattle's selected tank.
        if (_iMissionResultType == 0)
        {
            _fRotSpeed = 22.5f;

            Tank tank_showcut = null;
            if (SequenceManager.instance.IsEndDirectionTank())
            {
                Tank tank_dest = BattleFlowMgr.instance.GetEndDirectionTank();
                if (tank_dest != null)
                {
                    tank_showcut = tank_dest.Get_AttackerTank_Dead();
                }
            }
            else if (SequenceManager.instance.IsEndDirectionObject())
            {
                FieldObject destroyObj = BattleFlowMgr.instance.GetEndDirectionObject();
                if (destroyObj != null)
                {
                    tank_showcut = destroyObj.Get_AttackerTank_Dead();
                }
            }
            if (tank_showcut == null)
            {
                tank_showcut = SBattle._this._SelectTank;
            }
            
            SBattle._this._camera3D.ResetRotationDegreeY();
            _goLastDirectionCameraPos.SetActive(true);
            _goLastDirectionCameraPos.transform.SetParent(tank_showcut._goLegObject.transform, false);
            SBattle._this._camera3D._tranTarget = tank_showcut._goNodeCameraTarget.transform;
            tank_showcut._goNodeCameraTarget.transform.localPosition = new Vector3(0.0f, 2.33f, 0.0f);
            SBattle._this._camera3D._fDistance = 24.58f * tank_showcut._goLegObject.transform.localScale.y;
            SBattle._this._camera3D._fDegreeX = _goLastDirectionCameraPos.transform.rotation.eulerAngles.x;
            SBattle._this._camera3D._fDegreeY = _goLastDirectionCameraPos.transform.rotation.eulerAngles.y;
            SBattle._this._camera3D._bControlEnabled = false;
            SBattle._this._camera3D._bAutoCamera = false;
            _goLastDirectionCameraPos.transform.SetParent(this.gameObject.transform, false);

            //battle show currtank action sound 로 변경
            SoundManager.instance.StopAll_For_BattleCutOut();
            SoundManager.instance.Play((int)Defines.eSound.BATTLE_MISSION_SUCCESS, null, false, -1, false, false, 0, 0f, null, false);
            // Turned back off in __end_FadeOut.
            SoundManager.instance.SetNotPlaySound(true);
        }
        else
        {
            if (_iMissionResultType == 2)
            {
                SBattle._this._uiHeader._goMissionPopUp.SetActive(false);
            }
            //battle mission fail sound 로 변경
            SoundManager.instance.StopAll_For_BattleCutOut();
            SoundManager.instance.Play((int)Defines.eSound.BATTLE_MISSION_FAIL, null, false, -1, false, false, 0, 0f, null, false);
            SoundManager.instance.SetNotPlaySound(true);
        }

        // Any result other than success shows the fail cut-in right away. Success waits until the
        // fade in Start reaches 0.5.
        if (_iMissionResultType != 0)
        {
            GameObject targetObject = _goFailCutInObject;
            targetObject.SetActive(true);
            Animator anim = targetObject.transform.FindChild("root/Misson_Signal_ani").GetComponent<Animator>();
            anim.Play("Misson_Fail2");

            Animator[] anims = targetObject.GetComponentsInChildren<Animator>();
            for (int i = 0; i < anims.Length; i++)
            {
                // Animator speed is the inverse of Time.timeScale, which keeps the cut-in at its
                // normal pace. For example, timeScale 0.25 gives speed 4.
                anims[i].speed = 1.0f / Time.timeScale;
            }
        }

        // Start lasts 4.25 seconds for a success and 3.5 seconds otherwise, then moves on to
        // FadeOut.
        _fTempTime = (_iMissionResultType == 0) ? 4.25f : 3.5f;
        _bIsShake = false;
    }
    protected void __update_Start(float fDeltaTime)
    {
        if (_iMissionResultType == 0)
        {
            SBattle._this._camera3D._fDegreeY += _fRotSpeed * fDeltaTime;
        }

        // While _fTempSpeed is above zero, the fade toward 0.5 is still running. On success, the
        // cut-in appears at the moment that fade ends.
        if (_fTempSpeed > 0.0f)
        {
            float fAlpha = _imgBG.color.a;
            if (_bIsFadeInStart)
            {
                // From black at 1 per second, going from 1 down to 0.5 takes 0.5 seconds.
                fAlpha -= _fTempSpeed * fDeltaTime;
                if (fAlpha <= 0.5f)
                {
                    fAlpha = 0.5f;
                    _fTempSpeed = 0.0f;

                    if (_iMissionResultType == 0)
                    {
                        GameObject targetObject = _goSuccessCutInObject;
                        targetObject.SetActive(true);
                        Animator anim = targetObject.transform.FindChild("root/Misson_Signal_ani").GetComponent<Animator>();
                        anim.Play("Misson_Complete2");

                        Animator[] anims = targetObject.GetComponentsInChildren<Animator>();
                        for (int i = 0; i < anims.Length; i++)
                        {
                            anims[i].speed = 1.0f / Time.timeScale;
                        }
                    }
                }
            }
            else
            {
                // Alpha starts at 0 or 0.5 here, so the first update sets it to 0.5 and ends the
                // fade.
                fAlpha += _fTempSpeed * fDeltaTime;
                if (fAlpha >= 0.0f)
                {
                    fAlpha = 0.5f;
                    _fTempSpeed = 0.0f;

                    if (_iMissionResultType == 0)
                    {
                        GameObject targetObject = _goSuccessCutInObject;
                        targetObject.SetActive(true);
                        Animator anim = targetObject.transform.FindChild("root/Misson_Signal_ani").GetComponent<Animator>();
                        anim.Play("Misson_Complete2");

                        Animator[] anims = targetObject.GetComponentsInChildren<Animator>();
                        for (int i = 0; i < anims.Length; i++)
                        {
                            anims[i].speed = 1.0f / Time.timeScale;
                        }
                    }
                }
            }
            Color outputColor = Color.black;
            outputColor.a = fAlpha;
            _imgBG.color = outputColor;
        }

        _fTempTime -= fDeltaTime;

        // For result 1 the shake starts once the countdown falls to 2.0667 or below, which is
        // about 1.43 seconds after Start began at 3.5.
        if (_iMissionResultType == 1 && !_bIsShake && _fTempTime <= 2.0667f)
        {
            SBattle._this._camera3D.IsPause = false;
            SBattle._this._camera3D.StartShakeSpecifiedTime(2.5f, 0.333f);
            _bIsShake = true;
        }

        if (_fTempTime <= 0.0f)
        {
            ChangeBattleEndUIState(eBattleEndUIState.FadeOut);
        }
    }
    protected void __start_FadeOut()
    {
        // Alpha rises by 2 per second, so from 0.5 it reaches black in 0.25 seconds. The state
        // then waits TWEEN_DELAY and moves to None, and that change runs __end_FadeOut.
        _fTempSpeed = 2.0f;
    }
    protected void __update_FadeOut(float fDeltaTime)
    {
        // The success orbit keeps turning while the screen darkens.
        if (_iMissionResultType == 0)
        {
            SBattle._this._camera3D._fDegreeY += _fRotSpeed * fDeltaTime;
        }

        float fAlpha = _imgBG.color.a;
        if (fAlpha < 1.0f)
        {
            fAlpha += _fTempSpeed * fDeltaTime;
            if (fAlpha >= 1.0f)
            {
                fAlpha = 1.0f;
                _fTempTime = TWEEN_DELAY;
            }
            Color outputColor = Color.black;
            outputColor.a = fAlpha;
            _imgBG.color = outputColor;
        }
        else
        {
            _fTempTime -= fDeltaTime;
            if (_fTempTime <= 0.0f)
            {
                ChangeBattleEndUIState(eBattleEndUIState.None);
            }
        }
    }
    protected void __end_FadeOut()
    {
        if (PauseManager.instance != null)
        {
            PauseManager.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, true);
        }

        //배틀 종료음 부터 갯수 제한 푼다.
        SoundManager.instance.SetNotPlaySound(false);

        SBattle._this._camera3D._bControlEnabled = true;

        //실패했고 이어하기 가능한 에피소드일 경우에만 PopUp_Continue 띄운다.
        EpisodeData.Param pEpisodeData = EpisodeManager.instance.GetEpisodeData(SharedData.iEpisodeId);
        // The continue popup opens only for result 1 on an episode whose data allows continuing.
        // In every other case, mission end is requested with the result code.
        if (_iMissionResultType == 1 && pEpisodeData.bContinue == true)
        {
            PopUp_Continue();
        }
        else
        {
            SBattle._this.ReqMissionEnd(_iMissionResultType);
        }
    }

    /// <summary>
    /// Purchase callback registered in Awake. A null SKU ends the mission with the stored result;
    /// any other SKU opens the continue popup again, which reads the counts afresh.
    /// </summary>
    public void OnPurchaseSucceededEvent(string strSku)
    {
        Loading.HideSpin(false);

        //실패시!
        if (strSku == null)
        {
            SBattle._this.ReqMissionEnd(_iMissionResultType);
            return;
        }

        PopUp_Continue();
    }
    public void ResShopItemBuy(ShopItemBuyRes res)
    {
        // Reply to an item purchase: asks SBattle to continue the battle.
        SBattle._this.ReqGameContinue();
    }

    protected override void Awake()
    {
        _this = this;
        // Expects a child named bg with an Image. The object starts inactive, and the state start
        // hooks activate it.
        _imgBG = this.transform.FindChild("bg").GetComponent<Image>();
        _this.gameObject.SetActive(false);

        // Replaces any purchase callback that was registered before.
        LocalIAPMgr._delegatePurchaseSuccedEvent = OnPurchaseSucceededEvent;

        _startBattleEndUI = new StartBattleEndUI(__start_Default);
        _updateBattleEndUI = new UpdateBattleEndUI(__update_Default);
        _endBattleEndUI = new EndBattleEndUI(__end_Default);
    }

    public static void StartFade(int iMissionResultType)
    {
        // Stores the result and clears the black lead-in flag before the first state is chosen.
        _this._iMissionResultType = iMissionResultType;
        _this._bIsFadeInStart = false;

        if (iMissionResultType == 0)
        {
            // On success, hides the battle UI, the HP canvases and the selected tank's waypoint
            // route. It then orbits the end-direction target if SequenceManager reports one.
            SBattle._this.StartBattleUISlideAni(0.01f, true);
            SBattle._this._uiCanvasHPMgr.SetActiveCanvasHP(false);
            RouteInputManager pRouteInputManager = SBattle._this._uiCommand.GetRouteInputManager();
            pRouteInputManager.SetVisibleWayPointRoute(SBattle._this._SelectTank._iTankId, false);

            if (Singleton<SequenceManager>.instance.IsEndDirectionTank() || Singleton<SequenceManager>.instance.IsEndDirectionObject())
            {
                _this.ChangeBattleEndUIState(eBattleEndUIState.LastEndDirection);
            }
            else
            {
                _this.ChangeBattleEndUIState(eBattleEndUIState.Start);
            }
        }
        else
        {
            _this.ChangeBattleEndUIState(eBattleEndUIState.Start);
        }
    }

    public static void StopFade()
    {
        // Only hides the object; the current state and its hooks are left as they are.
        _this.gameObject.SetActive(false);
    }

    public override void Update()
    {
        // Unscaled delta keeps fades and timers at real-time pace whatever the time scale is.
        _updateBattleEndUI(Time.unscaledDeltaTime);
    }

    public void OnClick_LastDirectionSkip()
    {
        // The skip button is shown in LastEndDirection and hidden in Start. Clicking it jumps
        // straight to the fade to black.
        if (_goLastDirectionSkip.activeSelf)
        {
            ChangeBattleEndUIState(eBattleEndUIState.LastEnd_FadeOut);
        }
    }

    public void PopUp_Continue()
    {
        bool bIsFreeContinue = true;
        int iCount = 0;
        // Free continues come first. Otherwise the count is the EPISODE_CONTINUE inventory item
        // count, or 0 when there is no entry.
        if (SharedData.iBattleFreeContinueCount > 0)
        {
            bIsFreeContinue = true;
            iCount = SharedData.iBattleFreeContinueCount;
        }
        else
        {
            bIsFreeContinue = false;
            Defines.STInventory pInventory = SharedData.stInventoryList.GetByItemId((int)Defines.E_ITEM_ID.EPISODE_CONTINUE);
            if (pInventory != null) 
            {
                iCount = pInventory.iItemCount;
            }
        }

        // The prefab is loaded from Resources and instantiated under this object each time the
        // popup opens.
        GameObject ittObj = (GameObject)Resources.Load("Prefab/Scene/SBattle/popupcontinue");
        GameObject pPopupGameObject = popupcontinue.InstantiatePrefab(ittObj, this.gameObject);

        popupcontinue pPopupcontinue = pPopupGameObject.GetComponent<popupcontinue>();

        pPopupcontinue.SetContinueCount(iCount);
        if (bIsFreeContinue)
        {
            pPopupcontinue.FreeContinue();
        }
        else
        {
            pPopupcontinue.PayContinue();
        }

        // The free or paid mode and the count display are set separately. A count of zero calls
        // HaveNotRevengeCall.
        if (iCount > 0)
        {
            pPopupcontinue.ExistContinueCount(iCount);
        }
        else
        {
            pPopupcontinue.HaveNotRevengeCall();
        }
    }
}
