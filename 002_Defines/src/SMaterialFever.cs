/*
 * Runs a timed swipe mini-game on a tank put into its dead state after a battle. Back-and-forth
 * drags across a touch area spawn weighted material effects, fire effects and camera shakes, and
 * score thresholds start slowed "expansion" bursts. At time-over the score goes out through
 * ProtoHandler, and an end popup then leads to the battle result scene. ChangeMaterialFeverState
 * swaps three delegates (start, update, end) for each phase, and Update feeds the update delegate
 * unscaled time. Awake must run first; PreStart then unpacks the battle data and enters eStart,
 * and the public flags _IsTimerStart, _IsTimeOver and _IsEndGame, which this class only reads or
 * resets, move it on from there.
 */
using ga;
using ga.util;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Defines;
using System.Linq;

/// <summary>
/// Awake overwrites the static _this, and several sprite arrays are static caches shared by every
/// instance.
/// </summary>
public class SMaterialFever : NUIBaseScene
{
    /// <summary>
    /// Assigned in Awake to the most recently awakened instance; nothing in this class clears it.
    /// </summary>
    public static SMaterialFever _this { get; protected set; }

    /// <summary>
    /// After Awake, only ChangeMaterialFeverState assigns the current phase, and each value binds
    /// its own start, update and end handlers.
    /// </summary>
    public enum EMaterialFeverState
    {
        eNone,
        eStart,                     // 시작
        eDrag,                      // 드래그 중
        eTimeOver,                  // 타임 오버 & 화면 터치 대기
        eDestruction,               // 파괴
    }

    /// <summary>
    /// Length of the _aShake table; SetCameraShakeCoordinate fills the first RARE_DROP_PERCENTAGE
    /// entries with negative values and the rest with their mirrors.
    /// </summary>
    private const int               SHAKE_COORDINATE        = 20;
    /// <summary>
    /// Used two ways: as the percent chance that AppearMaterials flags a rare drop (a 0 to 99 roll
    /// below 10), and as the half-length and index step of the _aShake table.
    /// </summary>
    private const int               RARE_DROP_PERCENTAGE    = 10;
    /// <summary>
    /// Number of MaterialEffect prefabs Awake loads, named MaterialEffect1 through MaterialEffect9.
    /// </summary>
    private const int               FITMENT_COUNT           = 9;
    /// <summary>
    /// Static cache, filled on the first Awake only and reused by later instances; indexed by
    /// TDefine.E_PARTS_RARITY.
    /// </summary>
    private static UnityEngine.Sprite[] _asprRarity = null;                 // rarity image (신규 이미지)
    /// <summary>
    /// Static cache with 11 slots, of which Awake fills only the first Define.PARAMETER_COUNT with
    /// dot sprites numbered from 1.
    /// </summary>
    private static UnityEngine.Sprite[] _asprRarityDots = null;             // rarity image (신규 이미지)

    /// <summary>
    /// Digit sprites 0 to 9, indexed by digit value, used by coTouchScreen to draw the final score.
    /// </summary>
    private static Sprite[] _asprResultPoint = null;

    /// <summary>
    /// Countdown label found inside the instantiated scene prefab in coStart and rewritten every
    /// frame in __update_Drag.
    /// </summary>
    private Text                    _txtRemainTime          = null;

    //======================================================
    // Battle Data
    //======================================================
    [HideInInspector]
    public int                      _iTotalScore            = 0;
    [HideInInspector]
    public int                      _iMissionLevel          = 0;

    // Mission Guide
    public int                      _iPartyNum              = 0;
    /// <summary>
    /// Filled by PreStart; when null, __end_TimeOver reports episode id 0 and OnClickScreen passes
    /// a null mission on.
    /// </summary>
    public STBaseMission            _stCurrentMission       = null;
    public List<ResultUnit>         _listUnitValue          = null;
    /// <summary>
    /// PreStart replaces this list whenever it gets parameters, so the empty list made in Awake
    /// survives only when PreStart gets null; it is sent with the score request and passed to the
    /// result scene.
    /// </summary>
    public List<TeamData>  _listTeam               = null;             // 승리한 팀 (이긴 팀원들의 티어,Sn 정보 확인용)
    public List<long>               _listFriendSns          = null;             // 승리한 팀 리스트에 포함된 친구 Sn들.
    public STResultPlayer           _stResultPlayer         = null;
    public STRaidMission            _stRaidMission          = null;

    // 보상 창 표시용으로.
    private int                     _iRankScore             = 0;                // 배틀 점수 (스크린샷에 클리어 랭크 표시에 필요)
    /// <summary>
    /// Handed to the result scene; OnClickScreen creates it when null and appends the rare drop to
    /// it.
    /// </summary>
    private List<ResultGainItem>    _ResultGainItem         = null;             // 등급 보상 아이템.

    /// <summary>
    /// Passed unchanged with the score request in __end_TimeOver.
    /// </summary>
    private List<BattleFriendDetailData> _listBattleFriendDetailData;           // Mission 끝나고 나서 친구 클럽장, 부클럽장이 한 플레이 체크하여 점수 얻기 위해서 사용한 클라 저장 데이타

    //======================================================
    // Select Drop Item
    //======================================================
    private List<STMaterials>       _listMaterials              = null;
    /// <summary>
    /// Holds materials picked while AppearMaterials runs with IsExpandProduction true;
    /// MassAcquisition spawns an effect for every entry each time it runs, and nothing here clears
    /// the list.
    /// </summary>
    private List<STMaterials>       _listSaveMaterials          = null;

    /// <summary>
    /// Raised by counted drags and by the destruction phase; UpdateFeverTankShake2 consumes it and
    /// clears it when its 0.2 second burst ends.
    /// </summary>
    [HideInInspector]
    public bool                     _bCameraShake               = false;

    //======================================================
    // eDestruction 단계 표시에 필요한 컴포넌트
    //======================================================
    private Tank                    _tank                       = null;                         //파괴될 전차
    /// <summary>
    /// Rare drop from the server reply; set by SetRareDropItem and coTouchScreen and read by the
    /// end popup click handlers.
    /// </summary>
    private STDropItem              _stRareDropItem             = null;
    /// <summary>
    /// Stays null until the asynchronous load in coTouchScreen calls OnCompleteSprite;
    /// coTouchScreen polls on it.
    /// </summary>
    private Sprite                  _sprTouchScreen             = null;
    /// <summary>
    /// Set by OnClickScreen; ends the blinking loop in coTouchScreen.
    /// </summary>
    private bool                    _bTouchScreen               = false;
    /// <summary>
    /// Latched true at most once by AppearMaterials, sent with the score request, and used to
    /// choose which click handlers the end popup gets.
    /// </summary>
    private bool                    _bRareDropWon               = false;                        //희귀드롭 당첨자

    //======================================================
    // Common
    //======================================================
    [HideInInspector]
    public bool[]                   _aisOnceExecute             = null;
    /// <summary>
    /// Only read here: once it is true, __update_MaterialFever moves from eStart to eDrag.
    /// </summary>
    [HideInInspector]
    public bool                     _IsTimerStart               = false;
    /// <summary>
    /// Reset when eDrag begins and otherwise only read here. When true, __update_Drag leaves for
    /// eTimeOver and __CheckScore and coExpandProduction stop starting expansions.
    /// </summary>
    [HideInInspector]
    public bool                     _IsTimeOver                 = false;
    /// <summary>
    /// Read in eTimeOver; when true it is cleared and the state moves to eNone, whose transition
    /// runs __end_TimeOver and sends the score.
    /// </summary>
    [HideInInspector]
    public bool                     _IsEndGame                  = false;
    /// <summary>
    /// Marker whose local pose relative to the fever tank's leg object sets the camera framing;
    /// destroyed in TweenOut.
    /// </summary>
    public GameObject               _goFeverCameraPos           = null;             // 뱃싱장소의 탱크의 본체를 포착하는 카메라
    /// <summary>
    /// True from coExpandProduction until the next DisappearedEffect. It switches __update_Drag to
    /// the throttled countdown and the drifting camera, and blocks further threshold triggers.
    /// </summary>
    [HideInInspector]
    public bool                     _IsExpandingProduction      = false;
    /// <summary>
    /// Picked by difficulty in __start_MaterialFever. __CheckScore forces it to 50 if it is still
    /// zero, derives the expansion thresholds from it and clamps the score to it.
    /// </summary>
    [HideInInspector]
    public int                      _iMaxScore                  = 0;                // 현재 에피소드의 만점 기준(현재 세션에서 획득 가능한 Score의 총합)
    /// <summary>
    /// Overlay shown by ExpandingCamera and hidden by DisappearedEffect.
    /// </summary>
    public Image                    _imgEffect                  = null;
    // shake
    private double                  _dStartTime                 = 5; //규격: . 밀리초 3자리까지.
    /// <summary>
    /// Has two roles: it is the value given to SharedData.ChangeGameSpeed and the scene animator
    /// during an expansion, and the 0.25 second accumulator that throttles the countdown in
    /// __update_Drag.
    /// </summary>
    private float                   _fGameSpeed                 = 0.25f;
    /// <summary>
    /// Seconds of fire effects and shaking in eDestruction; counted down, and not reset anywhere in
    /// this class.
    /// </summary>
    private float                   _fShakingTime               = 3f;
    /// <summary>
    /// Further seconds after the tank is hidden before eDestruction ends; also not reset here.
    /// </summary>
    private float                   _fDelayTime                 = 2f;
    /// <summary>
    /// Current index into _aShake; only UpdateFeverTankShake uses it.
    /// </summary>
    private int                     _iShakeController           = 0;
    /// <summary>
    /// Time left in the current shake burst of UpdateFeverTankShake2; set back to 0.2 when a burst
    /// ends.
    /// </summary>
    private float                   _fShakeTime                 = 0.2f;
    /// <summary>
    /// Length of the camera drift during an expansion; set back to 1.5 only before the second
    /// threshold expansion.
    /// </summary>
    private float                   _fTempTime                  = 1.5f;
    // touch playing
    private bool                    _IsMobile                   = false;
    /// <summary>
    /// Incremented on each counted drag; not read in this class.
    /// </summary>
    private int                     _iDragCount                 = 0;
    /// <summary>
    /// Direction of the latest nonzero horizontal drag delta; _ePrevDragType keeps the value from
    /// the drag event before it.
    /// </summary>
    private E_DRAGTYPE              _eDragType                  = 0;
    private E_DRAGTYPE              _ePrevDragType              = 0;
    [HideInInspector]
    public enum E_DRAGTYPE
    {
        LEFT    = 0,
        RIGHT,
        UP,
        DOWN,
        NONE,
    }
    private enum eShakeDirection
    {
        X,
        Y,
        Z
    }

    /// <summary>
    /// Direction a drag must match to count. Only OnBeginDrag sets it, and otherwise it keeps its
    /// default LEFT (0).
    /// </summary>
    private E_DRAGTYPE              _type                       = 0;

    //GameObject
    private GameObject[]            _goMaterialEffect           = null;
    public GameObject               _goScoreText                = null;

    //Script or Struct
    private STShakeCoordinate[]     _aShake                     = null;
    /// <summary>
    /// Origin and bounds set by SetCameraShake2; only the origin is read back, to restore the
    /// camera after a shake burst.
    /// </summary>
    private STShakeCoordinateRot    _aShakeRot                  = null;

    private Sprite[]                _sprCount                   = null;
    /// <summary>
    /// Sound index last started by UpdateFeverTankShake; a new random explosion sound starts only
    /// after this one stops.
    /// </summary>
    private int                     _iPrevSoundIdx              = 0;

    /// <summary>
    /// Makes the pre-explosion sound play only on the first destruction start.
    /// </summary>
    private bool _IsStartDestruction = false;
    /// <summary>
    /// Camera found in Awake under SBattle's UIAttack/Camera3D; every shake, drift and expansion
    /// move goes through it.
    /// </summary>
    private Camera3D                _camera3D                   = null;

    //=================================================
    // Episode
    EpisodeData.Param               _episode                    = null;                     // Episode Table
    /// <summary>
    /// Difficulty read from SharedData in __start_MaterialFever, used only to pick _iMaxScore.
    /// </summary>
    Defines.E_DIFFICULTY            _eDiff                      = Defines.E_DIFFICULTY.NONE;
    //=================================================

    //=================================================
    // Prefab instantiate
    //=================================================
    private GameObject              _goMaterialFever_Scene      = null;
    /// <summary>
    /// Scene prefab instance under ProductionCanvas; the expansion and destruction code speeds up,
    /// freezes and restarts the Animator on its root/MaterialFever_Scene child.
    /// </summary>
    private GameObject              _goProduction               = null;
    /// <summary>
    /// Camera local position captured in coStart right after framing; the camera is reset to it
    /// before each expansion.
    /// </summary>
    private Vector3                 _v3OriginCameraPos;

    /// <summary>
    /// Active phase plus its three handlers; Update calls the update handler every frame unless the
    /// phase is eNone.
    /// </summary>
    protected EMaterialFeverState   _curMaterialFeverState;
    protected StartMaterialFever    _startMaterialFever;
    protected UpdateMaterialFever   _updateMaterialFever;
    protected EndMaterialFever      _endMaterialFever;
    private bool                    _bOnceDisappeardEffect      = false;
    /// <summary>
    /// Camera local position saved by ExpandingCamera and restored by ResetExpand; all zero until
    /// the first expansion.
    /// </summary>
    private float                   _fBackUpX                   = 0f;
    private float                   _fBackUpY                   = 0f;
    private float                   _fBackUpZ                   = 0f;

    /// <summary>
    /// Handler shapes for entering a phase, per-frame work (given unscaled seconds) and leaving it.
    /// </summary>
    protected delegate void         StartMaterialFever();
    protected delegate void         UpdateMaterialFever(float fDeltaTime);
    protected delegate void         EndMaterialFever();

    /// <summary>
    /// No-op handlers for eNone and for phases that need no entry or exit work.
    /// </summary>
    protected void __startDefault()
    {
        // 아무것도 하지 않음.
    }

    protected void __updateDefault(float fDeltaTime)
    {
        // 아무것도 하지 않음.
    }

    protected void __endDefault()
    {
        // 아무것도 하지 않음.
    }

    /// <summary>
    /// Allocates the buffers, loads sprites and effect prefabs, and binds the no-op handlers so
    /// that Update and the first ChangeMaterialFeverState call have something to invoke.
    /// SBattle._this must already exist, because the camera is looked up under it.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        _this = this;

        _listMaterials = new List<STMaterials>();
        _listSaveMaterials = new List<STMaterials>();

        _listTeam = new List<TeamData>();
        _listFriendSns = new List<long>();

        _goMaterialEffect = new GameObject[FITMENT_COUNT];
        _aShake = new STShakeCoordinate[SHAKE_COORDINATE];
        _aShakeRot = new STShakeCoordinateRot();
        _sprCount = new Sprite[10];
        _aisOnceExecute = new bool[2];
        _stRareDropItem = null;

        // Loads g_0 to g_9, so each index equals its digit.
        for(int i = 0; i < 10; ++i)
        {
            _sprCount[i] = AppUI.LoadSprite(string.Format("img/MaterialFever/g_{0}", i));
        }

        // 초기화
        if(null == _asprRarity)
        {
            // Only the first instance builds these static arrays; later instances skip straight
            // past.
            _asprRarity = new Sprite[5];
            _asprRarity[(int)TDefine.E_PARTS_RARITY.BRONZE] = AppUI.LoadSprite("img/common/rarity_p_c");
            _asprRarity[(int)TDefine.E_PARTS_RARITY.SILVER] = AppUI.LoadSprite("img/common/rarity_p_r");
            _asprRarity[(int)TDefine.E_PARTS_RARITY.GOLD] = AppUI.LoadSprite("img/common/rarity_p_hr");
            _asprRarity[(int)TDefine.E_PARTS_RARITY.PLATINUM] = AppUI.LoadSprite("img/common/rarity_p_l");
            _asprRarity[(int)TDefine.E_PARTS_RARITY.ULTIMATE] = AppUI.LoadSprite("img/common/rarity_p_u");
        }

        if (null == _asprRarityDots)
        {
            _asprRarityDots = new Sprite[11];
            // The loop runs to Define.PARAMETER_COUNT, not to the array length of 11, so any slots
            // past that bound stay null.
            for (int i = 0; i < Define.PARAMETER_COUNT; ++i)
            {
                _asprRarityDots[i] = AppUI.LoadSprite(string.Format("img/partsdetail/dot{0}_8x8", i + 1));
            }
        }
        
        if(null == _asprResultPoint)
        {
            _asprResultPoint = new Sprite[10];

            for(int i=0; i < 10; ++i)
            {
                _asprResultPoint[i] = AppUI.LoadSprite(string.Format("img/MaterialFever/g_{0}", i));
            }
        }

        _goScoreText = (GameObject)Resources.Load("Prefab/Scene/SBattle/ScoreText1", typeof(GameObject));

        // Prefabs MaterialEffect1 to MaterialEffect9 fill slots 0 to 8; the whole array is passed
        // to MaterialEffect.InstatiatePrefab.
        for (int i = 0; i < FITMENT_COUNT; ++i)
        {
            _goMaterialEffect[i] = (GameObject)Resources.Load("Prefab/Anim/MaterialEffect" + (i + 1), typeof(GameObject));
        }
        _camera3D = SBattle._this.transform.FindChild("UIAttack/Camera3D").GetComponent<Camera3D>();

        // Starting in eNone keeps Update from running any phase until PreStart moves to eStart.
        _curMaterialFeverState = EMaterialFeverState.eNone;
        _startMaterialFever = __startDefault;
        _updateMaterialFever = __updateDefault;
        _endMaterialFever = __endDefault;
    }

    /// <summary>
    /// Expects eleven positional parameters in a fixed order and casts each one directly, so a
    /// wrong type or a shorter array throws. With a null array the fields keep their Awake values.
    /// It always ends by entering eStart.
    /// </summary>
    public override void PreStart(params System.Object[] aoParam)
    {
        if (null != aoParam)
        {
            _iMissionLevel      = (int)aoParam[0];
            _iPartyNum          = (int)aoParam[1];
            _stCurrentMission   = (STBaseMission) aoParam[2];
            _listUnitValue      = (List<ResultUnit>)aoParam[3];
            _stResultPlayer     = (STResultPlayer) aoParam[4];
            _iRankScore         = (int)aoParam[5];
            _ResultGainItem     = (List<ResultGainItem>)aoParam[6];

            _listTeam           = (List<TeamData>) aoParam[7];
            _listFriendSns      = (List<long>) aoParam[8];
            _stRaidMission      = (STRaidMission) aoParam[9];

            _listBattleFriendDetailData = (List<BattleFriendDetailData>)aoParam[10];
        }

        ChangeMaterialFeverState(EMaterialFeverState.eStart);
    }

    /// <summary>
    /// Unscaled delta keeps the countdown and shake timing independent of Time.timeScale.
    /// </summary>
    public override void Update()
    {
        base.Update();

        if (EMaterialFeverState.eNone != _curMaterialFeverState)
        {
            _updateMaterialFever(Time.unscaledDeltaTime);
        }
    }

    /// <summary>
    /// Asking for the current phase does nothing. Otherwise the old end handler runs first, then
    /// the new handlers are bound and the new start handler runs last. Example: eTimeOver to eNone
    /// runs __end_TimeOver, which sends the score, and then __startDefault. Calls made from inside
    /// an update handler switch the handlers within that same frame.
    /// </summary>
    public void ChangeMaterialFeverState(EMaterialFeverState newState)
    {
        if (_curMaterialFeverState == newState)
        {
            return;
        }

        _endMaterialFever();
        _curMaterialFeverState = newState;

        switch (newState)
        {
            case EMaterialFeverState.eNone:
                {
                    _startMaterialFever = this.__startDefault;
                    _updateMaterialFever = this.__updateDefault;
                    _endMaterialFever = this.__endDefault;
                }
                break;

            case EMaterialFeverState.eStart:
                {
                    _startMaterialFever     = this.__start_MaterialFever;
                    _updateMaterialFever    = this.__update_MaterialFever;
                    _endMaterialFever       = this.__endDefault;
                }
                break;

            case EMaterialFeverState.eDrag:
                {
                    _startMaterialFever     = this.__start_Drag;
                    _updateMaterialFever    = this.__update_Drag;
                    _endMaterialFever       = this.__endDefault;
                }
                break;

            case EMaterialFeverState.eTimeOver:
                {
                    _startMaterialFever     = this.__start_TimeOver;
                    _updateMaterialFever    = this.__update_TimeOver;
                    _endMaterialFever       = this.__end_TimeOver;
                }
                break;

            case EMaterialFeverState.eDestruction:
                {
                    _startMaterialFever     = this.__start_Destruction;
                    _updateMaterialFever    = this.__update_Destruction;
                    _endMaterialFever       = this.__end_Destruction;
                }
                break;
        }

        _startMaterialFever();
    }

    /// <summary>FeverTank가 전진하는 단계.</summary>
    protected void __start_MaterialFever()
    {
        // Entry to eStart. It reads the episode and difficulty, hides the battle UI, picks the
        // score cap, wires dragging, builds the shake table, the canvas and the material table,
        // then leaves the tank framing to coStart.
        Debug.LogGreen("===Material Fever Start!===");

        _episode    = Singleton<EpisodeManager>.instance.GetEpisodeData(SharedData.iEpisodeId);
        _eDiff      = (Defines.E_DIFFICULTY)SharedData.iDifficultyCurrentmission;

        _goMaterialFever_Scene = (GameObject)Resources.Load("Prefab/Scene/SMaterialFever/MaterialFever/MaterialFever_Scene");

        SBattle._this.transform.FindChild("SConversationParent").gameObject.SetActive(false);
        SBattle._this._uiAttack.transform.FindChild("dmgDir").gameObject.SetActive(false);
        GameObject bossCountDown = SBattle._this._uiAttack._goBossCountDown;
        if (bossCountDown.activeInHierarchy) { bossCountDown.SetActive(false); }

        // HELL reads the VerdHard column; any other value, NONE included, falls back to the Normal
        // one.
        switch (_eDiff)
        {
            case Defines.E_DIFFICULTY.NORMAL:
                _iMaxScore = _episode.iMaterialFeverItemMax_Normal;
                break;

            case Defines.E_DIFFICULTY.HARD:
                _iMaxScore = _episode.iMaterialFeverItemMax_Hard;
                break;

            case Defines.E_DIFFICULTY.HELL:
                _iMaxScore = _episode.iMaterialFeverItemMax_VerdHard;
                break;
            default:
                _iMaxScore = _episode.iMaterialFeverItemMax_Normal;
                break;
        }
        GetDragEventComponent();
        SetCameraShakeCoordinate();

        // CreateProductionCanvas must run before coStart, which looks the canvas up by name.
        CreateProductionCanvas();
        CreateMaterial();

        SoundManager.instance.StopAll();
        SoundManager.instance.Play((int)Sound._UI.FEVER_START);

        StartCoroutine(coStart());
    }

    /// <summary>
    /// Polls every TWEEN_DELAY until the fever tank reaches at least MAIN state, and only then
    /// frames it and builds the scene UI.
    /// </summary>
    private IEnumerator coStart()
    {
        Tank feverTank = BattleTankManager.instance.GetMaterialFeverTank();
        while (feverTank._eState < Tank.E_TANK_STATE.MAIN)
        {
            yield return new WaitForSeconds(TWEEN_DELAY);
        }

        SetEnemyBattleCameraComposition(feverTank);

        // This framed position becomes both the reset target for expansions and the point that
        // shake bursts return to.
        Vector3 vPos = _camera3D.transform.localPosition;
        _v3OriginCameraPos = vPos;
        SetCameraShake2(vPos.x, vPos.y, vPos.z);    // 보스 Only

        BattleFadeOut.StopFade();   // 페이드인 강제 종료
        SBattle._this._uiWarnning.gameObject.SetActive(false);

        Transform trProductionCanvas = GameObject.Find("ProductionCanvas").transform;
        _goProduction = MaterialFever_Scene.InstantiatePrefab(_goMaterialFever_Scene, trProductionCanvas.gameObject);
        _txtRemainTime = _goProduction.transform.FindChild("root/MaterialFever_Scene/80/MaterialFever_Timer/txtTime").GetComponent<Text>();
        
        Loading.ShowSpin();

        // Keeps the spinner up until the canvas has at least one child.
        while (trProductionCanvas.childCount == 0)
        {
            yield return new WaitForSeconds(TWEEN_DELAY);
        }
        Loading.HideSpin();

        yield return null;
    }

    /// <summary>시작 애니메이션이 끝나고 터치 가능 상태. Timer도 이 상태부터 감소</summary>
    protected void __update_MaterialFever(float fTimeDelata)
    {
        if (_IsTimerStart)
        {
            _IsTimeOver = false; // 시간 종료 알림 값 초기화
            ChangeMaterialFeverState(EMaterialFeverState.eDrag);
        }
    }

    /// <summary>드래그중, 앞으로 이동하는 단계 업데이트</summary>
    protected void __start_Drag()
    {
        Debug.LogGreen("==Start Drag==");
    }

    /// <summary>
    /// Per-frame eDrag work: advance the countdown, draw it, leave for eTimeOver when flagged, and
    /// drive the camera. The countdown reaching zero does not end the phase here; only _IsTimeOver
    /// does.
    /// </summary>
    protected void __update_Drag(float fTimeDelta)
    {
        if (!_IsExpandingProduction)
        {
            // In normal play the full unscaled delta comes off the clock and the score is checked
            // against the expansion thresholds.
            _dStartTime -= fTimeDelta;
            __CheckScore(ref _iTotalScore);
        }
        else // 드래그가 멈추면 서서히 시간 감소시키기 (_fGameSpeed만큼 기다렸다가 감소)
        {
            // Example at 60 fps: _fGameSpeed drops about 0.0167 per frame and crosses zero about
            // every 15 frames, and only that frame's delta is taken off the clock, so the
            // countdown runs at about one fifteenth of real time while an expansion lasts.
            _fGameSpeed -= fTimeDelta;
            if (_fGameSpeed <= 0)
            {
                _dStartTime -= fTimeDelta;
                _fGameSpeed = 0.25f;

            }
        }
        // Example: 4.1274 rounds to 4.127 and prints "4.127", giving seconds "4" and digits 1, 2,
        // 7, shown as "4 : 127". A shorter value pads with zeros: 3.5 shows "3 : 500" and a whole
        // 2 shows "2 : 000".
        _dStartTime = Math.Round(_dStartTime, 3);
        char[] charTimes = _dStartTime.ToString().ToCharArray();
        string sSecond = charTimes[0].ToString(); // "초"                    
        string sMillisecond10 = "0"; //"10 밀리 초"
        string sMillisecond1 = "0"; //"1 밀리 초"
        string sMillisecond0_1 = "0"; //"0.1 밀리 초" 

        if (charTimes.Length > 2)
        {
            sMillisecond10 = charTimes[2].ToString();
            if (charTimes.Length > 3)
            {
                sMillisecond1 = charTimes[3].ToString();
                if (charTimes.Length > 4)
                {
                    sMillisecond0_1 = charTimes[4].ToString();
                }
            }
        }
        if (_dStartTime > 0)
        {
            AppUI.SetText(_txtRemainTime, sSecond + " : " + sMillisecond10 + sMillisecond1 + sMillisecond0_1);
        }
        else // 왠지 음수가 표기되는경우가 있어서 음수인경우 0을 표시한다. 안찍힌다면 표기 버그인것임.
        {
            AppUI.SetText(_txtRemainTime, 0 + " : 000");
        }

        // Checked after the label is drawn, so on the last frame the label is overwritten with
        // zeros before the phase changes.
        if (_IsTimeOver)
        {
            AppUI.SetText(_txtRemainTime, 0 + " : 000");
            DisappearedEffect();
            ChangeMaterialFeverState(EMaterialFeverState.eTimeOver);
        }

        if (!_IsExpandingProduction)
        {
            UpdateFeverTankShake2(fTimeDelta);
        }
        else
        {
            UpdateShakeWhenExpanding(fTimeDelta);
        }
    }

    /// <summary>터치 대기 상태</summary>
    protected void __start_TimeOver()
    {
        Debug.LogGreen("===Start TimeOver!===");
        // With DragArea inactive its EventTrigger gets no more drag events, so no further
        // materials spawn.
        GameObject DragArea = transform.FindChild("DragArea").gameObject;     //Touch pad
        DisappearedEffect();
        DragArea.SetActive(false);
    }

    /// <summary>
    /// Waits for _IsEndGame. Moving to eNone makes ChangeMaterialFeverState run __end_TimeOver,
    /// which sends the result.
    /// </summary>
    protected void __update_TimeOver(float fDeltaTime)
    {
        if (_IsEndGame)
        {
            DisappearedEffect();
            _IsEndGame = false;
            ChangeMaterialFeverState(EMaterialFeverState.eNone);
        }
    }

    /// <summary>
    /// Exit handler of eTimeOver, also called from __end_Destruction. It clamps the score to
    /// _iMaxScore, shows the spinner (coTouchScreen hides it again) and sends the episode,
    /// difficulty, score, rare-drop flag and team data. ResMaterialFever takes the reply and goes
    /// on to coTouchScreen.
    /// </summary>
    protected void __end_TimeOver()
    {
        int iEpisodeId = 0;
        if (null != _stCurrentMission)
        {
            iEpisodeId = _stCurrentMission.iEpisodeId;
        }

        Loading.ShowSpin();
        if (_iTotalScore >= _iMaxScore)
        {
            _iTotalScore = _iMaxScore;
        }
        ProtoHandler._this.ReqMaterialFever(iEpisodeId, (sbyte)SharedData.iDifficultyCurrentmission, _iTotalScore, _bRareDropWon, _listTeam, _listBattleFriendDetailData);
    }

    /// <summary>서버 응답</summary>
    public void ResMaterialFever(MaterialFeverRes res)
    {
        // A null reply or zero counts still go on to the end popup, just with no material update
        // and no rare drop. The stored material total changes only when the reply value is
        // positive.
        STDropItem stDropItem = null;
        if (null != res)
        {
            if (0 < res.PossessMaterial)
            {
                SharedData.stProperty.iMaterial = res.PossessMaterial;
            }
            if (0 < res.RareDropObject.ObjectCount)
            {
                Debug.LogYellow("Res.RareDropItem!");

                stDropItem = SetRareDropItem(res.RareDropObject);
            }

        }
        StartCoroutine(coTouchScreen(stDropItem));
    }

    /// <summary>
    /// Callback for LoadSpriteByLocal; its second argument is ignored.
    /// </summary>
    private void OnCompleteSprite(Sprite sprite, object obj)
    {
        _sprTouchScreen = sprite;
    }

    /// <summary>
    /// Shows the end popup. It waits for the touch-screen sprite, pauses 0.7 seconds, draws the
    /// score as digit images, attaches the click handlers, then blinks the prompt until a click is
    /// accepted.
    /// </summary>
    private IEnumerator coTouchScreen(STDropItem stRareDropItem)
    {
        _stRareDropItem = stRareDropItem;

        Transform trProductionCanvas = GameObject.Find("ProductionCanvas").transform;
        Transform trEndPopup = trProductionCanvas.FindChild("EndPopup");
        Image     imgTouchScreen = trEndPopup.FindChild("touchscreen").GetComponent<Image>();                //"Touch Screen" image

        AppUI.LoadSpriteByLocal("TouchScreen.png", OnCompleteSprite, null, 0.5f, 0.5f);

        while (null == _sprTouchScreen)
        {
            yield return new WaitForSeconds(TWEEN_DELAY);
        }
        yield return new WaitForSeconds(0.7f);

        trEndPopup.gameObject.SetActive(true);
        AppUI.SetImage(imgTouchScreen, _sprTouchScreen);

        // Places one Image per decimal digit, spaced by the width of digit 0's sprite and starting
        // half the total width left of centre. Example: a score of 345 with 40-unit sprites gives
        // a total of 120 and x positions -60, -20 and 20.
        char[] aDigits = _iTotalScore.ToString().ToCharArray();
        int iDigit = aDigits.Length;

        float fTotalWidth = _asprResultPoint[0].rect.width * iDigit;

        GameObject goScore = trEndPopup.FindChild("score").gameObject;

        for (int i = 0; i < iDigit; ++i)
        {
            GameObject goNumber = new GameObject("NumberDigit");
            goNumber.transform.SetParent(goScore.transform);
            Image imgNumber = goNumber.AddComponent<Image>();
            int iIdx = int.Parse(aDigits[i].ToString());
            AppUI.SetImage(imgNumber, _asprResultPoint[iIdx]);
            float fPosX = (fTotalWidth / iDigit) * i - (fTotalWidth * 0.5f);
            AppUI.SetLocalPosition(imgNumber.transform, fPosX, 0);
        }

        Loading.HideSpin();

        // The handlers are chosen by the client-side _bRareDropWon flag, not by whether the reply
        // carried a drop.
        AddButtonListener(_bRareDropWon);

        // Flips alpha between 0 and 1 every TWEEN_TIME until OnClickScreen sets _bTouchScreen.
        int iAlpha = 1;
        // Touch or Click 대기
        while (!_bTouchScreen)
        {
            //========================= Blink (setting alpha) 효과주기
            if (iAlpha == 1)
            {
                iAlpha = 0;
            }
            else if (iAlpha == 0)
            {
                iAlpha = 1;
            }
            iTween.ColorTo(imgTouchScreen.gameObject, iTween.Hash("alpha", iAlpha, "time", TWEEN_TIME));
           // ========================== ///
            yield return new WaitForSeconds(TWEEN_TIME);
        }
     
        yield return null;
    }

    /// <summary>
    /// Entry to eDestruction: ends any expansion, disables dragging, plays the pre-explosion sound
    /// on the first entry only, freezes the scene animator and starts a shake.
    /// </summary>
    protected void __start_Destruction()
    {
        Debug.LogRed("===Start Destruction!===");
        DisappearedEffect();

        GameObject DragArea = transform.FindChild("DragArea").gameObject;     //Touch pad
        DragArea.SetActive(false);

        if (!_IsStartDestruction)
        {
            SoundManager.instance.Play((int)Sound._UI.FEVER_BEFORE_EXPLOSION);
        }
        _IsStartDestruction = true;       

        Animator animator = _goProduction.transform.FindChild("root/MaterialFever_Scene").GetComponent<Animator>();
        animator.enabled = false;
        animator.speed = 0;

        _bCameraShake = true;
    }

    /// <summary>
    /// Two timers run in turn. For _fShakingTime (3 s), every frame adds a fire effect and a shake
    /// burst. The tank is then hidden once, and after _fDelayTime (2 s) more the state moves to
    /// eNone, whose transition runs __end_Destruction.
    /// </summary>
    protected void __update_Destruction(float fTimeDelta)
    {
        _fShakingTime -= fTimeDelta;

        if (_fShakingTime <= 0)
        {
            if (_tank.gameObject.activeSelf)
            {
                Debug.LogCyan("탱크 Disable");
                _tank.gameObject.SetActive(false);
            }
            _fDelayTime -= fTimeDelta;
            if (_fDelayTime <= 0)
            {
                ChangeMaterialFeverState(EMaterialFeverState.eNone);
            }
        }
        else
        {
            OccurFireEffect();
            _bCameraShake = true;
            UpdateFeverTankShake2(fTimeDelta);
        }
    }

    /// <summary>
    /// Stops the shake and restarts the scene animation, passing 28 / Define.FRAME_RATE as
    /// Animator.Play's normalized-time argument. It then reuses __end_TimeOver to clamp and send
    /// the score.
    /// </summary>
    protected void __end_Destruction()
    {
        Debug.LogRed("=== End Destruction === ");
        _bCameraShake = false;
        _camera3D.StopShake();

        Animator animator = _goProduction.transform.FindChild("root/MaterialFever_Scene").GetComponent<Animator>();
        animator.enabled = true;
        string sPlayFrame = "Base Layer.MaterialFever_Action";
        animator.Play(string.Format(sPlayFrame), 0, (1.0f / Define.FRAME_RATE) * 28.0f);
        animator.speed = 1;

        __end_TimeOver();
    }

    //=====================================================================================

    /// <summary>확장패널등과 미니게임 UI 표시용 UI Canvas객체</summary>
    private void CreateProductionCanvas()
    {
        // The rename is needed because later code finds this canvas with
        // GameObject.Find("ProductionCanvas").
        GameObject prefab = (GameObject)Resources.Load("Prefab/Scene/SMaterialFever/MaterialFever/FeverProductionCanvas");
        GameObject goInstant = (GameObject)UnityEngine.Object.Instantiate(prefab);
        goInstant.name = "ProductionCanvas";
    }
    /// <summary>파편을 만드는 화면 드래그 이벤트</summary>
    private void GetDragEventComponent()
    {
        // Each call appends another Drag entry to the trigger, and this class calls it once per
        // entry into eStart. Only Drag is registered here, so OnBeginDrag is not hooked up by this
        // method.
        GameObject DragArea = transform.FindChild("DragArea").gameObject;     //Touch pad
        DragArea.SetActive(true);
        EventTrigger eventTrigger = DragArea.GetComponent<EventTrigger>();
        EventTrigger.Entry entry_DragBegin = new EventTrigger.Entry();

        entry_DragBegin.eventID = EventTriggerType.Drag;
        entry_DragBegin.callback.AddListener((eventdata) =>
        {
            OnDrag(eventdata);
        });
        eventTrigger.triggers.Add(entry_DragBegin);
    }

    private void SetCameraShakeCoordinate()
    {
        // Example: i = 3 gives rotation and positions of -40, and i = 13 mirrors entry 3 to +40.
        // Entries 0 to 9 end up holding -10 to -100, and entries 10 to 19 hold +10 to +100.
        for (int i = 0; i < SHAKE_COORDINATE; ++i)
        {
            STShakeCoordinate Shake = new STShakeCoordinate();
            if (i < RARE_DROP_PERCENTAGE)
            {
                Shake.fRotationZ = -((i + 1) * RARE_DROP_PERCENTAGE);
                Shake.fPosX = (int)Shake.fRotationZ;
                Shake.fPosY = (int)Shake.fRotationZ;

                _aShake[i] = Shake;
            }
            else
            {
                Shake.fRotationZ = -_aShake[i - RARE_DROP_PERCENTAGE].fRotationZ;
                Shake.fPosX = (int)(-(_aShake[i - RARE_DROP_PERCENTAGE].fRotationZ));
                Shake.fPosY = (int)(-(_aShake[i - RARE_DROP_PERCENTAGE].fRotationZ));
                _aShake[i] = Shake;
            }
        }
    }
    /// <summary>
    /// The origin is the framed camera local position; the X and Y bounds are ±10 around it and the
    /// Z bound is ±250.
    /// </summary>
    private void SetCameraShake2(float fOriginX, float fOriginY, float fOriginZ)
    {
        STShakeCoordinateRot Shake = new STShakeCoordinateRot(fOriginX, fOriginY, fOriginZ);
        
        Shake.X.fLeft = Shake.fPrimaryX - 10;
        Shake.X.fRight = Shake.fPrimaryX + 10;
        Shake.Y.fLeft = Shake.fPrimaryY - 10;
        Shake.Y.fRight = Shake.fPrimaryY + 10;
        Shake.Z.fLeft = Shake.fPrimaryZ - 250;
        Shake.Z.fRight = Shake.fPrimaryZ + 250;

        _aShakeRot = Shake;
    }

#region SetCameraShake
    /// <summary>
    /// Each raise of _bCameraShake gives one burst. While the 0.2 second budget lasts, Camera3D
    /// shakes for the remaining time every frame. Once the budget goes negative, the camera snaps
    /// back to the SetCameraShake2 origin, the budget resets and the flag clears. Raising the flag
    /// again during a burst does not lengthen it.
    /// </summary>
    private void UpdateFeverTankShake2(float fTimeDelta)
    {
        if (_bCameraShake)
        {
            _fShakeTime -= fTimeDelta;
            if (_fShakeTime >= 0)
            {
                _camera3D.StartShakeSpecifiedTime(1f, _fShakeTime);
                _camera3D.MaterialFeverUpdateShake(_tank);
            }
            else
            {
                Vector3 vecLocalPos = _camera3D.transform.localPosition;
                vecLocalPos.x = _aShakeRot.fPrimaryX;
                vecLocalPos.y = _aShakeRot.fPrimaryY;
                vecLocalPos.z = _aShakeRot.fPrimaryZ;
                _camera3D.transform.localPosition = vecLocalPos;

                _fShakeTime = 0.2f;
                _bCameraShake = false;
            }
        }
    }


    /// <summary>
    /// For _fTempTime seconds the camera slides 0.01 units per frame along each axis, so the
    /// distance covered depends on the frame rate. After that DisappearedEffect runs once, guarded
    /// by _bOnceDisappeardEffect, which ends the expansion.
    /// </summary>
    private void UpdateShakeWhenExpanding(float fTimeDelta)
    {
        _fTempTime -= fTimeDelta;
        if (_fTempTime > 0)
        {
            Vector3 v3Final = _camera3D.transform.localPosition;
            v3Final.y -= .01f;
            v3Final.x -= .01f;
            v3Final.z -= .01f;
            _camera3D.transform.localPosition = v3Final;
        }
        else if (!_bOnceDisappeardEffect)
        {
            _bOnceDisappeardEffect = true;
            DisappearedEffect();
        }
    }
    /// <summary>
    /// Rocks the camera roll through _aShake with growing angles of alternating sign. Trace: index
    /// 0 applies -10 and moves to 1. At 1 the negative entry jumps to 11 and applies +20; the next
    /// call drops back to 1, applies -20 and moves to 2. The sequence continues -10, +20, -20, +30,
    /// -30, until index 9 jumps to 19, which wraps to 0. Each call changes the roll by angle × 30 ×
    /// Time.deltaTime, and the flag is cleared at the end, so each raise gives a single step.
    /// </summary>
    private void UpdateFeverTankShake()
    {
        if (_bCameraShake)
        {

            if (_iShakeController != 0 && _aShake[_iShakeController].fRotationZ < 0)
            {
                _iShakeController += RARE_DROP_PERCENTAGE;
            }
            else if (_iShakeController != 0 && _aShake[_iShakeController].fRotationZ > 0)
            {
                _iShakeController -= RARE_DROP_PERCENTAGE;
            }

            if (_iShakeController == 19)
            {
                _iShakeController = 0;
            }
            Vector3 v3Shake = _camera3D.transform.eulerAngles;

            float fForce = 30f;
            v3Shake.z += (_aShake[_iShakeController].fRotationZ * fForce * Time.deltaTime);

            _camera3D.transform.eulerAngles = v3Shake;

            if (_aShake[_iShakeController].fRotationZ < 0)
            {
                _iShakeController++;
            }

            // Explosion sounds play only before any destruction has started, and only once the
            // previous sound has stopped.
            if (!_IsStartDestruction)
            {
                if (!SoundManager.instance.IsPlay(_iPrevSoundIdx))
                {
                    int iRandSEIndex = UnityEngine.Random.Range(0, 3);
                    int iNextSoundIdx = 0;

                    switch (iRandSEIndex)
                    {
                        case 0: iNextSoundIdx = (int)Sound._UI.FEVER_FX_EXPLOSION_AIRBURST; break;
                        case 1: iNextSoundIdx = (int)Sound._UI.FEVER_FX_EXPLOSION_AIRBURST_2; break;
                        case 2: iNextSoundIdx = (int)Sound._UI.FEVER_FX_EXPLOSION_AIRBURST_3; break;
                    }

                    SoundManager.instance.Play(iNextSoundIdx);
                    _iPrevSoundIdx = iNextSoundIdx;
                }
            }
        }
        else
        {
            Vector3 v3ZeroRotZ = _camera3D.transform.eulerAngles;
            v3ZeroRotZ.z = 0;
            _camera3D.transform.eulerAngles = v3ZeroRotZ;
        }
        _bCameraShake = false;
    }
#endregion
    /// <summary> 피버 전차 카메라 구도 설정 </summary>
    private void SetEnemyBattleCameraComposition(Tank feverTank)
    {
        _camera3D._bEnableShakePosition = true;
        _camera3D._bEnableShakeRotation = false;
        _camera3D._bControlEnabled = false;
        BattleTankManager mgr = BattleTankManager.instance;

        if (null != feverTank)
        {
            mgr.SetActive_AllTank(false, feverTank);

            // Parenting with worldPositionStays false keeps the marker's local offset, so its
            // world pose becomes that offset relative to the tank leg; the camera copies the pose
            // and the marker is detached again.
            _goFeverCameraPos.transform.SetParent(feverTank._goLegObject.transform, false);
            SBattle._this._camera3D.transform.position = _goFeverCameraPos.transform.position;
            SBattle._this._camera3D.transform.rotation = _goFeverCameraPos.transform.rotation;
            _goFeverCameraPos.transform.SetParent(null, false);

            Vector3 vRZ = SBattle._this._camera3D.transform.eulerAngles;
            vRZ.z = 0;
            SBattle._this._camera3D.transform.eulerAngles = vRZ;

            if (null != feverTank._goNodeTopRotate)
            {
                feverTank._goNodeTopRotate.transform.localRotation = Quaternion.identity;
            }

            // The tank is kept as _tank, which the fire effects, the expansions and the
            // destruction phase all rely on.
            feverTank.Dead(true);
            _tank = feverTank;

            int iMaxPlayerTeamCount = SharedData.aTeamSorie.Length;
            for (int i = 0; i < iMaxPlayerTeamCount; ++i)
            {
                if (null == SharedData.aTeamSorie[i])
                    continue;

                Tank pTank = mgr.GetTankIdx(E_TANK_SIDE.PLAYER, i);
                if (null != pTank && pTank.IsBroken())
                {
                    pTank.SetWeaponBrokenTime(0);
                    pTank.SetTopBrokenTime(0);
                    pTank.SetLegBrokenTime(0);
                }
            }

            // MaterialFever 동안 Input을 클릭 막음
            GameObject.Find("RouteInputManager").SetActive(false);
        }
        else
        {
            // Without a fever tank the mini-game skips straight to eTimeOver.
            Debug.LogError("Can not found boss tank");
            AppUI.Toast("Can not found boss tank", 3.0f);
            ChangeMaterialFeverState(EMaterialFeverState.eTimeOver);
        }
    }

    void SetRarity(Image imgRarity, E_PARTS_RARITY eRarity)
    {
        Sprite sprRarity = SharedData.GetPartsRarity1(eRarity);
        AppUI.SetImage(imgRarity, sprRarity);
    }

    /// <summary>
    /// Maps a positive horizontal delta to LEFT and a negative one to RIGHT, the reverse of
    /// OnDrag's mapping, and leaves _type as it was when the delta is zero.
    /// </summary>
    public void OnBeginDrag(BaseEventData eventData)
    {
        var pointerEventData = (PointerEventData)eventData;

        if (pointerEventData.delta.x > 0)
        {
            _type = E_DRAGTYPE.LEFT;
        }
        else if (pointerEventData.delta.x < 0)
        {
            _type = E_DRAGTYPE.RIGHT;
        }
    }

    /// <summary>
    /// A drag event counts only in eDrag, when its direction differs from the previous event's and
    /// equals _type. With _type at its default LEFT, a rightward movement followed by a leftward
    /// one counts once, and a zero horizontal delta keeps the last direction and never counts. A
    /// counted event with fewer than two touches, whose first touch is Moved, triggers a shake, a
    /// fire effect and one material roll.
    /// </summary>
    private void OnDrag(BaseEventData eventData)
    {
        var pointerEventData = (PointerEventData)eventData;

        if (pointerEventData.delta.x > 0)
        {
            _eDragType = E_DRAGTYPE.RIGHT;
        }
        else if (pointerEventData.delta.x < 0)
        {
            _eDragType = E_DRAGTYPE.LEFT;
        }

        if (EMaterialFeverState.eDrag == _curMaterialFeverState && _ePrevDragType != _eDragType && _type == _eDragType)
        {
            _IsMobile = true;
            Debug.LogCyan("_IsMobile? : " + _IsMobile);

            if (Input.touchCount < 2)
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Moved)
                {
                    _iDragCount += 1;
                    _bCameraShake = true;
                    OccurFireEffect();
                    AppearMaterials();
                }
            }
        }

        // Updated on every event, counted or not, so the next reversal is measured against this
        // one.
        _ePrevDragType = _eDragType;
     }

    /// <summary>
    /// The popup and its bg button get the same handler. AddListener appends and nothing here
    /// removes earlier listeners, so after OnClickNext_ForRareDropItem calls this with false, later
    /// clicks run both the rare-drop handler and the screen handler.
    /// </summary>
    private void AddButtonListener(bool IsRareDropItem)
    {
        Transform trProductionCanvas = GameObject.Find("ProductionCanvas").transform;
        Transform trEndPopup = trProductionCanvas.FindChild("EndPopup");
        Button bg = trEndPopup.FindChild("bg").GetComponent<Button>();               //Touch to screen LabelBG
        Button btnNext = trEndPopup.GetComponent<Button>();                          //EndPopup

        bg.gameObject.SetActive(true);
        //=========================================================
        Text txtRareDropItem = trEndPopup.FindChild("BonusMaterial").GetComponent<Text>();         //"Bonus Material"
        AppUI.SetText(txtRareDropItem, TextManager.Get(29002));
        //=========================================================
        if (false == IsRareDropItem)
        {
            btnNext.onClick.AddListener(() => { OnClickScreen(); });
            bg.onClick.AddListener(() => { OnClickScreen(); });
        }
        else
        {
            btnNext.onClick.AddListener(() => { OnClickNext_ForRareDropItem(); });
            bg.onClick.AddListener(() => { OnClickNext_ForRareDropItem(); });
        }
    }

    /// <summary>
    /// Runs on the click when the rare-drop flag is set. It swaps the label text, and if the
    /// reply's drop has a count it hides the score and shows the drop icon with a fixed local
    /// image. The kind code is ObjectId / Define.CIPHER_OF_PARTSID, which picks the part table to
    /// look the id up in.
    /// </summary>
    private void OnClickNext_ForRareDropItem()
    {
        Transform trProductionCanvas = GameObject.Find("ProductionCanvas").transform;
        Transform trEndPopup = trProductionCanvas.FindChild("EndPopup");
        //=========================================================
        Text txtRareDropItem = trEndPopup.FindChild("BonusMaterial").GetComponent<Text>();
        AppUI.SetText(txtRareDropItem, TextManager.Get(29003));
        //=========================================================
        if (null != _stRareDropItem && 0 < _stRareDropItem.ObjectCount)
        {
            GameObject goRareDropItemIconBG = trEndPopup.FindChild("iconBG").gameObject;
            GameObject goTouchToScreen = trEndPopup.FindChild("score").gameObject;
            Text txtObtain = trEndPopup.FindChild("obtain").GetComponent<Text>();
            Image imgRareDropItem = goRareDropItemIconBG.transform.FindChild("raredropicon").GetComponent<Image>();

            goTouchToScreen.SetActive(false);
            goRareDropItemIconBG.SetActive(true);
            txtObtain.gameObject.SetActive(true);
            imgRareDropItem.gameObject.SetActive(true);

            int iObjectCode = _stRareDropItem.ObjectId / Define.CIPHER_OF_PARTSID;
            STPartsData partsData = new STPartsData();
            switch (iObjectCode)
            {
                case (int)Define.E_OBJ_KIND.TANK_WEAPON:
                    {
                        TankWeaponData.Param paramTankWeapon = TeamDatabase.GetTankWeaponData(_stRareDropItem.ObjectId);
                        partsData.iPartsId = paramTankWeapon.iId;
                    }
                    break;

                case (int)Define.E_OBJ_KIND.TANK_TOP:
                    {
                        TankTopData.Param paramTankTop = TeamDatabase.GetTankTopData(_stRareDropItem.ObjectId);
                        partsData.iPartsId = paramTankTop.iId;
                    }
                    break;

                case (int)Define.E_OBJ_KIND.TANK_LEG:
                    {
                        TankLegData.Param paramTankLeg = TeamDatabase.GetTankLegData(_stRareDropItem.ObjectId);
                        partsData.iPartsId = paramTankLeg.iId;
                    }
                    break;

                case (int)Define.E_OBJ_KIND.TANK_SET:
                    {
                        TankSetData.Param paramTankSet = TeamDatabase.GetTankSetData(_stRareDropItem.ObjectId);
                        partsData.iPartsId = paramTankSet.iId;
                    }
                    break;
            }


            AppUI.SetImageByLocal(imgRareDropItem.gameObject, "img/brw4.png");
        }

        AddButtonListener(false);
    }

    /// <summary>
    /// Does nothing while a GameObject named materialEffect exists. Otherwise it ends the blink
    /// loop, appends any rare drop to the reward list, switches to the result scene with the stored
    /// battle data and bFever set to true, and destroys the camera marker and the canvas.
    /// </summary>
    private void OnClickScreen()
    {
        GameObject goMaterialEffect = GameObject.Find("materialEffect");

        if (null == goMaterialEffect)
        {
            object objMission = null;
            if (null != _stCurrentMission)
            {
                objMission = _stCurrentMission;
            }

            bool bFever = true;

            _bTouchScreen = true;

            if (_stRareDropItem != null)
            {
                if (null == this._ResultGainItem)
                {
                    this._ResultGainItem = new List<ResultGainItem>();
                }
                this._ResultGainItem.Add((ResultGainItem)_stRareDropItem);
            }

            App.sceneManager.ChangeScene("SBattle/SBattleResult", true, _iPartyNum, objMission, _listUnitValue, _stResultPlayer, bFever, _iRankScore, _ResultGainItem, SBattle._this._eResultType, _listTeam, _listFriendSns, _stRaidMission);
            TweenOut();
        }
    }

    private void TweenOut()
    {
        if (null != _goFeverCameraPos)
        {
            UnityEngine.Object.Destroy(_goFeverCameraPos);
        }
        UnityEngine.Object.Destroy(GameObject.Find("ProductionCanvas").gameObject);
    }

    /// <summary>
    /// Picks a random transform from the tank's whole hierarchy, root included, and plays one
    /// explosion there, scaled by TWEEN_TIME times the leg size. Random.Range's integer upper bound
    /// is exclusive, so the index stays in range.
    /// </summary>
    private void OccurFireEffect()
    {
        List<Transform> _listChildren = new List<Transform>();
        if (null != _listChildren)
        {
            _listChildren.Clear();
            Transform[] children_list = _tank.gameObject.GetComponentsInChildren<Transform>();
            foreach (Transform child in children_list)
            {
                _listChildren.Add(child);
            }
            int iRandChildIdx = UnityEngine.Random.Range(0, _listChildren.Count);
            SingletonMono<EffectManager>.instance.PlayEffect("MaterialFever_Explosion", false
                , _listChildren[iRandChildIdx].position, TWEEN_TIME * _tank._stLegData.fSize);
        }
    }
    /// <summary>
    /// One roll from 0 to 99 drives both checks. A roll below 10 latches the rare-drop flag once.
    /// The same roll then walks the cumulative weights 45, 70, 85, 92, 95, 100 from CreateMaterial;
    /// for example, 72 passes 45 and 70 and stops at 85, the entry with score rate 8. The weights
    /// sum to 100, so every roll picks an entry, and a rare-drop roll always lands in the first.
    /// </summary>
    private void AppearMaterials(bool IsExpandProduction = false)
    {
        int iRand = UnityEngine.Random.Range(0, 100);
        int iNextHitPrevalenceRateCheck = 0;

        if (false == _bRareDropWon && iRand < RARE_DROP_PERCENTAGE)
        {
            _bRareDropWon = true;
            Debug.LogYellow("RareDropItem Won!");
        }

        for (int i = 0 , icount = _listMaterials.Count; i < icount; ++i)
        {
            iNextHitPrevalenceRateCheck += _listMaterials[i].iPrevalenceRate;
            if (iRand < iNextHitPrevalenceRateCheck)
            {
                // With IsExpandProduction true, the pick is saved for MassAcquisition instead of
                // spawned right away.
                if (false == IsExpandProduction)
                {
                    MaterialEffect.InstatiatePrefab(_goMaterialEffect
                                                    , transform.FindChild("EffectGroup").gameObject
                                                    , 0
                                                    , _listMaterials[i].iType
                                                    , _listMaterials[i].iScoreRate);
                }
                else
                {
                    _listSaveMaterials.Add(_listMaterials[i]);
                }
                break;
            }
        }
    }
    //희귀 아이템 검증
    private STDropItem SetRareDropItem(ResultGainItem resultItem)
    {
        // Wraps the reply item and also stores it in _stRareDropItem; coTouchScreen stores the
        // same value again.
        STDropItem stRareDropItem = null;

        stRareDropItem = new STDropItem(resultItem, false);
         _stRareDropItem = stRareDropItem;

        return stRareDropItem;
    }

    /// <summary>
    /// Runs on every normal eDrag frame. The first expansion fires once the score reaches
    /// _iMaxScore × TWEEN_TIME, and only after that does the second gate test 60%; with a maximum
    /// of 50 the second trigger comes at 30. Both gates are skipped after time-over or during an
    /// expansion, and the score is clamped to the maximum either way.
    /// </summary>
    protected void __CheckScore(ref int iScore)
    {
        if (_iMaxScore == 0)
        {
            Debug.LogError("현재 에피소드 데이터 맥스피버 값 확인!!!!!!!!");
            _iMaxScore = 50;
        }
        if (!_IsTimeOver)
        {
            if(!_aisOnceExecute[0])
            {
                if (iScore >= _iMaxScore * TWEEN_TIME && !_IsExpandingProduction)
                {
                    _aisOnceExecute[0] = true;
                    _camera3D.ResetPosition(_v3OriginCameraPos);
                    StartCoroutine(coExpandProduction());
                }
            }

            else if (!_aisOnceExecute[1])
            {
                if(iScore >= _iMaxScore * .6f && !_IsExpandingProduction)
                {
                _aisOnceExecute[1] = true;
                _bOnceDisappeardEffect = false;
                _fTempTime = 1.5f;
                // Invoke finds the method by name, so Expand75Production must keep its name; the
                // expansion starts 0.5 seconds later.
                Invoke("Expand75Production",0.5f);
                }
            }
        }
       
        if(iScore >= _iMaxScore)
        {
            iScore = _iMaxScore;
        }
    }

    /// <summary>
    /// Delayed second expansion; like the first, it resets the camera to the framed origin before
    /// starting.
    /// </summary>
    private void Expand75Production()
    {
         Debug.LogBlue("75%");
         _camera3D.ResetPosition(_v3OriginCameraPos);
         StartCoroutine(coExpandProduction());
    }
    /// <summary>
    /// All the work happens before the single yield, so it runs inside the StartCoroutine call. If
    /// time is not over, it hides EffectGroup, plays an explosion at every transform of the tank,
    /// slows the game speed and the scene animator to _fGameSpeed, and pushes the camera 4 units
    /// along local x. Otherwise it only ends the expansion.
    /// </summary>
    private IEnumerator coExpandProduction()
    {
        if (!_IsTimeOver)
        {
            SoundManager.instance.Play((int)Sound._UI.FEVER_END_502S);
            _IsExpandingProduction = true;
            transform.FindChild("EffectGroup").gameObject.SetActive(false);
            List<Transform> _listChildren = new List<Transform>();
            if (null != _listChildren)
            {
                _listChildren.Clear();
                Transform[] children_list = _tank.gameObject.GetComponentsInChildren<Transform>();
                int iCount = children_list.Length;
                for (int i = 0; i < iCount; ++i)
                {
                    SingletonMono<EffectManager>.instance.PlayEffect("MaterialFever_Explosion", false
                        , children_list[i].position, TWEEN_TIME * _tank._stLegData.fSize);
                }
            }

            SharedData.ChangeGameSpeed(_fGameSpeed);

            Animator animator = _goProduction.transform.FindChild("root/MaterialFever_Scene").GetComponent<Animator>();
            animator.speed = _fGameSpeed;
            ExpandingCamera(4);
        }
        else
        {
            DisappearedEffect();
        }
        yield return null;
    }
    /// <summary>
    /// Saves the current local position for ResetExpand before adding the offsets, and shows the
    /// overlay. A second call before ResetExpand overwrites the saved position.
    /// </summary>
    private void ExpandingCamera(float x = 0, float y = 0, float z = 0)
    {
        _imgEffect.gameObject.SetActive(true);
        Vector3 v3 = _camera3D.transform.localPosition;
        float fX = v3.x; float fY = v3.y; float fZ = v3.z;
        _fBackUpX = fX; _fBackUpY = fY; _fBackUpZ = fZ;
        AppUI.SetLocalPosition(_camera3D.transform, fX += x, fY += y, fZ += z);

    }

    /// <summary>
    /// Ends an expansion: normal game speed, animator speed 1, overlay off, camera back to the
    /// position last saved by ExpandingCamera, EffectGroup shown and the saved materials spawned.
    /// Several phases call it whether or not an expansion is running.
    /// </summary>
    private void DisappearedEffect()
    {
        SharedData.ResetGameSpeed();
        Animator animator = _goProduction.transform.FindChild("root/MaterialFever_Scene").GetComponent<Animator>();
        animator.speed = 1;
        _IsExpandingProduction = false;
        _imgEffect.gameObject.SetActive(false);
        ResetExpand();
        MassAcquisition();
    }
    /// <summary>
    /// Shows EffectGroup again after coExpandProduction hid it, and spawns an effect for every
    /// entry in _listSaveMaterials.
    /// </summary>
    private void MassAcquisition()
    {
        transform.FindChild("EffectGroup").gameObject.SetActive(true);
        for (int i = 0, icount = _listSaveMaterials.Count; i < icount; ++i)
        {
            MaterialEffect.InstatiatePrefab(_goMaterialEffect
                , transform.FindChild("EffectGroup").gameObject
                , 0
                , _listSaveMaterials[i].iType
                , _listSaveMaterials[i].iScoreRate);
        }

    }
    private void ResetExpand()
    {
        AppUI.SetLocalPosition(_camera3D.transform, _fBackUpX, _fBackUpY, _fBackUpZ);

    }
    #region NoUse
    /// <summary>
    /// Coroutine form of the destruction sequence: two rounds one second apart, each playing a
    /// MaterialFire effect at a random tank transform plus one shake step, after which the tank is
    /// hidden. It shares _IsStartDestruction with __start_Destruction, so the pre-explosion sound
    /// still plays only once.
    /// </summary>
    private IEnumerator coDestruction()
    {
        if (!_IsStartDestruction)
        {
            SoundManager.instance.Play((int)Sound._UI.FEVER_BEFORE_EXPLOSION);
        }
        _IsStartDestruction = true;

        for (int k = 0; k < 2; ++k)
        {
            List<Transform> _listChildren = new List<Transform>();
            if (null != _listChildren)
            {
                _listChildren.Clear();
                Transform[] children_list = _tank.gameObject.GetComponentsInChildren<Transform>();
                foreach (Transform child in children_list)
                {
                    _listChildren.Add(child);
                }
                int iRandChildIdx = UnityEngine.Random.Range(0, _listChildren.Count);
                if (iRandChildIdx < _listChildren.Count)
                {
                    SingletonMono<EffectManager>.instance.PlayEffect("MaterialFire", false
                        , _listChildren[iRandChildIdx].position, TWEEN_TIME * _tank._stLegData.fSize);
                }
                _listChildren.Clear();

                _bCameraShake = true;
                UpdateFeverTankShake2(Time.deltaTime);
                yield return new WaitForSeconds(1);
                _bCameraShake = false;
            }
        }
        _tank.gameObject.SetActive(false);
        yield return null;
    }
#endregion

    /// <summary>
    /// Builds the six-entry weighted table that AppearMaterials rolls against. The weights 45, 25,
    /// 15, 7, 3 and 5 sum to 100, matching its 0 to 99 roll, and each iType equals its weight.
    /// Entries are appended, so the table grows each time eStart is entered.
    /// </summary>
    private void CreateMaterial()
    {
        STMaterials FlyingBall1 = new STMaterials();
        FlyingBall1.iType = 45;    //45%
        FlyingBall1.iScoreRate = 2;
        FlyingBall1.iPrevalenceRate = 45;
        _listMaterials.Add(FlyingBall1);

        STMaterials FlyingBall2 = new STMaterials();
        FlyingBall2.iType = 25;//25%
        FlyingBall2.iScoreRate = 5;
        FlyingBall2.iPrevalenceRate = 25;
        _listMaterials.Add(FlyingBall2);

        STMaterials FlyingBall3 = new STMaterials();
        FlyingBall3.iType = 15;//15%
        FlyingBall3.iScoreRate = 8;
        FlyingBall3.iPrevalenceRate = 15;
        _listMaterials.Add(FlyingBall3);

        STMaterials FlyingBall4 = new STMaterials();
        FlyingBall4.iType = 7;//7%
        FlyingBall4.iScoreRate = 10;
        FlyingBall4.iPrevalenceRate = 7;
        _listMaterials.Add(FlyingBall4);

        STMaterials FlyingBall5 = new STMaterials();
        FlyingBall5.iType = 3;//3%
        FlyingBall5.iScoreRate = 15;
        FlyingBall5.iPrevalenceRate = 3;
        _listMaterials.Add(FlyingBall5);

        STMaterials FlyingBall99 = new STMaterials();
        FlyingBall99.iType = 5;//5%
        FlyingBall99.iScoreRate = 0;
        FlyingBall99.iPrevalenceRate = 5;
        _listMaterials.Add(FlyingBall99);
    }

    /// <summary>
    /// iPrevalenceRate is a weight out of the table's total; iScoreRate and iType are passed to
    /// MaterialEffect.InstatiatePrefab.
    /// </summary>
    public class STMaterials
    {
        public int iType;
        public int iScoreRate; //each score rate
        public int iPrevalenceRate; // 상대적 발현율
    }
    /// <summary>
    /// One step of the roll table; only fRotationZ is read, by UpdateFeverTankShake.
    /// </summary>
    public class STShakeCoordinate
    {
        public float fPosX;
        public float fPosY;
        public float fRotationZ;
    }
    public class STCoordinateData
    {
        public float fLeft;
        public float fRight;
    }
    /// <summary>
    /// Camera origin plus per-axis bounds. The parameterless constructor leaves every value at zero
    /// until SetCameraShake2 replaces the object.
    /// </summary>
    public class STShakeCoordinateRot
    {
        public float fPrimaryX; public float fPrimaryY; public float fPrimaryZ;
        public STCoordinateData X = new STCoordinateData();
        public STCoordinateData Y = new STCoordinateData();
        public STCoordinateData Z = new STCoordinateData();

        public STShakeCoordinateRot()
        {

        }

        public STShakeCoordinateRot(float fX, float fY, float fZ)
        {
            fPrimaryX = fX;
            fPrimaryY = fY;
            fPrimaryZ = fZ;
        }
    }
}
