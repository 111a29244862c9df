/*
 * Drives the battle HUD during the attack phase: touch targeting, the item bag, the game-speed and
 * camera-mode buttons, the stop button and the countdown displays. Init must run once the battle
 * scene's cameras and the "Target_Mark" child exist, and it must run before SetUpEachItemSlots,
 * which instantiates the slot prefab that Init loads. Each frame, UpdateAttack refreshes the
 * countdown, checks whether every player tank is dead, gates the bag button, moves the target
 * ring, shakes the camera on damage and finally processes taps. A tap raycasts into the 3D scene
 * and passes through SetTarget, which writes the reserve target into the selected tank's AI
 * controller and updates the target ring.
 */
using ga.util;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;


/// <summary>
/// Normal Attack Scene(BattleUI)
/// </summary>
public class BattleUIAttack : NUIGameScene
{
    /// <summary>
    /// Mirrors whether the bag is open; OnClickItemBag flips it after animating, and
    /// enterCommandMap forces it back to false.
    /// </summary>
    private bool _bShowInventroy = false;       // Flag about showing InventoryUI
    public Image _imgInventory;                 // BackGround of Inventory
    public Image _imgInventoryCover;            // Image to prevent clicking buttons, when Invertory is open
    public Button _btnBag;                      // Button to open Inventory
    /// <summary>
    /// Slot prefab loaded by Init; SetUpEachItemSlots instantiates it five times, so Init has to
    /// run first.
    /// </summary>
    protected GameObject _goInventory = null;

    public Button _btnStop;
    /// <summary>
    /// Set by OnClickMoveStop only while _bCheckStopPush is on; it is cleared when CheckStopPush is
    /// switched off.
    /// </summary>
    protected bool _bIsStopPush = false;
    protected bool _bCheckStopPush = false;

    // inspector를 통해 바로 바인딩하자 
    public Image _imgUITopBroken; // 연결이 끊겼을 때, 전체 UI에 덮혀지는 패널

    /// <summary>
    /// Awake replaces any inspector value with a new instance, and Init then gives it its cameras
    /// and marker object.
    /// </summary>
    public TankChaser _targetRing = null;

    public Button _btnSpeed;	//배속 버튼

    public SkillGauge _skillGauge = null;
    public ReloadGuage _reloadGauge = null;

    public BattleRadar _radar = null;

    public DmgDir _dmgDir = null;	//내 주변의 counter dmg 방향 표시

    /// <summary>
    /// Starts in zoom mode; OnClickCameraType toggles it and __changeCameraTypeImage picks the
    /// button sprite from it.
    /// </summary>
    [HideInInspector]
    public bool _bIsZoomCameraType = true;
    /// <summary>
    /// Loaded lazily on first use and then cached, so each button sprite is fetched from Resources
    /// only once.
    /// </summary>
    protected Sprite _sprZoomCamera = null;
    protected Sprite _sprFreeCamera = null;

    public Text _commandText;

    public GameObject _goBossCountDown = null;
    public Text _texBossCountDown = null;
    public NUIBMFont _texBossCountDownNumber = null;

    public GameObject _goCountDownUIGroup = null;
    public GameObject _goCountDownUI = null;
    public NUIBMFont _textCountDownUINumber = null;

    public PlayRaidStampMgr _playRaidStampMgr = null;        // 순서대로 찍히는 플레이레이드 스탬프 매니저

    /// <summary>
    /// 인벤토리가 띄워져 있는지.
    /// </summary>
    /// <returns><c>true</c>, if open item bag was ised, <c>false</c> otherwise.</returns>
    public bool IsOpenItemBag()
    {
        return _bShowInventroy;
    }
    public bool CheckStopPush
    {
        get { return _bCheckStopPush; }
        set { 
            _bCheckStopPush = value;
            if (!_bCheckStopPush)
            {
                _bIsStopPush = false;
            }
        }
    }
    public bool IsStopButtonPush()
    {
        return _bIsStopPush;
    }
    public void SetTopBroken(bool bBroken)
    {
        // Calls SetActive only when the state actually changes, so calling this every frame is
        // cheap.
        if (_imgUITopBroken.gameObject.activeSelf != bBroken)
        {
            _imgUITopBroken.gameObject.SetActive(bBroken);
        }
    }

    protected override void Awake()
    {
        // This overrides the inspector-assigned _targetRing with a fresh TankChaser. Everything
        // that Init and SetTarget later configure applies to this instance.
        _targetRing = new TankChaser();
    }
    public override void PreStart(params System.Object[] aoParam)
    {
        base.PreStart(aoParam);
    }
    


    /// <summary>
    /// Init
    /// </summary>
    public void Init()
    {
        AppUI.SetText(_commandText, TextManager.Get(5016, TextManager.E_TYPE.TEXT));

        // Both the radar and the target ring read the same 3D camera, and the ring also gets the
        // 2D camera so that it can map world positions onto the UI.
        _radar.SetCamera(SBattle._this._camera3D.GetComponent<Camera>());

        //Radar Mode
        _radar.SetRadarType(!SBattle._bRadarMode);

        _skillGauge.Init();


        _targetRing._cameraTarget = SBattle._this._camera3D.GetComponent<Camera>();
        _targetRing._camera2D = SBattle._this._camera2D.GetComponent<Camera>();

        GameObject tank_mark = SBattle._this.transform.FindChild("Target_Mark").gameObject;
        _targetRing.InitTargetRing(tank_mark);

        // Only the prefab is loaded here; nothing is instantiated until SetUpEachItemSlots.
        _goInventory = (GameObject)Resources.Load("Prefab/Scene/SBattle/ItemSlot");

        // Let's set Inventroy's cover
        _imgInventoryCover.gameObject.SetActive(false);

        // 시작하면서 열수 있는 슬롯 갯수 먼저 적용
        if (SSortie._stStart != null)
        {
            // The bag icon name combines the number of opened bag slots with a trailing 1 for the
            // closed state. With no sortie start data, 3 slots is assumed, so the name becomes
            // "img/bi31.png".
            AppUI.SetImageByLocal(_btnBag.gameObject, string.Format("img/bi{0}1.png", SSortie._stStart._iOpendBagSlot));
        }
        else
        {
            AppUI.SetImageByLocal(_btnBag.gameObject, string.Format("img/bi{0}1.png", 3)); // 디폴트 이미지
        }
    }
    public void UpdateLwf()
    {
        _targetRing.UpdatePos();
    }
    /// <summary>
    /// Call it when I changed the team
    /// </summary>
    /// <param name="tank"></param>
    public void ChangeMyTeam(Tank tank)
    {
        if (tank == null)
        {
            return;
        }
        // Re-issues the new tank's stored reserve target through SetTarget so that the ring and
        // the center HP UI follow the newly controlled tank.
        SetTarget(tank._AiController.GetReserveTarget_Tank(), tank._AiController.GetReserveTarget_FieldObject());

        _reloadGauge.SetTarget(tank);
        _skillGauge.SetSkill(tank);
    }
    public void StartAttack()
    {
        SetVisibleAll(true);
    }
    public void EndAttack()
    {
        SetVisibleAll(false);
    }
    /// <summary>
    /// Set Visible All Buttons (By EndingScene)
    /// </summary>
    /// <param name="bFlag"></param>
    private void SetVisibleAll(bool bFlag)
    {
        if(bFlag)
        {
            // Only the visible case does any work: it reapplies the current battle speed so that
            // the speed button sprite and the saved setting match it.
            SetSpeed(SBattle._iBattleSpeed);
        }
    }
    /// <summary>
    /// 타겟을 지정함.
    /// </summary>
    public void SetTarget(Tank tank, FieldObject fieldObject)
    {
        // The selected tank's AI controller receives the target first, so a selected tank must
        // exist when this is called.
        SBattle._this._SelectTank._AiController.SetReserveTarget(tank, fieldObject);
        SBattle._this._uiCanvasHPMgr.SetTargeted();
        // A change counts as a new target if the ring was auto-targeting, or if the given tank or
        // field object differs from what the ring holds; reselecting the same one does not count.
        // For example, tapping enemy A while the ring already holds A leaves bNewTarget false, so
        // the center HP UI is not notified again.
        bool bNewTarget = (_targetRing.GetCurrentTargetState() == TankChaser.eTargetStateType.eAutoTarget) ? true : false;
        if ((tank != null) && (_targetRing._tank != tank))
        {
            bNewTarget = true;
        }
        else if ((fieldObject != null) && (_targetRing._fieldObject != fieldObject))
        {
            bNewTarget = true;
        }
        _targetRing._tank = tank;
        _targetRing._fieldObject = fieldObject;
        // The tank takes priority when both arguments are given. Passing two nulls puts the ring
        // back into auto-target mode with no transform.
        if (tank != null)
        {
            _targetRing._trTarget = tank._goTopObject.transform;

            _targetRing.SetCurrentTargetState(TankChaser.eTargetStateType.eSelTarget);
            _targetRing.UpdatePos();
            if (bNewTarget)
            {
                Defines.E_TANK_SIDE side = tank.IsEnemyTank() ? Defines.E_TANK_SIDE.ENEMY : Defines.E_TANK_SIDE.PLAYER;
                SBattle._this._centerHPUIMgr.ChangedTarget(side);
            }
        }
        else if (fieldObject != null)
        {
            // Field objects may provide a separate top anchor for the ring; without one the ring
            // follows the object's own transform.
            _targetRing._trTarget = (fieldObject._goPosTop != null)? fieldObject._goPosTop.transform : fieldObject.transform;

            _targetRing.SetCurrentTargetState(TankChaser.eTargetStateType.eSelTarget);
            _targetRing.UpdatePos();
            if (bNewTarget)
            {
                Defines.E_TANK_SIDE side = (fieldObject._eSide == Defines.E_TANK_SIDE.ENEMY) ? Defines.E_TANK_SIDE.ENEMY : Defines.E_TANK_SIDE.PLAYER;
                SBattle._this._centerHPUIMgr.ChangedTarget(side);
            }
        }
        else
        {
            _targetRing._trTarget = null;
            _targetRing.SetCurrentTargetState(TankChaser.eTargetStateType.eAutoTarget);
        }
    }
    /// <summary>
    /// 배속 설정
    /// </summary>
    /// <param name="iSpeed"></param>
    public void SetSpeed(int iSpeed)
    {
        // Rejects zero, negative values and anything above MAX_GAME_SPEED. SetSpeed only updates
        // the button sprite and the stored "speed" byte, not SBattle._iBattleSpeed.
        if ((iSpeed <= 0) || (Defines.Define.MAX_GAME_SPEED < iSpeed)) {
            return;
        }
        _btnSpeed.GetComponent<Image>().sprite = (Sprite)Resources.Load(string.Format("img/battle/btn_speed_x{0}", iSpeed), typeof(Sprite));
        IniManager.Instance.SetByte("speed", (byte)iSpeed);
    }

    public void UpdateAttack(bool bUpdateNavi = true)
    {
        // Count 갱신
        __setNumber_CountDownUI();

        if (CheckAllPlayerDead())
        {
            //all player dead
            SBattle._this.StartMainWaitEnd();
            // Returning here skips input handling and camera shake for the rest of the frame once
            // the end wait has started.
            return;
        }

        // The bag is disabled while a skill scene plays or while the selected tank's perk forbids
        // item use. The interactable property is only written when its value would change.
        if (SBattle._this.IsSkillSceneing() || (SBattle._this._SelectTank != null && SBattle._this._SelectTank.GetSkillPerk().IsNotUse(SkillPerk.eActionValueType.Item_NotUse)))
        {            
            if (_btnBag.interactable){
                _btnBag.interactable = false;
            }
        }
        else
        {
            if (!_btnBag.interactable) {
                _btnBag.interactable = true;
            }
        }

        UpdateLwf();

        //내가 데미지를 입으면 카메라 흔들어주기
        if (SBattle._this._SelectTank != null && SBattle._this._SelectTank._bDamaged)
        {
            // Intensity scales with the damage rate and is capped. For example, with a coefficient
            // of 2 and a cap of 1, a rate of 0.3 gives min(0.6, 1) = 0.6.
            float fCamShakeIntensity = Mathf.Min(SBattle._this._SelectTank._fDamageRate * SBattle.CAMERA_SHAKE_INTENSITY_CALC_COEFF, SBattle.MAX_CAMERA_SHAKE_INTENSITY);
            // Hits at or below 20% damage rate never shake the camera, and a running shake that is
            // stronger than the new one is left alone.
            bool bUseCameraShakeEffect = (SBattle._this._SelectTank._fDamageRate > 0.2f)? true : false;
            if (SBattle._this._camera3D._bShaking && fCamShakeIntensity < SBattle._this._camera3D._fShakeIntensity)
            {
                bUseCameraShakeEffect = false;
            }
            if (bUseCameraShakeEffect)
            {
                SBattle._this._camera3D.StartShakeSpecifiedTime(fCamShakeIntensity, SBattle.CAMERA_SHAKE_TIME);
            }
            // The damaged flag is cleared whether or not a shake started, so each damage event is
            // handled once.
            SBattle._this._SelectTank.ResetDamagedFlag();
        }

        UpdateInput();
    }

    /// <summary>
    /// 모든 유저 블럭되었는지 체크.
    /// </summary>
    /// <returns></returns>
    private bool CheckAllPlayerDead()
    {
        // A missing manager counts as not all dead, while a null list counts as all dead. Only
        // tanks for which IsPlayerTank is true are examined, and the loop returns false on the
        // first living one; with no player tanks at all the result is true.
        BattleTankManager tm = SingletonMono<BattleTankManager>.instance;
        if (tm == null)
        {
            return false;
        }
        bool bAllDead = true;
        // 아군 리스트
        List<Tank> myTankList = tm.GetTankList(Defines.E_TANK_SIDE.PLAYER);
        if(null == myTankList) { return true; } // 탱크가 다 죽어서 매니저에서 널 처리

        foreach (Tank tank in myTankList)
        {
            // 유저만 체크.
            if (tank.IsPlayerTank() == false) continue;

            if (tank == null) continue;

            if (tank.IsDead == false)
            {
                bAllDead = false;
                break;
            }
        }

        return bAllDead;
    }
    /// <summary>
    /// Returns 'true' if we touched or hovering on Unity UI element.
    /// </summary>
    /// <returns></returns>
    private bool IsPointerOverUIObject_For_Targetting()
    {
        // Casts against every UI raycaster at the mouse position and counts hits that are not in
        // the list of gauge, HP, ring, damage-direction and countdown elements. A tap that lands
        // only on those elements therefore still counts as a world tap. For example, hits on
        // "gauge" and "SelHPGuage" give 0 and false, while one extra hit on a button gives 1 and
        // true.
        PointerEventData eventDataCurrentPosition = new PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        int i = 0;
        for (int iResult = 0; iResult < results.Count; ++iResult)
        {
            if (results[iResult].gameObject.name != "dmgDir" &&
                results[iResult].gameObject.name != "ReloadGuageGroup" &&
                results[iResult].gameObject.name != "SelReloadGuageMask" &&
                results[iResult].gameObject.name != "SelReloadGuage" &&
                results[iResult].gameObject.name != "SelHPGuageMask" &&
                results[iResult].gameObject.name != "SelHPGuage" &&
                results[iResult].gameObject.name != "SelReloadGuageText" &&
                results[iResult].gameObject.name != "SelHPGuageText" &&
                results[iResult].gameObject.name != "TargetRing" &&
                results[iResult].gameObject.name.Contains("HP") == false &&
                results[iResult].gameObject.name != "gauge_back" &&
                results[iResult].gameObject.name != "gauge" &&
                results[iResult].gameObject.name != "gauge_front" &&
                results[iResult].gameObject.name != "gaugeframe" &&
                results[iResult].gameObject.name != "bossCountdownText")
            {
                i++;
            }
        }
        return (i > 0);
    }
    /// <summary>
    /// Records that a press began in this scene, so that a release with no matching press is
    /// ignored.
    /// </summary>
    bool _bPress = false;
    /// <summary>
    /// Targetting on Touch.
    /// </summary>
    private void UpdateInput()
    {
        InputData inputData = InputManager._this._inputData;
        if (inputData.isDown)
        {
            _bPress = true;
        }
        // [UI 리뉴얼] 핸들입력(fliping) 중에는 클릭이 되지않도록 합니다.
        if (inputData.isUp && _bPress && !inputData.isFlick  && !SBattle._this._camera3D._bIsBattleCamRot)
        {
            if (IsPointerOverUIObject_For_Targetting() == false)
            {
                bool isTargetted = false;
                Ray ray = SBattle._this._camera3D.GetComponent<Camera>().ScreenPointToRay(inputData.position);
                // Only enemy tanks and both kinds of field object can be hit, up to 1000 units
                // away. Physics.RaycastAll returns hits in no guaranteed order, so the first
                // qualifying entry in the array wins rather than the nearest.
                int iLayerMask = ((1 << Defines.Define.LAYER_ENEMY) | 
                                  (1 << Defines.Define.LAYER_FIELDOBJECT_COVER) | 
                                  (1 << Defines.Define.LAYER_FIELDOBJECT_NONCOVER) );
                RaycastHit[] hits = Physics.RaycastAll(ray, 1000, iLayerMask);
                for (int i = 0; i < hits.Length; ++i)
                {
                    Tank tank = hits[i].transform.GetComponent<Tank>();
                    if (tank != null)
                    {
                        if (tank.IsNonTargetting ){
                            continue;
                        }
                        // Tanks that have disappeared, or any tank when no tank is selected, are
                        // skipped, and the loop moves on to the next hit.
                        if ((SBattle._this._SelectTank != null) && (tank.IsDisAppear() == false))
                        {
                            // Tapping the tank that is already the reserve target clears the
                            // target: tank becomes null and SetTarget falls back to auto-target.
                            // The two sound ids separate clearing from selecting.
                            if (SBattle._this._SelectTank._AiController.GetReserveTarget_Tank() == tank)
                            {
                                tank = null;
                                SoundManager.instance.Play(76063);
                            }
                            else
                            {
                                SoundManager.instance.Play(76062);
                            }
                            SBattle._this._uiAttack.SetTarget(tank, null);
                            isTargetted = true;
                            break;
                        }
                    }
                    else
                    {
                        // 필드 오브젝트 중, 자식(위치 지정용 오브젝트)가 있는경우
                        if ( hits[i].transform.parent == null )
                        {
                            continue;
                        }
                        FieldObject fieldObject = hits[i].transform.GetComponent<FieldObject>();
                        if ( fieldObject == null )
                        {
                            continue;
                        }
                        if ( fieldObject._eSide == Defines.E_TANK_SIDE.PLAYER )
                        {
                            continue;
                        }
                        if ( fieldObject.IsNonTargetting ){
                            continue;
                        }
                        // With no selected tank, this object is passed over, as in the tank branch.
                        if ( SBattle._this._SelectTank == null )
                        {
                            continue;
                        }
                        // As with tanks, tapping the current field-object target clears it rather
                        // than reselecting it.
                        if ( SBattle._this._SelectTank._AiController.GetReserveTarget_FieldObject() == fieldObject )
                        {
                            fieldObject = null;
                            SoundManager.instance.Play(76063);
                        }
                        else
                        {
                            SoundManager.instance.Play(76062);
                        }
                        SBattle._this._uiAttack.SetTarget(null, fieldObject);
                        isTargetted = true;
                        break;
                    }
                }
                // A tap on empty ground drops an existing reserve target and plays the clear
                // sound; if there was no target, nothing happens.
                if ( isTargetted == false && SBattle._this._SelectTank != null )
                {
                    if ( SBattle._this._SelectTank._AiController.GetReserveTarget_Tank() != null || SBattle._this._SelectTank._AiController.GetReserveTarget_FieldObject() != null )
                    {
                        SBattle._this._uiAttack.SetTarget(null, null);
                        SoundManager.instance.Play(76063);
                    }
                }

            }

            // The press is consumed only when a qualifying release has been processed.
            _bPress = false;
        }
    }
    /// <summary>
    /// 배속의 순환
    /// </summary>
    public void OnClickSpeed()
    {
        // Cycles 1, 2, … up to MAX_GAME_SPEED and then wraps back to 1. For example, with a
        // maximum of 3, speed 3 becomes 1. SharedData receives the new level after the button is
        // updated.
        int iSpeed = SBattle._iBattleSpeed;
        iSpeed++;
        if (Defines.Define.MAX_GAME_SPEED < iSpeed)
        {
            iSpeed = 1;
        }   
        SetSpeed(iSpeed);
        SharedData.ChangeBattleSpeedLevel(iSpeed, true);
    }
    protected void __changeCameraTypeImage()
    {
        // 자유시점 모드에서 이모션 클릭 후 줌 상태로 돌아올 때 줌 시점 찾기
        GameObject cameraModeTypeButton = transform.FindChild("btnCameraType").gameObject;
        UnityEngine.UI.Image cameraModeTypeButtonImage = cameraModeTypeButton.GetComponent<UnityEngine.UI.Image>();
        if (_bIsZoomCameraType)
        {
            if (_sprZoomCamera == null)
            {
                _sprZoomCamera = (Sprite)Resources.Load("img/battle/btn_view_zoom", typeof(Sprite));
            }
            cameraModeTypeButtonImage.sprite = _sprZoomCamera;
        }
        else
        {
            if (_sprFreeCamera == null)
            {
                _sprFreeCamera = (Sprite)Resources.Load("img/battle/btn_view_free", typeof(Sprite));
            }
            cameraModeTypeButtonImage.sprite = _sprFreeCamera;
        }
    }
    /// <summary>
    /// 자유시점
    /// </summary>
    public void OnClickCameraType()
    {
        _bIsZoomCameraType = !_bIsZoomCameraType;
        __changeCameraTypeImage();
        // Zoom mode fixes the distance at 18 and disables manual zoom. Free mode enables zoom and
        // uses the coefficient table's free-camera distance for both the current zoom and the
        // maximum.
        if (_bIsZoomCameraType)
        {
            SBattle._this._camera3D.SetZoomEnable(false);
            SBattle._this._camera3D.SetZoom(18.0f);
            SBattle._this._camera3D._fDISTANCE_MAX = 18.0f;
        }
        else
        {
            SBattle._this._camera3D.SetZoomEnable(true);
            SBattle._this._camera3D.SetZoom(ga.util.Singleton<CoefficientDataMgr>.instance.Coef_FreeCamDist);
            SBattle._this._camera3D._fDISTANCE_MAX = ga.util.Singleton<CoefficientDataMgr>.instance.Coef_FreeCamDist;
        }
    }
    /// <summary>
    /// 인벤토리 열기/닫기.
    /// </summary>
    public void OnClickItemBag()
    {
        // Ignored until the battle state has moved past READY, which relies on the enum order of
        // E_BATTLE_STATE.
        if(SBattle._this._eBattleState <= SBattle.E_BATTLE_STATE.READY)
        {
            return;
        }
        if (!_bShowInventroy)
        {
            if (SSortie._stStart != null)
            {
                // The trailing 2 selects the open-state bag icon, matching the trailing 1 used for
                // the closed state.
                AppUI.SetImageByLocal(_btnBag.gameObject, string.Format("img/bi{0}2.png", SSortie._stStart._iOpendBagSlot));
            }
            else
            {
                AppUI.SetImageByLocal(_btnBag.gameObject, string.Format("img/bi{0}2.png", 3));
            }

            // Opening the bag pauses 3D objects and effects; closing it below lifts both pauses
            // again.
            Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, true);
            Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.EFFECT, true);

            // While open, the inventory is reparented under the click-blocking cover and scaled up
            // to full size over 0.15 s. On close it goes back under the bag button and scales to
            // zero.
            _imgInventory.gameObject.transform.SetParent(_imgInventoryCover.transform);
            iTween.ScaleTo(_imgInventory.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.15f));
            _imgInventoryCover.gameObject.SetActive(true);

            SoundManager.instance.Play(76012);

            // 가드 처리
            SequenceManager seqMnr = Singleton<SequenceManager>.instance;
            // If the sequence manager is waiting for a bag press, this records one, following the
            // same pattern as the stop button.
            if (seqMnr.CheckItemBtnPush)
            {
                seqMnr.IsItemBtnPush = true;
            }
        }
        else
        {
            if (SSortie._stStart != null)
            {
                AppUI.SetImageByLocal(_btnBag.gameObject, string.Format("img/bi{0}1.png", SSortie._stStart._iOpendBagSlot));
            }
            else
            {
                AppUI.SetImageByLocal(_btnBag.gameObject, string.Format("img/bi{0}1.png", 3));
            }

            Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, false);
            Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.EFFECT, false);

            _imgInventory.gameObject.transform.SetParent(_btnBag.image.transform);
            iTween.ScaleTo(_imgInventory.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.15f));
            _imgInventoryCover.gameObject.SetActive(false);

            SoundManager.instance.Play(76013);
        }

        // Flipped only after all the side effects, so both branches above test the state as it was
        // before the click.
        _bShowInventroy = !_bShowInventroy;
    }

    /// <summary>
    /// ESC키로 인벤토리/조이스틱 닫기 기능 구현에 필요.
    /// </summary>
    public void enterCommandMap()
    {
        // Closes the bag the same way the close branch of OnClickItemBag does, but without a
        // sound, and does nothing when the bag is already closed.
        if (!IsOpenItemBag())
        {
            return;
        }
        if (SSortie._stStart != null)
        {
            AppUI.SetImageByLocal(_btnBag.gameObject, string.Format("img/bi{0}1.png", SSortie._stStart._iOpendBagSlot));
        }
        else
        {
            AppUI.SetImageByLocal(_btnBag.gameObject, string.Format("img/bi{0}1.png", 3));
        }

        Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, false);
        Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.EFFECT, false);

        _imgInventory.gameObject.transform.SetParent(_btnBag.image.transform);
        iTween.ScaleTo(_imgInventory.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.15f));
        _imgInventoryCover.gameObject.SetActive(false);
        _bShowInventroy = false;
    }

    /// <summary>
    /// Init Each Slot
    /// </summary>
    public void SetUpEachItemSlots()
    {
        ItemManager.BattleBagSlotInfo bagSlotInfo = null;
        ItemManager itemManager = Singleton<ItemManager>.instance;
        // Creates five slots, indices 0 to 4, under "btnItem/slots", and initialises each from the
        // matching battle bag slot info.
        GameObject goSlotRoot = GameObject.Find("btnItem/slots").gameObject;
        for (int n = 0; n < 5; ++n)
        {
            bagSlotInfo = itemManager.GetBattleBagSlotInfo(n);

            GameObject slot = ItemSlot.InstantiatePrefab(_goInventory, goSlotRoot, n);
            // OnClick by code.
            slot.GetComponent<Button>().onClick.AddListener(() => { OnClickItemBag(); });
            ItemSlot itemSlot = slot.GetComponent<ItemSlot>();
            itemSlot.Init(bagSlotInfo);
        }
    }
    /// <summary>
    /// 멈추기 버튼  -- 부대 이동 정지
    /// </summary>
    public void OnClickMoveStop()
    {
        if (SBattle._this._SelectTank == null)
        {
            return;
        }
        // Logs the stop, halts movement including queued waypoints and then removes the drawn
        // route for the same tank id.
        Singleton<BattleNetManager>.instance.AddLog_MoveNStopData(SBattle._this._SelectTank, true, true);
        SBattle._this._SelectTank._tankPhysics.StopTankMoving_Include_WayPoint();
        SBattle._this._uiCommand.ClearUnitRoutePoint(SBattle._this._SelectTank._iTankId);


        if (_bCheckStopPush)
        {
            _bIsStopPush = true;
        }
    }
    /// <summary>
    /// 보스 카운트 켜기/끄기.
    /// </summary>
    /// <param name="bIsOn"></param>
    public void OnOffBossCountDown(bool bIsOn)
    {
        _goBossCountDown.SetActive(bIsOn);
    }
    /// <summary>
    /// 카운트다운 숫자를 셋팅
    /// </summary>
    /// <param name="iNumber"></param>
    public void SetNumber_BossCountDown(int iNumber)
    {
        _texBossCountDownNumber.color = Color.red;
        _texBossCountDownNumber._curColor = Color.red;
        _texBossCountDownNumber.text = iNumber.ToString();
        _texBossCountDownNumber.enabled = true;
    }
    /// <summary>
    /// 문구를 변경.
    /// </summary>
    /// <param name="iTextIndex"></param>
    public void SetText_BossCountDown(int iTextIndex)
    {
        // An index of zero or less shows a fixed warning string, and any positive index is looked
        // up as mission text.
        if (iTextIndex <= 0)
        {
            string strText = "Warnning!!";

            _texBossCountDown.text = strText;
        }
        else
        {
            string strText = TextManager.Get(iTextIndex, TextManager.E_TYPE.MISSION).strText;

            _texBossCountDown.text = strText;
        }
    }
    /// <summary>
    /// 임시 카운트다운 OnOff
    /// </summary>
    /// <param name="bIsOn"></param>
    /// <param name="fTime"></param>
    public void OnOffCountDownUI(bool bIsOn, float fTime)
    {
        _goCountDownUIGroup.SetActive(bIsOn);

        // The time is stored even when the display is being hidden; when it is shown, the number
        // is drawn immediately rather than waiting for the next UpdateAttack.
        Singleton<SequenceManager>.instance._fCurTimeCountDownUI = fTime;

        if (bIsOn)
        {
            __setNumber_CountDownUI();
        }
    }

    // 카운트다운 숫자용
    protected void __setNumber_CountDownUI()
    {
        // Called every frame from UpdateAttack, and it returns early while the group is hidden.
        if (!_goCountDownUIGroup.activeSelf || Singleton<SequenceManager>.instance == null) return;

        float fCount = Singleton<SequenceManager>.instance._fCurTimeCountDownUI;

        if (fCount < 0)
        {
            fCount = 0.0f;
        }

        // Values of 100 or more use one decimal and values from 10 to below 100 use two decimals,
        // both in white. Anything below 10 is red, zero-padded and uses two decimals. For example,
        // 123.45 gives "123.5", 45.5 gives "45.50", 7.25 gives "07.25" and a negative time shows
        // "00.00".
        if (fCount >= 100)
        {
            _textCountDownUINumber.color = Color.white;
            _textCountDownUINumber._curColor = Color.white;
            _textCountDownUINumber.text = fCount.ToString("F1");
        }
        else if (fCount >= 10)
        {
            _textCountDownUINumber.color = Color.white;
            _textCountDownUINumber._curColor = Color.white;
            _textCountDownUINumber.text = fCount.ToString("F2");
        }
        else
        {
            _textCountDownUINumber.color = Color.red;
            _textCountDownUINumber._curColor = Color.red;
            _textCountDownUINumber.text = "0" + fCount.ToString("F2");
        }

        _textCountDownUINumber.enabled = true;
	}

	// 카운트다운 숫자용, 활성화, 비활성화
	public void SetActive_CountDownUI(bool bActive)
    {
        // Toggles only the inner countdown object; OnOffCountDownUI controls the surrounding group
        // and the time.
        _goCountDownUI.SetActive(bActive);
    }
}
