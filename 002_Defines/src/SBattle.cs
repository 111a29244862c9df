/*
 * Runs the battle scene: it loads the episode's map, mask and sky asset bundles, fills the shared
 * sortie team slots from the scene parameters, then drives a state machine from connecting and
 * loading through fade-in, the attack and command modes, and fade-out. Each frame it polls raid
 * notices, updates the selected tank's warnings and enemy visibility, and passes per-state work to
 * the UI managers and the shared battle flow manager. At the end it reports results to the server,
 * and the response handlers open the result scene or the material-fever sub-scene. It also answers
 * walkability queries against the mask texture and arbitrates battle BGM tracks.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class SBattle : NUIGameScene {
	/// <summary>
	/// Assigned in Awake before base.Awake runs. GetBattleUIPosBackUp, StartBattleUISlideAni and
	/// FadeOutStart go through it instead of this.
	/// </summary>
	public static SBattle _this;

	// 로딩시 맵정보
	Defines.STStoryMission _stStoryMission;
	/// <summary>
	/// CoPreStart2 fills at most one of the three mission fields, chosen by SMission._eMission, and
	/// the other two stay null. ResUpdateMissionFailed picks the mission kind by testing which one
	/// is non-null.
	/// </summary>
	Defines.STBaseMission _stEventMission;
	/// <summary>
	/// A non-null _stRaidMission is how Update, OnFadeInEnd and FadeOutStart recognise a raid
	/// battle.
	/// </summary>
	Defines.STRaidMission _stRaidMission;
	/// <summary>
	/// Taken from aoParam[2] and forwarded unchanged to every success report and to the
	/// material-fever sub-scene.
	/// </summary>
	List<BattleFriendDetailData> _listBattleFriendDetailData;

	/// <summary>
	/// Taken from aoParam[0]. It is sent, cast to a byte, with the bag-item request and with every
	/// mission report.
	/// </summary>
	int _iPartyNum;

	public BattleHeaderMgr _uiHeader;
	public EventPointUIMgr _uiEventPointUIMgr;
	public BattleUIAttack _uiAttack;
	public BattleUICommand _uiCommand;
	public BattleUITPlayer _uiPlayer;
	public BattleUISkill _uiSkill;
	public BattleUIWarnning _uiWarnning;
	public BattleBossCutIn _uiBossCutIn;
	public BattlePrefabCutIn _uiBattlePrefabCutIn;
	public CanvasHPMgr _uiCanvasHPMgr;
	public BattleFadeOut _battleFadeOut;
	public GameObject _goSConversationParent;
	public BattleDropItemMgr _dropItemMgr;
	public AttackMissionTextMgr _missionTextMgr;
	
	public Light _battleLight;
	
	public CenterHPUIManager _centerHPUIMgr;
	
	public static readonly float MAX_CAMERA_SHAKE_INTENSITY = 10.0f;
	public static readonly float MAX_CAMERA_SHAKE_DAMAGE_RATE = 0.2f;
	/// <summary>
	/// Works out to 10 / 0.2 = 50. A hit with damage rate 0.1 gives shake intensity 5, and any rate
	/// of 0.2 or more reaches the cap of 10 in UpdateMainWaitEnd.
	/// </summary>
	public static readonly float CAMERA_SHAKE_INTENSITY_CALC_COEFF = MAX_CAMERA_SHAKE_INTENSITY / MAX_CAMERA_SHAKE_DAMAGE_RATE;
	public static readonly float CAMERA_SHAKE_TIME = 0.66f;
	
	public PlayBattleAnnounce _PlayBattleAnounce;
	
	public TankBrokenIconGrop _tankBrokenIconGroup;
	
	public RaidAnnounce _raidAnnounce;

	/// <summary>
	/// Assigned in Awake by looking up the scene objects named "Camera3D", "UI Camera" and "HP
	/// Camera", so those objects must exist in the scene.
	/// </summary>
	[HideInInspector] public Camera3D _camera3D;
	[HideInInspector] public Camera _camera2D;
	[HideInInspector] public Camera _cameraHP;

	/// <summary>
	/// This class sets CONNECTING, LOADING, FADE_IN, ATTACK, COMMAND, MAIN_WAIT_END, FADE_OUT and
	/// SCENE_LOADING. A normal run goes CONNECTING → LOADING → ATTACK (set briefly inside
	/// InitUIWindow) → FADE_IN → ATTACK, switches between ATTACK and COMMAND, and ends with
	/// FADE_OUT → SCENE_LOADING.
	/// </summary>
	public enum E_BATTLE_STATE
	{
		NONE,
		CONNECTING,
		LOADING,
		READY,
		BATTLE_READY,
		SEE_FIRST_BATTLE_TANK,
		WAIT_START_INPUT,
		FADE_IN,
		ATTACK,
		SKILL_CUTIN,
		COMMAND,
		MAIN_WAIT_END,
		CONNECT_ERROR,
		FADE_OUT,
		SCENE_LOADING,
	};

	/// <summary>
	/// Chooses what Update and LateUpdate do each frame. IsStateCommand and PlayConversation also
	/// read it.
	/// </summary>
	[HideInInspector] public E_BATTLE_STATE _eBattleState;

	// FadeOutStart's result type: 0 success, 1 failed, 2 leave the battle (BattleFadeOut).
	public enum BATTLE_SCENE_STATE
	{
		F_OUT_EXIT = 2,
	};

	// aTeamSorie slots: own teams 0-2, companions from 3.
	public enum E_SLOT_INDEX
	{
		COMPANION_1 = 3,
	};

	/// <summary>
	/// Argument of SetAttackOrCommand. ATTACK is the live 3D view; COMMAND is the command map,
	/// during which 3D objects, effects and command-map sounds are paused.
	/// </summary>
	public enum E_ATTACK_COMMAND
	{
		ATTACK,
		COMMAND
	};

	[HideInInspector] public Tank _SelectTank;

	/// <summary>
	/// These are bit values, so several can be combined. SetAttackOrCommand ORs in COMMAND_ATTACK
	/// when switching to attack and ATTACK_COMMAND when switching to command. The bits stay set
	/// until ResetInputFlag clears them all, and readers test them through InputFlag.
	/// </summary>
	public enum E_INPUT
	{
		NONE				= 0x00,
		ATTACK_COMMAND		= 0x01,
		COMMAND_ROUTE		= 0x02,
		COMMAND_ATTACK		= 0x04,
		COMMAND_MOVE_PR		= 0x08,
		COMMAND_ATTACK_PR	= 0x10,
	};

	E_INPUT _eInputFlag = E_INPUT.NONE;

	public GameObject _goTouchDisabel;
	
	/// <summary>
	/// Battle options are static, so their values persist across scene loads. PreStart reads
	/// _bShowHP to pick the HP camera mask, Update reads _bShowDeadEffect to gate the low-HP
	/// warning, and OnFadeInEnd applies _iBattleSpeed.
	/// </summary>
	public static int _iBattleSpeed = 1;
	public static bool _bShowSkillCutin;
	public static bool _bTargetCamera;
	public static bool _bShowRoute;
	public static bool _bShowDeadEffect;
	public static bool _bShowHP;
	public static bool _bRadarMode;
	public static bool _bCommandMapTip;
	public static bool _bCameraReverseHorizon;
	public static bool _bCameraReverseVertical;
	
	public Defines.STRaidMission GetCurrentRaidMission(){
		return _stRaidMission;
	}

	/// <summary>
	/// _goTouchDisabel is an overlay that is active while touch is disabled, so the argument is
	/// inverted before it is applied.
	/// </summary>
	public void SetTouchEnableOnOff(bool bIsTouch) {
		_goTouchDisabel.SetActive(!bIsTouch);
	}

	/// <summary>
	/// The shared singleton is fetched in Awake. This scene initialises it in CoPreStart2, updates
	/// it every frame in Update, and destroys it in OnPreDestroy.
	/// </summary>
	protected BattleFlowMgr _battleFlowMgr;

	/// <summary>
	/// Set from the map's Terrain in CoPreStart2: x holds the terrain's x size, and y holds its z
	/// size.
	/// </summary>
	protected Vector2 _vTerrainSize;
	public Vector2 TerrainSize { get { return _vTerrainSize; } }

	protected Vector2 _commandMapSize;
	public Vector2 CommandMapSize { get { return _commandMapSize; } set { _commandMapSize = value; } }
	
	protected Vector2 _commandMapFrameSize;
	public Vector2 CommandMapFrameSize {
		get {
			return _commandMapFrameSize;
		}
		set {
			_commandMapFrameSize = value;
		}
	}

	/// <summary>
	/// Read by every *_By_Masking query. It is only assigned once the mask bundle has loaded in
	/// CoPreStart2, so those queries need loading to have finished.
	/// </summary>
	protected Texture2D _maskTexture;

	/// <summary>
	/// The success, material-fever and failure response handlers set this to SUCCESS, MATERIALFEVER
	/// or FAILED.
	/// </summary>
	public Defines.E_BATTLERESULT_TYPE _eResultType;

	/// <summary>
	/// CoPreStart2 casts SharedData.iDifficultyCurrentmission straight to this enum, so only stored
	/// values 0 to 3 map to a named difficulty.
	/// </summary>
	public enum eDifficulty
	{
		Easy = 0,
		Normal,
		Hard,
		VeryHard
	};
	
	protected eDifficulty _curDifficulty = eDifficulty.Normal;
	/// <summary>
	/// The episode's mission level for the chosen difficulty. It is clamped to at least 1 in
	/// CoPreStart2 and passed to the material-fever sub-scene.
	/// </summary>
	protected int _iCurMissionLevel = 1;

	/// <summary>
	/// Extra distance, beyond half the base screen size, that StartBattleUISlideAni moves each UI
	/// block so the whole block leaves the screen. For example, the header uses 21 and the player
	/// panel 203.
	/// </summary>
	protected int _iUIHeaderSize = 21;
	protected int _iUIPlayerSize = 203;
	protected int _iUICommandSize = 100;
	protected int _iUISpeedSize = 66;
	protected int _iUIBottomSize = 125;
	protected int _iUICameraTypeSize = 66;

	/// <summary>
	/// On-screen positions recorded by GetBattleUIPosBackUp and restored by StartBattleUISlideAni.
	/// They stay zero until InitUIWindow has finished.
	/// </summary>
	protected float _fBattleHeaderUI_OriginY;
	protected float _fBattleUIPlayer_OriginX;
	protected float _fCommand_OriginX;
	protected float _fSpeed_OriginX;
	protected float _fCameraType_OriginX;
	protected float _fBottom_OriginY;

	/// <summary>
	/// Countdown in seconds to the next raid notice request. Update refills it to 15 each time it
	/// reaches zero.
	/// </summary>
	protected float _fNoticeInterval = 15f;
	
	/// <summary>
	/// Counts seconds since the last raid notice request. Together with _bIsSendReqRaidMissionLog
	/// it detects a reply that is still missing after 7 seconds.
	/// _bIsShowedDisconnectedRaidMissionLog makes the disconnect announcement play only once, and
	/// nothing in this class clears it.
	/// </summary>
	public float _fCurReqRaidMissionLog;
	public bool _bIsSendReqRaidMissionLog = false;
	public bool _bIsShowedDisconnectedRaidMissionLog = false;

	public int GetCurrentMissionLevel() {
		return _iCurMissionLevel;
	}

	public bool IsDisconnectedRaidMissionLog() {
		// True only while a notice request is outstanding and at least 7 seconds have passed since
		// it was sent. ResRaidMissionNoticeInfo clears the request flag, so a reply that arrives
		// in time keeps this false.
		if (_bIsSendReqRaidMissionLog == true && _fCurReqRaidMissionLog >= 7f) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Records the world positions of the header, the player panel, and the attack UI's Command,
	/// btnSpeed, btnCameraType and Bottom children. InitUIWindow calls it last, after all UI Init
	/// calls. The child names must match the hierarchy, because a missing child makes the
	/// .gameObject access throw.
	/// </summary>
	protected void GetBattleUIPosBackUp() {
		GameObject goBattleUIAttack = _this.transform.FindChild("UIAttack").gameObject;
		RectTransform rtBattleHeader = _uiHeader.gameObject.GetComponent<RectTransform>();
		_fBattleHeaderUI_OriginY = rtBattleHeader.position.y;

		GameObject goBattleUIPlayer = _this.transform.FindChild("UIPlayer").gameObject;
		RectTransform rtBattleUIPlayer = goBattleUIPlayer.GetComponent<RectTransform>();
		_fBattleUIPlayer_OriginX = rtBattleUIPlayer.position.x;

		GameObject goBattleUICommand = goBattleUIAttack.transform.FindChild("Command").gameObject;
		RectTransform rtBattleUICommand = goBattleUICommand.GetComponent<RectTransform>();
		_fCommand_OriginX = rtBattleUICommand.position.x;

		GameObject goBattleUISpeed = goBattleUIAttack.transform.FindChild("btnSpeed").gameObject;
		RectTransform rtBattleUISpeed = goBattleUISpeed.GetComponent<RectTransform>();
		_fSpeed_OriginX = rtBattleUISpeed.position.x;

		GameObject goBattleUICameraType = goBattleUIAttack.transform.FindChild("btnCameraType").gameObject;
		RectTransform rtBattleUICameraType = goBattleUICameraType.GetComponent<RectTransform>();
		_fCameraType_OriginX = rtBattleUICameraType.position.x;

		GameObject goBattleUIBottom = goBattleUIAttack.transform.FindChild("Bottom").gameObject;
		RectTransform rtBattleUIBottom = goBattleUIBottom.GetComponent<RectTransform>();
		_fBottom_OriginY = rtBattleUIBottom.position.y;
	}

	/// <summary>
	/// Slides the battle HUD out of view (bIsDisappear true) or back to the positions saved by
	/// GetBattleUIPosBackUp, tweening over fTime seconds with iTween. Outward targets are half the
	/// base screen size plus each block's size field. The header goes up to half height + 21, the
	/// player panel left to -(half width + 203), the right-hand buttons right, and the bottom bar
	/// down to -125. Smaller widgets such as the radar, bag button, move-stop button and reload
	/// gauge are shown or hidden at once instead of tweened.
	/// </summary>
	public void StartBattleUISlideAni(float fTime, bool bIsDisappear) {
		int iHardwareWidth = (int)(Defines.Define.BASE_SCREEN_WIDTH * 0.5f);
		int iHardwareHeight = (int)(Defines.Define.BASE_SCREEN_HEIGHT * 0.5f);
		float fMoveTargetPos = 0.0f;
				
		GameObject goBattleUIAttack = _this.transform.FindChild("UIAttack").gameObject;

		fMoveTargetPos = (bIsDisappear == true ? iHardwareHeight + _iUIHeaderSize : _fBattleHeaderUI_OriginY);
		iTween.MoveTo(_uiHeader.gameObject, iTween.Hash("y", fMoveTargetPos, "time", fTime));
		
		GameObject goBattleUIPlayer = _this.transform.FindChild("UIPlayer").gameObject;
		fMoveTargetPos = (bIsDisappear == true ? -1 * (iHardwareWidth + _iUIPlayerSize) : _fBattleUIPlayer_OriginX);
		iTween.MoveTo(goBattleUIPlayer, iTween.Hash("x", fMoveTargetPos, "time", fTime));

		// The buff panel is only told to show or hide when it is already active, so sliding back
		// in does not bring up a panel that was inactive.
		if(_uiPlayer._buffInfo.gameObject.activeSelf == true) {
			_uiPlayer._buffInfo.SetShowOnOff(!bIsDisappear);
		}


		GameObject goBattleUICommand = goBattleUIAttack.transform.FindChild("Command").gameObject;
		fMoveTargetPos = (bIsDisappear == true ? iHardwareWidth + _iUICommandSize : _fCommand_OriginX);
		iTween.MoveTo(goBattleUICommand, iTween.Hash("x", fMoveTargetPos, "time", fTime));

		GameObject goBattleUISpeed = goBattleUIAttack.transform.FindChild("btnSpeed").gameObject;
		fMoveTargetPos = (bIsDisappear == true ? iHardwareWidth + _iUISpeedSize : _fSpeed_OriginX);
		iTween.MoveTo(goBattleUISpeed, iTween.Hash("x", fMoveTargetPos, "time", fTime));
		
		GameObject goBattleUICameraType = goBattleUIAttack.transform.FindChild("btnCameraType").gameObject;
		fMoveTargetPos = (bIsDisappear == true ? iHardwareWidth + _iUICameraTypeSize : _fCameraType_OriginX);
		iTween.MoveTo(goBattleUICameraType, iTween.Hash("x", fMoveTargetPos, "time", fTime));

		GameObject goBattleUIBottom = goBattleUIAttack.transform.FindChild("Bottom").gameObject;
		fMoveTargetPos = (bIsDisappear == true ? -1 * _iUIBottomSize : _fBottom_OriginY);
		iTween.MoveTo(goBattleUIBottom, iTween.Hash("y", fMoveTargetPos, "time", fTime));

		GameObject goCommandRadar = goBattleUIAttack.transform.FindChild("Command/Radar").gameObject;
		goCommandRadar.SetActive(!bIsDisappear);

		_uiAttack._btnBag.gameObject.SetActive(!bIsDisappear);

		GameObject goBattleMoveStop = this.transform.FindChild("UIAttack/btnMoveStop").gameObject;
		goBattleMoveStop.SetActive(!bIsDisappear);

		GameObject goBattleReloadGroup = this.transform.FindChild("UIAttack/ReloadGuageGroup").gameObject;
		goBattleReloadGroup.SetActive(!bIsDisappear);
		
		_missionTextMgr.SetEnable_MissionText(!bIsDisappear);

		_uiAttack.SetActive_CountDownUI(!bIsDisappear);
	}


	public bool IsSkillSceneing() {
		return _uiAttack._skillGauge.IsSkillSceneing();
	}

	public bool IsSkillSceneingTank( int iTankID ) {
		return _uiAttack._skillGauge.IsSkillSceneingTank( iTankID );
	}

	/// <summary>
	/// Stays true until the prefab cut-in reports that it has ended.
	/// </summary>
	public bool IsPlayBattlePrefabCutIn() {
		return _uiBattlePrefabCutIn.IsEnd != true ? true : false;
	}

	/// <summary>
	/// Tears down in this order: tanks, sounds, flow, item perks, game speed, effects, the root
	/// canvas, network state, the attack-range line image, loaded sound bundles, WWWManager, and
	/// finally the base teardown. AudioListenerOnOff(false) moves the active listener back to the
	/// UI camera.
	/// </summary>
	public override bool OnPreDestroy( ) {
		ga.util.SingletonMono<BattleTankManager>.instance.ResetBattleTankManager();
		ga.util.SingletonMono<SoundManager>.instance.StopAll();
		ga.util.SingletonMono<SoundManager>.instance.SetNotPlaySound(false);
		
		App.ScreenSleep(-1);
		AudioListenerOnOff(false);
		
		_battleFlowMgr.DestroyBattleFlowMgr();
		
		ga.util.Singleton<ItemManager>.instance.ResetItemSkillPerk();
		SharedData.ResetGameSpeed();
		
		ga.util.SingletonMono<EffectManager>.instance.ResetEffectMgr();
		
		if(_goRootCanvas != null) {
			Destroy(_goRootCanvas);
		}
		
		ga.util.Singleton<BattleNetManager>.instance.ResetBattleNetManager();
		_uiCommand.GetRouteInputManager()._attackRangeLine._imgAlpha.enabled = false;
		
		ga.util.SingletonMono<SoundManager>.instance.UnLoad_AllLoadAssetBundle();
		
		WWWManager.Dispose();

		return base.OnPreDestroy( );
	}

	//-------------------------------------------------------------------

	public void AudioListenerOnOff(bool bIs3DSound) {
		// Keeps exactly one of the two listeners enabled: the 3D camera's when bIs3DSound is true,
		// the UI camera's otherwise. A listener is added to the 3D camera on first use if it has
		// none. The UI camera must already carry one.
		AudioListener audioL2D = _camera2D.gameObject.GetComponent<AudioListener>();
		audioL2D.enabled = !bIs3DSound;
		
		AudioListener audioL3D = _camera3D.gameObject.GetComponent<AudioListener>();
		if(audioL3D == null) {
			audioL3D = _camera3D.gameObject.AddComponent<AudioListener>();
		}
		audioL3D.enabled = bIs3DSound;
	}

	/// <summary>
	/// Created once by CreateRootCanvas and destroyed in OnPreDestroy.
	/// </summary>
	protected GameObject _goRootCanvas = null;
	public GameObject RootCanvas {
		get {
			return _goRootCanvas;
		}
	}

	/// <summary>
	/// Builds a world-space canvas named RootCanvas, 1136 by 640 with zero anchors, on the UI layer
	/// and at the given sorting order. It adds a GraphicRaycaster that ignores reversed graphics
	/// and has no blocking objects, so UI under this canvas can receive pointer raycasts. A second
	/// call does nothing while the canvas exists. Awake calls it with order 60.
	/// </summary>
	public void CreateRootCanvas(int iLayer) {
		if(_goRootCanvas != null) {
			return;
		}

		_goRootCanvas = new GameObject();
		_goRootCanvas.name = "RootCanvas";
		_goRootCanvas.layer = Defines.Define.LAYER_UI;

		RectTransform rt = _goRootCanvas.AddComponent<RectTransform>();
		rt.sizeDelta = new Vector2(1136, 640);
		rt.anchorMin = Vector2.zero;
		rt.anchorMax = Vector2.zero;
		
		Canvas c = _goRootCanvas.AddComponent<Canvas>();
		c.renderMode = RenderMode.WorldSpace;
		c.sortingOrder = iLayer;

		UnityEngine.UI.GraphicRaycaster gr = _goRootCanvas.AddComponent<UnityEngine.UI.GraphicRaycaster>();
		gr.ignoreReversedGraphics = true;
		gr.blockingObjects = UnityEngine.UI.GraphicRaycaster.BlockingObjects.None;
	}

	/// <summary>
	/// Runs before PreStart. It publishes _this, initialises GameManager, caches the flow manager
	/// and the three cameras, applies the camera type through the attack UI, and enables the 3D
	/// listener. It then creates the root canvas, unloads any loaded sound bundles, and resets the
	/// tank manager.
	/// </summary>
	protected override void Awake() {
		// Set before base.Awake, so code reached from the base class already finds this instance.
		_this = this;
		
		base.Awake();
		
		App.ScreenSleep(-1);
		
		ga.util.Singleton<GameManager>.instance.Init();

		_battleFlowMgr = ga.util.Singleton<BattleFlowMgr>.instance;

		_camera2D = GameObject.Find("UI Camera").GetComponent<Camera>();
		_camera3D = GameObject.Find("Camera3D").GetComponent<Camera3D>();
		_cameraHP = GameObject.Find("HP Camera").GetComponent<Camera>();

		_uiAttack.OnClickCameraType();

		AudioListenerOnOff(true);

		CreateRootCanvas(60);

		SoundManager soundMgr = ga.util.SingletonMono<SoundManager>.instance;
		if(soundMgr != null) {
			soundMgr.UnLoad_AllLoadAssetBundle();
		}

		BattleTankManager bMgr = ga.util.SingletonMono<BattleTankManager>.instance;
		if(bMgr != null) {
			bMgr.ResetBattleTankManager();
		}
	}

	/// <summary>
	/// Unless STitle._bDebugMode is set, aoParam must hold the party number, the mission struct and
	/// the friend list at indices 0 to 2. The HP camera gets one of two fixed culling masks
	/// depending on _bShowHP. Touch is then enabled, and loading continues in CoPreStart2.
	/// </summary>
	public override void PreStart(object[] aoParam) {
		base.PreStart(aoParam);
		
		Debug.Log("SBattle Start");

		if(_bShowHP == true) {
			_cameraHP.cullingMask = 16785408;
		} else {
			_cameraHP.cullingMask = 16777216;
		}

		SetTouchEnableOnOff(true);
		StartCoroutine(CoPreStart2(aoParam));
	}

	/// <summary>
	/// Loading coroutine. It mutes sound, resolves the episode, difficulty and mission level, and
	/// sets lighting and fog. It loads the map, mask and sky bundles one after another and fills
	/// SharedData.aTeamSorie. It then starts the flow, waits for the flow sequence to complete,
	/// builds the UI and starts the fade-in. InitUIWindow needs a player tank in BattleTankManager
	/// and the loaded mask, and FadeInStart must come after it.
	/// </summary>
	IEnumerator CoPreStart2(object[] aoParam) {
		ga.util.SingletonMono<SoundManager>.instance.SetNotPlaySound(true);
		
		//여기적으면된다. 현재 편성으로 배틀에 들어온다.

		//스테이지 에피소드 설정(NEORDERS)
		EpisodeData.Param episode = ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData(SharedData.iEpisodeId);
		SharedData.eEpisodeType = episode.eEpisodeType;

		//난이도
		_curDifficulty = (eDifficulty)SharedData.iDifficultyCurrentmission; 
		Debug.LogBlue("diffi : " + _curDifficulty);

		//최종스테이지 번호
		if(_curDifficulty == eDifficulty.Hard) {
			_iCurMissionLevel = episode.iMissionLevel_Hard;
		} else if(_curDifficulty == eDifficulty.VeryHard) {
			_iCurMissionLevel = episode.iMissionLevel_VeryHard;
		} else if(_curDifficulty == eDifficulty.Easy) {
			_iCurMissionLevel = episode.iMissionLevel_Easy;
		} else {
			_iCurMissionLevel = episode.iMissionLevel_Normal;
		}
		// A level below 1 for the chosen difficulty is raised to 1.
		_iCurMissionLevel = Mathf.Max(1, _iCurMissionLevel);
		
		//타임존
		ga.util.Singleton<GameManager>.instance.BattleData.m_StageTimeZone = episode.timeLocation;

		string skyName = "Sunny";
		// The time zone sets the ambient colour, the sky bundle name, and the battle light's
		// colour, position and rotation. A time zone not listed here leaves the ambient light and
		// the battle light unchanged and uses the Sunny sky.
		if(ga.util.Singleton<GameManager>.instance.BattleData.m_StageTimeZone == Defines.E_STAGE_TIME_ZONE.EVENING) {
			Color colorAmbientLight = new Color(1f, 0.84313726f, 0.5372549f, 1f);
			RenderSettingsManager.SetAmbientLight(colorAmbientLight);

			skyName = "Sunset";
			_battleLight.color = new Color(1f, 0.7764706f, 0.3764706f, 1f);
			_battleLight.gameObject.transform.localPosition = new Vector3(0.000000f, 1.000000f, 0.000000f);
			_battleLight.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(9.000000f, 65.000000f, 3.000000f));

		} else if(ga.util.Singleton<GameManager>.instance.BattleData.m_StageTimeZone == Defines.E_STAGE_TIME_ZONE.NIGHT) {
			Color colorAmbientLight = new Color(0.38431373f, 0.40784314f, 0.5372549f, 1f);
			RenderSettingsManager.SetAmbientLight(colorAmbientLight);

			skyName = "Night";
			_battleLight.color = new Color(0.67058825f, 0.6862745f, 1f, 1f);
			_battleLight.gameObject.transform.localPosition = new Vector3(0.000000f, 1.000000f, 0.000000f);
			_battleLight.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(50.000000f, 290.000000f, 2.922120f));
		
		} else if(ga.util.Singleton<GameManager>.instance.BattleData.m_StageTimeZone == Defines.E_STAGE_TIME_ZONE.NOON) {
			Color colorAmbientLight = new Color(0.7921569f, 0.7529412f, 0.7529412f, 1f);
			RenderSettingsManager.SetAmbientLight(colorAmbientLight);

			skyName = "Sunny";
			_battleLight.color = new Color(1.000000f, 1.000000f, 1.000000f, 1.000000f);
			_battleLight.gameObject.transform.localPosition = new Vector3(0.000000f, 1.000000f, 0.000000f);
			_battleLight.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(50.000000f, 340.000000f, 1.328230f));
		} else if(ga.util.Singleton<GameManager>.instance.BattleData.m_StageTimeZone == Defines.E_STAGE_TIME_ZONE.Tutorial) {
			Color colorAmbientLight = new Color(0.2901961f, 0.25882354f, 0.3372549f, 1f);
			RenderSettingsManager.SetAmbientLight(colorAmbientLight);

			skyName = "Tutorial";
			_battleLight.color = new Color(0.8235294f, 0.8235294f, 0.8235294f, 1f);
			_battleLight.gameObject.transform.localPosition = new Vector3(0.000000f, 1.000000f, 0.000000f);
			_battleLight.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(37.000000f, 270.000000f, 0.000000f));
		}

		//색조설정
		Color colorFog = new Color(0.8784314f,0.8784314f,0.8784314f);
		// The fog colour depends on the tens of the map id. Ids 20 to 29 (iMapId/10 == 2) and 30
		// to 39 get their own colours, and all other maps keep the default grey. Fog is set to
		// linear in every case.
		switch(episode.iMapId/10) {
			case 2:
				colorFog = new Color(0.78431374f,0.47058824f,0.39215687f,0.2509804f);
				break;
			case 3:
				colorFog = new Color(0.8745098f,0.79607844f,0.5921569f,0.2509804f);
				break;
		}
		RenderSettingsManager.SetFog(colorFog, FogMode.Linear, 0.0100f, 0f, 2400.0f);


		Debug.Log("map assetbundle " + episode.iMapId);
	
		// For iMapId 23, the bundle is map23.<OS> under persistentDataPath/map and holds the
		// prefab "map23" and the sprite "commandmap_map23". The mask bundle is map23_<filter id>
		// under map/mask.
		string mapName = string.Format("map{0:D}", episode.iMapId);
		string strMapUrl = string.Format("file:///{0}/map/{1}.{2}", Application.persistentDataPath, mapName, App.GetOS());
		WWW wwwMap = new WWW(strMapUrl);

		// Polls once per frame until the local bundle has loaded.
		while(wwwMap.isDone == false) {
			yield return null;
		}

		GameObject goPrefabMap = wwwMap.assetBundle.LoadAsset(mapName, typeof(GameObject)) as GameObject;
		Sprite sprCommandMap = wwwMap.assetBundle.LoadAsset(string.Format("commandmap_{0}", mapName), typeof(Sprite)) as Sprite;
		// Unload(false) releases the bundle but keeps the assets already loaded from it, so the
		// prefab and the command-map sprite stay usable.
		wwwMap.assetBundle.Unload(false);
		wwwMap.Dispose();
		wwwMap = null;

		string strMaskName = string.Format("{0}_{1}", mapName, episode.iFilterID);
		string strMaskUrl = string.Format("file:///{0}/map/mask/{1}.{2}", Application.persistentDataPath, strMaskName, App.GetOS());
		WWW wwwMask = new WWW(strMaskUrl);

		while(wwwMask.isDone == false) {
			yield return null;
		}

		Texture2D texMask = wwwMask.assetBundle.LoadAsset(string.Format("mask_{0}_{1}", mapName, episode.iFilterID), typeof(Texture2D)) as Texture2D;
		_maskTexture = texMask;

		Sprite sprMaskline = wwwMask.assetBundle.LoadAsset(string.Format("maskline_{0}_{1}", mapName, episode.iFilterID), typeof(Sprite)) as Sprite;
		wwwMask.assetBundle.Unload(false);
		wwwMask.Dispose();
		wwwMask = null;

		GameObject goInstMap = GameObject.Instantiate(goPrefabMap) as GameObject;

		goInstMap.transform.SetParent(GameObject.Find("Map3D").transform);
		goInstMap.name = "map";

		goInstMap.layer = Defines.Define.LAYER_BG;

		// Unity layers do not propagate to children, so every descendant is set to the background
		// layer one by one.
		Transform[] childMapTr = goInstMap.GetComponentsInChildren<Transform>();
		for(int index = 0; index < childMapTr.Length; ++index) {
			childMapTr[index].gameObject.layer = Defines.Define.LAYER_BG;
		}

		// The map prefab must contain a Terrain; its x and z extents become TerrainSize.
		Terrain curTerrain = goInstMap.GetComponentInChildren<Terrain>();
		_vTerrainSize.x = curTerrain.terrainData.size.x;
		_vTerrainSize.y = curTerrain.terrainData.size.z;

		curTerrain.lightmapIndex = 0;

		string strSkyboxUrl = string.Format("file:///{0}/map/sky/{1}.{2}", Application.persistentDataPath, skyName, App.GetOS());
		WWW wwwSky = new WWW(strSkyboxUrl);

		while(wwwSky.isDone == false) {
			yield return null;
		}

		Material goPrefabSkyMtl = wwwSky.assetBundle.LoadAsset(string.Format("{0}", skyName), typeof(Material)) as Material;

		// The loaded sky material goes on a Skybox component added to the 3D camera, and the
		// camera is set to clear to the skybox.
		Skybox goSkybox = _camera3D.gameObject.AddComponent<Skybox>();
		goSkybox.material = goPrefabSkyMtl;
		Camera cameraMain = _camera3D.gameObject.GetComponent<Camera>();
		cameraMain.clearFlags = CameraClearFlags.Skybox;

		wwwSky.assetBundle.Unload(false);
		wwwSky.Dispose();
		wwwSky = null;

		bool IsRaidMission = false;

		// In debug mode aoParam is ignored, the mission fields stay null, and aTeamSorie is not
		// rebuilt.
		if(STitle._bDebugMode == true) {
			//아무것도 안함			
		} else {
			//베틀 로딩시 필요한 정보 취득
			_iPartyNum = (int)aoParam[0];
			// Story missions fill _stStoryMission, event and character-story missions fill
			// _stEventMission, and emergency missions fill _stRaidMission and mark the battle as a
			// raid. Any other mission type fills none of them.
			if(SMission._eMission == Defines.E_MISSION.STORY) {
				_stStoryMission = (Defines.STStoryMission)aoParam[1];
			} else if(SMission._eMission == Defines.E_MISSION.EVENT || SMission._eMission == Defines.E_MISSION.CHARACTER_STORY) {
                _stEventMission = (Defines.STBaseMission)aoParam[1];
			} else if(SMission._eMission == Defines.E_MISSION.EMERGENCY) {
				IsRaidMission = true;
				_stRaidMission = (Defines.STRaidMission)aoParam[1];
			}
			_listBattleFriendDetailData = (List<BattleFriendDetailData>)aoParam[2];

			// Every slot is cleared first, so slots that no sortie team names stay null.
			for(int index = 0; index < SharedData.aTeamSorie.Length; index++) {
				SharedData.aTeamSorie[index] = null;
			}

			for(int index = 0; index < SSortie._stStart.listTeam.Count; index++) {
				Defines.STTeamData stAppearTeam = null;

				// An own, non-fixed team is rebuilt into a new STTeamData through ToProto and Set,
				// so setting bAppearance does not touch the sortie's own entry. Rental and fixed
				// teams are stored by reference and flagged on the original. Each team lands at
				// its iTeamSlotId index.
				if(SSortie._stStart.listTeam[index].iTeamType == (int)Defines.E_RENTAL_TYPE.MYTEAM && 
                   SSortie._stStart.listTeam[index].IsFixedOpenTeam == false) {
					//나의 부대 갯수만큼 미리 카피하여 등록해둔다. (갯수 변경에 따라 아이템 장착 상태를 카피한다.)
					stAppearTeam = new Defines.STTeamData();
					stAppearTeam.Set(SSortie._stStart.listTeam[index].ToProto());
					stAppearTeam.bAppearance = true;
					stAppearTeam.iTeamType = SSortie._stStart.listTeam[index].iTeamType;

					int iTeamSlotID = SSortie._stStart.listTeam[index].iTeamSlotId;
					SharedData.aTeamSorie[iTeamSlotID] = stAppearTeam;
				} else {
					SSortie._stStart.listTeam[index].bAppearance = true;

					int iTeamSlotID = SSortie._stStart.listTeam[index].iTeamSlotId;
					SharedData.aTeamSorie[iTeamSlotID] = SSortie._stStart.listTeam[index];
				}
			}
		}

		// Raid-only setup follows the general network setup. In debug mode IsRaidMission stays
		// false.
		ga.util.Singleton<BattleNetManager>.instance.SetNetTankInfo_N_Log(IsRaidMission);
		
		if(IsRaidMission == true) {
			ga.util.Singleton<BattleNetManager>.instance.SetRaidDamageEnemyID(_stRaidMission);
		}
		
		// The sequence manager and battle data are reset before the flow manager is initialised
		// with the episode's sequence name, difficulty and episode type.
		ga.util.Singleton<SequenceManager>.instance.Init();
		ga.util.Singleton<GameManager>.instance.ResetBattleData();
		
		_battleFlowMgr.InitBattleFlowMgr(episode.strSequencename, _curDifficulty, episode.eEpisodeType);
		
		//배틀 네트워크 시작
		StartConnecting();

		//연결이 다 될때까지 대기한다.
		while(_battleFlowMgr.IsComplete_Sequence() == false) {
			// Rechecks every TWEEN_DELAY seconds until the flow manager reports its sequence
			// complete.
			yield return new WaitForSeconds(TWEEN_DELAY);
		}

		//연결이 다 되면 로딩완료동안 로딩 연출을 시작한다. (로딩이 완료되면 페이드인)
		_eBattleState = E_BATTLE_STATE.LOADING;
		
		// The command UI receives the command-map sprite, the mask texture and the mask-line
		// sprite loaded from the bundles.
		InitUIWindow(sprCommandMap, texMask, sprMaskline);

		_goSConversationParent.SetActive(false);

		_uiAttack.SetUpEachItemSlots();

		//로딩이 끝난 것으로 하고 페이드인.
		FadeInStart();

		yield return null;
	}

	/// <summary>
	/// Index 0 enters the command map, shows its header tip, and records the button press when the
	/// sequence is waiting for one. Any other index returns to the attack view, plays the route
	/// voice and hides the header tip.
	/// </summary>
	public void OnClickAttckAndCommand(int iIndex) {
		if(iIndex == 0) {	//command
			SetAttackOrCommand(E_ATTACK_COMMAND.COMMAND);
			_uiHeader.StartHeaderTip(BattleHeaderMgr.eHeaderTipType.CommandMap_In);
			
			SequenceManager seqMgr = ga.util.Singleton<SequenceManager>.instance;
			if(seqMgr.CheckCommandMapBtnPush) {
				seqMgr.IsCommandMapBtnPush = true;
			}
		} else {
			SetAttackOrCommand(E_ATTACK_COMMAND.ATTACK);
			_uiCommand.PlayRouteVoiceTankSound();
			_uiHeader.SetHeaderTipOff();
		}
	}

	// eACState 전투모드(Attack) 지휘모드(Command)
	private void SetAttackOrCommand(E_ATTACK_COMMAND eACState) {
		// Switching to ATTACK resumes the conversation and shows the attack UI. It moves audio to
		// the 3D camera and applies every player tank's command-map order, plus any newly drawn
		// route, to that tank's AI, logging each. It leaves only the selected tank's route
		// visible, unpauses, and enters ATTACK through StartAttack. Switching to COMMAND reverses
		// the UI and audio changes and enters COMMAND through StartCommand.
		if(eACState == E_ATTACK_COMMAND.ATTACK) {
			if(null != SConversation._this) {
				SConversation._this.SetPause(false);
			}
			
			_uiHeader.SetBattleHeader(false);

			_uiPlayer._buffInfo.SetTurnOnOff(true);
			
			_missionTextMgr.SetEnable_MissionText(true);
			
			AudioListenerOnOff(true);
			
			_uiAttack.gameObject.SetActive(true);
			_uiCommand.gameObject.SetActive(false);
			
			_centerHPUIMgr.SetShowHide(true);
			
			RouteInputManager routeInputMgr = _uiCommand.GetRouteInputManager();
			if(routeInputMgr != null) {
				BattleTankManager bMgr = ga.util.SingletonMono<BattleTankManager>.instance;
				if(bMgr != null) {
					List<Tank> listTanks = bMgr.GetTankList(Defines.E_TANK_SIDE.PLAYER);
					foreach(Tank tTank in listTanks) {
						// Only tanks that report IsPlayerTank take orders; other tanks on the
						// player side are skipped.
						if(tTank.IsPlayerTank() == false) {
							continue;
						}
						
						tTank._wayPointRouteRenderer = routeInputMgr.GetRouteRenderer(tTank._iTankId);

						//~ In command based on decision

						BattleUICommand.OrderType curOrder = _uiCommand.GetOrder(tTank._iTankId);
						
						Debug.LogYellow(curOrder);
						Debug.LogYellow(tTank);
						Debug.LogYellow(tTank.name);
						Debug.LogYellow(tTank._AiController);
						
						tTank._AiController.Change_Player_Order(curOrder, true);
						ga.util.Singleton<BattleNetManager>.instance.AddLog_OrderData(tTank, curOrder);
						
						// A route is rebuilt only when a new one was drawn on the command map.
						// Waypoints are created, the tank starts tracing from waypoint 0, its
						// route meshes are refreshed, and the route is logged. Without a new
						// route, only the order is applied.
						if(routeInputMgr.IsInputNewRoute(tTank._iTankId) == true) {
							routeInputMgr.CreateWayPoint(tTank._iTankId);
							WayPointContainer wayPoint = routeInputMgr.GetInputWayPointContainer(tTank._iTankId);
							if(wayPoint != null) {
								tTank.StartWayPointTrace(wayPoint, 0);
							}
							tTank.UpdateWayPointRouteRendererTracer();
							
							tTank.UpdateWayPointRouteRenderer();
							tTank._wayPointRouteRenderer.UpdateMesh();
							
							if(wayPoint != null) {
								ga.util.Singleton<BattleNetManager>.instance.AddLog_WayPointData(tTank, wayPoint);
							}
						}

						tTank._wayPointRouteRenderer = routeInputMgr.GetRouteRenderer(tTank._iTankId);
						if(tTank._wayPointRouteRenderer != null) {
							// In attack view, only the selected tank's route stays visible.
							if(tTank == _SelectTank) {
								routeInputMgr.SetVisibleWayPointRoute(tTank._iTankId, true);
							} else {
								routeInputMgr.SetVisibleWayPointRoute(tTank._iTankId, false);
							}
						}
					}
				}
			}
			
			_uiCommand.EndRoute();

			if(ga.util.Singleton<PauseManager>.instance != null) {
				ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, false);
				ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.EFFECT, false);
				ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.SOUND_COMMANDMAPPAUSE, false);
			}

			StartAttack();
			_eInputFlag |= E_INPUT.COMMAND_ATTACK;
		} else {
 			if(null != SConversation._this) {
				SConversation._this.SetPause(true);
			}

			_uiHeader.SetBattleHeader(true);

			_uiPlayer._buffInfo.SetTurnOnOff(false);

			_missionTextMgr.SetEnable_MissionText(false);

			AudioListenerOnOff(false);
			
			_uiAttack.enterCommandMap();
			_uiAttack.gameObject.SetActive(false);
			_uiCommand.gameObject.SetActive(true);
			
			_centerHPUIMgr.SetShowHide(false);
			
			StartCommand();
			_eInputFlag |= E_INPUT.ATTACK_COMMAND;
		}

		// Both directions end by turning multi-selection off and switching the player panel to the
		// new mode.
		_uiCommand.SetMultiSel(false, false);

		_uiPlayer.SetBattleUI(eACState);
	}

	/// <summary>
	/// Per frame, in order: raid notice polling and disconnect detection, the selected tank's
	/// low-HP warning and broken-turret indicator, the flow manager, enemy visibility, and finally
	/// state-specific work.
	/// </summary>
	public override void Update() {
		if(_stRaidMission != null) {
			// Every 15 seconds a raid notice request is sent and the reply timer restarts at 0.
			// Between requests the timer grows. Once IsDisconnectedRaidMissionLog holds, the
			// real-time log is reset and the disconnect announcement plays, but only the first
			// time. Example: a request at t=0 with no reply triggers the announcement at about
			// t=7, and the next request still goes out at t=15.
			_fNoticeInterval -= Time.deltaTime;
			if(_fNoticeInterval <= 0.0f) {
				_fNoticeInterval = 15f;
				ProtoHandler._this.ReqRaidMissionNotice(_stRaidMission.lRaidMissionSn, _stRaidMission.lRaidNoticeSn);
				Debug.LogRed(string.Format("Req Raid Announce : {0}", _stRaidMission.lRaidNoticeSn));
				_fCurReqRaidMissionLog = 0f;
				_bIsSendReqRaidMissionLog = true;
			} else {
				_fCurReqRaidMissionLog += Time.deltaTime;
				BattleNetManager bMgr = ga.util.Singleton<BattleNetManager>.instance;

				if(bMgr != null && 
                   IsDisconnectedRaidMissionLog() == true && 
                   _bIsShowedDisconnectedRaidMissionLog == false) {
					_fCurReqRaidMissionLog = 0f;
					_bIsSendReqRaidMissionLog = false;
					_bIsShowedDisconnectedRaidMissionLog = true;

					bMgr.ResetRealTimeLog();
                    bMgr.PlayNetAnnounce(BattleNetManager.eNetAnnounceType.Disconnect_RealLog, string.Empty, string.Empty, 0);
				}
			}
		}
			
		// Indicators update only while the warning object is active and the selected tank is
		// active. Both indicators are suppressed on the command map, after the tank dies, during
		// the skill camera, during boss or prefab cut-ins, and during fade-out.
		if(_SelectTank != null && _SelectTank.IsActive && _uiWarnning.gameObject.activeSelf) {	
			// The warning needs an HP rate below 0.4: a rate of 0.39 starts it, and 0.4 stops it.
			if(_eBattleState != E_BATTLE_STATE.COMMAND && 
                _SelectTank.IsDead == false && 
                _SelectTank._HP.GetRate() < 0.4f && 
                _uiSkill._bIsSkillCameraScene == false && 
                _uiBossCutIn.gameObject.activeSelf == false && 
                _uiBattlePrefabCutIn.gameObject.activeSelf == false && 
                _battleFadeOut.gameObject.activeSelf == false) {
				// If the option is off while the conditions hold, the warning is neither started
				// nor stopped here.
				if(_bShowDeadEffect) {
					_uiWarnning.StartWarnning();
				}
			} else {
				_uiWarnning.StopWarnning();
			}
			
			if(_eBattleState != E_BATTLE_STATE.COMMAND && 
                _SelectTank.IsDead == false && 
                _SelectTank.IsTopBroken() && 
                _uiSkill._bIsSkillCameraScene == false && 
                _uiBossCutIn.gameObject.activeSelf == false && 
                _uiBattlePrefabCutIn.gameObject.activeSelf == false && 
                _battleFadeOut.gameObject.activeSelf == false) {
				_uiAttack.SetTopBroken(true);
			} else {
				_uiAttack.SetTopBroken(false);
			}
		}

		// The flow manager updates every frame in every state, before enemy visibility and the
		// state switch.
		_battleFlowMgr.Update();

		UpdateEnemyIsEnableRenderer();
		
		switch(_eBattleState) {
		case E_BATTLE_STATE.SKILL_CUTIN:
			break;
		case E_BATTLE_STATE.ATTACK:
			_uiAttack.UpdateAttack(true);
			break;
		case E_BATTLE_STATE.COMMAND:
			_uiCommand.UpdateLwf();
			break;
		case E_BATTLE_STATE.MAIN_WAIT_END:
			UpdateMainWaitEnd();
			break;
		case E_BATTLE_STATE.CONNECT_ERROR:
			UpdateConnectError();
			break;
		case E_BATTLE_STATE.SCENE_LOADING:
			break;
		default:
			break;
		}
	}

	private void LateUpdate() {
		switch(_eBattleState) {
		case E_BATTLE_STATE.FADE_IN:
			break;
		case E_BATTLE_STATE.ATTACK:
			LateUpdateUnitState();
			break;
		case E_BATTLE_STATE.COMMAND:
			LateUpdateUnitState();
			break;
		case E_BATTLE_STATE.MAIN_WAIT_END:
			LateUpdateUnitState();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Only sets the state; CoPreStart2 then waits on the flow manager.
	/// </summary>
	private void StartConnecting() {
		_eBattleState = E_BATTLE_STATE.CONNECTING;
	}

	/// <summary>
	/// 3D objects and effects are paused for the fade; OnFadeInEnd decides whether they resume.
	/// </summary>
	void FadeInStart() {
		_eBattleState = E_BATTLE_STATE.FADE_IN;

		Loading.HideTip(false, 2f, null);

		BattleFadeIn.StartFade();
		
		if(ga.util.Singleton<PauseManager>.instance != null) {
			ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, true);
			ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.EFFECT, true);
		}
	}

	/// <summary>
	/// Called when the fade-in ends. It enters ATTACK, applies the stored battle speed, and then
	/// plays whatever was reserved during loading. A reserved conversation takes precedence over a
	/// reserved tutorial. Objects resume only after a BATTLE_START conversation or when nothing was
	/// reserved, so a reserved tutorial or another conversation state leaves the battle paused.
	/// Reserved mission text and the raid start announcement are handled independently of that
	/// choice.
	/// </summary>
	public void OnFadeInEnd() {
		_eBattleState = E_BATTLE_STATE.ATTACK;

		SharedData.ChangeBattleSpeedLevel(_iBattleSpeed, true);

		// -1 means nothing is reserved, and the reservation is cleared once played. If both a
		// conversation and a tutorial were reserved, only the first branch runs, so the tutorial
		// reservation stays stored.
		if(_iConversationID_Reserve >= 0) {
			PlayConversation(_iConversationID_Reserve, _eConversationState, _iParam3, true);
			_iConversationID_Reserve = -1;

			if(_eConversationState == Defines.E_CONVERSATION_BATTLE.BATTLE_START && ga.util.Singleton<PauseManager>.instance != null) {
				ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, false);
				ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.EFFECT, false);
			}
		} else if(_iTutorialParam1_Reserve >= 0) {
			PlayTutorial(_iTutorialParam1_Reserve, _iTutorialParam2_Reserve, _bIsBattlePause, true);
			_iTutorialParam1_Reserve = -1;
		} else if(ga.util.Singleton<PauseManager>.instance != null) {
			ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, false);
			ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.EFFECT, false);
		}
		
		if(_iBattleMissionTextTime_Reserve >= 0) {
			PlayBattleMissionText(_bIsOnBattleMissionText, _iBattleMissionTextTime_Reserve);
		}
		
		if(_stRaidMission != null){
			ga.util.Singleton<BattleNetManager>.instance.PlayStartNetAnnounce();
		}
	}

	/// <summary>
	/// Whether the reserved mission text starts or ends; set by ReservePlayBattleMissionText.
	/// </summary>
	protected bool _bIsOnBattleMissionText;
	
	/// <summary>
	/// Starts the end-of-battle fade, passing the result type to BattleFadeOut. A success reached
	/// on the command map first switches back to attack view, so orders are applied and audio
	/// returns to the 3D camera. The item bag and raid stamp panels are closed. When the raid
	/// belongs to another player, the discoverer's announcement plays.
	/// </summary>
	public void FadeOutStart(int iMissionResultType) {
		if(iMissionResultType == (int)Defines.E_BATTLERESULT_TYPE.SUCCESS && _this._eBattleState == E_BATTLE_STATE.COMMAND) {
			SetAttackOrCommand(E_ATTACK_COMMAND.ATTACK);
		}
		
		if(_uiAttack.IsOpenItemBag() == true) {
			_uiAttack.OnClickItemBag();
		}

		if(_uiHeader._raidStamp != null && _uiHeader._raidStamp.IsOpenRaidStampIconGroup() == true) {
			_uiHeader._raidStamp.CloseRaidStampIconGroup();
		}

		if(_stRaidMission != null && _stRaidMission.IsMyRaidMission == false) {
			ga.util.Singleton<BattleNetManager>.instance.PlayNetAnnounce(BattleNetManager.eNetAnnounceType.DecideSuccess_MyLog, _stRaidMission.stDiscoverChatData.strName, _stRaidMission.stDiscoverChatData.strMessage, _stRaidMission.stDiscoverChatData.iUnitId);
		}

		_eBattleState = E_BATTLE_STATE.FADE_OUT;
		BattleFadeOut.StartFade(iMissionResultType);
	}

	public void PopUp_Continue() {
		if(_battleFadeOut != null) {
			_battleFadeOut.PopUp_Continue();
		}
	}

	public void ReqGameContinue() {
		Debug.Log("ReqBattleContinue");
		ProtoHandler._this.ReqBattleContinue();
	}

	/// <summary>
	/// Stops every tank's leg sounds and every field object's idle sound, then tells the sequence
	/// to continue. It also sets the morale gauge's maximum percentage to 50, unpauses 3D objects,
	/// replays the current BGM and hides the spinner.
	/// </summary>
	public void OnGameContinue() {
		Debug.LogYellow("OnGameContinue");

		BattleTankManager bMgr = ga.util.SingletonMono<BattleTankManager>.instance;
		List<BattleTankManager.BattleTankInfo> listTank = bMgr.GetTankList();
		for(int index = 0; index < listTank.Count; ++index) {
			listTank[index].tank.SubLeg.StopSoundAll();
		}

		List<BattleTankManager.BattleFieldObjectInfo> listFieldObject = bMgr.GetFieldObjectList();
		for(int index = 0; index < listFieldObject.Count; ++index) {
			listFieldObject[index].fieldObject.StopIdleEffectSound();
		}

		ga.util.Singleton<SequenceManager>.instance.SetContinue();
		_uiAttack._skillGauge.SetMoraleGauge_MaxPercentage(50);

		if(ga.util.Singleton<PauseManager>.instance != null) {
			ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, false);
		}

		PlayCurrnetBattleBGM();
		Loading.HideSpin();
	}

	/// <summary>
	/// Episode types other than story, daily, event, emergency, character story and EVENT_01 go
	/// back to SBase with no server report. Otherwise bag item use is reported first. Then a
	/// failure or success report is chosen by result type and mission kind. In every path the state
	/// ends as SCENE_LOADING and game speed is reset.
	/// </summary>
	public void ReqMissionEnd(int iMissionResultType) {
		if(SharedData.eEpisodeType != Defines.E_EPISODE_TYPE.STORY && 
           SharedData.eEpisodeType != Defines.E_EPISODE_TYPE.DAILY && 
           SharedData.eEpisodeType != Defines.E_EPISODE_TYPE.EVENT && 
           SharedData.eEpisodeType != Defines.E_EPISODE_TYPE.EMERGENCY && 
           SharedData.eEpisodeType != Defines.E_EPISODE_TYPE.CHARACTER_STORY && 
           SharedData.eEpisodeType != Defines.E_EPISODE_TYPE.EVENT_01) {
			App.sceneManager.ChangeScene("SBase", true);
		} else {
			ItemManager itemMgr = ga.util.Singleton<ItemManager>.instance;
			if(itemMgr != null) {
				// The raid mission serial is sent only for emergency missions; all other missions
				// send 0.
				itemMgr.ReqBattleBagSlotItemUsing(
	                SharedData.iEpisodeId,
	                (SMission._eMission == Defines.E_MISSION.EMERGENCY) ? _stRaidMission.lRaidMissionSn : 0, 
	                (byte)SharedData.iDifficultyCurrentmission, 
	                _iPartyNum);
			}

			// FAILED and MISSION_FAIL both send a failure report: MISSION_FAIL as Error, FAILED as
			// Aborted. Raid battles use the raid variant, which also sends the damaged-enemy list.
			if(iMissionResultType == (int)Defines.E_BATTLERESULT_TYPE.FAILED || 
	            iMissionResultType == (int)Defines.E_BATTLERESULT_TYPE.MISSION_FAIL) {
				// Own teams are those of type MYTEAM or those marked as prepared as own. Empty
				// slots are skipped.
				List<TeamData> listMyTeamData = new List<TeamData>();
				for(int index = 0; index < SharedData.aTeamSorie.Length; index++) {
					if(SharedData.aTeamSorie[index] != null) {
						if(SharedData.aTeamSorie[index].iTeamType == (int)Defines.E_RENTAL_TYPE.MYTEAM || 
	                        SharedData.aTeamSorie[index].IsWhenPrepared_MyTeam == true) {
							listMyTeamData.Add(SharedData.aTeamSorie[index].ToProto());
						}
					} else {
						continue;
					}
				}

				// lEpisodeSn stays 0 for mission kinds that have no story or event struct.
				if(_stRaidMission == null) {
					long lEpisodeSn = 0;
					switch(SMission._eMission) {
						case Defines.E_MISSION.STORY:
							lEpisodeSn = _stStoryMission.lEpisodeSn;
							break;
						case Defines.E_MISSION.EVENT:
						case Defines.E_MISSION.CHARACTER_STORY:
							lEpisodeSn = _stEventMission.lEpisodeSn;
							break;
					}

					ProtoHandler._this.ReqUpdateMissionFailed(listMyTeamData, (iMissionResultType == (int)Defines.E_BATTLERESULT_TYPE.MISSION_FAIL) ? MissionFailType.Error : MissionFailType.Aborted, 
					    SharedData.iEpisodeId, (byte)SharedData.iDifficultyCurrentmission, lEpisodeSn, (byte)_iPartyNum, null);
				} else {
					ProtoHandler._this.ReqUpdateRaidMissionFailed(listMyTeamData, (iMissionResultType == (int)Defines.E_BATTLERESULT_TYPE.MISSION_FAIL) ? MissionFailType.Error : MissionFailType.Aborted,
					    _stRaidMission.iEpisodeId, (byte)SharedData.iDifficultyCurrentmission, _stRaidMission.lEpisodeSn, _stRaidMission.lRaidMissionSn, _stRaidMission.lRaidMissionJoinSn, ga.util.Singleton<BattleNetManager>.instance.GetRaidDamageEnemyIDList(), (byte)_iPartyNum, null);
				}
			} else {
				List<TeamData> listMyTeamData = new List<TeamData>();
				for(int index = 0; index < SharedData.aTeamSorie.Length; index++) {
					if(SharedData.aTeamSorie[index] != null) {
						if(SharedData.aTeamSorie[index].iTeamType == (int)Defines.E_RENTAL_TYPE.MYTEAM || 
	                        SharedData.aTeamSorie[index].IsWhenPrepared_MyTeam == true) {
							listMyTeamData.Add(SharedData.aTeamSorie[index].ToProto());
						}
					} else {
						continue;
					}
				}
				
				List<long> adjutants = new List<long>();
				
				if(SharedData.aTeamSorie[3] != null) {
					adjutants.Add(SharedData.aTeamSorie[3].lTeamSn);
				} else {
					adjutants.Add(-1);
				}
				
				if(SharedData.aTeamSorie[4] != null) {
					adjutants.Add(SharedData.aTeamSorie[4].lTeamSn);
				} else {
					adjutants.Add(-1);
				}
				
				// For each mission kind, the success path builds the drop item and bonus enemy
				// lists and fills per-team HP through MakeRankData. It sends the clear time
				// truncated to whole seconds. Nothing is sent if the matching mission struct is
				// null.
				switch(SMission._eMission) {
					case Defines.E_MISSION.STORY: {
							if(_stStoryMission != null) {
								ga.util.Singleton<GameManager>.instance.build_DropItem_BonusEnemyData_ForServer();
								float fClearTime = 0f;
								List<TeamResultData> listTeamResult = new List<TeamResultData>();
								MakeRankData(listTeamResult, ref fClearTime);
								
								ProtoHandler._this.ReqUpdateStoryMission(_stStoryMission.iEpisodeId, (byte)_curDifficulty,
								    _stStoryMission.lEpisodeSn, ga.util.Singleton<GameManager>.instance._dropItemList_ForServer, listMyTeamData, ga.util.Singleton<GameManager>.instance._bonusEnemyList_ForServer, _listBattleFriendDetailData, (int)fClearTime, listTeamResult, (byte)_iPartyNum, null);
							}
							break;
						}
					case Defines.E_MISSION.CHARACTER_STORY: {
							if(_stEventMission != null) {
								Debug.LogYellow("ReqUpdateSpecialMission!");
								ga.util.Singleton<GameManager>.instance.build_DropItem_BonusEnemyData_ForServer();
								float fClearTime = 0f;
								List<TeamResultData> listTeamResult = new List<TeamResultData>();
								MakeRankData(listTeamResult, ref fClearTime);
								ProtoHandler._this.ReqUpdateSpecialMission(_stEventMission.iEpisodeId, (byte)SharedData.iDifficultyCurrentmission,
								    _stEventMission.lEpisodeSn, ga.util.Singleton<GameManager>.instance._dropItemList_ForServer, listMyTeamData, ga.util.Singleton<GameManager>.instance._bonusEnemyList_ForServer, _listBattleFriendDetailData, (int)fClearTime, listTeamResult, (byte)_iPartyNum, null);
							}
							break;
						}
					case Defines.E_MISSION.EVENT: {
							if(_stEventMission != null) {
								ga.util.Singleton<GameManager>.instance.build_DropItem_BonusEnemyData_ForServer();
								float fClearTime = 0f;
								List<TeamResultData> listTeamResult = new List<TeamResultData>();
								MakeRankData(listTeamResult, ref fClearTime);
								// iEventState chooses the request: 0 sends an event mission
								// report, and 1 sends a daily report that reads the daily id
								// through STDailyMission. Any other value sends nothing.
								switch(_stEventMission.iEventState) { 
									case 0:		ProtoHandler._this.ReqUpdateEventMission2(_stEventMission.iEpisodeId, (byte)SharedData.iDifficultyCurrentmission, _stEventMission.lEpisodeSn, ga.util.Singleton<GameManager>.instance._dropItemList_ForServer, listMyTeamData, ga.util.Singleton<GameManager>.instance._bonusEnemyList_ForServer, _listBattleFriendDetailData, (int)fClearTime, listTeamResult, (byte)_iPartyNum, null); 
										break;
									case 1:
										Defines.STDailyMission stDaily = _stEventMission as Defines.STDailyMission;
										ProtoHandler._this.ReqUpdateDailyMission((byte)stDaily.iDailyId, stDaily.iEpisodeId, (byte)SharedData.iDifficultyCurrentmission, stDaily.lEpisodeSn, ga.util.Singleton<GameManager>.instance._dropItemList_ForServer, listMyTeamData, ga.util.Singleton<GameManager>.instance._bonusEnemyList_ForServer, _listBattleFriendDetailData, (int)fClearTime, listTeamResult, (byte)_iPartyNum, null);
										break;
								}
							}
							break;
						}
					case Defines.E_MISSION.EMERGENCY: {
							if(_stRaidMission != null) {
								ga.util.Singleton<GameManager>.instance.build_DropItem_BonusEnemyData_ForServer();

								float fClearTime = 0f;
								List<TeamResultData> listTeamResult = new List<TeamResultData>();
								MakeRankData(listTeamResult, ref fClearTime);
								
								ProtoHandler._this.ReqUpdateRaidMission(_stRaidMission.iEpisodeId, (byte)SharedData.iDifficultyCurrentmission,
								    _stRaidMission.lEpisodeSn, ga.util.Singleton<GameManager>.instance._dropItemList_ForServer, listMyTeamData, ga.util.Singleton<GameManager>.instance._bonusEnemyList_ForServer, _listBattleFriendDetailData, (int)fClearTime, listTeamResult, _stRaidMission.lRaidMissionSn, _stRaidMission.lRaidMissionJoinSn, ga.util.Singleton<BattleNetManager>.instance.GetRaidDamageEnemyIDList(), (byte)_iPartyNum, null);
							}
							break;
						}
				}
			}
		}

		_eBattleState = E_BATTLE_STATE.SCENE_LOADING;
		
		SharedData.ResetGameSpeed();
	}

	/// <summary>
	/// Result data handed to the result scenes; the Res* handlers fill it.
	/// </summary>
	List<ResultUnit> _listUnitValue = new List<ResultUnit>();
	Defines.STResultPlayer _stResultPlayer = new Defines.STResultPlayer();

	protected void __SetResultPlayer(UpdateStoryMissionRes proto) {

	}

	/// <summary>
	/// Handles an UpdateSpecialMissionRes. It stores the result units and player result, then
	/// updates fuel, player and property data. It wraps each gained item in an STDropItem and
	/// collects own teams plus companion slots 3 and 4 as adjutants, using -1 for an empty slot. It
	/// records clear time and remaining HP. Finally it opens the material-fever sub-scene if the
	/// server reported fever, or the result scene otherwise.
	/// </summary>
	public void ResUpdateSpecialMission(UpdateSpecialMissionRes res) {
		if(_listUnitValue != null) {
			_listUnitValue.Clear();
		}

		_listUnitValue = res.ResultUnits;
		
		_listUnitValue = res.ResultUnits;
		_stResultPlayer.Set(res.ResultPlayerData, 
            res.GainMaterial, res.PlayerExpUp, res.MaterialUp);
		_stResultPlayer.iPartsSlot = res.PartsSlot;
		_stResultPlayer.iUnitSlot = res.UnitSlot;

		SharedData.stFuel.iMaxFuel = res.MaxFuel;
		SharedData.stFuel.iRestFuel = res.RestFuel;
		SharedData.stFuel.dtNextCharge = res.NextCharge;

		//플레이어 데이터 갱신
		SharedData.stPlayer.Set(res.ResultPlayerData);
		SharedData.stPlayer.iPartsSlot = res.PartsSlot;
		SharedData.stPlayer.iUnitSlot = res.UnitSlot;

		//프로퍼티 갱신
		SharedData.stProperty.Set(res.ResultPlayerData);

		bool isMissionCleared = true;

		List<ResultGainItem> listResultDropItem = null;

		// If the response has no gained items, the drop list passed on stays null rather than
		// empty.
		if(res.ResultGainItem != null) {
			listResultDropItem = new List<ResultGainItem>();
			for(int i = 0, iCount = res.ResultGainItem.Count; i < iCount; i++) {
				Defines.STDropItem dropitem = new Defines.STDropItem(res.ResultGainItem[i], false);
				listResultDropItem.Add(dropitem);
			}
		}

		List<TeamData> listMyTeamData = new List<TeamData>();
		for(int index = 0; index < SharedData.aTeamSorie.Length; index++) {
			if(SharedData.aTeamSorie[index] != null) {
				if(SharedData.aTeamSorie[index].iTeamType == (int)Defines.E_RENTAL_TYPE.MYTEAM || 
                    SharedData.aTeamSorie[index].IsWhenPrepared_MyTeam == true) {
					listMyTeamData.Add(SharedData.aTeamSorie[index].ToProto());
				}
			} else {
				continue;
			}
		}

		List<long> adjutants = new List<long>();
		if(SharedData.aTeamSorie[3] != null) {
			adjutants.Add(SharedData.aTeamSorie[3].lTeamSn);
		} else {
			adjutants.Add(-1);
		}

		if(SharedData.aTeamSorie[4] != null) {
			adjutants.Add(SharedData.aTeamSorie[4].lTeamSn);
		} else {
			adjutants.Add(-1);
		}

		Defines.STRaidMission raidStMission = null;
		// A raid mission in the response is wrapped for the result scene; otherwise null is
		// passed.
		if(res.RaidMission != null) {
			raidStMission = new Defines.STRaidMission(res.RaidMission);
		}

		int iRank = res.Rank;
		
		_stResultPlayer.fClearTime = ga.util.Singleton<GameManager>.instance.BattleData._fCurrentTime;
		// Remaining HP as a percentage of the player tanks' total max HP; see GetRemainHpRate.
		_stResultPlayer.fRemainHp = GetRemainHpRate();

		bool bOccurMaterialFever = res.OccurMaterialFever;
		if(bOccurMaterialFever == true) {
			_eResultType = Defines.E_BATTLERESULT_TYPE.MATERIALFEVER;
			// Material fever adds a sub-scene on top of this scene and also passes the mission
			// level and friend data. The normal path replaces this scene with the result scene.
			App.sceneManager.AddSubScene(this.gameObject, "SBattle/SMaterialFever", true, false, 
			                             _iCurMissionLevel, _iPartyNum, _stEventMission, _listUnitValue, _stResultPlayer, iRank, listResultDropItem, listMyTeamData, adjutants, raidStMission, _listBattleFriendDetailData);
		} else {
			_eResultType = Defines.E_BATTLERESULT_TYPE.SUCCESS;
			App.sceneManager.ChangeScene("SBattle/SBattleResult", true,
			                             _iPartyNum, _stEventMission, _listUnitValue, _stResultPlayer, isMissionCleared, iRank, listResultDropItem, _eResultType, listMyTeamData, adjutants, raidStMission);
		}

		// Reward objects are applied to shared properties after the scene change is requested, one
		// per entry.
		List<RewardObjectData> listRewardObject = res.RewardObject;
		for(int i = 0, iCount = listRewardObject.Count; i < iCount; i++)
			SharedData.SetProperty(listRewardObject[i]);
	}

	/// <summary>
	/// Follows the same steps as ResUpdateSpecialMission, with three differences. Only rest fuel
	/// and next charge are updated, not max fuel. Player data is set from the result player rather
	/// than the response. The adjutant list holds only filled companion slots, so it can have 0 to
	/// 2 entries.
	/// </summary>
	public void ResUpdateStoryMission(UpdateStoryMissionRes res) {	
		if(_listUnitValue != null) {
			_listUnitValue.Clear();
		}

		//보상 획득 아이템(S_Battle)
		_listUnitValue = res.ResultUnits;
		
		_stResultPlayer.Set(res.ResultPlayerData, 
            res.GainMaterial, res.PlayerExpUp, res.MaterialUp);
		_stResultPlayer.iPartsSlot = res.PartsSlot;
		_stResultPlayer.iUnitSlot = res.UnitSlot;

		SharedData.stFuel.iRestFuel = res.RestFuel;
		SharedData.stFuel.dtNextCharge = res.NextCharge;

		//플레이어 연료 갱신
		SharedData.stPlayer.Set(_stResultPlayer);
		//프로퍼티 갱신
		SharedData.stProperty.Set(res.ResultPlayerData);
		bool isMissionCleared = true;
		bool bThisMissionMaterialFever = res.OccurMaterialFever;

		List<ResultGainItem> listResultDropItem = null;

		if(res.ResultGainItem != null) {
			listResultDropItem = new List<ResultGainItem>();
			for(int i = 0, iCount = res.ResultGainItem.Count; i < iCount; i++) {
				Defines.STDropItem dropitem = new Defines.STDropItem(res.ResultGainItem[i], false);
				listResultDropItem.Add(dropitem);
			}
		}

		List<TeamData> listMyTeamData = new List<TeamData>();
		for(int index = 0; index < SharedData.aTeamSorie.Length; index++) {
			if(SharedData.aTeamSorie[index] != null) {
				if(SharedData.aTeamSorie[index].iTeamType == (int)Defines.E_RENTAL_TYPE.MYTEAM || 
                    SharedData.aTeamSorie[index].IsWhenPrepared_MyTeam == true) {
					listMyTeamData.Add(SharedData.aTeamSorie[index].ToProto());
				}
			} else {
				continue;
			}
		}

		List<long> adjutants = new List<long>();
		if(SharedData.aTeamSorie[3] != null) {
			adjutants.Add(SharedData.aTeamSorie[3].lTeamSn);
		}

		if(SharedData.aTeamSorie[4] != null) {
			adjutants.Add(SharedData.aTeamSorie[4].lTeamSn);
		}

		__CheckReward();

		Defines.STRaidMission raidStMission = null;
		if(res.RaidMission != null) {
			raidStMission = new Defines.STRaidMission(res.RaidMission);
		}

		int iRank = res.Rank;
		_stResultPlayer.fClearTime = ga.util.Singleton<GameManager>.instance.BattleData._fCurrentTime;
		_stResultPlayer.fRemainHp = GetRemainHpRate();
		
		if(bThisMissionMaterialFever == true) {
			_eResultType = Defines.E_BATTLERESULT_TYPE.MATERIALFEVER;
			App.sceneManager.AddSubScene(this.gameObject, "SBattle/SMaterialFever", true, false, 
			                             _iCurMissionLevel, _iPartyNum, _stStoryMission, _listUnitValue, _stResultPlayer, iRank, listResultDropItem, listMyTeamData, adjutants, raidStMission, _listBattleFriendDetailData);
		} else {
			_eResultType = Defines.E_BATTLERESULT_TYPE.SUCCESS;
			App.sceneManager.ChangeScene("SBattle/SBattleResult", true,
			                             _iPartyNum, _stStoryMission, _listUnitValue, _stResultPlayer, isMissionCleared, iRank, listResultDropItem, _eResultType, listMyTeamData, adjutants, raidStMission);
		}
	
		List<RewardObjectData> listRewardObject = res.RewardObject;
		for(int i = 0, iCount = listRewardObject.Count; i < iCount; i++) {
			SharedData.SetProperty(listRewardObject[i]);
		}
	}

	/// <summary>
	/// Daily variant. It matches ResUpdateSpecialMission except that the adjutant list holds only
	/// filled companion slots.
	/// </summary>
	public void ResUpdateDailyMission(UpdateDailyMissionRes res) {
		if(_listUnitValue != null) {
			_listUnitValue.Clear();
		}

		_listUnitValue = res.ResultUnits;
		
		_stResultPlayer.Set(res.ResultPlayerData, 
            res.GainMaterial, res.PlayerExpUp, res.MaterialUp);
		_stResultPlayer.iPartsSlot = res.PartsSlot;
		_stResultPlayer.iUnitSlot = res.UnitSlot;

		SharedData.stFuel.iMaxFuel = res.MaxFuel;
		SharedData.stFuel.iRestFuel = res.RestFuel;
		SharedData.stFuel.dtNextCharge = res.NextCharge;

		//플레이어 연료 갱신
		SharedData.stPlayer.Set(res.ResultPlayerData);
		SharedData.stPlayer.iPartsSlot = res.PartsSlot;
		SharedData.stPlayer.iUnitSlot = res.UnitSlot;

		//프로퍼티 갱신
		SharedData.stProperty.Set(res.ResultPlayerData);
		
		bool isMissionCleared = true;
		
		List<ResultGainItem> listResultDropItem = null;

		if(res.ResultGainItem != null) {
			listResultDropItem = new List<ResultGainItem>();
			for(int i = 0, iCount = res.ResultGainItem.Count; i < iCount; i++) {
				Defines.STDropItem dropitem = new Defines.STDropItem(res.ResultGainItem[i], false);
				listResultDropItem.Add(dropitem);
			}
		}

		List<TeamData> listMyTeamData = new List<TeamData>();
		for(int index = 0; index < SharedData.aTeamSorie.Length; index++) {
			if(SharedData.aTeamSorie[index] != null) {
				if(SharedData.aTeamSorie[index].iTeamType == (int)Defines.E_RENTAL_TYPE.MYTEAM || 
                    SharedData.aTeamSorie[index].IsWhenPrepared_MyTeam == true) {
					listMyTeamData.Add(SharedData.aTeamSorie[index].ToProto());
				}
			} else {
				continue;
			}
		}

		List<long> adjutants = new List<long>();
		if(SharedData.aTeamSorie[3] != null) {
			adjutants.Add(SharedData.aTeamSorie[3].lTeamSn);
		}

		if(SharedData.aTeamSorie[4] != null) {
			adjutants.Add(SharedData.aTeamSorie[4].lTeamSn);
		}

		Defines.STRaidMission raidStMission = null;
		if(res.RaidMission != null) {
			raidStMission = new Defines.STRaidMission(res.RaidMission);
		}

		int iRank = res.Rank;
		
		_stResultPlayer.fClearTime = ga.util.Singleton<GameManager>.instance.BattleData._fCurrentTime;
		_stResultPlayer.fRemainHp = GetRemainHpRate();

		bool bOccurMaterialFever = res.OccurMaterialFever;
		if(bOccurMaterialFever == true) {
			_eResultType = Defines.E_BATTLERESULT_TYPE.MATERIALFEVER;
			App.sceneManager.AddSubScene(this.gameObject, "SBattle/SMaterialFever", true, false, 
			                             _iCurMissionLevel, _iPartyNum, _stEventMission, _listUnitValue, _stResultPlayer, iRank, listResultDropItem, listMyTeamData, adjutants, raidStMission, _listBattleFriendDetailData);
		} else {
			_eResultType = Defines.E_BATTLERESULT_TYPE.SUCCESS;
			App.sceneManager.ChangeScene("SBattle/SBattleResult", true,
			                             _iPartyNum, _stEventMission, _listUnitValue, _stResultPlayer, isMissionCleared, iRank, listResultDropItem, _eResultType, listMyTeamData, adjutants, raidStMission);
		}

		List<RewardObjectData> listRewardObject = res.RewardObject;
		for(int i = 0, iCount = listRewardObject.Count; i < iCount; i++) {
			SharedData.SetProperty(listRewardObject[i]);
		}
	}

	protected void __CheckReward() {
		///보상 정보가 오지 않았고 스토리 미션이 종료되서 노트를 클로즈하면
		switch(SMission._eMission) {
			case Defines.E_MISSION.STORY:
				///스토리 보상이 남아있다면
				if(_stStoryMission != null) {
				}
				break;
			case Defines.E_MISSION.CHARACTER_STORY: 
			case Defines.E_MISSION.EVENT:	//이벤트 보상이 좀더 복잡함.
				if(_stEventMission != null) {
				}
				break;
			case Defines.E_MISSION.EMERGENCY:
				break;
		}
	}

	/// <summary>
	/// Event variant; it follows the same steps as ResUpdateSpecialMission, with -1 for empty
	/// companion slots.
	/// </summary>
	public void ResUpdateEventMission2(UpdateEventMission2Res res) {
		if(_listUnitValue != null) {
			_listUnitValue.Clear();
		}

		//보상 획득 아이템(S_Battle)
		_listUnitValue = res.ResultUnits;
		
		_listUnitValue = res.ResultUnits;

		_stResultPlayer.Set(res.ResultPlayerData, res.GainMaterial, res.PlayerExpUp, res.MaterialUp);
		_stResultPlayer.iPartsSlot = res.PartsSlot;
		_stResultPlayer.iUnitSlot = res.UnitSlot;

		SharedData.stFuel.iMaxFuel = res.MaxFuel;
		SharedData.stFuel.iRestFuel = res.RestFuel;
		SharedData.stFuel.dtNextCharge = res.NextCharge;

		//플레이어 연료 갱신
		SharedData.stPlayer.Set(res.ResultPlayerData);
		SharedData.stPlayer.iPartsSlot = res.PartsSlot;
		SharedData.stPlayer.iUnitSlot = res.UnitSlot;

		//프로퍼티 갱신
		SharedData.stProperty.Set(res.ResultPlayerData);

		bool isMissionCleared = true;

		List<ResultGainItem> listResultDropItem = null;

		if(res.ResultGainItem != null) {
			listResultDropItem = new List<ResultGainItem>();
			for(int i = 0, iCount = res.ResultGainItem.Count; i < iCount; i++) {
				Defines.STDropItem dropitem = new Defines.STDropItem(res.ResultGainItem[i], false);
				listResultDropItem.Add(dropitem);
			}
		}

		List<TeamData> listMyTeamData = new List<TeamData>();
		for(int index = 0; index < SharedData.aTeamSorie.Length; index++) {
			if(SharedData.aTeamSorie[index] != null) {
				if(SharedData.aTeamSorie[index].iTeamType == (int)Defines.E_RENTAL_TYPE.MYTEAM || 
                    SharedData.aTeamSorie[index].IsWhenPrepared_MyTeam == true) {
					listMyTeamData.Add(SharedData.aTeamSorie[index].ToProto());
				}
			} else {
				continue;
			}
		}

		List<long> adjutants = new List<long>();
		if(SharedData.aTeamSorie[3] != null) {
			adjutants.Add(SharedData.aTeamSorie[3].lTeamSn);
		} else {
			adjutants.Add(-1);
		}

		if(SharedData.aTeamSorie[4] != null) {
			adjutants.Add(SharedData.aTeamSorie[4].lTeamSn);
		} else {
			adjutants.Add(-1);
		}

		Defines.STRaidMission raidStMission = null;
		if(res.RaidMission != null) {
			raidStMission = new Defines.STRaidMission(res.RaidMission);
		}

		int iRank = res.Rank;
		
		_stResultPlayer.fClearTime = ga.util.Singleton<GameManager>.instance.BattleData._fCurrentTime;
		_stResultPlayer.fRemainHp = GetRemainHpRate();

		bool bOccurMaterialFever = res.OccurMaterialFever;
		if(bOccurMaterialFever == true) {
			_eResultType = Defines.E_BATTLERESULT_TYPE.MATERIALFEVER;
			App.sceneManager.AddSubScene(this.gameObject, "SBattle/SMaterialFever", true, false, 
			                             _iCurMissionLevel, _iPartyNum, _stEventMission, _listUnitValue, _stResultPlayer, iRank, listResultDropItem, listMyTeamData, adjutants, raidStMission, _listBattleFriendDetailData);
		} else {
			_eResultType = Defines.E_BATTLERESULT_TYPE.SUCCESS;
			App.sceneManager.ChangeScene("SBattle/SBattleResult", true, 
			                             _iPartyNum, _stEventMission, _listUnitValue, _stResultPlayer, isMissionCleared, iRank, listResultDropItem, _eResultType, listMyTeamData, adjutants, raidStMission);
		}

		List<RewardObjectData> listRewardObject = res.RewardObject;
		for(int i = 0, iCount = listRewardObject.Count; i < iCount; i++) {
			SharedData.SetProperty(listRewardObject[i]);
		}
	}

	/// <summary>
	/// Raid success. It handles results like the event variant but does not update max fuel. Before
	/// the scene change it sends ghost data and records this battle's damage and the server's
	/// remaining HP on the raid struct.
	/// </summary>
	public void ResUpdateRaidMission(UpdateRaidMissionRes res) {
		Debug.LogYellow("ResUpdateRaidMission!");
		
		if(_listUnitValue != null) {
			_listUnitValue.Clear();
		}

		//보상 획득 아이템(S_Battle)
		_listUnitValue = res.ResultUnits;

		_listUnitValue = res.ResultUnits;

		_stResultPlayer.Set(res.ResultPlayerData, res.GainMaterial, res.PlayerExpUp, res.MaterialUp);
		_stResultPlayer.iPartsSlot = res.PartsSlot;
		_stResultPlayer.iUnitSlot = res.UnitSlot;

		SharedData.stFuel.iRestFuel = res.RestFuel;
		SharedData.stFuel.dtNextCharge = res.NextCharge;

		//플레이어 연료 갱신
		SharedData.stPlayer.Set(res.ResultPlayerData);
		SharedData.stPlayer.iPartsSlot = res.PartsSlot;
		SharedData.stPlayer.iUnitSlot = res.UnitSlot;

		//프로퍼티 갱신
		SharedData.stProperty.Set(res.ResultPlayerData);

		bool isMissionCleared = true;

		List<ResultGainItem> listResultDropItem = null;

		if(res.ResultGainItem != null) {
			listResultDropItem = new List<ResultGainItem>();
			for(int i = 0, iCount = res.ResultGainItem.Count; i < iCount; i++) {
				Defines.STDropItem dropitem = new Defines.STDropItem(res.ResultGainItem[i], false);
				listResultDropItem.Add(dropitem);
			}
		}

		List<TeamData> listMyTeamData = new List<TeamData>();
		for(int index = 0; index < SharedData.aTeamSorie.Length; index++) {
			if(SharedData.aTeamSorie[index] != null) {
				if(SharedData.aTeamSorie[index].iTeamType == (int)Defines.E_RENTAL_TYPE.MYTEAM || 
                    SharedData.aTeamSorie[index].IsWhenPrepared_MyTeam == true) {
					listMyTeamData.Add(SharedData.aTeamSorie[index].ToProto());
				}
			} else {
				continue;
			}
		}

		List<long> adjutants = new List<long>();
		if(SharedData.aTeamSorie[3] != null) {
			adjutants.Add(SharedData.aTeamSorie[3].lTeamSn);
		} else {
			adjutants.Add(-1);
		}

		if(SharedData.aTeamSorie[4] != null) {
			adjutants.Add(SharedData.aTeamSorie[4].lTeamSn);
		} else {
			adjutants.Add(-1);
		}

		Defines.STRaidMission raidStMission = null;
		if(res.RaidMission != null) {
			raidStMission = new Defines.STRaidMission(res.RaidMission);
		}

		int iRank = res.Rank;

		bool bOccurMaterialFever = res.OccurMaterialFever;

		//start_raidmission
		ga.util.Singleton<BattleNetManager>.instance.SendMyGhostData_To_Server(_stRaidMission.iEventId, _stRaidMission.lRaidMissionSn);
		
		System.Collections.Generic.Dictionary<int, int> DamageEnemyList = ga.util.Singleton<BattleNetManager>.instance.GetRaidDamageEnemyIDList();
		int iDamage = 0;
		// Sums this battle's damage over the raid's target enemies; ids that the network manager
		// never recorded add nothing. Example: targets A and B with recorded damage {A: 300} give
		// iAttackHp 300.
		for(int i=0, iCount=_stRaidMission.damageEnemyIDList.Count; i < iCount; ++i) {
			if(DamageEnemyList.ContainsKey(_stRaidMission.damageEnemyIDList[i].EnemyId)) {
				iDamage += DamageEnemyList[_stRaidMission.damageEnemyIDList[i].EnemyId];
			}
		}

		_stRaidMission.iAttackHp = iDamage;
		_stRaidMission.iRemainHp = res.RemainHP;
		//end_raidmission

		if(bOccurMaterialFever == true) {
			_eResultType = Defines.E_BATTLERESULT_TYPE.MATERIALFEVER;
			App.sceneManager.AddSubScene(this.gameObject, "SBattle/SMaterialFever", true, false, 
			                             _iCurMissionLevel, _iPartyNum, _stRaidMission, _listUnitValue, _stResultPlayer, iRank, listResultDropItem, listMyTeamData, adjutants, raidStMission, _listBattleFriendDetailData);
		} else {
			_eResultType = Defines.E_BATTLERESULT_TYPE.SUCCESS;
			App.sceneManager.ChangeScene("SBattle/SBattleResult", true,
			                             _iPartyNum, _stRaidMission, _listUnitValue, _stResultPlayer, isMissionCleared, iRank, listResultDropItem, _eResultType, listMyTeamData, adjutants, raidStMission);
		}
        
		List<RewardObjectData> listRewardObject = res.RewardObject;
		for(int i = 0, iCount = listRewardObject.Count; i < iCount; i++) {
			SharedData.SetProperty(listRewardObject[i]);
		}
	}

	/// <summary>
	/// Stores the newest notice serial, which Update sends with the next notice request, and then
	/// hands the notices to the network manager.
	/// </summary>
	public void ResRaidMissionNoticeInfo(RaidMissionNoticeRes res) {
		_stRaidMission.lRaidNoticeSn = res.LastNoticeSn;

		if(ga.util.Singleton<BattleNetManager>.instance != null) {
			// The response clears the request flag and resets the disconnect timer, which stops the
			// 7-second disconnect check.
			_fCurReqRaidMissionLog = 0f;
			_bIsSendReqRaidMissionLog = false;
			ga.util.Singleton<BattleNetManager>.instance.SetRealTimeLog(res);
		}
	}

	/// <summary>
	/// Failure result: no drops, rank fixed at 1, and fuel updated. The result scene opens with
	/// whichever mission struct is set, checked in the order story, event, raid. If none is set,
	/// the scene does not change.
	/// </summary>
	public void ResUpdateMissionFailed(UpdateMissionFailedRes res)
	{
		if(_listUnitValue != null) {
			_listUnitValue.Clear();
		}

		bool isMissionCleared = false;
		_eResultType = Defines.E_BATTLERESULT_TYPE.FAILED;
		List<ResultGainItem> listResultDropItem = null;

		SharedData.stFuel.iRestFuel = res.RestFuel;
		SharedData.stFuel.dtNextCharge = res.NextCharge;

		_stResultPlayer.fClearTime = ga.util.Singleton<GameManager>.instance.BattleData._fCurrentTime;
		_stResultPlayer.fRemainHp = GetRemainHpRate();

		if(_stStoryMission != null) {
			App.sceneManager.ChangeScene("SBattle/SBattleResult", true,
			                             _iPartyNum, _stStoryMission, _listUnitValue, _stResultPlayer, isMissionCleared, 1/*iRank*/, listResultDropItem, _eResultType, null);
		} else if(_stEventMission != null) {
			App.sceneManager.ChangeScene("SBattle/SBattleResult", true,
			                             _iPartyNum, _stEventMission, _listUnitValue, _stResultPlayer, isMissionCleared, 1/*iRank*/, listResultDropItem, _eResultType, null);
		} else if(_stRaidMission != null) {
			App.sceneManager.ChangeScene("SBattle/SBattleResult", true,
			                             _iPartyNum, _stRaidMission, _listUnitValue, _stResultPlayer, isMissionCleared, 1/*iRank*/, listResultDropItem, _eResultType, null);
		}
	}

	//start_raidmission
	public void ResUpdateRaidMissionFailed(UpdateRaidMissionFailedRes res) {
		// Raid failure. It works like ResUpdateMissionFailed, but first sends ghost data and
		// records damage and remaining HP on the raid struct the same way as ResUpdateRaidMission.
		if(_listUnitValue != null) {
			_listUnitValue.Clear();
		}

		bool isMissionCleared = false;
		_eResultType = Defines.E_BATTLERESULT_TYPE.FAILED;
		List<ResultGainItem> listResultDropItem = null;

		SharedData.stFuel.iRestFuel = res.RestFuel;
		SharedData.stFuel.dtNextCharge = res.NextCharge;

		ga.util.Singleton<BattleNetManager>.instance.SendMyGhostData_To_Server(_stRaidMission.iEventId, _stRaidMission.lRaidMissionSn);
		
		System.Collections.Generic.Dictionary<int, int> DamageEnemyList = ga.util.Singleton<BattleNetManager>.instance.GetRaidDamageEnemyIDList();
		int iDamage = 0;
		for(int i=0, iCount=_stRaidMission.damageEnemyIDList.Count; i < iCount; ++i) {
			if(DamageEnemyList.ContainsKey(_stRaidMission.damageEnemyIDList[i].EnemyId)) {
				iDamage += DamageEnemyList[_stRaidMission.damageEnemyIDList[i].EnemyId];
			}
		}

		_stRaidMission.iAttackHp = iDamage;
		_stRaidMission.iRemainHp = res.RemainHP;

		App.sceneManager.ChangeScene("SBattle/SBattleResult", true,
		                             _iPartyNum, _stRaidMission, _listUnitValue, _stResultPlayer, isMissionCleared, 1/*iRank*/, listResultDropItem, _eResultType, null);
	}
	//end_raidmission

	void StartAttack() {
		// Switches the UI managers to attack mode, unpauses 3D objects, and enters ATTACK.
		_uiAttack.StartAttack();
		_uiCommand.EndCommand();

		if(ga.util.Singleton<PauseManager>.instance != null) {
			ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, false);
		}
		_eBattleState = E_BATTLE_STATE.ATTACK;
	}

	/// <summary>
	/// Switches the UI managers to command mode, pauses 3D objects, effects and command-map sounds,
	/// and enters COMMAND.
	/// </summary>
	void StartCommand() {
		_uiAttack.EndAttack();
		_uiCommand.StartCommand();

		if(ga.util.Singleton<PauseManager>.instance != null) {
			ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, true);
			ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.EFFECT, true);
			ga.util.Singleton<PauseManager>.instance.SetPause(PauseManager.E_PAUSE.SOUND_COMMANDMAPPAUSE, true);
		}
		_eBattleState = E_BATTLE_STATE.COMMAND;
	}

	/// <summary>
	/// Once set, Update runs UpdateMainWaitEnd each frame and LateUpdate keeps its unit-state step.
	/// </summary>
	public void StartMainWaitEnd() {
		_eBattleState = E_BATTLE_STATE.MAIN_WAIT_END;
	}

	//------초기화-------------------------------------------------
	void InitUIWindow(Sprite sprMinimap, Texture2D texMask, Sprite sprMaskLine) {
		// Uses the first player tank found at indices 0 to MAX_PARTY_NUM-1 as the camera target
		// and the initial selection, so at least one must exist.
		Tank myTank = null;
		for(int i = 0; i < Defines.Define.MAX_PARTY_NUM; i++) {
			myTank = ga.util.SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, i);
			if(myTank != null) {
				break;
			}
		}

		// The camera starts at a 9.2 degree pitch, facing the heading of the tank's camera node,
		// and is given CAMERA_PAUSE_FLAG.
		_camera3D._tranTarget = myTank._goNodeCameraTarget.transform;
		_camera3D._fDegreeX = 9.2f;
		_camera3D._fDegreeY = myTank._goNodeCameraTarget.transform.eulerAngles.y;
		_camera3D.UpdateCameraTransform();
		
		_camera3D.PauseFlag = Camera3D.CAMERA_PAUSE_FLAG;
		
		if(_uiCommand.GetRouteInputManager() != null) {
			RouteInputManager routeInputMgr = _uiCommand.GetRouteInputManager();
			routeInputMgr.IsEnabledWayPointRouteRenderer = true;
		}
		
		_uiCommand.Init(sprMinimap, texMask, sprMaskLine, this);
		_uiAttack.Init();
		_uiPlayer.Init();
		_uiHeader.Init();
		_uiBossCutIn.gameObject.SetActive(false);
		_uiBattlePrefabCutIn.gameObject.SetActive(false);

		for(int i = 0; i < 5; i++)
			_uiCommand.SetOrder(i, _uiCommand.GetOrder(i), true);

		// ChangeTank sets the selection and the camera heading from the turret or hull. The
		// heading is then set again from the camera node.
		ChangeTank(myTank._iTankId);
		_camera3D._fDegreeY = myTank._goNodeCameraTarget.transform.eulerAngles.y;

		// 할당할 사운드 목록
		Dictionary<string, int> soundList = new Dictionary<string, int>();
		for(int team = 0; team < SharedData.aTeamSorie.Length; ++team) {
			if(SharedData.aTeamSorie[team] == null || SharedData.aTeamSorie[team].bAppearance == false) {
				continue;
			}


			for(int unit = 0; unit < 3; ++unit) {
				int iUnitID = 0;
				if(SharedData.aTeamSorie[team].iTeamType == (int)Defines.E_RENTAL_TYPE.MYTEAM && SharedData.aTeamSorie[team].IsFixedOpenTeam == false) {
					iUnitID = SharedData.FindUnit(SharedData.aTeamSorie[team].lTeamSn, (Defines.E_UNIT_TYPE)(1 + unit)).iLibId;
				} else {
					switch(unit) {
						case 0:
							iUnitID = TeamDatabase.GetUnit(SharedData.aTeamSorie[team].iUnitCommanderId).iLibId;
							break;
						case 1:
							iUnitID = TeamDatabase.GetUnit(SharedData.aTeamSorie[team].iUnitAttackerId).iLibId;
							break;
						case 2:
							iUnitID = TeamDatabase.GetUnit(SharedData.aTeamSorie[team].iUnitDriverId).iLibId;
							break;
					}
				}
                
				if(iUnitID == -1) {
					continue;
				}

				string soundPath = SoundManager.GetBattleVoicePath(iUnitID);

				if(soundList.ContainsKey(soundPath) == true) {
					continue;
				}

				ga.util.SingletonMono<SoundManager>.instance.LoadList(soundPath);
				soundList.Add(soundPath, 0);
				Debug.LogYellow(" LoadList : " + team + "  " + unit + "  " + soundPath);
			}
		}
		//battle sound
		ga.util.SingletonMono<SoundManager>.instance.LoadList("BattleSnd");

		BattleTankManager bMgr = ga.util.SingletonMono<BattleTankManager>.instance;
		if(bMgr == null) {
			return;
		}
		
		//Reget AI Targets
		bMgr.ImmediateSearchTargetList();
		
		UpdateEnemyIsEnableRenderer();
		
		_uiAttack.UpdateAttack(false);
		
		// Entering attack mode applies the initial orders and sets ATTACK. FadeInStart, which runs
		// next in CoPreStart2, then changes the state to FADE_IN and pauses again.
		SetAttackOrCommand(E_ATTACK_COMMAND.ATTACK); //전투모드로.
		
		_uiHeader.SetTextTargetCount(ga.util.Singleton<GameManager>.instance.BattleData._iMissionEnemyCount);
		Resources.UnloadUnusedAssets();

		// Positions are saved last, after every UI Init call.
		GetBattleUIPosBackUp();
	}
	
	//-------------------------------------------------------------
	
	//------UPDATE-----------------------------------------------
	void UpdateFadeIn() {
	}
	
	/// <summary>
	/// Shakes the camera when the selected tank has taken damage, with intensity = damage rate ×
	/// 50, capped at 10. A weaker shake does not interrupt a stronger one in progress: rate 0.06
	/// gives 3, which is skipped while a shake of 5 is running. The damaged flag is cleared either
	/// way.
	/// </summary>
	void UpdateMainWaitEnd() {
		_uiAttack.UpdateLwf();
		
		if(_SelectTank != null && _SelectTank._bDamaged == true) {
			float fIntensity = Mathf.Min(_SelectTank._fDamageRate * CAMERA_SHAKE_INTENSITY_CALC_COEFF, MAX_CAMERA_SHAKE_INTENSITY);

			bool bCanShakeCamera = true;
			if(_camera3D._bShaking == true && fIntensity < _camera3D._fShakeIntensity) {
				bCanShakeCamera = false;
			}

			if(bCanShakeCamera == true) {
				_camera3D.StartShakeSpecifiedTime(fIntensity, CAMERA_SHAKE_TIME);
			}
			
			_SelectTank.ResetDamagedFlag();
		}
	}
	
	void UpdateConnectError() {
	}
	//-----------------------------------------------------------------
	
	void LateUpdateUnitState() {
	}

	/// <summary>
	/// Makes the player tank with this id the camera and UI focus; negative ids and ids with no
	/// tank do nothing. Picking the current tank again only re-enables the auto camera and turns it
	/// smoothly. A new tank stops the shake, hides the old route, and plays the route voice on the
	/// command map. It then snaps the camera heading and updates the broken icon, the attack and
	/// command UIs, the map focus and the new route.
	/// </summary>
	public void ChangeTank(int iTankID) {
		if(iTankID < 0) {
			return;
		}

		BattleTankManager bMgr = ga.util.SingletonMono<BattleTankManager>.instance;
		if(bMgr != null) {
			Tank selectedTank = bMgr.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iTankID);
			if(selectedTank != null) {
				RouteInputManager routeInputMgr = _uiCommand.GetRouteInputManager();
				
				_camera3D._tranTarget = selectedTank._goNodeCameraTarget.transform;

				if(selectedTank != _SelectTank) {
					_camera3D.StopShake();
					
					if(_SelectTank != null) {
						_SelectTank.ResetDamagedFlag();

						if(routeInputMgr != null) {
							routeInputMgr.SetVisibleWayPointRoute(_SelectTank._iTankId, false);
						}

						if(IsStateCommand == true) {
							_uiCommand.PlayRouteVoiceTankSound();
						}

						_centerHPUIMgr.ChangedSelectedTank();
					}

					_camera3D._bAutoCamera = true;
					_camera3D.ResetRotationDegreeY();

					// The turret node's heading is used when the tank has one, otherwise the
					// hull's heading.
					_camera3D._fDegreeY = (selectedTank._goNodeTopRotate != null ? selectedTank._goNodeTopRotate.transform.eulerAngles.y : selectedTank.transform.eulerAngles.y);
				} else {
					_camera3D._bAutoCamera = true;

					float fRotateY = (selectedTank._goNodeTopRotate != null ? selectedTank._goNodeTopRotate.transform.eulerAngles.y : selectedTank.transform.eulerAngles.y);
					_camera3D.StartRotationDegreeY(fRotateY);

					return;
				}
				
				_SelectTank = selectedTank;
				
				_tankBrokenIconGroup.SetSelectTank(selectedTank);
				_uiAttack.ChangeMyTeam(selectedTank);
				_uiCommand.ChangeTarget(_SelectTank._iTankId);
			
				_uiCommand.StartMapFocus(selectedTank._iTankId);
				
				if(_SelectTank != null) {
					_SelectTank.CallNotCameraTarget();
				}

				if(_SelectTank != null) {
					_SelectTank.ResetDamagedFlag();

					if(routeInputMgr != null) {
						routeInputMgr.SetVisibleWayPointRoute(_SelectTank._iTankId, true);

						if(_SelectTank._wayPointRouteRenderer != null) {
							_SelectTank._wayPointRouteRenderer.UpdateMesh();
						}
					}
				}
			}
		}
	}
	
	public void SetButtonInteractive(bool i_IsInteractive) {
	}
	
	public E_INPUT InputFlag { get { return _eInputFlag; } }
	
	public void ResetInputFlag() {
		_eInputFlag = E_INPUT.NONE;
	}
	
	public bool IsStateCommand { get { return _eBattleState == E_BATTLE_STATE.COMMAND; } }
	
	/// <summary>
	/// Sets renderer visibility for live enemy tanks and enemy-side field objects. A tank is shown
	/// if it is flagged ALWAYS_VISIBLE, marked by its skill perk, or in the player side's target
	/// list. A field object is shown only if it is targeted. Inactive or dead ones are skipped and
	/// keep their last setting.
	/// </summary>
	public void UpdateEnemyIsEnableRenderer() {
		BattleTankManager bMgr = ga.util.SingletonMono<BattleTankManager>.instance;
		if(bMgr == null) {
			return;
		}

		List<Tank> listEnemyTank = bMgr.GetTankList(Defines.E_TANK_SIDE.ENEMY);
		if(listEnemyTank == null) {
			return;
		}
		
		List<Tank> listPlayerTargetTank = bMgr.GetAllTargetList_Tank(Defines.E_TANK_SIDE.PLAYER);
		bool bIsContain = false;
		foreach(Tank tTank in listEnemyTank) {
			if(tTank.IsActive == false || tTank.IsDead == true) {
				continue;
			}
			
			if(tTank.IsFlag(Tank.E_TANK_FLAG.ALWAYS_VISIBLE) == true) {
				bIsContain = true;
			} else {
				SkillPerk perk = tTank.GetSkillPerk();
				if(perk != null && perk.IsMarking() == true) {
					bIsContain = true;
				} else {
					bIsContain = false;
					if(listPlayerTargetTank != null && listPlayerTargetTank.Contains(tTank) == true) {
						bIsContain = true;
					}
				}
			}
			
			tTank.IsEnableRenderer = bIsContain;
		}
		
		List<FieldObject> listPlayerTargetFieldObject = bMgr.GetAllTargetList_FieldObject(Defines.E_TANK_SIDE.PLAYER);
		List<BattleTankManager.BattleFieldObjectInfo> listFieldObject = bMgr.GetFieldObjectList();
		
		foreach(BattleTankManager.BattleFieldObjectInfo info in listFieldObject) {
			FieldObject tObj = info.fieldObject;
			if(info.eSide != Defines.E_TANK_SIDE.ENEMY) {
				continue;
			}
			
			if(tObj.IsActive() == false || tObj.IsDead() == true) {
				continue;
			}
			
			bIsContain = false;
			if(listPlayerTargetFieldObject != null && listPlayerTargetFieldObject.Contains(tObj) == true) {
				bIsContain = true;
			}
			
			tObj.IsEnableRenderer = bIsContain;
		}
	}

	/// <summary>
	/// The override is empty, so the base class's back handling does not run in this scene.
	/// </summary>
	public override void OnClickBack( bool bHardwareBackButton = false ) {
	}

	/// <summary>
	/// Clears the list and adds one entry per player-owned tank, with max HP, remaining HP and team
	/// serial. It returns the battle's current time through fClearTime. Remaining HP is rate × max,
	/// truncated: a rate of 0.755 of 1000 gives 755. Dead tanks are included with whatever rate
	/// their HP reports.
	/// </summary>
	public void MakeRankData(List<TeamResultData> ListTeamResult, ref float fClearTime) { ///팀별 체력도 보내기
		ListTeamResult.Clear();

		BattleTankManager bMgr = ga.util.SingletonMono<BattleTankManager>.instance;
		List<Tank> listPlayerTanks = bMgr.GetTankList(Defines.E_TANK_SIDE.PLAYER);
		int iCount = listPlayerTanks.Count;
		for(int i = 0; i < iCount; ++i) {
			if(listPlayerTanks[i].IsPlayerTank() == false) {
				continue;
			}

			Defines.STTeamResultData resultTeamData = new Defines.STTeamResultData();
			resultTeamData.iMaxHp = listPlayerTanks[i]._HP.GetMaxHP();
			resultTeamData.iRemaindedHp = (int)((listPlayerTanks[i]._HP.GetRate()) * listPlayerTanks[i]._HP.GetMaxHP());
			resultTeamData.lTeamSn = listPlayerTanks[i]._stTeamData.lTeamSn;

			TeamResultData proto = resultTeamData.ToProto();

			ListTeamResult.Add(proto);
		}

		fClearTime = ga.util.Singleton<GameManager>.instance.BattleData._fCurrentTime;
	}
	
	/// <summary>
	/// Percentage of the total max HP still held by living player-owned tanks; a dead tank adds its
	/// max HP but no current HP. Example: two tanks of 1000 max, one dead and one at rate 0.5, give
	/// 500 / 2000 × 100 = 25.
	/// </summary>
	public float GetRemainHpRate() {
		BattleTankManager bMgr = ga.util.SingletonMono<BattleTankManager>.instance;
		List<Tank> listPlayerTanks = bMgr.GetTankList(Defines.E_TANK_SIDE.PLAYER);
		int iCount = listPlayerTanks.Count;
		float fCurCullHp = 0f;
		float fMaxCullHp = 0f;
		for(int i = 0; i < iCount; ++i) {
			if(listPlayerTanks[i].IsPlayerTank() == false) {
				continue;
			}

			if(null != listPlayerTanks[i]) {
				fMaxCullHp += listPlayerTanks[i]._HP.GetMaxHP();

				if(listPlayerTanks[i].IsDead == false) {
					fCurCullHp += listPlayerTanks[i]._HP.GetRate() * listPlayerTanks[i]._HP.GetMaxHP();
				}
			}
		}

		float fPercentage = fCurCullHp / fMaxCullHp * 100f;

		return fPercentage;
	}

	/// <summary>
	/// Returns a rank from 1 to 5. Starting at 10, it subtracts the dead count + 2, or sets the
	/// value to -5 when more than 3 tanks are dead. It then subtracts 1, 2 or 3 when the HP lost
	/// among surviving tanks is 30–50%, 50–80%, or 80% and more. It maps 8 and above to 5, 6–7 to
	/// 4, 3–5 to 3, 1–2 to 2, and everything else to 1. Example: one dead tank and survivors at 40%
	/// HP (60% lost) give 10 − 3 − 2 = 5, which is rank 3.
	/// </summary>
	public int CalculateRank(bool bMissionFailed=false) {
		BattleTankManager bMgr = ga.util.SingletonMono<BattleTankManager>.instance;
		List<Tank> listPlayerTanks = bMgr.GetTankList(Defines.E_TANK_SIDE.PLAYER);
		int iPlus = 10;
		int iCount = listPlayerTanks.Count;
		float fCurCullHp = 0f;
		float fMaxCullHp = 0f;
		int iDeadTankCount = 0;
		for(int i = 0; i < iCount; ++i) {
			if(listPlayerTanks[i].IsPlayerTank() == false) {
				continue;
			}

			if(null != listPlayerTanks[i]) {
				if(listPlayerTanks[i].IsDead == true) {
					iDeadTankCount++;
					// Returns 1 at once when the dead count reaches the list length. Non-player
					// tanks are skipped, so this needs every listed tank to be a dead player tank.
					if(iDeadTankCount == iCount) {
						return 1;
					}
				} else {
					// Only surviving tanks enter the HP sums, so the loss percentage does not
					// count destroyed tanks.
					fMaxCullHp += listPlayerTanks[i]._HP.GetMaxHP();
					fCurCullHp += listPlayerTanks[i]._HP.GetRate() * listPlayerTanks[i]._HP.GetMaxHP();
				}
			}
		}

		// More than three dead tanks sets the value to -5, which maps to rank 1 whatever the HP
		// penalty.
		if(iDeadTankCount > 3) {
			iPlus = -5;
		} else {
			iPlus -= (iDeadTankCount + 2);
		}

		float fPercentage = 100f - fCurCullHp / fMaxCullHp * 100f;
		if(fPercentage >= 30f && fPercentage < 50f) {
			iPlus -= 1;
		} else if(fPercentage >= 50f && fPercentage < 80f) {
			iPlus -= 2;
		} else if(fPercentage >= 80f) {
			iPlus -= 3;
		}

		if(iPlus >= 1 && iPlus <= 2) {
			iPlus = 2;
		} else if(iPlus >= 3 && iPlus <= 5) {
			iPlus = 3;
		} else if(iPlus >= 6 && iPlus <= 7) {
			iPlus = 4;
		} else if(iPlus >= 8) {
			iPlus = 5;
		} else if(iPlus == 0) {
			iPlus = 1;
		} else {
			iPlus = 1;
		}

		return iPlus;
	}


	/// <summary>
	/// The Reserve* methods store a request, with -1 meaning none, and OnFadeInEnd plays it once
	/// the fade-in finishes.
	/// </summary>
	protected int _iBattleMissionTextTime_Reserve = -1;

	public void ReservePlayBattleMissionText(bool bIsOn, int iTime) {
		_bIsOnBattleMissionText = bIsOn;
		_iBattleMissionTextTime_Reserve = iTime;
	}

	/// <summary>
	/// Starts the mission text countdown with iTime when bIsOn is set, otherwise ends it; every
	/// call returns true.
	/// </summary>
	public bool PlayBattleMissionText(bool bIsOn, int iTime) {
		if(bIsOn == true) {
			_missionTextMgr.StartAttackMissionText(iTime);
		} else {
			_missionTextMgr.EndAttackMissionText();
		}

		return true;
	}

	protected int _iConversationID_Reserve = -1;
	protected Defines.E_CONVERSATION_BATTLE _eConversationState;
	protected int _iParam3 = 0;

	/// <summary>
	/// iParam2 is cast straight to the conversation state enum.
	/// </summary>
	public void ReservePlayConversation(int iConversationID, int iParam2, int iParam3) {
		_iConversationID_Reserve = iConversationID;
		_eConversationState = (Defines.E_CONVERSATION_BATTLE)iParam2;
		_iParam3 = iParam3;
	}

	/// <summary>
	/// Returns false while the command map is open. It also returns false for a call that is not a
	/// reserved play when the stored state is BATTLE_START and every 3D object is paused. Otherwise
	/// it instantiates the conversation for the current episode's sequence under
	/// _goSConversationParent.
	/// </summary>
	public bool PlayConversation(int iConversationID, Defines.E_CONVERSATION_BATTLE eConversationState, int iParam3, bool bIsReservePlay = false) {
		if(IsStateCommand == true) {
			return false;
		}

		if(bIsReservePlay == false && _eConversationState == Defines.E_CONVERSATION_BATTLE.BATTLE_START && ga.util.Singleton<PauseManager>.instance.IsOBJECT_3D_AllPause() == true) {
			return false;
		}

		EpisodeData.Param episode = ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData(SharedData.iEpisodeId);
		SConversation.InstantiatePrefab(_goSConversationParent, episode.strSequencename, iConversationID, eConversationState, iParam3);

		return true;
	}

	/// <summary>
	/// A conversation counts as playing while its parent object is active. CoPreStart2 deactivates
	/// that object after loading.
	/// </summary>
	public bool IsPlayConversation() {
		return _goSConversationParent.activeSelf == true ? true : false;
	}

	protected int _iTutorialParam1_Reserve = -1;
	protected int _iTutorialParam2_Reserve = -1;
	protected bool _bIsBattlePause = false;

	/// <summary>
	/// Stores the tutorial parameters and the pause choice for OnFadeInEnd.
	/// </summary>
	public void ReservePlayTutorial(int iParam1, int iParam2, bool bIsBattlePause) {
		_iTutorialParam1_Reserve = iParam1;
		_iTutorialParam2_Reserve = iParam2;
		_bIsBattlePause = bIsBattlePause;
	}

	/// <summary>
	/// Builds the tutorial key btuto_&lt;param1&gt;_&lt;param2&gt;, for example btuto_3_1, and
	/// starts it; every call returns true.
	/// </summary>
	public bool PlayTutorial(int iParam1, int iParam2, bool bIsBattlePause, bool bIsReservePlay = false) {
		string strTutorialData = string.Format("btuto_{0}_{1}", iParam1, iParam2);

		TutorialManager.PlayTutorial_Battle(strTutorialData, bIsBattlePause);

		return true;
	}

	/// <summary>
	/// Maps the world XZ plane onto mask pixels as pixel = (world + offset) × scale, truncated.
	/// Example: world x = 100 gives (100 + 714.2857) × 0.1792 ≈ 145.9, so pixel column 145.
	/// </summary>
	private float _fMaskScaleX = 0.17920001f;
	private float _fMaskScaleY = 0.179375f;
	private float _fMaskCenterOffsetX = 714.2857f;
	private float _fMaskCenterOffsetY = 571.4286f;

	/// <summary>
	/// Searches for walkable, pure white mask pixels around vPos in eight directions, at distances
	/// of 1 to 21 pixels. Each hit adds its direction, with diagonals at half weight. The search
	/// stops after the first ring that brings the hit count to 4. vOutDir becomes the normalised
	/// average of the hits. If no ring had a hit, it returns false with vOutDir at zero.
	/// </summary>
	public bool GetValidAroundDir_By_Masking(ref Vector3 vOutDir, Vector3 vPos) {
		Color colorResult = Color.black;
		Vector2 vSearchPos = Vector2.zero;
		vSearchPos.x = vPos.x + _fMaskCenterOffsetX;
		vSearchPos.y = vPos.z + _fMaskCenterOffsetY;
		vSearchPos.x *= _fMaskScaleX;
		vSearchPos.y *= _fMaskScaleY;

		int iLoop = 0;
		vOutDir = Vector3.zero;
		int iCount = 0;
		while(iLoop <= 20) {
			++iLoop;

			//left
			colorResult = _maskTexture.GetPixel((int)(vSearchPos.x - iLoop), (int)vSearchPos.y);
			// Only exact white (all three channels at 1) counts here, which is stricter than the
			// 0.5 thresholds in the other mask queries.
			if(colorResult.r == 1.00f && colorResult.g == 1.00f && colorResult.b == 1.00f) {
				vOutDir = vOutDir + Vector3.left;
				++iCount;
			}
				
			//right
			colorResult = _maskTexture.GetPixel((int)(vSearchPos.x + iLoop), (int)vSearchPos.y);
			if(colorResult.r == 1.00f && colorResult.g == 1.00f && colorResult.b == 1.00f) {
				vOutDir = vOutDir + Vector3.right;
				++iCount;
			}
			
			//top
			colorResult = _maskTexture.GetPixel((int)vSearchPos.x, (int)(vSearchPos.y + iLoop));
			if(colorResult.r == 1.00f && colorResult.g == 1.00f && colorResult.b == 1.00f) {
				vOutDir = vOutDir + Vector3.forward;
				++iCount;
			}
				
			//bottom
			colorResult = _maskTexture.GetPixel((int)vSearchPos.x, (int)(vSearchPos.y - iLoop));
			if(colorResult.r == 1.00f && colorResult.g == 1.00f && colorResult.b == 1.00f) {
				vOutDir = vOutDir + Vector3.back;
				++iCount;
			}
			
			//left-top
			colorResult = _maskTexture.GetPixel((int)(vSearchPos.x - iLoop), (int)(vSearchPos.y + iLoop));
			if(colorResult.r == 1.00f && colorResult.g == 1.00f && colorResult.b == 1.00f) {
				vOutDir = vOutDir + (Vector3.left + Vector3.forward) / 2.00f;
				++iCount;
			}
			
			//right-top
			colorResult = _maskTexture.GetPixel((int)(vSearchPos.x + iLoop), (int)(vSearchPos.y + iLoop));
			if(colorResult.r == 1.00f && colorResult.g == 1.00f && colorResult.b == 1.00f) {
				vOutDir = vOutDir + (Vector3.right + Vector3.forward) / 2.00f;
				++iCount;
			}
			
			//left-bottom
			colorResult = _maskTexture.GetPixel((int)(vSearchPos.x - iLoop), (int)(vSearchPos.y - iLoop));
			if(colorResult.r == 1.00f && colorResult.g == 1.00f && colorResult.b == 1.00f) {
				vOutDir = vOutDir + (Vector3.left + Vector3.back) / 2.00f;
				++iCount;
			}
			
			//right-bottom
			colorResult = _maskTexture.GetPixel((int)(vSearchPos.x + iLoop), (int)(vSearchPos.y - iLoop));
			if(colorResult.r == 1.00f && colorResult.g == 1.00f && colorResult.b == 1.00f) {
				vOutDir = vOutDir + (Vector3.right + Vector3.back) / 2.00f;
				++iCount;
			}
			
			// Example: hits to the left and forward at distances 2 and 3 give a count of 4 and a
			// sum of 2·left + 2·forward. Divided by 4 and normalised, this is about (-0.71, 0,
			// 0.71).
			if(iCount >= 4) {
				break;
			}
		}

		// The count can only be 0 once all 21 rings have been searched, because the loop otherwise
		// exits only after reaching 4 hits.
		if(iCount == 0 && iLoop > 20) {
			return false;
		}

		vOutDir = vOutDir / (float)iCount;
		vOutDir = vOutDir.normalized;
		
		return true;
	}

	/// <summary>
	/// True when the pixel under vPos has all three channels above 0.5.
	/// </summary>
	public bool IsPosMaskSafe_By_Masking(Vector3 vPos) {
		Color colorResult = Color.black;
		Vector2 vSearchPos = Vector2.zero;
		vSearchPos.x = vPos.x + _fMaskCenterOffsetX;
		vSearchPos.y = vPos.z + _fMaskCenterOffsetY;
		vSearchPos.x *= _fMaskScaleX;
		vSearchPos.y *= _fMaskScaleY;
		
		colorResult = _maskTexture.GetPixel((int)vSearchPos.x, (int)vSearchPos.y);

		if(colorResult.r > 0.5f && colorResult.g > 0.5f && colorResult.b > 0.5f) {
		} else {
			return false;
		}

		return true;
	}

	//2Pos to 2Pos, false : CollisionCheck Fail
	public bool CnaGoPos2Pos_By_Masking(Vector3 vPos1, Vector3 vPos2, float fInterval = 20.00f) {
		// Steps from vPos1 toward vPos2 on the XZ plane, fInterval units at a time. It fails at
		// the first sample whose channels are not all at least 0.5. The start point itself is not
		// tested. Example: a 50-unit path with interval 20 checks at 20, 40 and 50. Two equal
		// points pass with no checks.
		Color colorResult = Color.black;
		Vector2 vSearchPos = Vector2.zero;

		Vector3 vPosIter = vPos1;
		Vector3 vDir = vPos2 - vPos1;
		vDir.y = 0f;
		
		float fLength = vDir.magnitude;
		vDir = vDir.normalized;

		while(true) {
			if(fLength <= 0.0f) {
				break;
			}

			// The last step is shortened to the remaining length, which brings fLength to 0 and
			// ends the walk.
			if(fLength < fInterval) {
				fInterval = fLength;
			}

			fLength -= fInterval;
			vPosIter += vDir * fInterval;

			vSearchPos.x = vPosIter.x + _fMaskCenterOffsetX;
			vSearchPos.y = vPosIter.z + _fMaskCenterOffsetY;
			vSearchPos.x *= _fMaskScaleX;
			vSearchPos.y *= _fMaskScaleY;

			colorResult = _maskTexture.GetPixel((int)vSearchPos.x, (int)vSearchPos.y);

			if(colorResult.r >= 0.5f && colorResult.g >= 0.5f && colorResult.b >= 0.5f) {
			} else {
				return false;
			}
		}

		return true;
	}
	
	/// <summary>
	/// Walks from vPrePos toward vOutPos in the same steps. It moves vOutPos to the farthest sample
	/// reached through unbroken pure white pixels and stops at the first pixel that is not white.
	/// It returns false, leaving vOutPos unchanged, when the first sample already fails or the two
	/// points coincide.
	/// </summary>
	public bool GetValidPos_By_Masking(ref Vector3 vOutPos, Vector3 vPrePos, float fInterval = 20.00f) {
		Color colorResult = Color.black;
		bool bReturn = false;

		Vector2 vSearchPos = Vector2.zero;
		Vector3 vPosIter = vPrePos;

		Vector3 vDir = vOutPos - vPrePos;
		vDir.y = 0f;

		float fLength = vDir.magnitude;
		vDir = vDir.normalized;

		while(true) {
			if(fLength <= 0.0f) {
				break;
			}

			if(fLength < fInterval) {
				fInterval = fLength;
			}

			fLength -= fInterval;
			vPosIter += vDir * fInterval;

			vSearchPos.x = vPosIter.x + _fMaskCenterOffsetX;
			vSearchPos.y = vPosIter.z + _fMaskCenterOffsetY;
			vSearchPos.x *= _fMaskScaleX;
			vSearchPos.y *= _fMaskScaleY;
			
			colorResult = _maskTexture.GetPixel((int)vSearchPos.x, (int)vSearchPos.y);
			
			if(colorResult.r == 1.00f && colorResult.g == 1.00f && colorResult.b == 1.00f) {
				bReturn = true;
				vOutPos = vPosIter;
			} else {
				break;
			}
		}
		
		return bReturn;
	}

	/// <summary>
	/// Skill_1 and Skill_2 are aliases of Skill_NormalBGM (3) and Skill_SpecialBGM (4); C# allows
	/// the forward reference inside an enum.
	/// </summary>
	public enum eBattleBGMPlayType
	{
		Normal_BGM = 0,
		Sequence_BGM = 1,
		Boss_BGM = 2,
		Skill_NormalBGM = 3,
		Skill_1 = Skill_NormalBGM,
		Skill_2 = Skill_SpecialBGM,
		Skill_SpecialBGM = 4
	};
	
	/// <summary>
	/// The backup holds the last non-skill track so it can return after a skill track ends.
	/// PlayBackupBattleBGM and PlayCurrnetBattleBGM treat an id of 0 or less as no track.
	/// </summary>
	protected int _iBackupBattleBGM = -1;
	protected int _iCurBattleBGM = -1;
	protected eBattleBGMPlayType _backupBattleBGMType = eBattleBGMPlayType.Normal_BGM;
	protected eBattleBGMPlayType _curBattleBGMType = eBattleBGMPlayType.Normal_BGM;
	
	/// <summary>
	/// Set by StopBattleBGM, so a later request that may not replace the current track can still
	/// restart it.
	/// </summary>
	protected bool _bCurStopBattleBGM = false;
	
	/// <summary>
	/// A special skill track can always play, a normal skill track can play unless a special one is
	/// current, and any other type can play only while no skill track is current.
	/// </summary>
	public bool IsAblePlayBattleBGM(eBattleBGMPlayType eType) {
		if(eType == eBattleBGMPlayType.Skill_SpecialBGM) {
			return true;
		}

		if(eType == eBattleBGMPlayType.Skill_NormalBGM) {
			if(_curBattleBGMType != eBattleBGMPlayType.Skill_SpecialBGM) {
				return true;
			}
		} else {
			if(_curBattleBGMType != eBattleBGMPlayType.Skill_NormalBGM && _curBattleBGMType != eBattleBGMPlayType.Skill_SpecialBGM) {
				return true;
			}
		}

		return false;
	}

	public void StopBattleBGM() {
		_bCurStopBattleBGM = true;
		ga.util.SingletonMono<SoundManager>.instance.Stop(SoundManager.E_SOUND_CATEGORY.BGM);		
	}
	
	/// <summary>
	/// Plays a track by priority. Starting either skill type over a non-skill track first saves
	/// that track as the backup. A special skill always replaces the current track. A normal skill
	/// replaces it unless a special skill is current, in which case it only resumes a stopped
	/// track. A non-skill request replaces a non-skill track, but during a skill track it becomes
	/// the backup instead. Example: boss B plays, skill S starts (backup B), then normal N arrives:
	/// S keeps playing and N becomes the backup.
	/// </summary>
	public void PlayBattleBGM(int iSoundClipID, eBattleBGMPlayType eType) {
		if(eType == eBattleBGMPlayType.Skill_SpecialBGM) {
			if(_curBattleBGMType != eBattleBGMPlayType.Skill_NormalBGM && _curBattleBGMType != eBattleBGMPlayType.Skill_SpecialBGM) {
				_iBackupBattleBGM = _iCurBattleBGM;
				_backupBattleBGMType = _curBattleBGMType;
			}
			
			ga.util.SingletonMono<SoundManager>.instance.Stop(SoundManager.E_SOUND_CATEGORY.BGM);
			
			SoundOutputManager._iBgmSlot = ga.util.SingletonMono<SoundManager>.instance.Play(iSoundClipID);
			_bCurStopBattleBGM = false;
			
			_iCurBattleBGM = iSoundClipID;
			_curBattleBGMType = eType;
		} else if(eType == eBattleBGMPlayType.Skill_NormalBGM) {
			if(_curBattleBGMType != eBattleBGMPlayType.Skill_NormalBGM && _curBattleBGMType != eBattleBGMPlayType.Skill_SpecialBGM) {
				_iBackupBattleBGM = _iCurBattleBGM;
				_backupBattleBGMType = _curBattleBGMType;
			}
			
			if(_curBattleBGMType != eBattleBGMPlayType.Skill_SpecialBGM) {
				ga.util.SingletonMono<SoundManager>.instance.Stop(SoundManager.E_SOUND_CATEGORY.BGM);

				SoundOutputManager._iBgmSlot = ga.util.SingletonMono<SoundManager>.instance.Play(iSoundClipID);
				_bCurStopBattleBGM = false;

				_iCurBattleBGM = iSoundClipID;
				_curBattleBGMType = eType;
			} else {
				// While a special skill track is current, a normal skill request only restarts a
				// stopped track and leaves the current and backup fields as they are.
				if(_bCurStopBattleBGM == true) {
					SoundOutputManager._iBgmSlot = ga.util.SingletonMono<SoundManager>.instance.Play(_iCurBattleBGM);
					_bCurStopBattleBGM = false;
				}
			}
		} else {
			if(_curBattleBGMType != eBattleBGMPlayType.Skill_NormalBGM && _curBattleBGMType != eBattleBGMPlayType.Skill_SpecialBGM) {
				_iBackupBattleBGM = _iCurBattleBGM;
				_backupBattleBGMType = _curBattleBGMType;

				ga.util.SingletonMono<SoundManager>.instance.Stop(SoundManager.E_SOUND_CATEGORY.BGM);

				SoundOutputManager._iBgmSlot = ga.util.SingletonMono<SoundManager>.instance.Play(iSoundClipID);
				_bCurStopBattleBGM = false;

				_iCurBattleBGM = iSoundClipID;
				_curBattleBGMType = eType;
			} else {
				if(_bCurStopBattleBGM == true) {
					SoundOutputManager._iBgmSlot = ga.util.SingletonMono<SoundManager>.instance.Play(_iCurBattleBGM);
					_bCurStopBattleBGM = false;
				}
				
				_iBackupBattleBGM = iSoundClipID;
				_backupBattleBGMType = eType;
			}
		}
	}
	
	/// <summary>
	/// Returns from a skill track to the saved backup and restores its type; does nothing unless
	/// the backup id is above 0.
	/// </summary>
	public void PlayBackupBattleBGM() {
		if(_iBackupBattleBGM > 0) {
			ga.util.SingletonMono<SoundManager>.instance.Stop(SoundManager.E_SOUND_CATEGORY.BGM);
			
			SoundOutputManager._iBgmSlot = ga.util.SingletonMono<SoundManager>.instance.Play(_iBackupBattleBGM);
			
			_iCurBattleBGM = _iBackupBattleBGM;
			_curBattleBGMType = _backupBattleBGMType;
			
			_bCurStopBattleBGM = false;
		}
	}
	
	/// <summary>
	/// Restarts the current track through PlayBattleBGM using the track's own type; OnGameContinue
	/// calls this after continuing.
	/// </summary>
	public void PlayCurrnetBattleBGM() {
		if(_iCurBattleBGM > 0)
			PlayBattleBGM(_iCurBattleBGM, _curBattleBGMType);
	}
}
