/*
 * Runs the pre-battle sortie screen. It picks which of the player's parties and friend teams go
 * out, shows the mission's minimap and item bag, and sends the start requests. Awake builds the
 * containers and sprites, then PreStart runs CoStart2, which reads its parameter array, fills the
 * team wheel through the nested EfficientAdapter, sends server requests and loads the map bundles
 * before sliding the panels in. Server replies arrive in the Res methods; they fill the static
 * _stStart sortie list, the item slot list and the two friend slots. Starting goes OnClickStart,
 * then ResDropObject, then a mission-specific start reply that changes to SDrama or SBattle.
 */
using Defines;
using ga;
using ga.util;
using Patch;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Awake stores the instance in the static _this. The nested adapter's tap handlers and the server
/// reply handlers reach the scene through it, so a newer instance of the scene replaces the one
/// they talk to.
/// </summary>
public class SSortie : NUIGameScene
{
    /// <summary>
    /// Edge length in pixels of the square render texture and of the readback texture that
    /// CoLoadRTTank uses, so every saved friend tank icon is 128 by 128.
    /// </summary>
    private const int RENDERTEXTURE_SIZE = 128;

    public static bool _bRaidChat = true;

    /// <summary>
    /// 此场景单利对象
    /// </summary>
    static public SSortie _this
    {
        get;
        protected set;
    }
    #region -------------------------------成员变量-------------------------------
    /// <summary>
    /// 开始游戏界面
    /// </summary>
    public static STGameStart _stStart;

    public Image _imgObstructDrag;
    /// <summary>
    /// 右边组
    /// </summary>
    public GameObject _goRight;
    /// <summary>
    /// 左边组
    /// </summary>
    public GameObject _goLeft;

    /// <summary>
    /// Stays hidden on all but raid missions; CoStart2 turns it on only after graying both friend
    /// buttons for a raid.
    /// </summary>
    public GameObject _goRaidChat;

    /// <summary>
    /// 返回按钮
    /// </summary>
    public BackFrameEx _backFrame;
    /// <summary>
    /// 队员列表
    /// </summary>
    public NUITeamListview _teamList;
    /// <summary>
    /// 方阵名
    /// </summary>
    public Text _txtPartyName;
    /// <summary>
    /// 道具文本
    /// </summary>
    public Text _txtItem;
    /// <summary>
    /// 出击文本
    /// </summary>
    public Text _txtSortie;


    /// <summary>
    /// 此界面的索引
    /// </summary>
    [HideInInspector]
    public int _iPartyNum;
    /// <summary>
    /// 滚动的方陈号
    /// </summary>
    [HideInInspector]
    public int _iScrollPartyNum;
    /// <summary>
    /// 总方阵数
    /// </summary>
    [HideInInspector]
    public int _iEntirePartyCount;
    /// <summary>
    /// 是否滚动
    /// </summary>
    [HideInInspector]
    public bool _bScroll;
    /// <summary>
    /// 道具槽数据
    /// </summary>
    [HideInInspector]
    public ItemSlotData _itemSlotData;
    /// <summary>
    /// Holds one entry per bag slot, in slot order, refilled five at a time by ResGetItemSlot.
    /// DrawBag, SetItemSlots and ResItemSlotUnlock all index it from 0 to 4, so it must hold five
    /// entries before any of them runs.
    /// </summary>
    [HideInInspector]
    public List<int> _listItemCategory;
    /// <summary>
    /// 方阵
    /// </summary>
    private STPartyData _stParty;
    /// <summary>
    /// 剧情任务数据
    /// </summary>
    private STStoryMission _stMissionStory;
    /// <summary>
    /// 活动任务数据卡片
    /// </summary>
    private STBaseMission _stMissionEvent;
    /// <summary>
    /// 支援任务数据卡片
    /// </summary>
    private STRaidMission _stMissionRaid;

    /// <summary>
    /// Feeds the team wheel. SetData hands it the _listData reference itself, so entries appended
    /// later, as ResGetMissionTeams does, appear once notifyDataSetChanged runs again.
    /// </summary>
    private EfficientAdapter _adapter;
    /// <summary>
    /// In normal missions this holds one entry for every slot of every party, in party order. In
    /// forced missions it holds the server's fixed teams instead. Slots that cannot be chosen still
    /// get an entry, flagged IsLock.
    /// </summary>
    private List<EfficientAdapter.STData> _listData;

    public SortFrame _sortFrame;
    /// <summary>
    /// 上一个场景的任务类型
    /// </summary>
    private E_MISSION _ePrevMissionType;

    /// <summary>
    /// Slot-3 friend candidates, rebuilt on each ResGetBattleFriendList. The first one becomes the
    /// default friend, and the whole list is handed to the FriendList sub-scene.
    /// </summary>
    public List<STBattleFriendData> _listBattleFriends;
    /// <summary>
    /// The fifth-team friend built from the server's TeamFiveData, tagged slot 4 and serial 5.
    /// OnClickFriendAttend logs and returns while it is null.
    /// </summary>
    private STBattleFriendData _stRandBattleFriend;
    /// <summary>
    /// Friend chosen for slot 3, either the default from the list or the one FriendList returns.
    /// Its iFriendSerial is what later matches and removes its team from the sortie list.
    /// </summary>
    private STBattleFriendData _stSelectBattleFriend;
    private List<BattleFriendDetailData> _listBattleFriendDetailData;
    /// <summary>
    /// Server detail records keyed by lSuid, filled from the friend list reply. OnClickStart draws
    /// from it to build the detail list sent with the drop request and passed on to the next scene.
    /// </summary>
    private Dictionary<long, BattleFriendDetailData> _dicBattleFriendDetailData;
    /// <summary>
    /// Set when returning from SRandomFriendTeam. The next friend-list reply then replaces only the
    /// slot-4 team and keeps the slot-3 friend; ResGetBattleFriendList clears the flag at its end.
    /// </summary>
    private bool _IsSettingFiveTeamOnly = false;
    /// <summary>
    /// Whether friend slot 1 (team slot 3) and friend slot 2 (team slot 4) currently go out;
    /// SetFriendsAttend draws the slot from these values.
    /// </summary>
    private bool _bFriendSlot1State = false;
    private bool _bFriendSlot2State = false;
    public Image _imgFriendAttend1;
    public Image _imgFriendAttend2;
    public Button _btnFriend1;
    public Button _btnFriendSub1;
    public Button _btnFriend2;
    public Button _btnFriendSub2;
    public Text _txtFriendSortie1;
    public Text _txtFriendSortie2;
    public Image _imgFriend1Icon;
    public Image _imgFriend2Icon;

    public long _lFriendSuid;

    /// <summary>
    /// Chooses which friend icon SetFriendsAttend grays or restores. OnClickFriendAttend sets it
    /// from the last digit of the tapped control's name.
    /// </summary>
    private E_FRIEND_TYPE _eFriendType;

    /// <summary>
    /// Index 0 is the going-out sprite and index 1 the waiting sprite, picked by SetFriendsAttend
    /// and SetForcedFriend.
    /// </summary>
    private Sprite[] _asprSortie;

    /// <summary>
    /// Static counter shared by every CoLoadRTTank call. Each call takes the next value to name and
    /// offset its render rig, and no shown code resets it.
    /// </summary>
    private static int iSeq = 0;
    ///<summary>S1 단말기 램 로드 렉크 방지를 위한 캐싱</summary>
    public static GameObject _goRTTankPrefab = null;

    private GameObject _goPartyScrollPrefab;

    /// <summary>
    /// Suid of the friend whose team currently goes out. ResDropObject sends it with the start
    /// request, and it goes back to 0 whenever that team is dropped from the sortie list.
    /// </summary>
    private long _lFriendSuId = 0;
    /// <summary>
    /// SELECT and RANDOM equal 3 and 4, so OnClickFriendAttend can cast the last digit of a control
    /// name straight to this type. NONE, the default, is still in place for the first
    /// SetFriendsAttend call in CoStart2.
    /// </summary>
    public enum E_FRIEND_TYPE
    {
        NONE = 0,
        SELECT = 3,
        RANDOM
    }

    /// <summary>
    /// True when the mission fixes its teams. The adapter then attaches no tap handlers to the
    /// wheel cells, so forced teams cannot be toggled.
    /// </summary>
    [HideInInspector]
    public bool _IsForcedMission;
    /// <summary>
    /// Under a forced mission, marks that the fixed teams are built from the player's own teams.
    /// OnClickStart sends MUST_ATTEND_ALLY teams as own teams only while this is set.
    /// </summary>
    public bool _IsWhenForeced_MyTeam = false;

    public Button _btnItem;
    public Text _textBtnItem;
    public Image _imgDiffIcon;
    public Image _imgHamster;
    public BaseTopbar _baseTopbar;

    /// <summary>
    /// Set by ResGetMissionTeams when forced position 3 or 4 is missing or locked. While lock 1 is
    /// set, OnClickFriendAttend ignores every tap.
    /// </summary>
    private bool _bFriendTeamLock1;
    private bool _bFriendTeamLock2;
    /// <summary>
    /// Forced friend teams keyed by position 3 or 4, filled by ResGetMissionTeams and applied by
    /// SetForcedFriend.
    /// </summary>
    private Dictionary<int, STTeamData> _dicForcedFriendTeam;
    /// <summary>
    /// Four sprites indexed by SharedData.iDifficultyCurrentmission, so CoStart2 needs that
    /// difficulty to be 0 to 3.
    /// </summary>
    private Sprite[] _asprDifficult;

    public Image _imgMapviewLock;

    /// <summary>
    /// Common view of the mission CoStart2 received, used for the forced, raid and episode-type
    /// checks. The typed mission fields hold the same object for requests that need the specific
    /// type.
    /// </summary>
    public Defines.STBaseMission _stBaseMission;
    /// <summary>
    /// Index 0 is the normal right-panel frame and index 1 the raid-mission frame.
    /// </summary>
    private Sprite[] _asprFrame;

    /// <summary>
    /// Last result of GetCurrentMissionComposition, taken before CoStart2 maps it to a friend
    /// variant. ReturnStart sends this stored value when it refreshes the friend list after
    /// SRandomFriendTeam.
    /// </summary>
    public Defines.E_MISSION_COMPOSITION _eMissionComposition;
    #endregion -------------------------------成员变量-------------------------------
    #region -------------------------------unity base-------------------------------

    protected Vector2 _vTerrainSize;

    protected Vector2 _miniMapSize;
    protected Vector2 _commandMapFrameSize;
    protected Texture2D _maskTexture;
    /// <summary>
    /// Inspector-set size, copied into _commandMapFrameSize once the map sprite is in place.
    /// </summary>
    public Vector2 _miniMapFrameSize;
    protected RectTransform _rtTransMap;
    protected RectTransform _rtTransMaskLine;
    protected Transform _rtTransCameraRoute;
    protected Camera _cameraRoute;
    private Map _Map;
    protected cmdcoordinate _cmdCoordinateWidth;
    protected cmdcoordinate _cmdCoordinateLength;
    [HideInInspector]
    public int _iWeaponType;

    public Vector2 TerrainSize
    {
        get { return _vTerrainSize; }
    }


    public Vector2 miniMapSize
    {
        get { return _miniMapSize; }
        set { _miniMapSize = value; }
    }

    public Vector2 CommandMapFrameSize
    {
        get { return _commandMapFrameSize; }
        set { _commandMapFrameSize = value; }
    }

    public Vector2 GetTerrainSize()
    {
        return TerrainSize;
    }
    public Vector2 GetMiniMapSize()
    {
        return miniMapSize;
    }
    /// <summary>
    /// Puts back an ambient color in place of the white one Awake set and slides the panels out.
    /// OnPreDestroy_Time then holds destruction for TWEEN_TIME so the slide can finish.
    /// </summary>
    public override bool OnPreDestroy()
    {
        RenderSettings.ambientLight = new Color(51, 51, 51, 255);
        TweenOut();
        return this.OnPreDestroy_Time(TWEEN_TIME);
    }
    /// <summary>
    /// OnAwake
    /// </summary>
    protected override void Awake()
    {
        // Awake runs before PreStart, so every list and dictionary that the coroutine and the
        // server replies touch exists before the first request goes out.
        base.Awake();

        // Must be set before any cell is built, because the adapter's button handlers call back
        // through _this.
        _this = this;

        RenderSettings.fog = false;
        RenderSettings.ambientLight = UnityEngine.Color.white;

        // A fresh static STGameStart for each scene. Its listTeam is the sortie list that every
        // selection method adds to or removes from, and OnClickStart reads it.
        _stStart = new STGameStart();

        _adapter = new EfficientAdapter();
        _listData = new List<EfficientAdapter.STData>();

        _listItemCategory = new List<int>();
        _itemSlotData = new ItemSlotData();

        // The adapter is tied to the wheel before it has data; CoStart2 or ResGetMissionTeams
        // supplies the list later.
        _adapter.SetScrollView(_teamList);

        _listBattleFriends = new List<STBattleFriendData>();
        _dicForcedFriendTeam = new Dictionary<int, STTeamData>();

        _listBattleFriendDetailData = new List<BattleFriendDetailData>();
        _dicBattleFriendDetailData = new Dictionary<long, BattleFriendDetailData>();

        _iScrollPartyNum = 0;
        _bFriendSlot1State = false;
        _bFriendSlot2State = false;
        _IsSettingFiveTeamOnly = false;

        _asprSortie = new Sprite[2];
        _asprSortie[0] = AppUI.LoadSprite("img/Sortie/btn_Unit_Sortie");
        _asprSortie[1] = AppUI.LoadSprite("img/Sortie/btn_Unit_Waiting");

        _lFriendSuId = 0;

        // Hides the mission screen's left panel while this scene sits on top of it.
        if (SMission._this != null)
        {
            SMission._this._goLeft.SetActive(false);
        }
    
        // Loads difficulty0 through difficulty3 from img/mission/ into slots 0 to 3.
        if (_asprDifficult == null)
        {
            string spriteName = "img/mission/";
            _asprDifficult = new Sprite[4];
            for (int i = 0; i < 4; i++)
                _asprDifficult[i] = AppUI.LoadSprite(String.Format(spriteName + "difficulty{0}", i));
        }

        // Frame 0 serves story, event and character-story missions; frame 1 serves raid missions.
        _asprFrame = new Sprite[2];
        _asprFrame[0] = AppUI.LoadSprite("img/Sortie/blackboard_right");
        _asprFrame[1] = AppUI.LoadSprite("img/Sortie/RaidMissionChatting/blackboard_right02");

        // Cached here so OnClickPartyScroll can build the party scroll without loading the prefab
        // again.
        _goPartyScrollPrefab = (GameObject)Resources.Load("Prefab/Scene/SSortie/MaskScrollParty");
    }

    /// <summary>
    /// Entry Point 5
    /// </summary>
    public override void PreStart(object[] aoParam)
    {
        base.PreStart(aoParam);

        // Setup waits on bundle loads, so it runs as a coroutine and PreStart returns at once.
        base.StartCoroutine(CoStart2(aoParam));

        return;

    }
    /// <summary>
    /// aoParam must hold the party index at 0, the mission object at 1, and the previous mission
    /// type at 2. The object at 1 is cast to the type named by SMission._eMission, so the two must
    /// agree.
    /// </summary>
    private IEnumerator CoStart2(object[] aoParam)
    {
        // In this tutorial step a 1136 by 640 image is added as the first child, so it draws
        // behind everything, and it gets the mission background.
        if (SharedData.iTutorialSequence == (int)Defines.E_TUTORIAL_SEQ.S12_SORTIE_1_PREFAB2005)
        {
            GameObject goBG = new GameObject();
            goBG.name = "bg";
            goBG.transform.SetParent(this.transform);
            goBG.transform.SetSiblingIndex(0);
            Image img = goBG.AddComponent<Image>();
            Vector2 v2 = img.rectTransform.sizeDelta;
            v2.x = 1136;
            v2.y = 640;
            img.rectTransform.sizeDelta = v2;
            AppUI.SetBG("SMission", goBG);
        }

        // The party index must be valid in listMyParty; forced missions still read it, though
        // their teams come from the server.
        _stParty = SharedData.listMyParty[(int)aoParam[0]];

        _stBaseMission = new STBaseMission();

        int iEpisodeId = 0;

        Image imgFrame = _goRight.transform.FindChild("BG").GetComponent<Image>();

        // Each mission type keeps its object in its own typed field and points _stBaseMission at
        // it. Raid missions also take the raid frame and hide both friend buttons. Any other
        // mission type leaves the episode id at 0.
        switch (SMission._eMission)
        {
            case E_MISSION.STORY:
                _stMissionStory = (STStoryMission)aoParam[1];
                iEpisodeId = _stMissionStory.iEpisodeId;
                _stBaseMission = _stMissionStory;
                AppUI.SetImage(imgFrame, _asprFrame[0], false);
                break;
            case E_MISSION.EVENT:
            case E_MISSION.CHARACTER_STORY:
                _stMissionEvent = (STBaseMission)aoParam[1];
                iEpisodeId = _stMissionEvent.iEpisodeId;
                _stBaseMission = _stMissionEvent;
                AppUI.SetImage(imgFrame, _asprFrame[0], false);
                break;
            case E_MISSION.EMERGENCY:
                _stMissionRaid = (STRaidMission)aoParam[1];
                iEpisodeId = _stMissionRaid.iEpisodeId;
                _stBaseMission = _stMissionRaid;
                AppUI.SetImage(imgFrame, _asprFrame[1], false);
                _btnFriend1.gameObject.SetActive(false);
                _btnFriend2.gameObject.SetActive(false);
                break;
        }
        SharedData.iEpisodeId = iEpisodeId;
        // Kept so OnClickBack and the drama scene change can pass back the mission type this
        // screen was opened from.
        _ePrevMissionType = (E_MISSION)aoParam[2];

        // Any parameter past the third only adds the same background as the tutorial case; its
        // value is never read.
        if (aoParam.Length > 3)
        {

            GameObject goBG = new GameObject();
            goBG.name = "bg";
            goBG.transform.SetParent(this.transform);
            goBG.transform.SetSiblingIndex(0);
            Image img = goBG.AddComponent<Image>();
            Vector2 v2 = img.rectTransform.sizeDelta;
            v2.x = 1136;
            v2.y = 640;
            img.rectTransform.sizeDelta = v2;
            AppUI.SetBG("SMission", goBG);
        }

        // Panels start off-screen; TweenIn later snaps them and slides them to x 0.
        _goLeft.transform.localPosition = new Vector3(-650, 0, 0);
        _goRight.transform.localPosition = new Vector3(550, 0, 0);


        GameObject go = _goLeft.transform.FindChild("BlackBoard").gameObject;

        GameObject goMapView = GameObject.Find("btnMapView");
        goMapView.SetActive(false);

        Text txtStory2= go.transform.FindChild("txtStory2").GetComponent<Text>();
        AppUI.SetText(txtStory2, TextManager.Get(iEpisodeId, TextManager.E_TYPE.EPISODE));
        Debug.LogCyan("Episode Id : " + iEpisodeId);

        Text txtMap = go.transform.FindChild("txtMap").GetComponent<Text>();
        // The map label reads text id 47108 plus the difficulty, so difficulty 2 reads text 47110.
        AppUI.SetText(txtMap, TextManager.Get(47108 + SharedData.iDifficultyCurrentmission, TextManager.E_TYPE.TEXT));

        Text txtConditionDes = go.transform.FindChild("txtDescribe").GetComponent<Text>();
        string strDesCondition = TextManager.Get(iEpisodeId, TextManager.E_TYPE.MISSION_CONDITION_TEXT).strText;
        AppUI.SetText(txtConditionDes, strDesCondition);

        AppUI.SetText(_textBtnItem, TextManager.Get(6018, TextManager.E_TYPE.TEXT));
        // Indexes the four difficulty sprites by the current difficulty.
        AppUI.SetImage(_imgHamster, _asprDifficult[SharedData.iDifficultyCurrentmission]);

        string strLang = App.language.GetLowerText();
        // The difficulty mark is a per-language local image whose path carries the lowered
        // language text.
        AppUI.SetImageByLocal(_imgDiffIcon.gameObject, String.Format("img/mark_difficulty_{0}.png", strLang), true, null);

        _sortFrame = _goRight.transform.FindChild("SortFrame").GetComponent<SortFrame>();
        // OnToggleParty runs whenever a party toggle in the sort frame changes.
        _sortFrame.AddListener(OnToggleParty, false);

        _btnFriend1.onClick.AddListener(() =>
        {
            OnClickFriendSlot1();
        });
        // Labels btnFriend1 and btnFriend2 with text 6006 and 6007.
        for (int i = 0; i < 2; i++)
        {
            Text txtFriend = _goRight.transform.FindChild(String.Format("btnFriend{0}", i + 1)).transform.GetChild(0).GetComponent<Text>();
            AppUI.SetText(txtFriend, TextManager.Get(6006 + i, TextManager.E_TYPE.TEXT));
        }

        Debug.LogCyan("EpisodeId : " + _stBaseMission.iEpisodeId);
        // Forced missions take their teams from the server, and ResGetMissionTeams fills the wheel
        // and the sortie list. The local party is not read on this path.
        if (_stBaseMission.IsForcedMission)
        {
            //강제출격 팀을 가져와라!
            ProtoHandler._this.ReqGetMissionTeams(_stBaseMission.iEpisodeId);
            AppUI.SetText(_txtSortie, TextManager.Get(6000, TextManager.E_TYPE.TEXT));
            _IsForcedMission = true;
            if (_stBaseMission.IsWhenForcedMission_MyTeam)
            {
                _IsWhenForeced_MyTeam = true;
            }
        }
        else
        {
            _IsForcedMission = false;
            _IsWhenForeced_MyTeam = false;

            // Only the three slots of the chosen party seed the sortie list. A negative state
            // marks a slot that cannot go out and skips it.
            for (int iSlot = 0; iSlot < 3; iSlot++)
            {
                if (_stParty.aiTeamStats[iSlot] >= 0)
                {
                    STTeamData stTeam = SharedData.FindTeam(_stParty.alTeamSn[iSlot]);
                    _stStart.listTeam.Add(stTeam);
                }
            }
            AppUI.SetText(this._txtPartyName, "1" + TextManager.Get(6, TextManager.E_TYPE.TEXT).strText);
            AppUI.SetText(_txtSortie, TextManager.Get(6000, TextManager.E_TYPE.TEXT));
            // The wheel lists every slot of every party, not only the chosen one, so its order
            // follows party index first and slot second.
            for (int iparty = 0; iparty < SharedData.listMyParty.Count; iparty++)
            {
                for (int iTeam = 0; iTeam < SharedData.listMyParty[iparty].alTeamSn.Length; iTeam++)
                {
                    EfficientAdapter.STData stData = new EfficientAdapter.STData();
                    STTeamData stTeam = SharedData.FindTeam(SharedData.listMyParty[iparty].alTeamSn[iTeam]);

                    int iTeamState = SharedData.listMyParty[iparty].aiTeamStats[iTeam];
                    // A slot with no team or a negative state still gets a wheel entry, marked
                    // IsLock.
                    if (stTeam != null && iTeamState >= 0)
                    {
                        // Slot 0 of each party is its first team, which OnClickButton refuses to
                        // toggle off.
                        if (iTeam == 0)
                        {
                            stData.bIsFirstTeam = true;
                        }
                        // A positive state is a prepared-team id. The team's parts, textures,
                        // units and skills are overwritten from the prepared record, and the wheel
                        // shows the prepared commander at level 1 instead of the player's own
                        // unit.
                        if (iTeamState > 0)
                        {
                            PreparedData.Param prepared = Singleton<PreparedDataMgr>.instance.GetPreparedData(iTeamState);

                            // A missing prepared record shows an error popup and ends the whole
                            // setup, so the map, the friend request and TweenIn never run.
                            if (prepared == null)
                            {
                                PopupError.InstantiatePopup(GameObject.Find("overlay"), String.Format("PreparedId{0} Is NULL!", iTeamState), PopupError.E_ACTION.NONE);
                                Debug.LogError("Prepared hagane is null");
                                yield break;                            
                            }

                            //유닛코드와 해당 ID로 텍스쳐를 가져온다.
                            // team data
                            stTeam.iPartsWeaponId = prepared.iWepId;
                            stTeam.iPartsTopId = prepared.iTopId;
                            stTeam.iPartsLegId = prepared.iLegId;
                            stTeam.iWeaponTextureId = prepared.iWepTexture;
                            stTeam.iTopTextureId = prepared.iTopTexture;
                            stTeam.iLegTextureId = prepared.iLegTexture;

                            stTeam.iUnitCommanderId = prepared.iCommanderId;
                            stTeam.iUnitAttackerId = prepared.iAttackerId;
                            stTeam.iUnitDriverId = prepared.iDriverId;
                            stTeam.eUnitType1 = UnitType.COMMANDER;
                            stTeam.eUnitType2 = UnitType.ATTACKER;
                            stTeam.IsFixedOpenTeam = true;


                            stTeam.iSkillID1 = prepared.iSkill1;
                            stTeam.iSkillID2 = prepared.iSkill2;
                            stTeam.iSkillOwnerUniSn1 = prepared.iCommanderId;
                            stTeam.iSkillOwnerUniSn2 = prepared.iAttackerId;


                            stTeam.iTeamState = iTeamState;
                            //unit data 
                            UnitByteData.Param unit = TeamDatabase.GetUnit(stTeam.iUnitCommanderId);
                            //stdata == UI
                            stData.stUnit = new STUnitData(unit, 1, unit.iLevelRaise, (E_UNIT_GROWTH)unit.iRaiseType);

                        }
                        else
                        {

                            stData.stUnit = SharedData.FindUnit(stTeam.lUnitCommanderSn);
                        }
                        // Records the slot inside its party; OnToggleParty later looks for slot id
                        // 0 to allow Start.
                        stTeam.iTeamSlotId = iTeam;
                        stData.stTeam = stTeam;
                        // Numbers teams across parties: party 1, team 2, with three slots per
                        // party, gives 1 * 3 + 2 = 5.
                        stData.iTeamNum = (iparty * SharedData.listMyParty[iparty].alTeamSn.Length + iTeam);
                        stData.iPartyNum = iparty;
                    }
                    else
                    {

                        stData.IsLock = true;
                    }                                        
                    _listData.Add(stData);
                }
            }
            // Sets the full list and redraws the wheel in one pass once every party has been
            // walked.
            _adapter.SetData(_listData);
            _adapter.notifyDataSetChanged(true);

            // Party 0 starts as current; SetDefaultTeam can move it once the map has loaded.
            _iPartyNum = 0;
            _iEntirePartyCount = SharedData.listMyParty.Count;
        }

        // Both slot states are still false from Awake, and _eFriendType is NONE, so both calls
        // only draw the waiting sprite and text 6014. The type becomes RANDOM in between for the
        // second call.
        SetFriendsAttend(_imgFriendAttend1, _txtFriendSortie1, _bFriendSlot1State, null, true);
        _eFriendType = E_FRIEND_TYPE.RANDOM;
        SetFriendsAttend(_imgFriendAttend2, _txtFriendSortie2, _bFriendSlot2State, null, false);

        // Item slots are fetched for the current party; OnToggleParty fetches them again whenever
        // the party changes.
        ProtoHandler._this.ReqGetItemSlot((byte)_iPartyNum);

        if (SMission._eMission == E_MISSION.EMERGENCY)
        {
            ProtoHandler._this.ReqGetRaidChat();
        }

        // Past the first tutorial stage the friend list is requested with the mission composition
        // turned into its friend form. A daily episode maps eFor_Event to eFriend_Daily, and a
        // character-story episode maps eFor_NewStoryMission to eFriend_SubMission. The new-story,
        // already-cleared and sub-mission values then map to their eFriend forms, and all other
        // values pass unchanged.
        if (TutorialLimitFunction._eTeamOpen != E_TEAM_OPEN.T_1)
        {
            E_MISSION_COMPOSITION eMissionComposition = GetCurrentMissionComposition();
            if (_this._stBaseMission.eEpisodeType == E_EPISODE_TYPE.DAILY)
            {
                if (eMissionComposition == E_MISSION_COMPOSITION.eFor_Event)
                {
                    eMissionComposition = E_MISSION_COMPOSITION.eFriend_Daily;
                }
            }
            else if (_this._stBaseMission.eEpisodeType == E_EPISODE_TYPE.CHARACTER_STORY && eMissionComposition == E_MISSION_COMPOSITION.eFor_NewStoryMission)
            {
                eMissionComposition = E_MISSION_COMPOSITION.eFriend_SubMission;
            }

            if (eMissionComposition == E_MISSION_COMPOSITION.eFor_NewStoryMission)
            {
                eMissionComposition = E_MISSION_COMPOSITION.eFriend_NewStoryMission;
            }
            else if (eMissionComposition == E_MISSION_COMPOSITION.eFor_AlreadyClearMission)
            {
                eMissionComposition = E_MISSION_COMPOSITION.eFriend_AlreadyClearMission;
            }

            if (eMissionComposition == E_MISSION_COMPOSITION.eFor_SubMission)
            {
                eMissionComposition = E_MISSION_COMPOSITION.eFriend_SubMission;
            }

            // Start stays disabled until ResGetBattleFriendList answers and turns it back on.
            Loading.ShowSpin();
            _goLeft.transform.FindChild("btnStart").GetComponent<Button>().interactable = false;
            ProtoHandler._this.ReqGetBattleFriendList((byte)eMissionComposition);
        }

        // The episode record supplies the map id and the filter id that name both bundles.
        EpisodeData.Param episode = ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData(iEpisodeId);

        // For map id 12 the bundle is persistentDataPath/map/map12 with the OS suffix, and it
        // holds the sprite commandmap_map12.
        string mapName = String.Format("map{0:D}", episode.iMapId);
        string strRes = "file:///" + Application.persistentDataPath + "/map/" + mapName + "." + App.GetOS();
        WWW wwwMap = new WWW(strRes);

        // Polls once per frame until the WWW load finishes.
        while (wwwMap.isDone == false)
        {
            yield return null;
        }

        // A missing bundle shows its path in an error popup, still slides the panels in, then
        // stops. The minimap and SetDefaultTeam are skipped.
        if (null == wwwMap.assetBundle)
        {
            PopupError.InstantiatePopup(this.gameObject, strRes, PopupError.E_ACTION.NONE);
            TweenIn();
            yield break;
        }
        Sprite sprMiniMap = wwwMap.assetBundle.LoadAsset(String.Format("commandmap_{0}", mapName), typeof(Sprite)) as Sprite;
        // Unload(false) frees the bundle while the sprite already loaded from it stays usable.
        wwwMap.assetBundle.Unload(false);
        wwwMap.Dispose();
        wwwMap = null;

        // The mask bundle is named from the map and filter id: map12 with filter 3 gives map12_3,
        // holding mask_map12_3 and maskline_map12_3.
        string strMaskName = String.Format("{0}_{1}", mapName, episode.iFilterID);
        WWW wwwMask = new WWW("file:///" + Application.persistentDataPath + "/map/mask/" + strMaskName + "." + App.GetOS());

        while (wwwMask.isDone == false)
        {
            yield return null;
        }

        // A failed mask load shows an error and stops the setup, as the map load does.
        if (null == wwwMask.assetBundle)
        {
            PopupError.InstantiatePopup(this.gameObject, String.Format("Load failed {0} Mask", strMaskName), PopupError.E_ACTION.NONE);
            TweenIn();
            yield break;
        }

        // The mask texture is kept in _maskTexture; the mask-line sprite goes onto the mask line
        // image.
        Texture2D texMask = wwwMask.assetBundle.LoadAsset(String.Format("mask_{0}_{1}", mapName, episode.iFilterID), typeof(Texture2D)) as Texture2D;
        _maskTexture = texMask;
        Sprite sprMaskline = wwwMask.assetBundle.LoadAsset(String.Format("maskline_{0}_{1}", mapName, episode.iFilterID), typeof(Sprite)) as Sprite;

        wwwMask.assetBundle.Unload(false);
        wwwMask.Dispose();
        wwwMask = null;

        // The Map wrapper receives the minimap image component so it can address the drawn map.
        _Map = new Map();

        Transform trMask = _goLeft.transform.FindChild("BlackBoard/mask");
        _rtTransMap = trMask.FindChild("mapparents/map").GetComponent<RectTransform>();
        Image tex = _rtTransMap.GetComponent<Image>();
        tex.enabled = true;
        tex.sprite = sprMiniMap;
        _Map.image = tex;


        _rtTransMaskLine = trMask.FindChild("maskline").GetComponent<RectTransform>();
        // miniMapSize records the mask line's layout size before AdjustMiniMapSize overwrites it.
        miniMapSize = _rtTransMaskLine.sizeDelta;
        _commandMapFrameSize = _miniMapFrameSize;

        GameObject goMaskFrame = _rtTransMaskLine.gameObject;
        Image maskLine = goMaskFrame.GetComponent<Image>();
        maskLine.enabled = true;
        maskLine.sprite = sprMaskline;

        // Resizing comes after both sprites are assigned, so each image keeps the fixed frame
        // whatever size its sprite has.
        AdjustMiniMapSize(_rtTransMap, _rtTransMaskLine);

        // Four tutorial-limit entries are looked up by id, and the player's bit at each entry's
        // position sets the matching flag. A missing entry would leave Find returning null.
        bool IsOpen_4 = false;
        bool IsOpen_5 = false;
        bool IsOpen_Fixed2 = false;
        bool IsOpen_Fixed3 = false;
        List<TutorialLimitFunctionByteData.Param> Limitlist = TutorialLimitFunctionManager.byteData.param2;
        TutorialLimitFunctionByteData.Param stLimit_4 = Limitlist.Find(limit => limit.iId == 200);
        TutorialLimitFunctionByteData.Param stLimit_5 = Limitlist.Find(limit => limit.iId == 201);
        TutorialLimitFunctionByteData.Param stLimit_Fixed2 = Limitlist.Find(limit => limit.iId == 205);
        TutorialLimitFunctionByteData.Param stLimit_Fixed3 = Limitlist.Find(limit => limit.iId == 206);

        if (SharedData.stPlayer.abitTutorialLimitFunction.Get(stLimit_4.iBitPos))
            IsOpen_4 = true;
        if (SharedData.stPlayer.abitTutorialLimitFunction.Get(stLimit_5.iBitPos))
            IsOpen_5 = true;
        if (SharedData.stPlayer.abitTutorialLimitFunction.Get(stLimit_Fixed2.iBitPos))
            IsOpen_Fixed2 = true;
        if (SharedData.stPlayer.abitTutorialLimitFunction.Get(stLimit_Fixed3.iBitPos))
            IsOpen_Fixed2 = true;


        // On non-forced missions the friend buttons are grayed by team-open stage. T_1 grays both,
        // T_1_4 grays the second, and the two later stages gray a button only while its unlock bit
        // is off.
        if (_stBaseMission.IsForcedMission == false)
        {
            switch (TutorialLimitFunction._eTeamOpen)
            {
                case E_TEAM_OPEN.T_1:
                    AppUI.SetGrayWithChild(_btnFriend1.gameObject);
                    AppUI.SetGrayWithChild(_btnFriend2.gameObject);
                    break;
                case E_TEAM_OPEN.T_1_4:
                    AppUI.SetGrayWithChild(_btnFriend2.gameObject);
                    break;
                case E_TEAM_OPEN.T_1_4_5_2:
                    if( IsOpen_4 == false) 
                        AppUI.SetGrayWithChild(_btnFriend1.gameObject);
                    break;
                case E_TEAM_OPEN.T_1_4_5_2_3:
                    if (IsOpen_4 == false)
                        AppUI.SetGrayWithChild(_btnFriend1.gameObject);
                    if(IsOpen_5 == false)
                        AppUI.SetGrayWithChild(_btnFriend2.gameObject);
                    break;

            }
            
        }
        // Raid missions gray both friend buttons and reset both slots to waiting regardless of
        // stage, then show the raid chat panel.
        if (_stBaseMission.IsRaidMission)
        {
            AppUI.SetGrayWithChild(_btnFriend1.gameObject);
            AppUI.SetGrayWithChild(_btnFriend2.gameObject);

            SetFriendsAttend(_imgFriendAttend1, _txtFriendSortie1, false, null, true);
            SetFriendsAttend(_imgFriendAttend2, _txtFriendSortie2, false, null, true);

            _goRaidChat.SetActive(true);
        }

        // SetDefaultTeam runs last because it triggers OnToggleParty, which needs the wheel filled
        // and sends its own item slot request.
        if (_stBaseMission.IsForcedMission == false)
        {
            SetDefaultTeam();
        }

        TweenIn();
        yield return null;
    }

    /// <summary>
    /// Forces both rects to 440 by 360 whatever their sprite sizes, with the map at (-216, -38) and
    /// the mask line at (-2, 0). The mask therefore matches the map's frame exactly.
    /// </summary>
    private void AdjustMiniMapSize(RectTransform rtMiniMap, RectTransform rtMaskLine)
    {
        Vector2 sizeDelta = rtMiniMap.sizeDelta;
        sizeDelta.x = 440.0f;
        sizeDelta.y = 360.0f;
        rtMiniMap.sizeDelta = sizeDelta;
        AppUI.SetLocalPosition(rtMiniMap, -216.0f, -38.0f);

        //마스크는 무조건 wide가 아닌 mask가 나올수 있도록 수동조정
        Vector2 sizeDeltaMask = rtMaskLine.sizeDelta;
        sizeDeltaMask.x = sizeDelta.x;
        sizeDeltaMask.y = sizeDelta.y;

        rtMaskLine.sizeDelta = sizeDeltaMask;

        AppUI.SetLocalPosition(rtMaskLine, -2.0f, 0.0f);

    }
    private void __AdjustMiniMapSize(RectTransform rtMiniMap, RectTransform rtMaskLine)
    {
        Vector2 sizeDelta = rtMiniMap.sizeDelta;

        rtMiniMap.sizeDelta = sizeDelta;

        sizeDelta = rtMaskLine.sizeDelta;

        rtMaskLine.sizeDelta = sizeDelta;
    }

    /// <summary>
    /// ReturnStart
    /// </summary>
    /// <param name="strLastScene"></param>
    /// <param name="aParam"></param>
    public override void ReturnStart(string strLastScene, params object[] aParam)
    {
        bool var_true = true;

        bool bHardwareBackButton = false;
        object[] aoParam = aParam;
        
        _backFrame.TweenIn();
        
        // Each sub-scene that closes back here is recognised by its name. Every case reaches the
        // HideSpin after the switch.
        switch (strLastScene)
        {
            // Asks again for the friend list using the stored composition. Because
            // _IsSettingFiveTeamOnly is set, the reply replaces only the fifth team.
            case "SRandomFriendTeam":
                _IsSettingFiveTeamOnly = true;
                ProtoHandler._this.ReqGetBattleFriendList((byte)_eMissionComposition);
                Loading.HideSpin();
                break;
            case "SRaidMissionChatting":
                Loading.HideSpin();
                break;
            // With no parameters the first slot is only redrawn from its current state. Otherwise
            // aoParam[0] says whether a friend was chosen.
            case "FriendList":
                if (aoParam.Length > 0)
                {
                    bool bState = (bool)aoParam[0];

                    // A false result only clears the slot state; the slot drawing is left as it
                    // was.
                    if (bState == false)
                    {
                        _bFriendSlot1State = false;
                    }
                    else
                    {
                        // The earlier friend's team is removed by matching its serial before the
                        // new friend is installed.
                        if (_stSelectBattleFriend != null)
                        {
                            for (int i = 0; i < _stStart.listTeam.Count; i++)
                            {
                                if (_stStart.listTeam[i].iTeamSerialIdx == _stSelectBattleFriend.iFriendSerial)
                                {
                                    _stStart.listTeam.Remove(_stStart.listTeam[i]);
                                }
                            }

                            _stSelectBattleFriend = null;
                        }
                        // The new friend's team is built, its suid is recorded for the start
                        // request, its tank icon is rendered, and the slot is marked as going out.
                        if (aoParam[1] != null)
                        {
                            _stSelectBattleFriend = (STBattleFriendData)aoParam[1];
                            _bFriendSlot1State = true;

                            STTeamData stTeam = new STTeamData();
                            stTeam.ForBattleFriend(_stSelectBattleFriend);
                            _lFriendSuId = _stSelectBattleFriend.lSuid;
                            StartCoroutine(CoLoadRTTank(stTeam, _imgFriend1Icon));


                            SetFriendsAttend(_imgFriendAttend1, _txtFriendSortie1, _bFriendSlot1State, _stSelectBattleFriend, true);
                        }
                        else
                        {
                            Debug.LogError("Selected BattleFriend was null");
                        }
                    }
                }
                else
                {
                    SetFriendsAttend(_imgFriendAttend1, _txtFriendSortie1, _bFriendSlot1State, null, true);
                }
                Loading.HideSpin();
                break;
            // Coming back from the friend detail brings FriendList and its gray overlay back,
            // along with this scene's panels.
            case "SFriendDetail":
                FriendList._this.TweenIn();
                GameObject gray = FriendList._this.transform.FindChild("gray").gameObject;
                gray.SetActive(true);
                TweenIn();
                break;
            // A confirmed unlock arrives as aoParam[0] true plus an inner object array whose first
            // item is the bag slot chosen in OnClickSale. Only then is the unlock requested.
            case "PopupTraining":
                {
                    Debug.LogYellow("PopupTraining");
                    object[] _aoParam = null;

                    if (aoParam.Length > 0)
                    {
                        bool _bPopupTrainingState = (bool)aoParam[0];
                        if (_bPopupTrainingState == true)
                        {
                            if (aoParam.Length > 1)
                            {
                                _aoParam = (object[])aParam[1];
                                if (_aoParam.Length > 0)
                                {
                                    int _iBagSlot = (int)_aoParam[0];

                                    ProtoHandler._this.ReqItemSlotUnlock((byte)_iBagSlot);
                                }
                            }
                        }

                    }
                }
                break;
            case "PopupError":
                break;
            default:
                // aParam[1] is read as the hardware-back flag. Either value slides the right panel
                // back to x 0, which OnClickItem had moved; true also pushes the current item
                // slots to the server.
                if (aoParam != null)
                {
                    if (aoParam.Length > 1)
                    {
                        bHardwareBackButton = (bool)aParam[1];

                        bool _bBack = bHardwareBackButton;
                        if (_bBack == false)
                        {
                            iTween.MoveTo(_goRight, iTween.Hash("x", 0, "time", TWEEN_TIME));
                        }
                        else if (_bBack == var_true)
                        {
                            iTween.MoveTo(_goRight, iTween.Hash("x", 0, "time", TWEEN_TIME));
                            SetItemSlots();
                        }
                    }
                }

                // The back button is wired to OnClickBack again in the default case.
                _backFrame.SetBackAddListener(() => { OnClickBack(); });
                break;
        }
        Loading.HideSpin();
    }

    /// <summary>
    /// 친구이니 다른사람이니 CoLoadRTTank
    /// </summary>
    /// <param name="stTeam"></param>
    /// <param name="imgIcon"></param>
    /// <returns></returns>
    public IEnumerator CoLoadRTTank(STTeamData stTeam, Image imgIcon)
    {
        // The RTTank object in the scene is the template, cached in a static field so later scenes
        // skip the search. It is found by name only on first use.
        if (null == _goRTTankPrefab)
        {
            _goRTTankPrefab = GameObject.Find("RTTank");
        }

        iSeq++;

        // Each call works on its own copy, so several icons can render at once.
        GameObject goRTTank = (GameObject)Instantiate(_goRTTankPrefab);
        goRTTank.name = "rt" + iSeq;

        // The camera stays off while the preview tank is built; it is turned on, rendered once and
        // then destroyed with the rig.
        Camera cameraRT = goRTTank.transform.FindChild("RTCamera").GetComponent<Camera>();
        cameraRT.enabled = false;

        // Each rig sits 1000 units higher than the last one by sequence number: the third call
        // places it at y 3000.
        float fOffsetY = (float)iSeq * 1000.0f;
        AppUI.SetLocalPosition(goRTTank.transform, float.NaN, fOffsetY);


        GameObject goRTTankImg = new GameObject();
        goRTTankImg.name = "RTImg" + iSeq;
        goRTTankImg.transform.rotation = Quaternion.identity;
        goRTTankImg.transform.position = goRTTank.transform.position;

        // The preview tank lives on a separate object placed at the rig's position and is set up
        // with all three part types.
        Tank previewTank = goRTTankImg.AddComponent<Tank>();
        previewTank.OnChangePartsFlag(E_PARTS_TYPE.ALL_3PARTS);
        Debug.LogGreen("PartyIdSortie : " + SharedData.iPartyIdSortie);
        previewTank.NewTeamSetParam(E_TANK_SIDE.PREVIEW, cameraRT.gameObject, stTeam);
        //차량과 프리뷰 Node붙는것이 필요하므로 한프레임을 기다리도록 합니다.
        while (previewTank.IsChangingParts() || null == previewTank._goNodeCameraTarget)
        {
            yield return new WaitForEndOfFrame();
        }
        cameraRT.enabled = true;

        // Renders once into a 128-pixel texture with a 24-bit depth buffer, copies it into a
        // readable Texture2D through RenderTexture.active, then clears both settings so later
        // cameras draw to the screen again.
        RenderTexture rt = new RenderTexture(RENDERTEXTURE_SIZE, RENDERTEXTURE_SIZE, 24);
        Texture2D texSS = new Texture2D(RENDERTEXTURE_SIZE, RENDERTEXTURE_SIZE, TextureFormat.ARGB32, false);
        cameraRT.targetTexture = rt;
        cameraRT.Render();
        RenderTexture.active = rt;
        texSS.ReadPixels(new Rect(0, 0, RENDERTEXTURE_SIZE, RENDERTEXTURE_SIZE), 0, 0);
        cameraRT.targetTexture = null;
        RenderTexture.active = null;

        // The icon path comes from the team. An empty path skips both saving and the image update.
        string strWTLIcon = SharedData.GetWTFriendTankIcon(stTeam);

        if (string.IsNullOrEmpty(strWTLIcon) == false)
        {
            byte[] bytes = texSS.EncodeToPNG();
            Destroy(texSS);

            // The PNG is written under persistentDataPath and then loaded onto the image from the
            // same relative path. A failed save only logs, and the load is still tried.
            bool bSave = PatchManager.SaveFile(Application.persistentDataPath + strWTLIcon, bytes, true);
            if (bSave == false)
            {
                Debug.LogError("Tank Team Preview Images Are Not Created!!!");
            }

            AppUI.SetImageByLocal(imgIcon.gameObject, strWTLIcon, false);
        }
        else
        {
            Debug.LogError("strWTLIcon is null");
        }
        // Both the preview tank object and the rig copy are destroyed at once, whether or not an
        // icon was saved.
        DestroyImmediate(goRTTankImg);
        DestroyImmediate(goRTTank);
        yield return null;
    }
    /// <summary>
    /// OnClickPullDown
    /// </summary>
    public void OnClickPullDown()
    {
        Transform trMask = _goRight.transform.FindChild("Mask");

        Mask mask = trMask.GetComponent<Mask>();
        mask.enabled = true;

        // Labels toggles 0 to 4 by formatting text 2019 with the 0-based index.
        string strPartyName = "Mask/MaskName/ToggleGroup/Toggle{0}/Background/partyname";
        for (int i = 0; i < 5; i++)
        {
            Text partyName = _goRight.transform.FindChild(String.Format(strPartyName, i)).GetComponent<Text>();
            AppUI.SetText(partyName, String.Format(TextManager.Get(2019, TextManager.E_TYPE.TEXT).strText, i));
        }

        Image imgSlide = trMask.FindChild("partySlide").GetComponent<Image>();
        ToggleGroup toggleGroup = trMask.FindChild("MaskName/ToggleGroup").GetComponent<ToggleGroup>();

        Vector3 vec = imgSlide.transform.localPosition;
        CanvasGroup canvas = trMask.GetComponent<CanvasGroup>();
        // The slide's y sets the direction. Exactly 571 counts as closed and opens to 271, with
        // the toggles at 181 and input enabled. Any other value, including a point mid-tween,
        // closes back to 571 and 484 and blocks input.
        if (vec.y == (571f))
        {
            iTween.MoveTo(imgSlide.gameObject, iTween.Hash("y", 271,
                                                            "easetype", iTween.EaseType.easeInQuart,
                                                            "time", TWEEN_TIME));

            iTween.MoveTo(toggleGroup.gameObject, iTween.Hash("y", 181,
                                                            "easetype", iTween.EaseType.easeInQuart,
                                                            "time", TWEEN_TIME));
            canvas.interactable = true;
            canvas.blocksRaycasts = true;
            canvas.ignoreParentGroups = true;
        }
        else
        {
            iTween.MoveTo(imgSlide.gameObject, iTween.Hash("y", 571,
                                                            "easetype", iTween.EaseType.easeInQuart,
                                                            "time", TWEEN_TIME));
            iTween.MoveTo(toggleGroup.gameObject, iTween.Hash("y", 484,
                                                            "easetype", iTween.EaseType.easeInQuart,
                                                            "time", TWEEN_TIME));
            canvas.interactable = false;
            canvas.blocksRaycasts = false;
            canvas.ignoreParentGroups = false;
        }
    }

    public bool OnToggleParty(Toggle toggle)
    {
        // Only a toggle turning on rebuilds the sortie list. A toggle turning off still shows the
        // spinner and refreshes the item slots below.
        if (toggle.isOn == true)
        {
            // Teams of type 1 or 2 are set aside so the party change keeps them, and they are
            // added back after the party's own teams.
            List<STTeamData> listTempTeam = new List<STTeamData>();
            for (int i = 0, iLoopMax = _stStart.listTeam.Count; i < iLoopMax; ++i)
            {
                if (_stStart.listTeam[i].iTeamType == 1 || _stStart.listTeam[i].iTeamType == 2)
                {
                    listTempTeam.Add(_stStart.listTeam[i]);
                }
            }

            _stStart.listTeam.Clear();

            // The party index is the digits left in the toggle name: toggle3 gives 3. It must be a
            // valid index in listMyParty.
            int iNum = int.Parse(Regex.Replace(toggle.name, "[^0-9.]", String.Empty));

            _stParty = SharedData.listMyParty[iNum];

            // While _bScroll is set the wheel is not rotated here; the flag is cleared again
            // further down.
            if (_bScroll == false)
            {
                StartCoroutine(coChange(iNum));
            }
            _iPartyNum = iNum;

            // Only the first three slots are read, and a slot with serial 0 or a negative state is
            // left out.
            for (int k = 0; k < 3; k++)
            {
                if (_stParty.alTeamSn[k] != 0 && _stParty.aiTeamStats[k] >= 0)
                {
                    STTeamData stTeam = SharedData.FindTeam(_stParty.alTeamSn[k]);
                    _stStart.listTeam.Add(stTeam);
                }
            }

            for (int i = 0, iLoopMax = listTempTeam.Count; i < iLoopMax; ++i)
            {
                if (listTempTeam[i].iTeamType == 1 || listTempTeam[i].iTeamType == 2)
                {
                    _stStart.listTeam.Add(listTempTeam[i]);
                }
            }

            // Every built wheel cell is redrawn as going out, to match the rebuilt sortie list.
            for (int i = 0; i < _teamList._rtWheel.childCount; i++)
            {
                Transform rt = _teamList._rtWheel.GetChild(i);
                CellTeam cell = rt.GetComponent<CellTeam>();
                cell._stData.bSortie = true;
                cell.SetSortie(cell._stData.bSortie);
            }

            //아군팀 체크
            bool bIsFirstTeamSortie = false;
            // Start is allowed only when a team with slot id 0 is in the list; otherwise text 6022
            // is toasted and Start is disabled.
            for (int i = 0, iLoopMax = _stStart.listTeam.Count; i < iLoopMax; ++i)
            {
                if (_stStart.listTeam[i].iTeamSlotId == 0)
                {
                    bIsFirstTeamSortie = true;
                }
            }
            _this._bScroll = false;
            Debug.LogCyan("IsFirstTeamSortie ? " + bIsFirstTeamSortie);
            if (bIsFirstTeamSortie == false)
            {
                AppUI.Toast(TextManager.Get(6022, TextManager.E_TYPE.TEXT).strText, 3f, E_TOAST_TYPE.DEFAULT, true);
                _goLeft.transform.FindChild("btnStart").GetComponent<Button>().interactable = false;
            }
            else
            {
                _goLeft.transform.FindChild("btnStart").GetComponent<Button>().interactable = true;
            }

        }
        // The item slot fetch uses _iPartyNum, which already holds the new party when the toggle
        // turned on.
        Loading.ShowSpin();

        ProtoHandler._this.ReqGetItemSlot((byte)_this._iPartyNum);
        
        return true;
    }
    /// <summary>
    /// OnClickRec
    /// </summary>
    public void OnClickRec()
    {
    }
    public void ChangeIcon()
    {
    }
    /// <summary>
    /// coChange
    /// </summary>
    /// <param name="iPartyNum"></param>
    /// <returns></returns>
    private IEnumerator coChange(int iPartyNum)
    {
        // Rotates the wheel one step per party of difference: party 1 to party 3 gives two
        // OnMoveRight calls. Before each step it polls every TWEEN_DELAY while the wheel is still
        // moving.
        int iInverval = iPartyNum - _iPartyNum;

        int absInterval = Mathf.Abs(iInverval);
        for (int i = 0; i < absInterval; ++i)
        {
            while (_teamList._eRotateState == NUITeamListview.E_ROTATE_STATE.MOVING)
            {
                yield return new WaitForSeconds(TWEEN_DELAY);
            }
            if (iInverval < 0)
            {
                _teamList.OnMoveLeft();
            }
            else if (iInverval > 0)
            {
                _teamList.OnMoveRight();
            }
        }

        // _iPartyNum is also set by OnToggleParty right after this coroutine starts, once the
        // interval has been computed.
        _iPartyNum = iPartyNum;
        yield return null;
    }

    /// <summary>
    /// Needs five entries in _listItemCategory from ResGetItemSlot. The update reply reaches
    /// ResItemSlotUpdate, which fetches the slots again and redraws the bag.
    /// </summary>
    public void SetItemSlots()
    {
        ItemSlotData itemSlotData = new ItemSlotData();

        itemSlotData.ItemSlot1 = _listItemCategory[0];
        itemSlotData.ItemSlot2 = _listItemCategory[1];
        itemSlotData.ItemSlot3 = _listItemCategory[2];
        itemSlotData.ItemSlot4 = _listItemCategory[3];
        itemSlotData.ItemSlot5 = _listItemCategory[4];

        ProtoHandler._this.ReqItemSlotUpdate(itemSlotData, (byte)_iPartyNum);
    }

    /// <summary>
    /// Story missions depend on the clear flag at the current difficulty, which must index
    /// listClearState. The other listed mission types map one to one, and any type not listed stays
    /// eNone. The result is also stored for ReturnStart.
    /// </summary>
    public E_MISSION_COMPOSITION GetCurrentMissionComposition()
    {
        E_MISSION_COMPOSITION emNecessaryFlag = E_MISSION_COMPOSITION.eNone;

        switch (SMission._eMission)
        {
            #region Mission base
            case E_MISSION.STORY:
                {
                    bool bHasCleared = _stMissionStory.listClearState[SharedData.iDifficultyCurrentmission];
                    emNecessaryFlag = (bHasCleared)
                                      ? E_MISSION_COMPOSITION.eFor_AlreadyClearMission
                                      : E_MISSION_COMPOSITION.eFor_NewStoryMission;
                }
                break;
            case E_MISSION.CHARACTER_STORY:
                emNecessaryFlag = E_MISSION_COMPOSITION.eFor_SubMission;
                break;

            case E_MISSION.EVENT:
                emNecessaryFlag = E_MISSION_COMPOSITION.eFor_Event;
                break;
            case E_MISSION.EMERGENCY:
                emNecessaryFlag = E_MISSION_COMPOSITION.eFor_RaidMission;
                break;
            #endregion // Mission base
        }
        this._eMissionComposition = emNecessaryFlag;
        return emNecessaryFlag;
    }

    public void SetDefaultTeam()
    {

        E_MISSION_COMPOSITION eMissionComposition = GetCurrentMissionComposition();
        // The first party whose composition type matches the mission becomes current. The wheel
        // snaps to it, its pattern toggle is run through OnToggleParty, and the method returns.
        for (int i = 0, iMax = SharedData.listMyParty.Count; i < iMax; ++i)
        {
            STPartyData stParty = SharedData.listMyParty[i];
            if (eMissionComposition == stParty.eMissionCompositionType)
            {
                _iPartyNum = i;
                int iForParty = i;
                _iScrollPartyNum = i;
                _teamList.OnMoveRight_ForDefaultParty(iForParty, 1000.0f);
                Toggle toggle = _sortFrame._rtPattern.transform.FindChild(string.Format("PatternToggles/toggle{0}", i)).GetComponent<Toggle>();
                OnToggleParty(toggle);
                return;
            }
        }

        // With no match, the sort label shows the 1-based party number, plus the composition name
        // when the party has one.
        Text _txtPartyName = _goRight.transform.FindChild("SortFrame/frame/TextSort").GetComponent<Text>();
        STPartyData stTargetParty = SharedData.listMyParty[_iScrollPartyNum];
        int nMissionType = (int)stTargetParty.eMissionCompositionType;

        // Types above 100 are shifted down by 95 before the text lookup: type 103 becomes 8 and
        // reads text 2708.
        if (nMissionType > 100)
            nMissionType = nMissionType - 95;

        if (stTargetParty.eMissionCompositionType != E_MISSION_COMPOSITION.eNone)
        {
            AppUI.SetText(_txtPartyName, String.Format(TextManager.Get(2019, TextManager.E_TYPE.TEXT).strText, _iScrollPartyNum + 1) + "[" + TextManager.Get(2700+ nMissionType, TextManager.E_TYPE.TEXT).strText + "]");
        }
        else
        {
            AppUI.SetText(_txtPartyName, String.Format(TextManager.Get(2019, TextManager.E_TYPE.TEXT).strText, _iScrollPartyNum + 1));  
        }
    }


    /// <summary>
    /// Snaps both panels off-screen, then slides them to x 0 after half a second. coTweenIn then
    /// decides who owns the spinner.
    /// </summary>
    private void TweenIn()
    {
        SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_move);
        _goLeft.transform.SetLocalPosition(-600, float.NaN);
        _goRight.transform.SetLocalPosition(550, float.NaN);

        iTween.MoveTo(_goLeft, iTween.Hash("x", 0, "time", TWEEN_TIME,"Delay",0.5f));
        iTween.MoveTo(_goRight, iTween.Hash("x", 0, "time", TWEEN_TIME, "Delay", 0.5f));

        _baseTopbar.TweenIn();
        StartCoroutine(coTweenIn());
    }

    private IEnumerator coTweenIn()
    {
        yield return new WaitForSeconds(0.4f);
        // After 0.4 seconds, S12 always starts its tutorial step, and S16 starts only on episode
        // 108. Every other case hides the spinner.
        switch (SharedData.iTutorialSequence)
        {
            case (int)Defines.E_TUTORIAL_SEQ.S12_SORTIE_1_PREFAB2005:
                Loading.ShowSpin();
                TutorialManager.ReqTutorialSeqPlay(Defines.E_TUTORIAL_SEQ.S12_SORTIE_1_PREFAB2005);
                break;
            case (int)Defines.E_TUTORIAL_SEQ.S16_SORTIE_EP108_PREFAB2009:
                if (SharedData.iEpisodeId == 108)
                {
                    Loading.ShowSpin();
                    TutorialManager.ReqTutorialSeqPlay(Defines.E_TUTORIAL_SEQ.S16_SORTIE_EP108_PREFAB2009);
                }
                else
                {
                    Loading.HideSpin();
                }
                break;
            default:
                Loading.HideSpin();
                break;
        }
        yield return null;


    }

    /// <summary>
    /// Slides the panels back to their off-screen x values; OnPreDestroy waits TWEEN_TIME for this.
    /// </summary>
    private void TweenOut()
    {
        _backFrame.TweenOut();

        iTween.MoveTo(_goLeft, iTween.Hash("x", -650, "time", TWEEN_TIME));
        iTween.MoveTo(_goRight, iTween.Hash("x", 550, "time", TWEEN_TIME));

    }
    /// <summary>
    /// Forced missions forbid changing the party and toast text 6023 instead of opening the scroll.
    /// </summary>
    public void OnClickPartyScroll()
    {
        if (_stBaseMission.IsForcedMission == true)
        {
            AppUI.Toast(TextManager.Get(6023, TextManager.E_TYPE.TEXT).strText, 3f, E_TOAST_TYPE.DEFAULT, true);
            return;
        }

        MaskScrollParty.InstantiatePrefab(_goPartyScrollPrefab, this.gameObject);
    }

    /// <summary>
    /// OnClickBack
    /// </summary>
    /// <param name="bHardwareBackButton"></param>
    public override void OnClickBack(bool bHardwareBackButton = false)
    {
        // Returns to the previous scene, passing back the mission type this screen was opened
        // from.
        Loading.ShowSpin();
        _baseTopbar.TweenOut();

        App.sceneManager.BackScene2(true, new object[] { _ePrevMissionType });
    }

    /// <summary>
    /// A party's first team cannot be toggled and shows text 6015. Any other team flips its flag
    /// and is added to or removed from the sortie list to match.
    /// </summary>
    public void OnClickButton(RectTransform rt)
    {
        CellTeam cell = rt.GetComponent<CellTeam>();

        if (cell._stData.bIsFirstTeam == true)
        {
            AppUI.Toast(TextManager.Get(6015, TextManager.E_TYPE.TEXT).strText, 3f, E_TOAST_TYPE.DEFAULT, true);
        }
        else
        {
            cell._stData.bSortie = !(cell._stData.bSortie);
            cell.SetSortie(cell._stData.bSortie);
            if (cell._stData.bSortie == true)
            {
                _stStart.listTeam.Add(cell._stData.stTeam);
            }
            else
            {
                _stStart.listTeam.Remove(cell._stData.stTeam);
            }
        }
    }

    /// <summary>
    /// Opens the raid chat editor with the raid mission object, whose announcements ResGetRaidChat
    /// filled.
    /// </summary>
    public void OnClickRaidChatSetting()
    {        
        App.sceneManager.AddSubScene(this.gameObject, "SSortie/SRaidMissionChatting", true, false, new object[] { _stMissionRaid });
    }

    /// <summary>
    /// true restores full opacity and the default material; false halves the alpha and applies the
    /// grayscale shader.
    /// </summary>
    public void SetIconState(Image img, bool bState)
    {
        if (bState == true)
        {
            img.material = null;
            AppUI.SetColorA(img, 1.0f);
        }
        else
        {
            AppUI.SetColorA(img, 0.5f);
            AppUI.SetMaterial(img, "Shader/UI/GrayScale");
        }
    }

    /// <summary>
    /// Applies forced friend teams after ResGetMissionTeams. Position 3 renders into the first
    /// friend icon, joins the sortie list and loses its button handlers; position 4 does the same
    /// for the second icon but keeps its handlers. With no forced friend teams both friend panels
    /// are grayed. Returns false on every path.
    /// </summary>
    bool SetForcedFriend()
    {
        if (_dicForcedFriendTeam.Count > 0)
        {
            if (_dicForcedFriendTeam.ContainsKey(3) == true)
            {
                StartCoroutine(CoLoadRTTank(_dicForcedFriendTeam[3], _imgFriend1Icon));
                STTeamData stTeam = _dicForcedFriendTeam[3];
                stTeam.iTeamSlotId = 3;
                _stStart.listTeam.Add(stTeam);
                AppUI.SetImage(_imgFriendAttend1, _asprSortie[0]);
                AppUI.SetText(_txtFriendSortie1, TextManager.Get(6013, TextManager.E_TYPE.TEXT));
                _btnFriend1.onClick.RemoveAllListeners();
                _btnFriendSub1.interactable = false;
            }
            if (_dicForcedFriendTeam.ContainsKey(4) == true)
            {
                StartCoroutine(CoLoadRTTank(_dicForcedFriendTeam[4], _imgFriend2Icon));
                STTeamData stTeam = _dicForcedFriendTeam[4];
                stTeam.iTeamSlotId = 4;
                _stStart.listTeam.Add(stTeam);
                AppUI.SetImage(_imgFriendAttend2, _asprSortie[0]);
                AppUI.SetText(_txtFriendSortie2, TextManager.Get(6013, TextManager.E_TYPE.TEXT));
                _btnFriendSub2.interactable = false;
            }
        }
        else
        {
            AppUI.SetGrayWithChild(_btnFriendSub1.transform.parent.gameObject);
            AppUI.SetGrayWithChild(_btnFriendSub2.transform.parent.gameObject);
        }

        

        return false;
    }

    /// <summary>
    /// Draws one friend slot as going out (sprite 0, text 6013) or waiting (sprite 1, text 6014).
    /// Going out with a friend adds a team built from that friend at its slot. Waiting with a
    /// friend and bChangedGray removes the teams whose serial matches and clears _lFriendSuId.
    /// </summary>
    private void SetFriendsAttend(Image imgAttend, Text txtSortie, bool bState, STBattleFriendData stBattleFriend = null,bool bChangedGray = false)
    {
        if (bState == true)
        {
            AppUI.SetImage(imgAttend, _asprSortie[0]);
            AppUI.SetText(txtSortie, TextManager.Get(6013, TextManager.E_TYPE.TEXT));

            // The selected-friend icon changes only when a friend is chosen and bChangedGray is
            // set; that path also records the friend's suid. The random icon changes whenever the
            // type is RANDOM.
            if (_eFriendType == E_FRIEND_TYPE.SELECT)
            {
                if (_stSelectBattleFriend != null)
                {
                    if (bChangedGray)
                    {
                        _lFriendSuId = _stSelectBattleFriend.lSuid;
                        SetIconState(_imgFriend1Icon, bState);
                    }
                }
            }
            else if (_eFriendType == E_FRIEND_TYPE.RANDOM)
            {
                SetIconState(_imgFriend2Icon, bState);
            }

            if (stBattleFriend != null)
            {
                STTeamData stTeam = new STTeamData();
                
                stTeam.ForBattleFriend(stBattleFriend);
                stTeam.iTeamSlotId = stBattleFriend.iSlotId;
                _stStart.listTeam.Add(stTeam);
            }
        }
        else
        {
            AppUI.SetImage(imgAttend, _asprSortie[1]);
            AppUI.SetText(txtSortie, TextManager.Get(6014, TextManager.E_TYPE.TEXT));

            // Without a friend or without bChangedGray, waiting only redraws the sprite and text
            // and leaves the sortie list alone.
            if (stBattleFriend != null)
            {
                if (bChangedGray)
                {
                    switch (_eFriendType)
                    {
                        case E_FRIEND_TYPE.SELECT:
                            SetIconState(_imgFriend1Icon, bState);
                            break;
                        case E_FRIEND_TYPE.RANDOM:
                            SetIconState(_imgFriend2Icon, bState);
                            break;
                    }

                    for (int i = 0; i < _stStart.listTeam.Count; i++)
                    {
                        if (_stStart.listTeam[i].iTeamSerialIdx == stBattleFriend.iFriendSerial)
                        {
                            _lFriendSuId = 0;
                            _stStart.listTeam.Remove(_stStart.listTeam[i]);
                        }
                    }
                }
            }
        }


    }
    public void OnClickRandomTeam()
    {
        App.sceneManager.AddSubScene(this.gameObject, "SSortie/SRandomFriendTeam", true, false, new object[] { });
    }

    /// <summary>
    /// Opens FriendList with the current candidates and mission; ReturnStart's FriendList case
    /// handles the result.
    /// </summary>
    public bool OnClickFriendSlot1()
    {
        Loading.ShowSpin();
        App.sceneManager.AddSubScene(this.gameObject, "SSortie/FriendList", true, false, new object[] { _listBattleFriends, _stBaseMission });
        return true;
    }

    public void OnClickFriendAttend(RectTransform rt)
    {
        if (_bFriendTeamLock1 == false)
        {
            // The last character of the tapped name is cast to E_FRIEND_TYPE, so a name ending in
            // 3 means SELECT and one ending in 4 means RANDOM.
            int state = int.Parse(rt.name.Substring(rt.name.Length - 1));

            _eFriendType = (E_FRIEND_TYPE)state;

            switch (_eFriendType)
            {
                case E_FRIEND_TYPE.SELECT:
                    // Slot 1 with no chosen friend opens FriendList. Once a friend is chosen, each
                    // tap flips the slot between going out and waiting.
                    if (_bFriendSlot1State == false && _stSelectBattleFriend == null)
                    {
                        Loading.ShowSpin();
                        App.sceneManager.AddSubScene(this.gameObject, "SSortie/FriendList", true, false, new object[] { _listBattleFriends, _stBaseMission });
                    }
                    else if (_bFriendSlot1State == false && _stSelectBattleFriend != null)
                    {
                        _bFriendSlot1State = !_bFriendSlot1State;
                        SetFriendsAttend(_imgFriendAttend1, _txtFriendSortie1, _bFriendSlot1State, _stSelectBattleFriend, true);
                    }
                    else
                    {
                        _bFriendSlot1State = !_bFriendSlot1State;
                        SetFriendsAttend(_imgFriendAttend1, _txtFriendSortie1, _bFriendSlot1State, _stSelectBattleFriend, true);
                    }
                    break;
                case E_FRIEND_TYPE.RANDOM:
                    // The slot-2 state flips before any check. A random friend with suid 0 or less
                    // cannot go out and toasts text 6019.
                    _bFriendSlot2State = !_bFriendSlot2State;
                    if (_stRandBattleFriend == null)
                    {
                        Debug.LogError("_stRaidBattleFriend was null(5 team)");
                        return;
                    }
                    if (_stRandBattleFriend.lSuid > 0)
                    {
                        SetFriendsAttend(_imgFriendAttend2, _txtFriendSortie2, _bFriendSlot2State, _stRandBattleFriend, true);
                    }
                    else
                    {
                        AppUI.Toast(TextManager.Get(6019, TextManager.E_TYPE.TEXT).strText, 3f, E_TOAST_TYPE.DEFAULT, true);
                    }
                    break;
            }
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Converts the friend entry to detail form, slides both FriendList and this scene out, hides
    /// the gray overlay and opens the detail scene. ReturnStart's SFriendDetail case reverses this.
    /// </summary>
    public bool OnClickDetail(FriendList.EfficientAdapter.STData stData)
    {
        Loading.ShowSpin();
        STFriendDetail stDetail = SharedData.Convert_BTFToFDetail(stData.stBattleFriend);
        FriendList._this.TweenOut();
        TweenOut();

        GameObject gray = FriendList._this.transform.FindChild("gray").gameObject;
        gray.SetActive(false);
        GameObject _goBGFriend = GameObject.Find("BG_Missionbase");
        App.sceneManager.AddSubScene(this.gameObject, "SFriend/SFriendDetail", true, false, new object[] { stDetail, _goBGFriend });
        return true;
    }

    /// <summary>
    /// The right panel moves to x 501 while the item scene is open; the back frame is moved last so
    /// it draws on top.
    /// </summary>
    public void OnClickItem()
    {
        iTween.MoveTo(_goRight, iTween.Hash("x", 501, "time", TWEEN_TIME));
        App.sceneManager.AddSubScene(this.gameObject, "SItem/SItem", true, false);
        this._backFrame.transform.SetAsLastSibling();
    }

    /// <summary>
    /// Needs at least 5 of iTamahagane before the unlock popup opens. The slot number is the digits
    /// of the tapped name, and it comes back through ReturnStart as PopupTraining.
    /// </summary>
    public void OnClickSale(RectTransform rt)
    {
        Debug.Log("OnClickSale " + rt.name);

        if (5 > SharedData.stProperty.iTamahagane)
        {
            AppUI.Toast(TextManager.Get(6017, TextManager.E_TYPE.TEXT).strText, 3f, E_TOAST_TYPE.DEFAULT, true);
            return;
        }
        int iBagSlot = int.Parse(Regex.Replace(rt.name, "[^0-9.]", String.Empty));

        PopupTraining.ShowPopup(this.gameObject, false, new object[] { iBagSlot });
    }

    public void OnClickMapView()
    {
        Loading.ShowSpin();

        _imgMapviewLock.gameObject.SetActive(true);

         GameObject goPrefabMapView = (GameObject)Resources.Load("Prefab/Scene/SSortie/MapView");
         MapView.InstantiatePrefab(goPrefabMapView, this.gameObject);
    }

    public void OnClickStart()
    {

        Loading.ShowSpin();
        List<TeamData> listMyTeam = new List<TeamData>();
        List<long> listOtherTeam = new List<long>();

        // Splits the sortie list by team type. Own teams go out as protos, and must-attend ally
        // teams join them only when forced teams are built from the player's own.
        for (int i = 0; i < _stStart.listTeam.Count; i++)
        {
            switch (_stStart.listTeam[i].iTeamType)
            {
                case (int)E_TEAM_TYPE.OWN:
                    listMyTeam.Add(_stStart.listTeam[i].ToProto());
                    break;
                case (int)E_TEAM_TYPE.FRIEND:
                    listOtherTeam.Add(_stStart.listTeam[i].lTeamSn);
                    break;
                case (int)E_TEAM_TYPE.MUST_ATTEND_ALLY:
                    if (_IsWhenForeced_MyTeam)
                        listMyTeam.Add(_stStart.listTeam[i].ToProto());
                    break;
            }
        }

        _listBattleFriendDetailData.Clear();

        // Friend and random teams add their detail record, looked up by lTeamSn in the suid-keyed
        // dictionary; a team with no record is left out of the detail list.
        for (int i = 0, iMax = _stStart.listTeam.Count; i < iMax; ++i)
        {
            if (_stStart.listTeam[i].iTeamType == (int)E_TEAM_TYPE.FRIEND || _stStart.listTeam[i].iTeamType == (int)E_TEAM_TYPE.RANDOM)
            {
                BattleFriendDetailData temp = null;
                _dicBattleFriendDetailData.TryGetValue(_stStart.listTeam[i].lTeamSn, out temp);

                if (temp != null)
                    _listBattleFriendDetailData.Add(temp);
            }
        }


        // The drop request carries the episode id, the difficulty, the own teams and the friend
        // details. ResDropObject continues once the server answers.
        switch (SMission._eMission)
        {
            case E_MISSION.STORY:
                _stStart.iEpisodeId = _stMissionStory.iEpisodeId;

                ProtoHandler._this.ReqDropObject(_stMissionStory.iEpisodeId, (short)SharedData.iDifficultyCurrentmission, listMyTeam, _listBattleFriendDetailData);
                break;
            case E_MISSION.EVENT:
            case E_MISSION.CHARACTER_STORY:
                _stStart.iEpisodeId = _stMissionEvent.iEpisodeId;

                ProtoHandler._this.ReqDropObject(_stMissionEvent.iEpisodeId, (short)SharedData.iDifficultyCurrentmission, listMyTeam, _listBattleFriendDetailData);
                break;
            case E_MISSION.EMERGENCY:
                _stStart.iEpisodeId = _stMissionRaid.iEpisodeId;

                ProtoHandler._this.ReqDropObject(_stMissionRaid.iEpisodeId, (short)SharedData.iDifficultyCurrentmission, listMyTeam, _listBattleFriendDetailData);
                break;
        }
    }

    public void ResGetRaidChat(GetRaidChatRes res)
    {
        if (res == null)
        {
            Debug.LogError("res was null");
            return;
        }
        // Chat entries are keyed by ChatIndex and looked up as i + 1 below. A repeated index makes
        // Dictionary.Add throw.
        Dictionary<int, STRaidChatData> dic = new Dictionary<int, STRaidChatData>();
        if (res.ChatList != null)
        {
            for (int i = 0, iMax = res.ChatList.Count; i < iMax; ++i)
            {
                STRaidChatData stData = new STRaidChatData(res.ChatList[i]);
                dic.Add((int)res.ChatList[i].ChatIndex, stData);
            }
        }

        _stMissionRaid.lRaidChatUnitSn = res.ChatUnitSn;
        _stMissionRaid.iRaidChatUnitId = res.ChatUnitId;

        // Each announcement slot i takes the chat at index i + 1 or falls back to text 46000 + i;
        // slot 0 with no chat at index 1 reads text 46000.
        for (int i = 0, iMax = _stMissionRaid.astrAnnounce.Length; i < iMax; ++i )
        {
            if (dic.ContainsKey(i + 1) == false)
            {
                _stMissionRaid.astrAnnounce[i] = TextManager.Get(46000 + i, TextManager.E_TYPE.TEXT).strText;
            }
            else
            {
                _stMissionRaid.astrAnnounce[i] = dic[i + 1].strMessage;
            }
        }

    }

    public void ResGetMissionTeams(GetMissionTeamsRes res)
    {
        Debug.LogCyan("ResGetMissionTeams!");
        if (res.MissionTeam == null)
        {
            Debug.LogError("res.Missionteam is null");
            return;

        }
        // Copies the server teams into five fixed positions; positions past the count stay null
        // and count as missing. Positions 3 and 4 are the friend slots.
        ForcedTeamData[] stMissionTeamArray = new ForcedTeamData[5];
        for (int i = 0, iMax = res.MissionTeam.Count; i < iMax; ++i)
        {
            stMissionTeamArray[i] = res.MissionTeam[i];
        }


        for (int i = 0; i < 5; ++i)
        {
            EfficientAdapter.STData stData = new EfficientAdapter.STData();
            STTeamData stTeam = null;
            if (stMissionTeamArray[i] != null)
            {
                stTeam = new STForcedTeamData(stMissionTeamArray[i]);
            }

            // A missing team at position 3 or 4 locks that friend slot.
            if (stTeam == null)
            {
                if (i == 3) _bFriendTeamLock1 = true;
                if (i == 4) _bFriendTeamLock2 = true;
            }
            else
            {
                // State 1 is a playable forced team, which takes its position as slot id and team
                // type 3. When built from the player's own teams, positions 0 to 2 copy the serial
                // of the local team the server names. Otherwise all three unit levels are forced
                // to 1 and the wheel shows the commander from the unit table.
                if (stTeam.iTeamState == 1)
                {
                    stTeam.iTeamSlotId = i;
                    stTeam.iTeamType = 3;

                    if (_IsWhenForeced_MyTeam)
                    {
                        stTeam.IsWhenPrepared_MyTeam = true;
                    }
                    else
                    {
                        stTeam.IsWhenPrepared_MyTeam = false;
                    }
                    int iPartyNum = 0;

                    if (stTeam.IsWhenPrepared_MyTeam)
                    {
                        if (i != 3 && i != 4)
                        {
                            STTeamData cur_team = SharedData.FindTeam(res.MissionTeam[i].TeamSn);
                            stTeam.lTeamSn = cur_team.lTeamSn;
                            stTeam.SetWhenForcedMyTeam(stTeam);
                        }

                        stData.stTeam = stTeam;
                    }
                    else
                    {
                        stTeam.iCommanderLevel = 1;
                        stTeam.iAttackerLevel = 1;
                        stTeam.iDriverLevel = 1;

                        stData.stTeam = stTeam;
                        stData.iTeamNum = i;

                        UnitByteData.Param unit = TeamDatabase.GetUnit(stTeam.iUnitCommanderId);
                        stData.stUnit = new STUnitData(unit, 0);
                    }
                    stData.iPartyNum = iPartyNum;

                    // Friend-position teams go to the dictionary for SetForcedFriend instead of
                    // the wheel.
                    if (i == 3 || i == 4)
                    {
                        Debug.LogError("Friend State : " + i + "  " + stTeam.iTeamState);
                        _dicForcedFriendTeam.Add(i, stTeam);
                    }
                }
                else
                {
                    // Other states keep the team; -1 locks the cell and, at position 3 or 4, the
                    // matching friend slot.
                    stData.stTeam = stTeam;

                    if (stTeam.iTeamState == -1)
                    {
                        stData.IsLock = true;
                        if (i == 3) _bFriendTeamLock1 = true;
                        else if (i == 4) _bFriendTeamLock2 = true;
                    }
                }

                stData.stTeam.iTeamState = stTeam.iTeamState;

                // Only non-zero states at positions 0 to 2 reach the wheel; friend positions never
                // do.
                if (stTeam.iTeamState != 0 && i != 3 && i != 4)
                {
                    _listData.Add(stData);
                }
            }

        }
        _adapter.SetData(_listData);
        _adapter.notifyDataSetChanged(true);

        // Every unlocked wheel entry joins the sortie list, and the cells have no tap handlers, so
        // forced teams always go out.
        for (int i = 0, iMax = _listData.Count; i < iMax; ++i)
        {
            if (_listData[i].IsLock == false)
            {
                _stStart.listTeam.Add(_listData[i].stTeam);
            }
        }

        // A locked friend slot disables both its button and its select button.
        if (_bFriendTeamLock1)
        {
            GameObject goFriend = _goRight.transform.Find("btnFriend1").gameObject;
            Button btnFriend = goFriend.GetComponent<Button>();
            Button btnSelect3 = goFriend.transform.FindChild("btnSelect3").GetComponent<Button>();

            btnFriend.interactable = false;
            btnSelect3.interactable = false;
        }
        if (_bFriendTeamLock2)
        {
            GameObject goRandom = _goRight.transform.Find("btnFriend2").gameObject;
            Button btnRandom = goRandom.GetComponent<Button>();
            Button btnSelect4 = goRandom.transform.FindChild("btnSelect4").GetComponent<Button>();

            btnRandom.interactable = false;
            btnSelect4.interactable = false;
        }

        // Runs after the wheel is filled so the forced friend teams join the sortie list after the
        // wheel teams.
        SetForcedFriend();
        return;
    }

    /// <summary>
    /// SlotNumber is 1-based. It names the imgItem child and indexes _listItemCategory at
    /// SlotNumber - 1, which becomes -1 (empty). DrawBag then recounts the open slots, and both top
    /// bars refresh the currency.
    /// </summary>
    public void ResItemSlotUnlock(ItemSlotUnlockRes res)
    {
        Loading.HideSpin();
        SharedData.stProperty.iTamahaganeFree = res.CurrentFreeTamahagane;
        SharedData.stProperty.iTamahaganePaid = res.CurrentPaidTamahagane;
        Transform trSaleSlot = _goRight.transform.FindChild(String.Format("imgItem{0}/sale", res.SlotNumber));
        trSaleSlot.gameObject.SetActive(false);

        _stStart._iOpendBagSlot++;

        _listItemCategory[res.SlotNumber - 1] = -1;
        DrawBag();
        _baseTopbar.SetProperty();
        if (null != SMission._this)
            SMission._this._goTopBar.GetComponent<BaseTopbar>().SetProperty();
    }
    public void ResGetBattleFriendList(GetBattleFriendListRes res)
    {
        _iWeaponType = res.WeaponType;

        _listBattleFriends.Clear();
        _dicBattleFriendDetailData.Clear();

        int iTeamAmount = _stStart.listTeam.Count;

        // Iterates a snapshot copy so that removing teams from the sortie list does not shift the
        // indexes being read.
        List<STTeamData> forDeleteFriendList = new List<STTeamData>();

        //dont't remove the team type 0
        for (int i = 0; i < iTeamAmount; i++)
        {
            forDeleteFriendList.Add(_stStart.listTeam[i]);
        }

        // The slot-4 team always goes; the slot-3 team goes too unless only the fifth team is
        // being reset.
        for (int i = 0; i < iTeamAmount; i++)
        {
            if (forDeleteFriendList[i].iTeamSlotId == 4)
            {
                _lFriendSuId = 0;
                _stStart.listTeam.Remove(forDeleteFriendList[i]);
            }

            if (_IsSettingFiveTeamOnly == false)
            {
                if (forDeleteFriendList[i].iTeamSlotId == 3)
                {
                    _lFriendSuId = 0;
                    _stStart.listTeam.Remove(forDeleteFriendList[i]);
                }
            }
        }

        // The fifth team comes from TeamFiveData as type 2, serial 5, slot 4. With a positive suid
        // it goes out automatically on non-forced, non-raid missions from stage T_1_4_5 on, and
        // its details are stored for the start request.
        if (res.TeamFiveData != null)
        {
            _stRandBattleFriend = new STBattleFriendData(res.TeamFiveData, 2);
            _stRandBattleFriend.iFriendSerial = 5;
            _stRandBattleFriend.iSlotId = 4;

            if (_stRandBattleFriend.lSuid > 0)
            {
                if (_stBaseMission.IsForcedMission == false && _stBaseMission.IsRaidMission == false)
                {
                    if (TutorialLimitFunction._eTeamOpen >= E_TEAM_OPEN.T_1_4_5)
                    {
                        _bFriendSlot2State = true;
                        SetFriendsAttend(_imgFriendAttend2, _txtFriendSortie2, _bFriendSlot2State, _stRandBattleFriend, true);
                        if (_dicBattleFriendDetailData.ContainsKey(_stRandBattleFriend.lSuid) == false)
                        {
                            _dicBattleFriendDetailData.Add(_stRandBattleFriend.lSuid, res.TeamFiveData);
                        }
                    }
                }
            }
            else
            {
                AppUI.Toast(TextManager.Get(6019, TextManager.E_TYPE.TEXT).strText, 3f, E_TOAST_TYPE.DEFAULT, true);
            }
        }



        Debug.LogAzure("IsSettingFiveTeamOnly : " + _IsSettingFiveTeamOnly);

        // Each listed friend becomes a slot-3 candidate with serial i + 1, typed FRIEND or RANDOM
        // by FriendFlag. Details are stored once per suid.
        if (res.TeamFourList != null)
        {
            List<BattleFriendDetailData> lists = res.TeamFourList;

            for (int i = 0; i < lists.Count; i++)
            {
                E_TEAM_TYPE iFlag;

                if (lists[i].FriendFlag == false)
                {
                    iFlag = E_TEAM_TYPE.RANDOM;
                }
                else
                {
                    iFlag = E_TEAM_TYPE.FRIEND;
                }

                STBattleFriendData stData = new STBattleFriendData(lists[i], (int)iFlag);

                stData.iFriendSerial = i + 1;
                stData.iSlotId = 3;
                _listBattleFriends.Add(stData);

                if (_dicBattleFriendDetailData.ContainsKey(stData.lSuid) == false)
                {
                    _dicBattleFriendDetailData.Add(stData.lSuid, lists[i]);
                }
            }

            if (_IsSettingFiveTeamOnly == false)
            {
                if (_stBaseMission.IsForcedMission == false && _stBaseMission.IsRaidMission == false)
                {
                    if (TutorialLimitFunction._eTeamOpen >= E_TEAM_OPEN.T_1_4 && _listBattleFriends.Count > 0)
                    {
                        // This takes the first list entry as the default friend.
                        _stSelectBattleFriend = _listBattleFriends[0];
                        _bFriendSlot1State = true;

                        STTeamData stTeam = new STTeamData();
                        stTeam.ForBattleFriend(_stSelectBattleFriend);

                        _lFriendSuId = _stSelectBattleFriend.lSuid;

                        StartCoroutine(CoLoadRTTank(stTeam, _imgFriend1Icon));

                        SetFriendsAttend(_imgFriendAttend1, _txtFriendSortie1, _bFriendSlot1State, _stSelectBattleFriend, true);
                    }
                }
            }

        }
        else
        {
            Debug.LogGreen("res.Lists was null///There was not exist any friends");
        }

        // An open FriendList redraws its cells from the refreshed candidate list.
        if (null != FriendList._this)
        {
            FriendList._this.RedrawCell();
            Loading.HideSpin();
        }

        // The five-team-only mode lasts for one reply only.
        if (_IsSettingFiveTeamOnly == true)
        {
            _IsSettingFiveTeamOnly = false;
        }

        Loading.HideSpin();
        // Re-enables Start, which CoStart2 disabled while this reply was pending.
        _goLeft.transform.FindChild("btnStart").GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// Clears the game manager's drop and bonus-enemy data and refills both from every returned
    /// object. It then asks the server to start the mission in play, with the friend suid and the
    /// party index. Event missions choose the event or daily request by iEventState; raid missions
    /// ask for the raid ghosts first.
    /// </summary>
    public void ResDropObject(DropObjectRes res)
    {

        Singleton<GameManager>.instance.ResetDropItemData();
        Singleton<GameManager>.instance.ResetBonusEnemyDataList();

        for (int i = 0; i < res.DropObjectCount; ++i)
        {
            Singleton<GameManager>.instance.AddDropItemData(res.DropObjects[i]);
            Singleton<GameManager>.instance.AddBonusEnemyData(res.DropObjects[i]);
        }

        switch (SMission._eMission)
        {
            case E_MISSION.STORY:
                ProtoHandler._this.ReqStartStoryMission(_stMissionStory.iEpisodeId, (sbyte)SharedData.iDifficultyCurrentmission,  _lFriendSuId,(byte)_iPartyNum);
                break;
            case E_MISSION.CHARACTER_STORY:
                ProtoHandler._this.ReqStartSpecialMission(_stMissionEvent.iEpisodeId, (sbyte)SharedData.iDifficultyCurrentmission, _lFriendSuId, (byte)_iPartyNum);
                break;
            case E_MISSION.EVENT:
                switch (_stMissionEvent.iEventState)
                {
                    case 0:
                        ProtoHandler._this.ReqStartEventMission(_stMissionEvent.iEpisodeId, (sbyte)SharedData.iDifficultyCurrentmission, _lFriendSuId, (byte)_iPartyNum);
                        break;
                    case 1:
                        STDailyMission stDaily = (STDailyMission)_stMissionEvent;
                        ProtoHandler._this.ReqStartDailyMission((byte)stDaily.iDailyId, stDaily.iEpisodeId, (sbyte)SharedData.iDifficultyCurrentmission, _lFriendSuId, (byte)_iPartyNum);
                        break;
                }
                break;
            case E_MISSION.EMERGENCY:
                ProtoHandler._this.ReqGetRaidGhosts(_stMissionRaid.lRaidMissionSn);
                ProtoHandler._this.ReqStartRaidMission(_stMissionRaid.lRaidMissionSn, _stMissionRaid.iEpisodeId, (byte)SharedData.iDifficultyCurrentmission, _lFriendSuId, (byte)_iPartyNum);
                break;
        }
    }
    /// <summary>
    /// Rebuilds the slot list in order 1 to 5 and redraws the bag. A null slot record only shows a
    /// toast. The spinner is hidden either way.
    /// </summary>
    public void ResGetItemSlot(GetItemSlotRes res)
    {
        if (res.ItemSlot != null)
        {
            //-2 = 잠금슬롯, -1 = 장비없음 슬롯, >0 = 아이템있는 슬롯
            if (_listItemCategory != null)
            {
                _listItemCategory.Clear();
            }

            _listItemCategory.Add(res.ItemSlot.ItemSlot1);
            _listItemCategory.Add(res.ItemSlot.ItemSlot2);
            _listItemCategory.Add(res.ItemSlot.ItemSlot3);
            _listItemCategory.Add(res.ItemSlot.ItemSlot4);
            _listItemCategory.Add(res.ItemSlot.ItemSlot5);

            DrawBag();

        }
        else
        {
            AppUI.Toast("res.itemslot was null!", 3f, E_TOAST_TYPE.DEFAULT, true);
        }

        Loading.HideSpin();
    }


    private void DrawBag()
    {
        // The open-slot count is recounted from zero on every draw, so the increment in
        // ResItemSlotUnlock is overwritten here.
        _stStart._iOpendBagSlot = 0;

        for (int i = 0; i < _listItemCategory.Count; i++)
        {

            Image imgSaleSlot = _goRight.transform.FindChild(String.Format("imgItem{0}/sale", i + 1)).GetComponent<Image>();
            //슬롯셋
            if (_listItemCategory[i] == -2)
            {
                imgSaleSlot.gameObject.SetActive(true);
            }
            else
            {
                imgSaleSlot.gameObject.SetActive(false);
                Image imgItem = _goRight.transform.FindChild(String.Format("imgItem{0}/item", i + 1)).GetComponent<Image>();
                Image imgOpen = _goRight.transform.FindChild(String.Format("imgItem{0}/open", i + 1)).GetComponent<Image>();
                //오픈번슬롯 및 초기 설치
                if (i == 1 || i == 2)
                {   
                    Text my_text = imgOpen.transform.FindChild("Text").GetComponent<Text>();
                    AppUI.SetText(my_text, TextManager.Get(4022, TextManager.E_TYPE.TEXT));
                }

                // Open labels on slot indexes 1 and 2 follow the team-open stage. Up to T_1_4_5
                // both show, T_1_4_5_2 hides index 1, and T_1_4_5_2_3 hides both.
                switch (TutorialLimitFunction._eTeamOpen)
                {
                    case E_TEAM_OPEN.T_1:
                        if (i == 1 || i == 2)
                         imgOpen.gameObject.SetActive(true);
                        break;
                    case E_TEAM_OPEN.T_1_4:
                    case E_TEAM_OPEN.T_1_4_5:
                        if (i == 1 || i == 2)
                            imgOpen.gameObject.SetActive(true);
                        break;
                    case E_TEAM_OPEN.T_1_4_5_2:
                        if (i == 1)
                            imgOpen.gameObject.SetActive(false);
                        if (i == 2)
                            imgOpen.gameObject.SetActive(true);
                        break;
                    case E_TEAM_OPEN.T_1_4_5_2_3:
                        if (i == 1)
                            imgOpen.gameObject.SetActive(false);
                        if (i == 2)
                            imgOpen.gameObject.SetActive(false);
                        break;
                }




                AppUI.SetItemImage(imgItem, Defines.E_OBJECT_KIND.ITEM, _listItemCategory[i]);
                imgItem.gameObject.SetActive(true);
                _stStart._iOpendBagSlot++;
            }
        }
        // The item button image follows the open-slot count: three open slots give img/bi31.png.
        AppUI.SetImageByLocal(_btnItem.gameObject, String.Format("img/bi{0}1.png", _stStart._iOpendBagSlot), true, null);
    }
    /// <summary>
    /// Fetches the slots again after an update so that ResGetItemSlot redraws the bag from the
    /// server's values.
    /// </summary>
    public void ResItemSlotUpdate(ItemSlotUpdateRes res)
    {
        ProtoHandler._this.ReqGetItemSlot((byte)_iPartyNum);
    }
    /// <summary>
    /// Syncs fuel and event buffs and records the new episode serial. It then goes to SDrama when
    /// SharedData.HaveSeenDramaFromNoStrory returns true and to SBattle otherwise, passing the
    /// party index, the mission and the friend details.
    /// </summary>
    public void ResStartSpecialMission(StartSpecialMissionRes res)
    {
        Loading.HideSpin();
        Loading.ShowTip();
        SyncFuel(res.RestFuel, res.NextCharge, _stStart.iEpisodeId);

        //current event buff
        if (res.EventBuffIds == null)
        {
            SharedData.tableEventBuff.Clear();
        }
        else
        {
            RefreshEventBuf(res.EventBuffIds);
        }

        _stMissionEvent.lEpisodeSn = res.EpisodeSn;

        if (SharedData.HaveSeenDramaFromNoStrory(this.gameObject, false))
        {
            EpisodeData.Param episode = Singleton<EpisodeManager>.instance.GetEpisodeData(SharedData.iEpisodeId);
            SharedData.eEpisodeType = episode.eEpisodeType;
            App.sceneManager.ChangeScene("SDrama", true, new object[] { SharedData.iEpisodeId, SharedData.eEpisodeType, string.Empty, _iPartyNum, _ePrevMissionType, _stMissionEvent, _listBattleFriendDetailData });    
        }
        else
        {
            App.sceneManager.ChangeScene("SBattle", true, new object[] { _iPartyNum, _stMissionEvent, _listBattleFriendDetailData});    
        }
    }

    public void ResStartStoryMission(StartStoryMissionRes res)
    {
        Loading.HideSpin();
        Loading.ShowTip();
        SyncFuel(res.RestFuel, res.NextCharge, _stStart.iEpisodeId);

        //current event buff
        if (res.EventBuffIds == null)
        {
            SharedData.tableEventBuff.Clear();
        }
        else
        {
            RefreshEventBuf(res.EventBuffIds);
        }

        _stMissionStory.lEpisodeSn = res.EpisodeSn;

        // A null drama entry or an empty first name sends the story straight to SBattle.
        DramaByteData.Param dramaParam = DramaManager.Get(SharedData.iEpisodeId);
        //check First play
        SharedData.iSawDrama = SharedData.iCurrentClearEpisodeId;


        // iSawDrama is set to the last cleared episode, so a drama plays only for a later episode.
        // With 105 cleared, playing 106 with a named drama goes to SDrama, while replaying 104
        // goes to SBattle.
        if (SharedData.iEpisodeId > SharedData.iSawDrama && dramaParam != null && String.IsNullOrEmpty(dramaParam.strName1) == false )
        {
            EpisodeData.Param episode = Singleton<EpisodeManager>.instance.GetEpisodeData(SharedData.iEpisodeId);
            SharedData.eEpisodeType = episode.eEpisodeType;
            App.sceneManager.ChangeScene("SDrama", true, new object[] { SharedData.iEpisodeId, SharedData.eEpisodeType, string.Empty, _iPartyNum, _ePrevMissionType, _stMissionStory, _listBattleFriendDetailData });
        }
        else
        {
            App.sceneManager.ChangeScene("SBattle", true, new object[] { _iPartyNum, _stMissionStory, _listBattleFriendDetailData });
        }
    }

    /// <summary>
    /// Same sequence as ResStartSpecialMission, reached for event missions whose iEventState is 0.
    /// </summary>
    public void ResStartEventMission(StartEventMissionRes res)
    {
        Loading.HideSpin();
        Loading.ShowTip();
        SyncFuel(res.RestFuel, res.NextCharge, _stStart.iEpisodeId);

        //current event buff
        if (res.EventBuffIds == null)
        {
            SharedData.tableEventBuff.Clear();
        }
        else
        {
            RefreshEventBuf(res.EventBuffIds);
        }

        _stMissionEvent.lEpisodeSn = res.EpisodeSn;

        if (SharedData.HaveSeenDramaFromNoStrory(this.gameObject, false))
        {
            EpisodeData.Param episode = Singleton<EpisodeManager>.instance.GetEpisodeData(SharedData.iEpisodeId);
            SharedData.eEpisodeType = episode.eEpisodeType;
            App.sceneManager.ChangeScene("SDrama", true, new object[] { SharedData.iEpisodeId, SharedData.eEpisodeType, string.Empty, _iPartyNum, _ePrevMissionType, _stMissionEvent, _listBattleFriendDetailData });
        }
        else
        {
            App.sceneManager.ChangeScene("SBattle", true, new object[] { _iPartyNum, _stMissionEvent, _listBattleFriendDetailData });
        }
    }

    /// <summary>
    /// Same sequence again for daily missions, which ResDropObject chose when iEventState is 1.
    /// </summary>
    public void ResStartDailyMission(StartDailyMissionRes res)
    {
        Loading.HideSpin();
        Loading.ShowTip();
        SyncFuel(res.RestFuel, res.NextCharge, _stStart.iEpisodeId);

        //current event buff
        if (res.EventBuffIds == null)
        {
            SharedData.tableEventBuff.Clear();
        }
        else
        {
            RefreshEventBuf(res.EventBuffIds);
        }

        _stMissionEvent.lEpisodeSn = res.EpisodeSn;

        if (SharedData.HaveSeenDramaFromNoStrory(this.gameObject, false))
        {
            EpisodeData.Param episode = Singleton<EpisodeManager>.instance.GetEpisodeData(SharedData.iEpisodeId);
            SharedData.eEpisodeType = episode.eEpisodeType;
            App.sceneManager.ChangeScene("SDrama", true, new object[] { SharedData.iEpisodeId, SharedData.eEpisodeType, string.Empty, _iPartyNum, _ePrevMissionType, _stMissionEvent, _listBattleFriendDetailData });
        }
        else
        {
            App.sceneManager.ChangeScene("SBattle", true, new object[] { _iPartyNum, _stMissionEvent, _listBattleFriendDetailData });
        }
    }

    /// <summary>
    /// Resets the battle network manager, then loads the reply's ghosts as network tank data when
    /// it carries any.
    /// </summary>
    public void ResGetRaidGhosts(GetRaidGhostsRes res)
    {
        Debug.LogYellow("ResGetRaidGhosts");
        BattleNetManager netManager = Singleton<BattleNetManager>.instance;
        netManager.ResetBattleNetManager();

        if (res.RaidGhost != null)
        {
            netManager.SetNetTankData_Form_Server(res.RaidGhost);
        }
    }

    public void ResStartRaidMission(StartRaidMissionRes res)
    {
        Debug.LogRed("ResStartRaidMission!!!");
        Loading.HideSpin();
        Loading.ShowTip();
        SyncFuel(res.RestFuel, res.NextCharge, _stStart.iEpisodeId);

        if (res.EventBuffIds == null)
        {
            SharedData.tableEventBuff.Clear();
        }
        else
        {
            RefreshEventBuf(res.EventBuffIds);
        }

        // Copies the start reply into the raid mission object before the scene change hands that
        // object on.
        _stMissionRaid.SetProto(res);
        _stMissionRaid.lEpisodeSn = res.EpisodeSn;
        if (SharedData.HaveSeenDramaFromNoStrory(this.gameObject, false))
        {
            EpisodeData.Param episode = Singleton<EpisodeManager>.instance.GetEpisodeData(SharedData.iEpisodeId);
            SharedData.eEpisodeType = episode.eEpisodeType;
            App.sceneManager.ChangeScene("SDrama", true, new object[] { SharedData.iEpisodeId, SharedData.eEpisodeType, string.Empty, _iPartyNum, _ePrevMissionType, _stMissionRaid, _listBattleFriendDetailData });    
        }
        else
        {
            App.sceneManager.ChangeScene("SBattle", true, new object[] { _iPartyNum, _stMissionRaid, _listBattleFriendDetailData });   
        }
    }

    /// <summary>
    /// Removes every stored event buff whose id the server did not return; ids are only removed,
    /// never added here. A repeated id in the reply makes Dictionary.Add throw. After a removal the
    /// index stays and the bound drops by one, as if the list closed up.
    /// </summary>
    void RefreshEventBuf(List<int> list)
    {
        Dictionary<int, int> dic = new Dictionary<int, int>();
        for (int i = 0; i < list.Count; ++i)
        {
            int iEventBuffId = list[i];
            dic.Add(iEventBuffId, iEventBuffId);
        }
        List<STEventBuffData> listData = SharedData.tableEventBuff.GetList();
        int count = listData.Count;
        int j = 0;
        while (j < count)
        {
            STEventBuffData data = listData[j];
            if (dic.ContainsKey(data.iEventBuffId) == false)
            {
                count--;
                SharedData.tableEventBuff.Remove(data.iEventBuffId, data);
            }
            else
            {
                j++;
            }
        }        
    }

    /// <summary>
    /// Also writes back SharedData.iEpisodeId from the id the caller passes, which is
    /// _stStart.iEpisodeId as set by OnClickStart.
    /// </summary>
    private void SyncFuel(int iRestFuel, DateTime time, int iEpisodeId)
    {
        SharedData.stFuel.iRestFuel = iRestFuel;
        SharedData.stFuel.dtNextCharge = time;
        SharedData.iEpisodeId = iEpisodeId;
    }

    #endregion -------------------------------unity base-------------------------------

    /// <summary>
    /// Adapter for the team wheel. It shows one cell per entry of the list set by SetData, each 133
    /// units wide. Cells come from a cached prefab and are bound to their entry as they enter view.
    /// </summary>
    public class EfficientAdapter : NUIShuttleAdapter
    {
        private List<STData> _listData;

        public EfficientAdapter()
        {
        }

        /// <summary>
        /// Keeps the caller's list reference rather than a copy, so later changes to SSortie's list
        /// show after a refresh.
        /// </summary>
        public void SetData(List<STData> listData)
        {
            _listData = listData;
        }

        public override int getCount()
        {
            return _listData.Count;
        }

        public override int getShuttleCount()
        {
            return _listData.Count;
        }

        public override float getShuttleWidth()
        {
            return 133.0f;
        }

        //prefab을 먼전 load캐싱해 둡니다.
        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            // Loads the prefab only while the caller's reference is null; later calls hand back
            // the same object.
            if (null == rtProto)
            {
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/SSortie/CellTeam")).GetComponent<RectTransform>();
            }

            return rtProto;
        }

        /// <summary>
        /// Each new cell is named c plus its shuttle index. Taps on the team button and its select
        /// button reach OnClickButton only when the mission is not forced.
        /// </summary>
        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            RectTransform rtCell = Instantiate(rtProto) as RectTransform;
            rtCell.name = "c" + iShuttleIdx;

            if (_this._IsForcedMission == false)
            {
                Button btnTeam = rtCell.transform.FindChild("btnTeam1").GetComponent<Button>();
                btnTeam.onClick.AddListener(() => { SSortie._this.OnClickButton(rtCell); });
                Button btnSelect = rtCell.transform.FindChild("btnTeam1/btnSelect0").GetComponent<Button>();
                btnSelect.onClick.AddListener(() => { SSortie._this.OnClickButton(rtCell); });
            }

            return rtCell;
        }

        /// <summary>
        /// Binds the entry at iPosition to the cell each time the cell enters view.
        /// </summary>
        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellTeam cell = rtCell.GetComponent<CellTeam>();

            cell.Enter(_listData[iPosition], iPosition);
            yield return null;

        }

        public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            yield return null;
        }

        public override void OnCompleteDataSetChanged()
        {
            base.OnCompleteDataSetChanged();
        }

        /// <summary>
        /// bSortie starts true because every listed team begins as going out; IsLock marks slots
        /// that cannot be chosen.
        /// </summary>
        public class STData
        {
            public bool bIsFirstTeam = false;
            public bool bSortie = true;
            public bool IsLock;
            public int iTeamNum;
            public int iPartyNum;
            public STTeamData stTeam;
            public STUnitData stUnit;
        }
    }

    [HideInInspector]
    public enum E_COORDINATETYPE
    {
        HORIZON=0,
        VIRTICAL,
    }



}
