/*
 * Runs the parts management scene: it lists the player's owned or stored parts of one type,
 * filters and sorts them, and previews the selected part in 3D on a turntable. Awake records which
 * parts sit on teams whose status is 0, PreStart starts coStart to build the storage rows and
 * slide the panels in, and RedrawList rebuilds the rows and passes them through a GetSortList
 * overload into EfficientAdapter for display. _eState routes cell clicks either to a
 * single-selection 3D preview or to the SPartsDestruction or SPartsKeep sub-scene for
 * multi-selection. _eKeep picks whether the owned table or the storage table feeds the list.
 * CoWaitList then auto-selects a row once cells exist, and lock changes go out through
 * ProtoHandler and come back in ResPartsLock.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Defines;
using System.Text.RegularExpressions;

///	\file SPartsManage.cs
///	\brief 부품관리 Scene 클래스 파일.
///	\date 2014/05/27
///	\note 부품관리 Scene 클래스.

/// \brief 부품관리 Scene 클래스.
/// \date 2014/05/27
/// \note 부품관리 Scene 클래스.
public class SPartsManage : NUIBaseScene
{
    /// <summary>
    /// Assigned in Awake. EfficientAdapter.getShuttleView hooks each new cell's click and lock
    /// callbacks to this instance, so cells must be created after Awake has run.
    /// </summary>
    public static SPartsManage _this { get; protected set; }

    /// <summary>
    /// Background object. TweenIn activates it and fades it to black, and OnTweenInComplete hides
    /// it again.
    /// </summary>
    public GameObject _goBG;
    /// <summary>
    /// Left panel. coStart parks it at x -200 and TweenIn slides it to x 0. TweenOut moves it to x
    /// -319, and it also holds the display, keep, set-upgrade and colour buttons that are looked up
    /// by name.
    /// </summary>
    public GameObject _goLeft;
    /// <summary>
    /// Right panel. It holds the SortBar and ToggleGroup children found by name, is parked at x 600
    /// in coStart, and slides back to 600 in most TweenOut cases.
    /// </summary>
    public GameObject _goRight;
    /// <summary>
    /// Parent of the garage transform. TweenIn turns it on and OnTweenOutComplete turns it off,
    /// which shows or hides the whole 3D stage.
    /// </summary>
    private GameObject _goTanks;
    private Transform _transTurnTable;     //전체를 돌릴 회전판.
    private Transform _transGarage;        //현재 인게임의 부대 Root Transform
    /// <summary>
    /// Found at "Tanks/TankPreview" under this scene. Every preview object built by CoCreateParts,
    /// CoCreateWeapon and coLoadTank is parented here, and OnDrag rotates it.
    /// </summary>
    [HideInInspector] public Transform _transTank;          //부품을 보여줄 탱크.
    private GameObject _goParamFrame;
    /// <summary>
    /// List view whose _rtContent children are the live cells. OnClickCell and CoWaitList walk
    /// these children directly.
    /// </summary>
    public NUIListViewOrganize _listView;
    public BackFrameEx _backFrame;
    public SortBar _sortBar;
    public OrganizePartsTopBar _topBar;
    /// <summary>
    /// Shows the localized label plus "count / slot capacity" for the table in use, written at the
    /// end of RedrawList.
    /// </summary>
    public Text _textCount;

    /// <summary>
    /// Radar chart prefab asset loaded in PreStart. OnClickDisplay instantiates it.
    /// </summary>
    private GameObject _goRadarChart;

    //UI 관련 변수.
    public GameObject _goFrame;               //전용 패널.
    /// <summary>
    /// Radar chart instance created at display step 0 of OnClickDisplay and destroyed at step 1.
    /// </summary>
    public GameObject _goChart;               //레이더차트.
    /// <summary>
    /// Current 3D preview object. OnClickCell destroys it before a new preview coroutine replaces
    /// it.
    /// </summary>
    [HideInInspector] public GameObject _goParts;              //전용 파츠용 GO.

    /// <summary>
    /// 3D camera. TweenIn resets its local y to 0 and then moves it to a fixed pose after a
    /// one-second delay.
    /// </summary>
    public GameObject _goCamera3D;

    /// <summary>
    /// Storage button. SetKeepButton swaps its image between the warehouse-in and warehouse-out
    /// sprites.
    /// </summary>
    public Button _btnKeep;
    /// <summary>
    /// Owned/storage switch button. SetKeepButton gives it a blue or yellow image and a matching
    /// label.
    /// </summary>
    public Button _btnKeepList;
    /// <summary>
    /// Type tabs found under ToggleGroup in coStart. OnToggleBottom maps them to weapon, top and
    /// leg by the digit in each name.
    /// </summary>
    private Toggle _toggle1;
    private Toggle _toggle2;
    private Toggle _toggle3;

    //파츠 번역 텍스트 번호
    private const int kTextNoWeapon = 3019;
    /// <summary>
    /// Text table ids for the top and leg tab labels, used in coStart next to the weapon one.
    /// </summary>
    private const int kTextNoTop = 3020;
    private const int kTextNoLeg = 3021;

    /// <summary>
    /// Part type currently listed. RedrawList filters and sorts by it, OnClickCell uses it to
    /// choose the preview loader, and OnToggleBottom changes it.
    /// </summary>
    public E_PARTS_TYPE _eParts;

    /// <summary>
    /// Rows built from the owned table for the current type plus every SET part. GetSortList reads
    /// them when _eKeep is DEFAULT.
    /// </summary>
    public List<EfficientAdapter.STData> _listData;
    /// <summary>
    /// Filled once in coStart. RedrawList clears and rebuilds it whenever _eKeep is ALL_KEEP.
    /// </summary>
    public List<EfficientAdapter.STData> _listKeep; // 보관함 전용.
    /// <summary>
    /// Row selected last. OnClickUpgradeSetHagane and OnClickChangePartsColor read its stParts, so
    /// a row must be selected before those buttons work. CoWaitList uses its serial to reselect the
    /// row while PopupSetUpgrade is open.
    /// </summary>
    [HideInInspector] public EfficientAdapter.STData _stLastCellData;
    /// <summary>
    /// Created in Awake and bound to _listView. RedrawList hands it the final filtered and sorted
    /// list.
    /// </summary>
    public EfficientAdapter _adapter;

    /// <summary>
    /// Filled in coStart with the iPartyNo of each party in SharedData.listMyParty, in list order.
    /// </summary>
    public List<int> _listPartyId;
    /// <summary>
    /// Tank component added to the preview object by coLoadTank for SET parts.
    /// </summary>
    Tank _tank;


    /// <summary>
    /// Catalog id and texture number of the part last clicked in NONE state. ReturnStart restores
    /// _iPartsId from _stLastCellData after returning from SPartsDetail.
    /// </summary>
    public int _iPartsId;
    public int _iTextureId;


    /// <summary>
    /// Keyed by parts serial number and filled in Awake. RedrawList marks matching rows bEquiped
    /// and leaves them out entirely in KEEP and DESTRUCTION states.
    /// </summary>
    private Dictionary<long, STPartsData> _dicUsingParts; // 소유 섀시? 같은 이상한 부품들을 찾기 위해.

    //파츠 관련 버튼 누른 횟수 스텟 > 레이더차트 >> 숨김
    [HideInInspector] public int _iParameterButtonClickCount = 0;

    //스텟 프레임, 레이더 차트 Prefab 변수
    public OrganizeParameterFrame _ParamFrame;
    /// <summary>
    /// PreStart first points these at components on the prefab assets themselves. OnClickDisplay
    /// then replaces them with components of the instances it creates.
    /// </summary>
    public OrganizeRadarChart _RadarChart;
    /// <summary>
    /// 스텟 프레임 on/off 변수
    /// </summary>
    [HideInInspector] public bool _bIsStatsFrameOn;
    /// <summary>
    /// 레이더 차트 on/off 변수
    /// </summary>
    [HideInInspector] public bool _bIsRadarChartOn;

    /// <summary>
    /// NONE gives single-selection preview. KEEP and DESTRUCTION forward clicks to their sub-scenes
    /// and hide parts in use. OnClickKeep and OnClickDestruction set it, and ReturnStart resets it
    /// to NONE except after PopupSortParts.
    /// </summary>
    [HideInInspector] public E_PARTSMANAGE_SCENE_STATE _eState;

    /// <summary>
    /// DEFAULT uses SharedData.tableMyParts and _listData. ALL_KEEP uses
    /// SharedData.tableMyPartsKeep and _listKeep. OnClickRightKeep flips between the two.
    /// </summary>
    public E_PARTS_KEEP _eKeep;

    #region PreventSameTime
    /// <summary>
    /// Set by OnClickDestruction and cleared 0.5 seconds later by PreventSameTime through Invoke.
    /// Until then, further destruction clicks return early.
    /// </summary>
    [HideInInspector]
    public bool _bPreventSameTime;
    #endregion
    #region Unity_Event
    /// <summary>
    /// Hides the spinner and schedules OnDestroy through Invoke with zero delay instead of calling
    /// it directly, then returns true.
    /// </summary>
    public override bool OnPreDestroy()
    {
        Loading.ShowSpin(false);
        Invoke("OnDestroy", 0);
        return true;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// Called when a sub-scene or popup returns here. strLastScene decides how much of the list and
    /// the layout is rebuilt.
    /// </summary>
    public override void ReturnStart(string strLastScene, object[] aParam)
    {
        Debug.LogYellow("ReturnStart");
        //리턴시킨 씬이 우리의 부품지기 씬이 아니라, OnClickCell로 부품 장착한 후 넘어온 상황이면,
        Loading.HideSpin(false);
        // Any return other than from the sort popup ends KEEP or DESTRUCTION mode and
        // reinitialises the sort bar for the current type. After the sort popup, the mode and sort
        // bar stay as they were.
        if (strLastScene.CompareTo("PopupSortParts") != 0)
        {
            _eState = E_PARTSMANAGE_SCENE_STATE.NONE;
            _sortBar.Init(gameObject, _eParts);
        }
        switch (strLastScene)
        {
            // The sort popup only changed the SortBar settings, so the rows are rebuilt with them
            // and CoWaitList reselects a row once cells exist.
            case "PopupSortParts":
                RedrawList(_eParts);
                StartCoroutine(CoWaitList());
                break;
            // After destruction the rows are rebuilt from the table, the panels slide back without
            // the background or camera animation, and every child button of SortBar becomes
            // clickable again.
            case "SPartsDestruction":
                RedrawList(_eParts);
                StartCoroutine(CoWaitList());
                TweenInForSimple();
                // FindChild with ".gameObject" needs a "SortBar" child under the right panel to
                // exist.
                GameObject goBar = _goRight.transform.FindChild("SortBar").gameObject;
                int iChildCnt = goBar.transform.childCount;
                for (int i = 0; i < iChildCnt; i++)
                {
                    Button btn = goBar.transform.GetChild(i).GetComponent<Button>();
                    btn.interactable = true;
                }
                break;
            // Nothing is rebuilt when coming back from SPartsDetail. The display flags and click
            // counter are reset so OnClickDisplay starts again at the radar step, and
            // TweenIn(true) skips the background fade and camera move.
            case "SPartsDetail":
                _bIsStatsFrameOn = false;
                _bIsRadarChartOn = false;
                _iParameterButtonClickCount = 0;
                _iPartsId = _stLastCellData.stParts.iId;
                TweenIn(true);
                break;
            // Any other scene gets a full rebuild, a reselection through CoWaitList and the full
            // TweenIn with background fade and camera move.
            default:
                RedrawList(_eParts);
                StartCoroutine(CoWaitList());
                TweenIn();
                break;
        }
    }

    //소유 부품을 뿌려줄 리스트를 만든다.
    protected override void Awake()
    {
        // base.Awake runs before _this is published and the lists are created.
        base.Awake();

        _this = this;

        // Fog is turned off and ambient light set to white for this scene's 3D preview.
        RenderSettings.fog = false;
        RenderSettings.ambientLight = Color.white;

        // 턴테이블 계열 얻어오기.
        if (null == _transTurnTable)
        {
            // GameObject.Find searches the whole scene for "Tanks/garage", while TankPreview is
            // looked up under this scene's own transform. The lookups only run while
            // _transTurnTable is unassigned.
            _transGarage = GameObject.Find("Tanks/garage").transform;
            _transTurnTable = _transGarage.transform.FindChild("turntable").transform;

            _transTank = transform.FindChild("Tanks/TankPreview");
            _goTanks = _transGarage.parent.gameObject;
        }

        //=============================================================================
        #region Data
        _listData = new List<EfficientAdapter.STData>();
        // The lists are created here so that RedrawList and coStart can clear and fill them in
        // place later.
        _listKeep = new List<EfficientAdapter.STData>();
        _listPartyId = new List<int>();

        //=============================================================================
        #region listData만들기
        //1개의 Cell에 1개의 부품리스트가.
        _adapter = new EfficientAdapter();
        // The adapter is bound to the list view before any data exists. RedrawList calls SetData
        // before notifying it.
        _adapter.SetScrollView(_listView);

        _dicUsingParts = new Dictionary<long, STPartsData>();
        _eState = E_PARTSMANAGE_SCENE_STATE.NONE;

        // Walks every team slot of every party. Only teams whose aiTeamStats entry is 0 add parts,
        // and ContainsKey keeps each serial once even when parties share a team. For example, a
        // team with no set part and weapon, top and leg serials 501, 502 and 503 adds those three
        // keys.
        int iPartySize = SharedData.listMyParty.Count;
        int iPartySubSize = 0;
        for (int i = 0; i < iPartySize; i++)
        {
            iPartySubSize = SharedData.listMyParty[i].alTeamSn.Length;
            for (int j = 0; j < iPartySubSize; j++)
            {
                int iState = SharedData.listMyParty[i].aiTeamStats[j];
                // 0 출격, 1 수리, 2 생산 중.
                if (0 == iState)
                {
                    long lTeamSn = SharedData.listMyParty[i].alTeamSn[j];
                    STTeamData stTeam = SharedData.FindTeam(lTeamSn);

                    // A positive lPartsSetSn means the team uses a set part. The entry is then
                    // stored under that set serial, and the individual weapon, top and leg serials
                    // are not read.
                    if (stTeam.lPartsSetSn > 0L)
                    {
                        if (!_dicUsingParts.ContainsKey(stTeam.lPartsSetSn))
                        {
                            STPartsData stPartsData = SharedData.tableMyParts.Find(stTeam.lPartsSetSn);
                            _dicUsingParts.Add(stTeam.lPartsSetSn, stPartsData);
                        }
                    }
                    else
                    {
                        // In this branch each part is added under its own lPartsSn, and only when
                        // the table lookup returns a record.
                        STPartsData stPartsData1 = null;
                        // Set부품 개량 했을 경우에 무기가 없을 수 있기 때문에 -1 체크.
                        if (-1 != stTeam.lPartsWeaponSn)
                        {
                            stPartsData1 = SharedData.tableMyParts.Find(stTeam.lPartsWeaponSn);
                            if (null != stPartsData1)
                                if (!_dicUsingParts.ContainsKey(stPartsData1.lPartsSn))
                                    _dicUsingParts.Add(stPartsData1.lPartsSn, stPartsData1);
                        }

                        STPartsData stPartsData2 = SharedData.tableMyParts.Find(stTeam.lPartsTopSn);
                        if (null != stPartsData2)
                            if (!_dicUsingParts.ContainsKey(stPartsData2.lPartsSn))
                                _dicUsingParts.Add(stPartsData2.lPartsSn, stPartsData2);

                        STPartsData stPartsData3 = SharedData.tableMyParts.Find(stTeam.lPartsLegSn);
                        if (null != stPartsData3)
                            if (!_dicUsingParts.ContainsKey(stPartsData3.lPartsSn))
                                _dicUsingParts.Add(stPartsData3.lPartsSn, stPartsData3);
                    }
                }
            }
        }
        #endregion
        #endregion
        //=============================================================================
    }
    #endregion

    #region TweenAni
    /// <summary>
    /// Loads the parameter frame and radar prefabs from Resources, clears the shared
    /// simple-evaluation texts, and starts coStart, which builds the rest of the screen.
    /// </summary>
    public override void PreStart(object[] aoParam)
    {
        base.PreStart(aoParam);

        _goParamFrame = (GameObject)Resources.Load("Prefab/Scene/SOrganize/OrganizeParameterFrame");
        _goRadarChart = (GameObject)Resources.Load("Prefab/Scene/SOrganize/OrganizeRadarChart");
        _ParamFrame = _goParamFrame.GetComponent<OrganizeParameterFrame>();
        _RadarChart = _goRadarChart.GetComponent<OrganizeRadarChart>();

        // StatsGraphs keeps eight saved simple-evaluation strings, indices 0 to 7. They are
        // emptied so that stale text from a previous part is not reused.
        for (int i = 0; i < 8; i++)
            StatsGraphs._astrSaveOrginTextForSimple.SetValue(string.Empty, i);

        StartCoroutine(coStart());
    }

    /// <summary>
    /// Builds the screen in one pass: BGM, button labels, keep button look, party ids, top bar,
    /// sort bar, tabs, the storage rows and the panel entry tween. It ends after a single yield.
    /// </summary>
    private IEnumerator coStart()
    {
        // The BGM is chosen by this GameObject's name.
        SoundOutputManager.PlayBGM(this.name);

        AppUI.SetText("btnDestroy/Text", TextManager.Get(112).strText);     //Text getting
        AppUI.SetText("btnDisplay/Text", TextManager.Get(2104).strText);     //Text getting
        AppUI.SetText("btnSetUpgrade/Text", TextManager.Get(7001).strText);     //Text getting
        AppUI.SetText("btnChangePartsColor/Text", TextManager.Get(7002).strText);     //Text getting

        // Called without arguments, so the buttons start in the DEFAULT (owned) look whatever
        // _eKeep holds.
        SetKeepButton();

        for (int i = 0; i < SharedData.listMyParty.Count; i++)
            _listPartyId.Add(SharedData.listMyParty[i].iPartyNo);

        //파츠정보 탑바.
        _topBar.Init();
        _topBar.TweenIn();

        //소팅 바.
        _sortBar.Init(gameObject, _eParts);
        Transform trGrp = _goRight.transform.FindChild("ToggleGroup");
        _toggle1 = trGrp.FindChild("Toggle1").GetComponent<Toggle>();
        _toggle2 = trGrp.FindChild("Toggle2").GetComponent<Toggle>();
        _toggle3 = trGrp.FindChild("Toggle3").GetComponent<Toggle>();

        //초기 값.
        switch (_eParts)
        {
            case E_PARTS_TYPE.WEAPON:
                _toggle1.isOn = true;
                break;
            case E_PARTS_TYPE.TOP:
                _toggle2.isOn = true;
                break;
            case E_PARTS_TYPE.LEG:
                _toggle3.isOn = true;
                break;
        }

        // Builds _listKeep from the storage table. A row is added when the catalog part's type
        // equals _eParts or is SET, and records missing from TeamDatabase.tableParts are skipped.
        // Each row's iTextureNum is taken from the stored record's iTextureId.
        int iCount = SharedData.tableMyPartsKeep.GetList().Count;

        for (int i = 0; i < iCount; i++)
        {
            STPartsData stKeepParts = SharedData.tableMyPartsKeep.GetList()[i];
            if (TeamDatabase.tableParts.Find(stKeepParts.iPartsId) != null)
            {
                TankParts stParts = TeamDatabase.tableParts.Find(stKeepParts.iPartsId).DeepCopy<TankParts>();
                if (stParts != null)
                {
                    if (stParts.ePartsType == _eParts)
                    {
                        EfficientAdapter.STData stData = new EfficientAdapter.STData();
                        stData.lPartsSn = stKeepParts.lPartsSn;
                        stData.stParts = stParts;
                        stData.bLock = stKeepParts.bLock;
                        stData.stParts.iTextureNum = stKeepParts.iTextureId;

                        _listKeep.Add(stData);
                    }
                    else if (stParts.ePartsType == E_PARTS_TYPE.SET)
                    {
                        EfficientAdapter.STData stData = new EfficientAdapter.STData();
                        stData.lPartsSn = stKeepParts.lPartsSn;
                        stData.stParts = stParts;
                        stData.bLock = stKeepParts.bLock;
                        stData.stParts.iTextureNum = stKeepParts.iTextureId;

                        _listKeep.Add(stData);
                    }
                }
            }
        }

        AppUI.SetText(_toggle1.transform.FindChild("Text").GetComponent<Text>(), TextManager.Get(kTextNoWeapon));		//Text getting
        AppUI.SetText(_toggle2.transform.FindChild("Text").GetComponent<Text>(), TextManager.Get(kTextNoTop));		//Text getting
        AppUI.SetText(_toggle3.transform.FindChild("Text").GetComponent<Text>(), TextManager.Get(kTextNoLeg));		//Text getting

        // Only x is given a number here, the other axes get NaN. The left panel starts at -200 and
        // the right one at 600, so that TweenIn can slide both to 0.
        AppUI.SetLocalPosition(_goLeft.transform, -200f, float.NaN, float.NaN);
        AppUI.SetLocalPosition(_goRight.transform, 600f, float.NaN, float.NaN);
        TweenIn();

        yield return null;
    }

    /// <summary>
    /// Clears the check flag of the last selected row, drops the reference and rebuilds the list,
    /// so no row stays highlighted. OnClickDestruction and OnClickBack use it when entering or
    /// leaving a sub-scene.
    /// </summary>
    public void ChangeCellColor()
    {
        if (_stLastCellData != null)
            _stLastCellData.bChecked = false;
        _stLastCellData = null;
        RedrawList(_eParts);
    }

    // 재정렬, 등급 개수조정 등 리스트 변동사항 처리 함수 드로우를 새로그리기.
    public void RedrawList(E_PARTS_TYPE eParts)
    {
        // 정렬된 상태 보관용 리스트.
        List<EfficientAdapter.STData> listSortData = null;
        List<STPartsData> listPartsData = null;

        // 보관한 부품보는 건지 체크 후 알맞는 리스트 가져온다.
        switch (_eKeep)
        {
            case E_PARTS_KEEP.DEFAULT:
                listSortData = _listData;
                listPartsData = SharedData.tableMyParts.GetList();
                break;
            case E_PARTS_KEEP.ALL_KEEP:
                listSortData = _listKeep;
                listPartsData = SharedData.tableMyPartsKeep.GetList();
                break;
        }

        // 보유 부품을 가져오기 전에 베이스가 될 정렬 기본 적용 부품들을 일단 리스트에 넣어준다.
        listSortData.Clear();

        // The count is the whole table, not only the rows of this type. With 37 owned parts and an
        // iPartsSlot of 100, the text gets "\n37 / 100" after the label.
        int iTotalCount = listPartsData.Count;

        for (int i = 0; i < iTotalCount; i++)
        {
            STPartsData stPartsData = listPartsData[i];
            if (stPartsData == null)
                continue;

            if (TeamDatabase.tableParts.Find(stPartsData.iPartsId) != null)
            {
                TankParts stParts = TeamDatabase.tableParts.Find(stPartsData.iPartsId).DeepCopy<TankParts>();

                if (stParts != null)
                {
                    // SET parts are added under every type, so they show in the weapon, top and
                    // leg lists alike. The sortie filter in GetSortList decides whether they stay
                    // visible.
                    if (stParts.ePartsType == eParts || stParts.ePartsType == E_PARTS_TYPE.SET)
                    {
                        EfficientAdapter.STData stData = new EfficientAdapter.STData();
                        stData.lPartsSn = stPartsData.lPartsSn;
                        stData.stParts = stParts;
                        stData.bLock = stPartsData.bLock;
                        stData.stParts.iTextureNum  = stPartsData.iTextureId;

                        if (_dicUsingParts.ContainsKey(stData.lPartsSn))
                            stData.bEquiped = true;

                        // While a sub-scene is selecting parts to store or destroy, parts on
                        // active teams are dropped from the list entirely instead of only being
                        // flagged.
                        if (_eState == E_PARTSMANAGE_SCENE_STATE.KEEP || _eState == E_PARTSMANAGE_SCENE_STATE.DESTRUCTION)
                        {
                            if (_dicUsingParts.ContainsKey(stData.lPartsSn))
                            {
                                stData.bEquiped = true;
                                continue;
                            }
                        }
                        listSortData.Add(stData);
                    }
                }
            }
        }

        // 필터된 리스트 보여줌과 동시에 표시할 리스트.
        List<EfficientAdapter.STData> listViewData = new List<EfficientAdapter.STData>();

        // Only the filter of the given type applies, and its iBasic sort key is shown as the sort
        // bar title. Any eParts other than WEAPON, TOP or LEG leaves listViewData empty.
        switch (eParts)
        {
            case E_PARTS_TYPE.WEAPON :
                GetSortList(ref listViewData, SortBar._stSortWeapon);

                int iSortType1 = SortBar._stSortWeapon.iBasic;
                _sortBar.DrawTitle(iSortType1, _eParts);
                break;
            case E_PARTS_TYPE.TOP :
                GetSortList(ref listViewData, SortBar._stSortTop);

                int iSortType2 = SortBar._stSortTop.iBasic;
                _sortBar.DrawTitle(iSortType2, _eParts);
                break;
            case E_PARTS_TYPE.LEG :
                GetSortList(ref listViewData, SortBar._stSortLeg);

                int iSortType3 = SortBar._stSortLeg.iBasic;
                _sortBar.DrawTitle(iSortType3, _eParts);
                break;
        }

        //사본 리스트를 완성시키고,
        switch (_eKeep)
        {
            case E_PARTS_KEEP.DEFAULT:
                AppUI.SetText(_textCount, TextManager.Get(13068).strText + string.Format("\n{0} / {1}", listPartsData.Count, SharedData.stPlayer.iPartsSlot));
                break;
            case E_PARTS_KEEP.ALL_KEEP:
                AppUI.SetText(_textCount, TextManager.Get(13066).strText + string.Format("\n{0} / {1}", listPartsData.Count, SharedData.stPlayer.iKeepPartsSlot));
                break;
        }
        // The adapter keeps the passed list itself. getCount and EnterShuttle read it from the
        // notify call onward.
        _adapter.SetData(listViewData);
        _adapter.notifyDataSetChanged(true);

        Loading.HideSpin(false);
    }

    // 셀 색깔을 그림과 동시에 갱신.
    public void RedrawListColor(bool bDraw = true)
    {
        for (int i = 0; i < _adapter._listCell.Count; i++)
        {
            CellPartsManage cell = _adapter._listCell[i];
            cell._stData.bChecked = false;
        }
        RedrawList(_eParts);
    }

    // 무기
    private void GetSortList(ref List<EfficientAdapter.STData> listParts, PopupSortParts.STSortWeapon stSort)
    {
        listParts.Clear();
        List<EfficientAdapter.STData> listCheckData = null;

        // 본인이 보유 부품 리스트 전체 인지 보관 리스트 전체 인지 체크하고 그에 맞는 리스트 가져옴.
        switch (_eKeep)
        {
            case E_PARTS_KEEP.DEFAULT:
                listCheckData = _listData;
                break;
            case E_PARTS_KEEP.ALL_KEEP:
                listCheckData = _listKeep;
                break;
        }

        int iTotalCount = listCheckData.Count;

        for (int i = 0; i < iTotalCount; i++)
        {
            EfficientAdapter.STData stData = listCheckData[i];
            TankWeaponData.Param stWeaponData = stData.GetWeapon();

            //등급, 무기 종류, 탄종 체크 후 리스트 필터링.
            E_PARTS_RARITY eRarity = stWeaponData.eRarity;
            int iGenre = stWeaponData.iGenre;
            E_WEAPON_BULLETTYPE eAmmo = stWeaponData.bullType;

            // A zero result means this rarity bit is off in the user's filter, so the row is
            // skipped.
            if ((stSort.eRarity & (E_SORT_PARTS_RARITY)(1 << ((int)eRarity - 1))) == 0)
                continue;

            if ((stSort.eCategory & (E_SORT_WEAPON_CATEGORY)(1 << (iGenre - 1))) == 0)
                continue;

            if ((stSort.eAmmo & (E_SORT_WEAPON_AMMO)(1 << ((int)eAmmo - 1))) == 0)
                continue;

            // ONLY_PARTS drops SET rows and ONLY_SETHAGANE keeps only SET rows. ALL reaches the
            // default branch and passes, and any other value drops the row.
            switch (stSort.eSetHagane)
            {
                case E_SORT_SETHAGANE_CATEGORY.ONLY_PARTS:
                    if (listCheckData[i].stParts.ePartsType == E_PARTS_TYPE.SET)
                        continue;
                    break;
                case E_SORT_SETHAGANE_CATEGORY.ONLY_SETHAGANE:
                    if (listCheckData[i].stParts.ePartsType != E_PARTS_TYPE.SET)
                        continue;
                    break;
                default:
                    if (stSort.eSetHagane != E_SORT_SETHAGANE_CATEGORY.ALL)
                        continue;
                    break;
            }

            listParts.Add(stData);
        }

        // Sorting uses the scene's _eParts rather than a type argument, with bUpDown choosing the
        // direction through SortParts.
        listParts.Sort(new SortParts(stSort.iBasic, _eParts, stSort.bUpDown));
    }

    // 상부
    private void GetSortList(ref List<EfficientAdapter.STData> listParts, PopupSortParts.STSortTop stSort)
    {
        listParts.Clear();
        List<EfficientAdapter.STData> listCheckData = null;

        switch (_eKeep)
        {
            case E_PARTS_KEEP.DEFAULT:
                listCheckData = _listData;
                break;
            case E_PARTS_KEEP.ALL_KEEP:
                listCheckData = _listKeep;
                break;
        }

        int iTotalCount = listCheckData.Count;
        Debug.LogGreen("stSort.eSearch  " + stSort.eSearch);
        for (int i = 0; i < iTotalCount; i++)
        {
            EfficientAdapter.STData stData = listCheckData[i];
            TankTopData.Param stTopData = stData.GetTop();

            //등급, 무기 종류, 포지션 체크 후 리스트 필터링.
            E_PARTS_RARITY eRarity = stTopData.eRarity;
            int iGenre = stTopData.iGenre;
            E_SORT_TOP_SEARCH eSearch = stTopData.GetSearchType();

            if ((stSort.eRarity & (E_SORT_PARTS_RARITY)(1 << ((int)eRarity - 1))) == 0)
                continue;

            if ((stSort.eCategory & (E_SORT_TOP_CATEGORY)(1 << (iGenre - 1))) == 0)
                continue;

            // POSITION keeps a row only when the low three bits of its search type equal 1: type 9
            // gives 9 & 7 = 1 and stays, type 5 gives 5 and is dropped. ALL keeps every row. Any
            // other setting drops a row when the bitwise AND of setting and row type equals the
            // POSITION value.
            switch (stSort.eSearch)
            {
                case E_SORT_TOP_SEARCH.POSITION:
                    if ((((int)eSearch & 7)) != 1)
                        continue;
                    break;

                case E_SORT_TOP_SEARCH.ALL:
                    break;

                default:
                    if (((int)stSort.eSearch & (int)eSearch) == (int)E_SORT_TOP_SEARCH.POSITION)
                        continue;
                    break;
            }

            switch (stSort.eSetHagane)
            {
                case E_SORT_SETHAGANE_CATEGORY.ONLY_PARTS:
                    if (listCheckData[i].stParts.ePartsType == E_PARTS_TYPE.SET)
                        continue;
                    break;
                case E_SORT_SETHAGANE_CATEGORY.ONLY_SETHAGANE:
                    if (listCheckData[i].stParts.ePartsType != E_PARTS_TYPE.SET)
                        continue;
                    break;
                default:
                    if (stSort.eSetHagane != E_SORT_SETHAGANE_CATEGORY.ALL)
                        continue;
                    break;
            }

            listParts.Add(stData);
        }

        listParts.Sort(new SortParts(stSort.iBasic, _eParts, stSort.bUpDown));
    }

    // 하부
    private void GetSortList(ref List<EfficientAdapter.STData> listParts, PopupSortParts.STSortLeg stSort)
    {
        listParts.Clear();
        List<EfficientAdapter.STData> listCheckData = null;

        switch (_eKeep)
        {
            case E_PARTS_KEEP.DEFAULT:
                listCheckData = _listData;
                break;
            case E_PARTS_KEEP.ALL_KEEP:
                listCheckData = _listKeep;
                break;
        }

        int iTotalCount = listCheckData.Count;

        for (int i = 0; i < iTotalCount; i++)
        {
            EfficientAdapter.STData stData = listCheckData[i];
            TankLegData.Param stLegData = stData.GetLeg();

            //등급, 무기 종류, 포지션 체크 후 리스트 필터링.
            E_PARTS_RARITY eRarity = stLegData.eRarity;
            int iGenre = stLegData.iGenre;

            if ((stSort.eRarity & (E_SORT_PARTS_RARITY)(1 << ((int)eRarity - 1))) == 0)
                continue;

            if ((stSort.eCategory & (E_SORT_LEG_CATEGORY)(1 << (iGenre - 1))) == 0)
                continue;

            switch (stSort.eSetHagane)
            {
                case E_SORT_SETHAGANE_CATEGORY.ONLY_PARTS:
                    if (listCheckData[i].stParts.ePartsType == E_PARTS_TYPE.SET)
                        continue;
                    break;
                case E_SORT_SETHAGANE_CATEGORY.ONLY_SETHAGANE:
                    if (listCheckData[i].stParts.ePartsType != E_PARTS_TYPE.SET)
                        continue;
                    break;
                case E_SORT_SETHAGANE_CATEGORY.ALL:
                    break;
                default:
                    if (stSort.eSetHagane != E_SORT_SETHAGANE_CATEGORY.ALL)
                        continue;
                    break;
            }

            listParts.Add(stData);
        }

        listParts.Sort(new SortParts(stSort.iBasic, _eParts, stSort.bUpDown));
    }


    /// <summary>
    /// Shows the back frame and the 3D stage and slides both panels to x 0 over TWEEN_TIME_08. With
    /// bBackScene false it also fades the background to black over one second, ending in
    /// OnTweenInComplete, and moves the camera to its preview pose after a one-second delay over
    /// 0.4 seconds.
    /// </summary>
    public void TweenIn(bool bBackScene = false)
    {
        _backFrame.TweenIn();
        _goTanks.SetActive(true);

        iTween.MoveTo(_goLeft, iTween.Hash("x", 0, "time", TWEEN_TIME_08));
        iTween.MoveTo(_goRight, iTween.Hash("x", 0, "time", TWEEN_TIME_08));

        if (!bBackScene)
        {
            _goBG.SetActive(true);
            iTween.ColorTo(_goBG, iTween.Hash("color", Color.black, "time", 1f, "oncompletetarget", gameObject, "oncomplete", "OnTweenInComplete"));
            // The camera's local y is reset to 0 first, so the delayed move always starts from the
            // same height.
            AppUI.SetLocalPosition(_goCamera3D.transform, float.NaN, 0f, float.NaN);
            iTween.MoveTo(_goCamera3D, iTween.Hash("x", 13.6f, "y", -37.6f, "z", 10.4f, "time", 0.4f, "delay", 1f));
        }
    }

    /// <summary>
    /// Slides only the two panels back to x 0. ReturnStart uses it after destruction, when the back
    /// frame and 3D stage are still shown.
    /// </summary>
    public void TweenInForSimple()
    {
        iTween.MoveTo(_goLeft, iTween.Hash("x", 0, "time", TWEEN_TIME_08));
        iTween.MoveTo(_goRight, iTween.Hash("x", 0, "time", TWEEN_TIME_08));
    }

    /// <summary>
    /// Runs when the background fade finishes. It hides the background and hides the spinner unless
    /// tutorial check 9 returns true.
    /// </summary>
    private void OnTweenInComplete()
    {
        _goBG.SetActive(false);

        //튜토리얼.
        int iCheckIndex = 9;
        if (!TutorialManager.ReqTutorialBitCheck(iCheckIndex))
            Loading.HideSpin(false);
    }

    #region TweenOut
    /// <summary>
    /// TweenOut.
    /// param[0] string, 다음 이동 할 씬의 이름.
    /// </summary>
    /// <param name="param"></param>
    public void TweenOut(params object[] param)
    {
        if (param != null)
        {
            string strSupply = (string)param[0];
            //파츠 폐기로 갈 때,
            if (strSupply.CompareTo("SPartsDestruction") == 0)
                iTween.MoveTo(_goLeft, iTween.Hash("x", -319, "time", TWEEN_TIME));
            //보관함으로 갈 때,
            else if (strSupply.CompareTo("SPartsKeep") == 0)
                iTween.MoveTo(_goLeft, iTween.Hash("x", -319, "time", TWEEN_TIME));
            else
            {
                _backFrame.TweenOut();
                // For the colour change scene no completion callback is attached, so _goTanks
                // stays active and the 3D preview remains visible while colours change.
                if (strSupply != "SChangePartsColor")
                    iTween.MoveTo(_goRight, iTween.Hash("x", 600, "time", TWEEN_TIME, "oncompletetarget", gameObject, "oncomplete", "OnTweenOutComplete"));
                else
                    iTween.MoveTo(_goRight, iTween.Hash("x", 600, "time", TWEEN_TIME));

                // Every target except "CellPartsManage" also slides the left panel to -319.
                switch (strSupply)
                {
                    case "CellPartsManage":
                        break;
                    default:
                        iTween.MoveTo(_goLeft, iTween.Hash("x", -319, "time", TWEEN_TIME));
                        break;
                }
            }
        }
        else
        {
            Debug.LogError("Failed");
            _backFrame.TweenOut();
            iTween.MoveTo(_goRight, iTween.Hash("x", 600, "time", TWEEN_TIME));
            iTween.MoveTo(_goLeft, iTween.Hash("x", -319, "time", TWEEN_TIME));
        }
    }

    /// <summary>
    /// Hides the whole 3D stage once the right panel has finished leaving.
    /// </summary>
    private void OnTweenOutComplete()
    {
        _goTanks.SetActive(false);
    }
    #endregion
    #endregion

    #region OnClickFunction
    #region ResponseFunc
    /// <summary>
    /// Applies the server's lock result. It writes Lock to the table record and to the row with the
    /// same serial in the list for the current _eKeep; both must exist or the writes fail. It then
    /// updates the one visible cell showing that serial, and if no cell shows it, only the data
    /// changes.
    /// </summary>
    public void ResPartsLock(PartsLockRes res)
    {
        EfficientAdapter.STData stData = null;
        STPartsData stPartsData = null;

        switch (_eKeep)
        {
            case E_PARTS_KEEP.DEFAULT:
                stPartsData = SharedData.tableMyParts.Find(res.PartsSn);
                stData = _listData.Find(a => a.lPartsSn == res.PartsSn);
                break;
            case E_PARTS_KEEP.ALL_KEEP:
                stPartsData = SharedData.tableMyPartsKeep.Find(res.PartsSn);
                stData = _listKeep.Find(a => a.lPartsSn == res.PartsSn);
                break;
        }
        
        stPartsData.bLock = res.Lock;
        stData.bLock = res.Lock;

        CellPartsManage cell = null;

        int iChildCnt = _adapter._listCell.Count;

        // Every cell is checked without stopping early, so when two cells carry the serial, the
        // later one in _listCell is updated.
        for (int i = 0; i < iChildCnt; i++)
        {
            if (null == _adapter._listCell[i])
                continue;

            if (_adapter._listCell[i]._stData.lPartsSn == res.PartsSn)
                cell = _adapter._listCell[i];
        }

        if (null != cell)
        {
            cell._bLock = res.Lock;
            cell.RedrawCellColor();
        }
        Loading.HideSpin(false);
    }
    #endregion
    public void OnClickScroll()
    {
        Debug.Log("Click Scroll!");
    }

    // 보관함으로 가는 버튼.
    public void OnClickKeep()
    {
        Loading.ShowSpin(false);

        _eState = E_PARTSMANAGE_SCENE_STATE.KEEP;

        if (_adapter._listCell.Count > 0)
            _adapter._listCell.Clear();

        RedrawList(_eParts);

        TweenOut("SPartsKeep");
        App.sceneManager.AddSubScene(gameObject, "SPartsManage/SPartsKeep", true);
    }

    // 보유, 보관 중 어떤 부품을 다룰 것인가.
    public void OnClickRightKeep()
    {
        switch (_eKeep)
        {
            case E_PARTS_KEEP.DEFAULT:
                _eKeep = E_PARTS_KEEP.ALL_KEEP;
                break;
            case E_PARTS_KEEP.ALL_KEEP:
                _eKeep = E_PARTS_KEEP.DEFAULT;
                break;
        }

        // The sort bar is reinitialised for WEAPON whatever _eParts currently is.
        _sortBar.Init(gameObject, E_PARTS_TYPE.WEAPON);
        SetKeepButton(_eKeep);
        switch (_eState)
        {
            case E_PARTSMANAGE_SCENE_STATE.DESTRUCTION:
                SPartsDestruction._this.OnClickRightKeep();
                break;
            case E_PARTSMANAGE_SCENE_STATE.KEEP:
                SPartsKeep._this.OnClickRightKeep();
                break;
        }

        Loading.ShowSpin(false);
        RedrawList(_eParts);
    }

    // 모드에 따라 좌측 버튼 구성이 달라짐.
    private void SetKeepButton(E_PARTS_KEEP eKeep = E_PARTS_KEEP.DEFAULT)
    {
        switch (eKeep)
        {
            case E_PARTS_KEEP.DEFAULT:
                AppUI.SetImage(_btnKeepList.image, "img/unitmanage/btn_blue01");
                AppUI.SetImage(_btnKeep.image, "img/partsmanage/btn_warehouse_in");
                AppUI.SetText(_btnKeepList.transform.FindChild("Text").GetComponent<Text>(), TextManager.Get(13066));
                AppUI.SetText(_goLeft.transform.FindChild("btnKeep/Text").GetComponent<Text>(), TextManager.Get(13067));
                break;
            case E_PARTS_KEEP.ALL_KEEP:
                AppUI.SetImage(_btnKeepList.image, "img/unitmanage/btn_yellow01");
                AppUI.SetImage(_btnKeep.image, "img/partsmanage/btn_warehouse_out");
                AppUI.SetText(_btnKeepList.transform.FindChild("Text").GetComponent<Text>(), TextManager.Get(13069));
                AppUI.SetText(_goLeft.transform.FindChild("btnKeep/Text").GetComponent<Text>(), TextManager.Get(13070));
                break;
        }
    }

    //파츠 폐기로 가는 버튼.
    public void OnClickDestruction()
    {
        // 탱크 회전시 튕겨져 전투씬으로 들어가는 문제 수정(씬을 동시에 두개 띄우려는 상황 발생)
        // 같은 씬을 두개 띄우는 상황이 생기지 않도록 약간의 딜레이를 두어 예방한다.
        if (_bPreventSameTime)
            return;

        // The guard flag is cleared by PreventSameTime after half a second. Clicks in between
        // leave at the check above.
        _bPreventSameTime = true;
        Invoke("PreventSameTime", 0.5f);
        
        Loading.ShowSpin(false);

        // State is set before ChangeCellColor, whose RedrawList then leaves out equipped parts for
        // destruction.
        _eState = E_PARTSMANAGE_SCENE_STATE.DESTRUCTION;
        ChangeCellColor();

        TweenOut("SPartsDestruction");
        App.sceneManager.AddSubScene(gameObject, "SPartsManage/SPartsDestruction", true);
    }

    /// <summary>
    /// Opens the set-part upgrade for the selected row when it is a SET part that TeamDatabase
    /// allows to upgrade. Otherwise it shows toast 7007 for three seconds. It needs _stLastCellData
    /// and the "btnSetUpgrade" child of the left panel.
    /// </summary>
    public void OnClickUpgradeSetHagane()
    {
        //Upgrade_SetParts
        GameObject goButton = _goLeft.transform.FindChild("btnSetUpgrade").gameObject;
        if (null != goButton)
        {
            //셋 파츠 개량 검사 테이블 값으로 계산 하도록 변경.
            if (_stLastCellData.stParts.ePartsType == E_PARTS_TYPE.SET)     // 무조건 셋 파츠 개량 아님 할 수 있는 분류인지 먼저 체크
            {
                if (TeamDatabase.IsPossible_UpgradeSetHagane(_stLastCellData.stParts.iId))
                {
                    Upgrade_SetParts upgradeParts = goButton.GetComponent<Upgrade_SetParts>();
                    upgradeParts.WhenClickButton(_stLastCellData);
                }
                else
                {
                    AppUI.Toast(TextManager.Get(7007).strText, 3f, E_TOAST_TYPE.DARK, true);
                }
            }
            //일반 파츠면 안내메세지 띄움.
            else
            {
                AppUI.Toast(TextManager.Get(7007).strText, 3f, E_TOAST_TYPE.DARK, true);
            }
        }
    }

    /// <summary>
    /// Opens the colour change sub-scene for the selected part, passing its TankParts, or shows
    /// toast 7010 when TextureLotManager rejects the part. TweenOut with this name keeps the 3D
    /// preview shown.
    /// </summary>
    public void OnClickChangePartsColor()
    {
        if (!TextureLotManager.IsPossibleColorChange_thisParts(_stLastCellData.stParts))
        {
            AppUI.Toast(TextManager.Get(7010).strText, 3f, E_TOAST_TYPE.DARK, true);
            return;
        }

        TweenOut("SChangePartsColor");
        App.sceneManager.AddSubScene(gameObject, "SPartsManage/SChangePartsColor", true, false, _stLastCellData.stParts);
    }

    /// <summary>
    /// In KEEP or DESTRUCTION the selection is cleared and the back action goes to the sub-scene.
    /// Only in other states does the scene manager go back.
    /// </summary>
    public override void OnClickBack(bool bHardwareBackButton = false)
    {

        switch (_eState)
        {
            case E_PARTSMANAGE_SCENE_STATE.DESTRUCTION:
                ChangeCellColor();
                SPartsDestruction._this.OnClickBack();
                break;
            case E_PARTSMANAGE_SCENE_STATE.KEEP:
                ChangeCellColor();
                SPartsKeep._this.OnClickBack();
                break;
            default:
                App.sceneManager.BackScene();
                break;
        }
    }
    #endregion
    /// <summary>
    /// Rotates the turntable and preview tank around y when a drag is mostly horizontal. The
    /// pointer delta in pixels is subtracted directly as degrees: a delta of (12, -3) turns both by
    /// -12, while (2, 8) leaves them unchanged.
    /// </summary>
    public void OnDrag(BaseEventData eventData)
    {
        PointerEventData pButton = (PointerEventData)eventData;

        Vector3 vecAngleTurnTable = _transTurnTable.localRotation.eulerAngles;
        Vector3 vecAngle = _transGarage.localRotation.eulerAngles;
        Vector3 vecAngleTank = _transTank.localRotation.eulerAngles;

        float fPosX = Mathf.Abs(pButton.delta.x);
        float fPosY = Mathf.Abs(pButton.delta.y);
        if (fPosX > fPosY)
        {
            vecAngleTurnTable.y -= pButton.delta.x;
            vecAngleTank.y -= pButton.delta.x;
        }
        _transTurnTable.localRotation = Quaternion.Euler(vecAngleTurnTable);
        // The garage rotation is rebuilt from its own current Euler angles, which leaves its angle
        // as it was.
        _transGarage.localRotation = Quaternion.Euler(vecAngle);
        _transTank.localRotation = Quaternion.Euler(vecAngleTank);
    }

    /// <summary>
    /// Sends a request to flip the lock of the row's part, reading the current state from the table
    /// chosen by _eKeep. The result arrives later in ResPartsLock, which hides the spinner shown
    /// here. The return value is always true.
    /// </summary>
    public bool OnClickLock(EfficientAdapter.STData stData)
    {
        Loading.ShowSpin(false);
        STPartsData stPartsData = null;

        switch (_eKeep)
        {
            case E_PARTS_KEEP.DEFAULT:
                stPartsData = SharedData.tableMyParts.Find(stData.lPartsSn);
                break;
            case E_PARTS_KEEP.ALL_KEEP:
                stPartsData = SharedData.tableMyPartsKeep.Find(stData.lPartsSn);
                break;
        }

        // 테이블에 있는 부품 잠그기 요청.
        ProtoHandler._this.ReqPartsLock(stData.lPartsSn, !stPartsData.bLock);
        return true;
    }

    /// <summary>
    /// Handles a cell tap. In KEEP and DESTRUCTION it toggles the row into the sub-scene's
    /// multi-selection. When _eState is NONE it makes the row the single selection, rebuilds the 3D
    /// preview and refreshes an open radar chart or stats frame. In every state it updates the top
    /// bar and stores the row as _stLastCellData.
    /// </summary>
    public bool OnClickCell(RectTransform rt)
    {
        CellPartsManage cell = rt.GetComponent<CellPartsManage>();

        for (int i = 0; i < 8; i++)
            StatsGraphs._astrSaveOrginTextForSimple.SetValue(string.Empty, i);
        
        // Only when _eState's numeric value is 0 is the previous selection cleared. Tapping the
        // already selected row clears it here and the toggle below sets it again, so it stays
        // selected.
        if (_stLastCellData != null && 0 == (int)_eState)
            _stLastCellData.bChecked = false;

        // When SPartsKeep reports no remaining capacity, new rows cannot be checked and toast
        // 13065 appears, but unchecking an already checked row still goes through.
        if (_eState == E_PARTSMANAGE_SCENE_STATE.KEEP && SPartsKeep._this.GetRemainCnt() == 0 && cell._stData.bChecked == false )
        {
            AppUI.Toast(TextManager.Get(13065).strText, 3f, E_TOAST_TYPE.DEFAULT, true);
            return false;
        }

        switch (_eState)
        {
            case E_PARTSMANAGE_SCENE_STATE.DESTRUCTION :
            case E_PARTSMANAGE_SCENE_STATE.KEEP :
                break;
            case E_PARTSMANAGE_SCENE_STATE.NONE :
                if (E_PARTSMANAGE_SCENE_STATE.DESTRUCTION != _eState)
                {
                    // Walks the live cells under the list content and turns off the highlight of
                    // the one bound to the previous selection.
                    int iListCnt = _listView._rtContent.transform.childCount;

                    for (int i = 0; i < iListCnt; i++)
                    {
                        Transform trChild = _listView._rtContent.transform.GetChild(i);
                        CellPartsManage cellManage = trChild.GetComponent<CellPartsManage>();

                        if (cellManage._stData == _stLastCellData)
                            cellManage.SetImage(false);
                    }
                }
                break;
        }

        cell._stData.bChecked = !cell._stData.bChecked;
        
        switch (_eState)
        {
            // In both sub-scene modes the cell shows the new check state and its lock visual, and
            // the sub-scene receives the row so it can add or remove it.
            case E_PARTSMANAGE_SCENE_STATE.DESTRUCTION:
                cell.SetImage(cell._stData.bChecked);
                cell.SetLockForDestruction(cell._stData.bChecked);
                SPartsDestruction._this.OnClickCell(cell._stData.bChecked, cell._stData);
                break;
            case E_PARTSMANAGE_SCENE_STATE.KEEP:
                cell.SetImage(cell._stData.bChecked);
                cell.SetLockForDestruction(cell._stData.bChecked);
                SPartsKeep._this.OnClickCell(cell._stData.bChecked, cell._stData);
                break;
            case E_PARTSMANAGE_SCENE_STATE.NONE:
                //부품 관련 3D객체는 언제나 Refresh가 가능.
                if (null != _goParts)
                    DestroyImmediate(_goParts);
                _iPartsId = cell._stData.stParts.iId;
                _iTextureId = cell._stData.stParts.iTextureNum;

                Loading.ShowSpin(false);

                // Non-SET parts load one model by the list's type. Weapons pass bEnterScene false
                // so CoCreateWeapon hides the spinner. SET parts build a whole preview tank with
                // texture 0.
                if (cell._stData.stParts.ePartsType != E_PARTS_TYPE.SET)
                {
                    switch (_eParts)
                    {
                        case E_PARTS_TYPE.WEAPON:
                            StartCoroutine(CoCreateWeapon(_iPartsId, _iTextureId, false));
                            break;
                        case E_PARTS_TYPE.TOP:
                        case E_PARTS_TYPE.LEG:
                            StartCoroutine(CoCreateParts(_iPartsId, _eParts, _iTextureId));
                            break;
                    }
                }
                else
                {
                    StartCoroutine(coLoadTank(cell._stData.stParts, 0));
                }

                // An open radar chart gets the stats of this single part and a new maximum level
                // label. Otherwise an open stats frame is reinitialised.
                if (_bIsRadarChartOn)
                {
                    StatsValuesMgr.Cal_StatsSingleParts(null, _iPartsId, _eParts, E_CHOICE_GRAPH_CHART.RADAR_CHART);

                    int iValue = 0;
                    StatsValuesMgr.Get_MaximumRate(ref iValue, false);
                    _RadarChart.AdjustMaximumLevelText(iValue);
                }
                else if (_bIsStatsFrameOn)
                {
                    _ParamFrame.InitParameterFrame(null, E_PARTS_PURPOSE.INFORMATION, null, false);
                }
                cell.SetImage(cell._stData.bChecked);
                break;
        }
        _topBar.Set(cell._stData.stParts.ePartsType, cell._stData.stParts.iId);
        _stLastCellData = cell._stData;
        return true;
    }

    /// <summary>
    /// Builds a preview Tank for a SET part from a virtual team. The set's weapon, top and leg ids
    /// come from TeamDatabase, the crew serials come from the first team of the first party, and
    /// all three textures use iSetHaganeTexture. At least one party with one team must exist.
    /// </summary>
    public IEnumerator coLoadTank(TankParts stParts, int iSetHaganeTexture = 0)
    {
        GameObject goParts = new GameObject("goParts");
        goParts.transform.SetParent(_transTank);
        _goParts = goParts;
        AppUI.SetLocalPosition(_goParts.transform, 0f, 0f, 0f);
        AppUI.SetLocalRotation(_goParts.transform, 0f, 0f, 0f);
        _tank = goParts.AddComponent<Tank>();

        STTeamData stOriginTeam = SharedData.FindTeam(SharedData.listMyParty[0].alTeamSn[0]);
        STTeamData stVirtualTeam = new STTeamData();
        int iWeaponId = 0, iTopId = 0, iLegId = 0;

        TeamDatabase.GetTankPartsID_From_Set(ref iWeaponId, ref iTopId, ref iLegId, stParts.iId);
        stVirtualTeam.iPartsWeaponId = iWeaponId;
        stVirtualTeam.iPartsTopId = iTopId;
        stVirtualTeam.iPartsLegId = iLegId;
        stVirtualTeam.lUnitCommanderSn = stOriginTeam.lUnitCommanderSn;
        stVirtualTeam.lUnitAttackerSn = stOriginTeam.lUnitAttackerSn;
        stVirtualTeam.lUnitDriverSn = stOriginTeam.lUnitDriverSn;
        stVirtualTeam.iWeaponTextureId = iSetHaganeTexture;
        stVirtualTeam.iTopTextureId = iSetHaganeTexture;
        stVirtualTeam.iLegTextureId = iSetHaganeTexture;
        
        _tank.NewTeamSetParam(E_TANK_SIDE.PREVIEW, null, stVirtualTeam);

        // _goNodeCameraTarget 카메라 초기 설정 값 참조가 늦어서 참조가 걸리는 문제가 발생하여 해결.
        while (_tank.IsChangingParts() || null == _tank._goNodeCameraTarget)
        {
            yield return new WaitForEndOfFrame();
        }

        Loading.HideSpin(false);
        yield return null;
    }

    /// <summary>
    /// Runs when a type tab turns on. It resets the evaluation texts and the selection (unless
    /// PopupSetUpgrade is open), refreshes the sub-scene counters and switches _eParts by the digit
    /// in the tab's name. It then rebuilds the list and restarts auto-selection through CoWaitList.
    /// Tabs turning off do nothing.
    /// </summary>
    public void OnToggleBottom(Toggle toggle)
    {
        if (toggle.isOn)
        {
            // 간이 평가 텍스트 초기화.
            for (int i = 0; i < 8; i++)
                StatsGraphs._astrSaveOrginTextForSimple.SetValue(string.Empty, i);

            // 정렬된 상태 보관용 리스트.
            List<EfficientAdapter.STData> listSortData = null;
            List<STPartsData> listPartsData = null;

            // 보관한 부품보는 건지 체크 후 알맞는 리스트 가져온다.
            switch (_eKeep)
            {
                case E_PARTS_KEEP.DEFAULT:
                    listSortData = _listData;
                    listPartsData = SharedData.tableMyParts.GetList();
                    break;
                case E_PARTS_KEEP.ALL_KEEP:
                    listSortData = _listKeep;
                    listPartsData = SharedData.tableMyPartsKeep.GetList();
                    break;
            }
            listSortData.Clear();

            if (0 < listSortData.Count)
                listSortData.Clear();

            if (null == PopupSetUpgrade._this)
                _stLastCellData = null;

            switch (_eState)
            {
                case E_PARTSMANAGE_SCENE_STATE.DESTRUCTION :
                    SPartsDestruction._this.RenewCount();
                    break;
                case E_PARTSMANAGE_SCENE_STATE.KEEP :
                    SPartsKeep._this.RenewCount();
                    break;
            }

            // Every character except digits and dots is removed from the tab name, so "Toggle2"
            // becomes "2" and selects TOP. A name without digits would leave an empty string,
            // which int.Parse rejects with a FormatException.
            int iIndex = int.Parse(Regex.Replace(toggle.name, "[^0-9.]", string.Empty));

            switch (iIndex)
            {
                case 1:
                    _eParts = E_PARTS_TYPE.WEAPON;
                    break;
                case 2:
                    _eParts = E_PARTS_TYPE.TOP;
                    break;
                case 3:
                    _eParts = E_PARTS_TYPE.LEG;
                    break;
            }

            // This fills the list from the owned table in both modes, and only the top bar below
            // uses the result. RedrawList then clears this same list and refills it from the table
            // chosen by _eKeep.
            int iTotalCount = SharedData.tableMyParts.GetList().Count;

            for (int i = 0; i < iTotalCount; i++)
            {
                STPartsData stPartsData = SharedData.tableMyParts.GetList()[i];
                if (TeamDatabase.tableParts.Find(stPartsData.iPartsId) != null)
                {
                    TankParts stParts = TeamDatabase.tableParts.Find(stPartsData.iPartsId).DeepCopy<TankParts>();
                    if (stParts != null)
                    {
                        if (stParts.ePartsType == _eParts)
                        {
                            EfficientAdapter.STData stData = new EfficientAdapter.STData();
                            stData.lPartsSn = stPartsData.lPartsSn;
                            stData.stParts = stParts;
                            stData.bLock = stPartsData.bLock;
                            stData.stParts.iTextureNum = stPartsData.iTextureId;

                            listSortData.Add(stData);
                        }
                        else if (stParts.ePartsType == E_PARTS_TYPE.SET)
                        {
                            EfficientAdapter.STData stData = new EfficientAdapter.STData();
                            stData.lPartsSn = stPartsData.lPartsSn;
                            stData.stParts = stParts;
                            stData.bLock = stPartsData.bLock;
                            stData.stParts.iTextureNum = stPartsData.iTextureId;

                            listSortData.Add(stData);
                        }
                    }
                }
            }

            // The top bar shows the first owned part of the chosen type when at least one matches.
            if (null == PopupSetUpgrade._this && listSortData.Count > 0)
                _topBar.Set(_eParts, listSortData[0].stParts.iId);
            
            RedrawList(_eParts);

            // An open radar chart is reset for the parts manager category so it no longer shows
            // the previous type's part.
            if (_bIsRadarChartOn && null != _RadarChart)
            {
                _RadarChart.InitRadar(E_RADAR_CATEGORY.PARTS_MANAGER, null, null);
            }
            StartCoroutine(CoWaitList());
        }
    }

    //리스트에 항목이 채워지길 기다린다, 파츠1개로 고정시키도록 해야된다.
    private IEnumerator CoWaitList()
    {
        while (_listView._rtContent.childCount == 0)
            yield return null;

        switch (_eState)
        {
            // In destruction mode the first child is only auto-clicked when the destruction
            // scene's _bDestroyScene flag is set. Storage mode never auto-selects.
            case E_PARTSMANAGE_SCENE_STATE.DESTRUCTION :
                if (SPartsDestruction._this._bDestroyScene)
                    OnClickCell(_listView._rtContent.GetChild(0).GetComponent<RectTransform>());
                break;
            case E_PARTSMANAGE_SCENE_STATE.KEEP :
                break;
            default :
                // Normally the first child under the list content is clicked. While
                // PopupSetUpgrade is open, the cell whose serial matches _stLastCellData is
                // clicked instead, so the upgraded part stays selected.
                if (null == PopupSetUpgrade._this)
                {
                    OnClickCell(_listView._rtContent.GetChild(0).GetComponent<RectTransform>());
                }
                else
                {
                    int iListCnt = _listView._rtContent.childCount;

                    for (int i = 0; i < iListCnt; i++)
                    {
                        CellPartsManage cell = _listView._rtContent.GetChild(i).GetComponent<CellPartsManage>();
                        if (_stLastCellData.lPartsSn == cell._stData.lPartsSn)
                        {
                            OnClickCell(_listView._rtContent.GetChild(i).GetComponent<RectTransform>());
                            break;
                        }
                    }
                }
                break;
        }

        if (null != PopupSetUpgrade._this)
            Loading.HideSpin(false);

        yield return null;
    }

    #region ParamFrame_and_ChartFunc
    //LeafBookshelf 사용, 3가지 상태의 버튼.
    public void OnClickDisplay()
    {
        GameObject goButton = _goLeft.transform.FindChild("btnDisplay").gameObject;
        Image imageButton = goButton.GetComponent<Image>();
        LeafBookShelf leafBook = goButton.GetComponent<LeafBookShelf>();

        leafBook.InitBookShelf(imageButton, 4, "btn_view_ani1", "organize");
        leafBook.Play(0.12f, TWEEN_DELAY);
        
        switch (_iParameterButtonClickCount)
        {
            case 0 :    // 레이더 차트.
                {
                    E_RADAR_CATEGORY eCategory = E_RADAR_CATEGORY.PARTS_MANAGER;
                    _bIsRadarChartOn = true;
                    _goChart = OrganizeRadarChart.InstantiatePrefab(_goRadarChart, gameObject);
                    _RadarChart = _goChart.GetComponent<OrganizeRadarChart>();
                    _RadarChart.InitRadar(eCategory, null, null);
                }
                break;
            case 1 :    // 스텟 프레임 간이 평가.
                {
                    StatsValuesMgr._IsSimpleAssessment = true;
                    Destroy(_goChart);
                    _bIsRadarChartOn = false;
                    _bIsStatsFrameOn = true;
                    _goFrame = OrganizeParameterFrame.InstantiatePrefab(_goParamFrame, gameObject);
                    _ParamFrame = _goFrame.GetComponent<OrganizeParameterFrame>();
                    _ParamFrame.InitParameterFrame(null, E_PARTS_PURPOSE.INFORMATION, null, false);
                }
                break;
            case 2 :    // 스텟 프레임 정밀 평가.
                {
                    StatsValuesMgr._IsSimpleAssessment = false;
                    Destroy(_goFrame);
                    // Destroy in Unity takes effect at the end of the frame, so coWaitToDestroy
                    // rebuilds the frame only after the old one is gone.
                    StartCoroutine(coWaitToDestroy(_goFrame));
                }
                break;
            case 3 :    // 아무 프레임도 출력하지 않는다.
                {
                    Destroy(_goFrame);
                    _bIsStatsFrameOn = false;
                    _iParameterButtonClickCount = 0;
                    if (null != SOrganizeUnit._this)
                        SOrganizeUnit._this.TweenScaleToCardFrame(true);
                }
                return;
        }
        _iParameterButtonClickCount++;
    }

    //파츠 클릭 시 파괴되지 않은 부품을 파괴 할 수 있도록 함.
    private IEnumerator coWaitToDestroy(GameObject go)
    {
        while (go != null)
            yield return new WaitForSeconds(TWEEN_DELAY);
        _bIsRadarChartOn = false;
        _bIsStatsFrameOn = true;
        _goFrame = OrganizeParameterFrame.InstantiatePrefab(_goParamFrame, gameObject);
        _ParamFrame = _goFrame.GetComponent<OrganizeParameterFrame>();
        _ParamFrame.InitParameterFrame(null, E_PARTS_PURPOSE.INFORMATION, null, false);
    }
    #endregion
    #region PreventSameTime
    /// <summary>
    /// Invoked 0.5 seconds after OnClickDestruction to allow the next destruction click.
    /// </summary>
    private void PreventSameTime()
    {
        _bPreventSameTime = false;
    }
    #endregion
    #region Coroutine_CreateParts
    public IEnumerator CoCreateParts(int iPartsID, E_PARTS_TYPE ePartsType, int iTextureId)
    {
        Loading.ShowSpin(false);

        string strPart = null;
        string strTexture = string.Empty;
        string strMaterial = string.Empty;

        //새로 교체될 텍스쳐/머터리얼은 단순 참조용.
        Material newMaterial = null;
        Texture2D newTexture = null;

        switch (ePartsType)
        {
            case E_PARTS_TYPE.WEAPON :
                TankWeaponData.Param stWeaponData = TeamDatabase.GetTankWeaponData(iPartsID);
                strPart = stWeaponData.strFileName;
                strTexture = stWeaponData.GetTextureName(iTextureId);
                strMaterial = stWeaponData.GetMaterialName(iTextureId);
                break;
            case E_PARTS_TYPE.TOP :
                TankTopData.Param stTopData = TeamDatabase.GetTankTopData(iPartsID);
                strPart = stTopData.strFileName;
                strTexture = stTopData.GetTextureName(iTextureId);
                strMaterial = stTopData.GetMaterialName(iTextureId);
                break;
            case E_PARTS_TYPE.LEG :
                TankLegData.Param stLegData = TeamDatabase.GetTankLegData(iPartsID);
                strPart = stLegData.strFileName;
                strTexture = stLegData.GetTextureName(iTextureId);
                strMaterial = stLegData.GetMaterialName(iTextureId);
                break;
        }

        string strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart, App.GetOS());
        WWW www = WWWManager.WWW(strPath);

        while (!www.isDone)
            yield return null;

        GameObject preParts = null;

        // If the load fails, a popup names the missing file and the type's default model
        // (weapon_0001, top_0001 or leg_0001) is loaded instead. The second load's error is not
        // checked.
        if (string.IsNullOrEmpty(www.error))
        {
            preParts = WWWManager.AssetbundleLoad(www, strPart, true);
        }
        else
        {
            Debug.Log(www.error);

            if (preParts == null)
            {
                Popup.InstantiatePopup(App.sceneManager.GetCurrentScene(), strPart + " is Not Found", 760, 460, true, E_POPUP.YES);
                switch (ePartsType)
                {
                    case E_PARTS_TYPE.WEAPON :
                        strPart = "weapon_0001";
                        break;
                    case E_PARTS_TYPE.TOP :
                        strPart = "top_0001";
                        break;
                    case E_PARTS_TYPE.LEG :
                        strPart = "leg_0001";
                        break;
                }

                strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart, App.GetOS());
                www = WWWManager.WWW(strPath);

                while (!www.isDone)
                    yield return null;

                preParts = WWWManager.AssetbundleLoad(www, strPart, true);
            }
        }

        _goParts = (GameObject)Instantiate(preParts);
        _goParts.name = "parts";
        _goParts.transform.SetParent(_transTank);

        // Material and texture are optional: an empty name skips the download, and a failed
        // download leaves them null, so the model keeps what the bundle gave it.
        if (strMaterial.Length > 0)
        {
            strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strMaterial, App.GetOS());
            www = WWWManager.WWW(strPath);

            while (!www.isDone)
                yield return null;

            if (string.IsNullOrEmpty(www.error))
            {
                newMaterial = WWWManager.AssetbundleLoadMaterial(www, strMaterial);
            }
        }

        if (strTexture.Length > 0)
        {
            strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strTexture, App.GetOS());
            www = WWWManager.WWW(strPath);

            while (!www.isDone)
                yield return null;

            if (string.IsNullOrEmpty(www.error))
            {
                newTexture = WWWManager.AssetbundleLoadTexture2D(www, strTexture);
            }

        }
        Renderer[] listRenderer = _goParts.GetComponentsInChildren<Renderer>();

        // The texture goes on each renderer's current material before newMaterial replaces that
        // material. When both load, each renderer ends up with newMaterial as it came from the
        // bundle.
        for (int i = 0; i < listRenderer.Length; i++)
        {
            if (newTexture != null)
                listRenderer[i].material.mainTexture = newTexture;

            if (newMaterial != null)
                listRenderer[i].material = newMaterial;
        }

        switch (ePartsType)
        {
            case E_PARTS_TYPE.TOP :
            case E_PARTS_TYPE.WEAPON :
                    // One frame passes before measuring so the bounds are calculated from the
                    // instantiated renderers.
                    yield return new WaitForEndOfFrame();
                    float fWorldBoundsMinY = 0;
                    float fHeight = 0;

                    Renderer[] renderer = _goParts.GetComponentsInChildren<Renderer>();

                    for (int i = 0; i < renderer.Length; i++)
                    {
                        Bounds worldBounds = renderer[i].gameObject.CalculateBoundingBox();
                        // fWorldBoundsMinY keeps the bottom of the last renderer in the loop, and
                        // fHeight, the tallest renderer, is only logged.
                        fWorldBoundsMinY = worldBounds.min.y;
                        Debug.LogGreen(renderer[i].gameObject.name + "  " + worldBounds.size.y + "  " + worldBounds.center.y + "  " + worldBounds.min.y);

                        fHeight = Mathf.Max(fHeight, worldBounds.size.y);
                    }
                    Debug.LogCyan(fHeight);

                    // The part is lifted so its measured bottom sits at local y 1: a bottom at
                    // -0.4 gives y 1.4. Legs stay at the origin instead.
                    AppUI.SetLocalPosition(_goParts.transform, 0f, 1f + -fWorldBoundsMinY, 0f);
                    AppUI.SetLocalRotation(_goParts.transform, 0f, 0f, 0f);
                break;
            case E_PARTS_TYPE.LEG :
                AppUI.SetLocalPosition(_goParts.transform, 0f, 0f, 0f);
                break;
        }
        AppUI.SetLocalRotation(_goParts.transform, 0f, 0f, 0f);

        Loading.HideSpin(false);
        yield return null;
    }

    /// <summary>
    /// Loads a weapon preview. Names not starting with "w2" load one model, with fallback "w1_0001"
    /// and no popup. "w2" names load a left and right model under an empty "parts" parent. The
    /// result is then lifted like CoCreateParts, and bEnterScene false hides the spinner at the
    /// end.
    /// </summary>
    public IEnumerator CoCreateWeapon(int iPartsID, int iTextureId, bool bEnterScene = true)
    {
        Texture2D newTexture = null;
        Material newMaterial = null;
        
        //단 한 번의 Scene 진입 시 1번만 이미지를 Instantiate하는 것은 일시적으로 Material이 날아가는 현상을 고친다.

        TankWeaponData.Param stWeaponData = TeamDatabase.GetTankWeaponData(iPartsID);
        string strPart = stWeaponData.strFileName;
        string strTexture = stWeaponData.GetTextureName(iTextureId);
        string strMaterial = stWeaponData.GetMaterialName(iTextureId);

        // w2Xxxx 아니면 한손 무기 계열.
        if (!strPart.StartsWith("w2"))
        {
            string strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart, App.GetOS());
            WWW www = WWWManager.WWW(strPath);

            while (!www.isDone)
                yield return null;

            GameObject preWep = null;
            
            if (string.IsNullOrEmpty(www.error))
            {
                preWep = WWWManager.AssetbundleLoad(www, strPart, true);
            }
            else
            {
                Debug.Log(www.error);

                if (preWep == null)
                {
                    strPart = "w1_0001";
                    strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, strPart, App.GetOS());
                    www = WWWManager.WWW(strPath);

                    while (!www.isDone)
                        yield return null;

                    preWep = WWWManager.AssetbundleLoad(www, strPart, true);
                }
            }

            if (strMaterial.Length > 0)
            {
                strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strMaterial, App.GetOS());
                www = WWWManager.WWW(strPath);

                while (!www.isDone)
                    yield return null;

                if (string.IsNullOrEmpty(www.error))
                {
                    newMaterial = WWWManager.AssetbundleLoadMaterial(www, strMaterial);
                }
            }

            if (strTexture.Length > 0)
            {
                strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strTexture, App.GetOS());
                www = WWWManager.WWW(strPath);

                while (!www.isDone)
                    yield return null;

                if (string.IsNullOrEmpty(www.error))
                {
                    newTexture = WWWManager.AssetbundleLoadTexture2D(www, strTexture);
                }
            }

            _goParts = (GameObject)Instantiate(preWep);
            _goParts.name = "parts";
            _goParts.transform.SetParent(_transTank);

            Renderer[] listRenderer = _goParts.GetComponentsInChildren<Renderer>();

            for (int i = 0; i < listRenderer.Length; i++)
            {
                if (newTexture != null)
                    listRenderer[i].material.mainTexture = newTexture;

                if (newMaterial != null)
                    listRenderer[i].material = newMaterial;
            }
        }
        // w2Xxxx, 양손 무기 계열
        else
        {
            // The side letter goes in after the first two characters: "w2_0005" becomes "w2l_0005"
            // and "w2r_0005". Each side falls back separately to the 0002 model of that side, with
            // a popup naming the missing file.
            string filename1 = strPart.Insert(2, "l");
            string filename2 = strPart.Insert(2, "r");
            string strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, filename1, App.GetOS());
            WWW www = WWWManager.WWW(strPath);

            while (!www.isDone)
                yield return null;

            GameObject preWep1 = null;

            if (string.IsNullOrEmpty(www.error))
            {
                preWep1 = WWWManager.AssetbundleLoad(www, filename1, true);
            }
            else
            {
                Debug.Log(www.error);

                if (preWep1 == null)
                {
                    Popup.InstantiatePopup(App.sceneManager.GetCurrentScene(), filename1 + " is Not Found", 760, 460, true, E_POPUP.YES);

                    filename1 = "w2l_0002";

                    strPath = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, filename1, App.GetOS());
                    www = WWWManager.WWW(strPath);

                    while (!www.isDone)
                        yield return null;

                    preWep1 = WWWManager.AssetbundleLoad(www, filename1, true);
                }
            }

            string strPath2 = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, filename2, App.GetOS());
            WWW www2 = WWWManager.WWW(strPath2);

            while (!www2.isDone)
                yield return null;

            GameObject preWep2 = null;

            if (string.IsNullOrEmpty(www2.error))
            {
                preWep2 = WWWManager.AssetbundleLoad(www2, filename2, true);
            }
            else
            {
                Debug.Log(www2.error);

                if (preWep2 == null)
                {
                    Popup.InstantiatePopup(App.sceneManager.GetCurrentScene(), filename2 + " is Not Found", 760, 460, true, E_POPUP.YES);
                    filename2 = "w2r_0002";

                    strPath2 = string.Format("file:///{0}/model/{1}.{2}", Application.persistentDataPath, filename2, App.GetOS());
                    www2 = WWWManager.WWW(strPath2);

                    while (!www2.isDone)
                        yield return null;

                    preWep2 = WWWManager.AssetbundleLoad(www2, filename2, true);
                }
            }

            
            if (strMaterial.Length > 0)
            {
                strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strMaterial, App.GetOS());
                www = WWWManager.WWW(strPath);

                while (!www.isDone)
                    yield return null;

                if (string.IsNullOrEmpty(www.error))
                {
                    newMaterial = WWWManager.AssetbundleLoadMaterial(www, strMaterial);
                }
            }

            if (strTexture.Length > 0)
            {
                strPath = string.Format("file:///{0}/model/mat/{1}.{2}", Application.persistentDataPath, strTexture, App.GetOS());
                www = WWWManager.WWW(strPath);
                while (!www.isDone)
                    yield return null;

                if (string.IsNullOrEmpty(www.error))
                {
                    newTexture = WWWManager.AssetbundleLoadTexture2D(www, strTexture);
                }
            }

            _goParts = new GameObject();
            _goParts.name = "parts";
            _goParts.transform.SetParent(_transTank);

            // Both halves are instantiated at the world origin with no rotation and then parented
            // to the empty "parts" object.
            GameObject goW1 = (GameObject)Instantiate(preWep1, Vector3.zero, Quaternion.identity);
            GameObject goW2 = (GameObject)Instantiate(preWep2, Vector3.zero, Quaternion.identity);

            goW1.transform.SetParent(_goParts.transform);
            goW2.transform.SetParent(_goParts.transform);

            Renderer[] listRenderer = _goParts.GetComponentsInChildren<Renderer>();

            for (int i = 0; i < listRenderer.Length; i++)
            {
                if (newTexture != null)
                    listRenderer[i].material.mainTexture = newTexture;

                if (newMaterial != null)
                    listRenderer[i].material = newMaterial;
            }
        }


        yield return new WaitForEndOfFrame();
        
        float fWorldBoundsMinY = 0;
        float fHeight = 0;
        Renderer[] renderer = null;
        
        // Scene 첫 진입 시 간혹 renderer가 계산이 안되는 문제가 발생하여 해결 및 연산 낭비 줄임.
        do
        {
            renderer = _goParts.GetComponentsInChildren<Renderer>();
            yield return new WaitForEndOfFrame();
        } while (renderer.Length == 0);

        for (int i = 0; i < renderer.Length; i++)
        {
            Bounds worldBounds = renderer[i].gameObject.CalculateBoundingBox();
            fWorldBoundsMinY = worldBounds.min.y;
            fHeight = Mathf.Max(fHeight, worldBounds.size.y);
        }

        // Same lift rule as CoCreateParts: the last renderer's bottom ends at local y 1.
        AppUI.SetLocalPosition(_goParts.transform, 0f, 1f + -fWorldBoundsMinY, 0f);
        AppUI.SetLocalRotation(_goParts.transform, 0f, 0f, 0f);

        if (!bEnterScene)
            Loading.HideSpin(false);

        yield return null;
    }
    #endregion
    /// <summary>
    /// IComparer for List.Sort of rows. The sort key and the direction sign go to the base class
    /// comparisons for weapon, top or leg; every type other than WEAPON and TOP uses the leg
    /// comparison.
    /// </summary>
    public class SortParts : Defines.BasePartsSort, IComparer<EfficientAdapter.STData>
    {
        private E_PARTS_TYPE _eParts;
        private int _iSign;

        /// <summary>
        /// This constructor sets only the sort key, leaving _eParts at its default value and _iSign
        /// at 0.
        /// </summary>
        public SortParts(int iSort)
        {
            _eSort = (E_SORT_PARTS)iSort;
        }

        public SortParts(int iSort, E_PARTS_TYPE eParts, bool bUpDown)
        {
            _eSort = (E_SORT_PARTS)iSort;
            _eParts = eParts;
            // bUpDown true passes +1 to the base comparison and false passes -1, which the base
            // methods receive as the direction sign.
            if (bUpDown)
                _iSign = 1;
            else
                _iSign = -1;

            Debug.LogYellow(_eSort + "  " + _iSign + "  " + _eParts);
        }

        public int Compare(EfficientAdapter.STData a, EfficientAdapter.STData b)
        {
            int iCount = 0;

            switch (_eParts)
            {
                case E_PARTS_TYPE.WEAPON :
                    return CompareWeapon(a, b, _iSign, iCount);
                case E_PARTS_TYPE.TOP :
                    return CompareTop(a, b, _iSign, iCount);
                default :
                    return CompareLeg(a, b, _iSign, iCount);
            }    
        }
    }

    /// <summary>
    /// Recycling list adapter. A fixed pool of 20 cells, each 150 wide, is created on demand, and
    /// each cell is bound to a row of the current data list as it scrolls into view. Cells keep
    /// callbacks into SPartsManage._this and are also collected in _listCell for the scene's direct
    /// updates.
    /// </summary>
    public class EfficientAdapter : NUIShuttleAdapter
    {
        /// <summary>
        /// Size of the cell pool. EnterShuttle maps a row position to a pool slot modulo this
        /// value.
        /// </summary>
        private const int TOTAL_SHUTTLE = 20; //Cell이 20개.

        private List<STData> _listData;
        /// <summary>
        /// Every cell created by getShuttleView, in creation order. The scene clears it in
        /// OnClickKeep and walks it for lock and check updates.
        /// </summary>
        public List<CellPartsManage> _listCell = new List<CellPartsManage>();

        public EfficientAdapter()
        {
        }

        /// <summary>
        /// Stores the reference only. Later changes to the passed list show in getCount and
        /// EnterShuttle.
        /// </summary>
        public void SetData(List<STData> listData)
        {
            _listData = listData;
        }

        /// <summary>
        /// One list row. bChecked is the selection or multi-selection flag, bLock mirrors the
        /// server lock, and bEquiped marks parts on teams whose status is 0.
        /// </summary>
        public class STData : STPartsForListview
        {
            public int iIdx;
            public bool bNew;
            public string strName;
            public bool bChecked;
            public bool bLock;
            public bool bEquiped;
        }

        //셀 개수를 조절한다.
        public override int getCount()
        {
            // The row count comes from the last list passed to SetData, so SetData must run before
            // the list is notified.
            return _listData.Count;
        }

        public override int getShuttleCount()
        {
            return TOTAL_SHUTTLE;
        }

        public override float getShuttleWidth()
        {
            return 150f;
        }

        // 프로토타입이 세팅 전까지는 좀 많이 반복 호출. 한 번만 참조하도록 수정.
        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            // The prototype is loaded from Resources on the first call and kept in the caller's
            // ref field, so later calls reuse it.
            if (null == rtProto)
            {
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/SPartsManage/CellPartsManage")).GetComponent<RectTransform>();
            }
            return rtProto;
        }

        //동적으로 Cell View 추가.
        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            // Each pooled cell is named "c" plus its pool index and wired to the scene's click and
            // lock handlers plus its own detail handler, so SPartsManage._this must already be
            // set.
            RectTransform rect = MonoBehaviour.Instantiate(rtProto);
            rect.name = "c" + iShuttleIdx;
            CellPartsManage cell = rect.GetComponent<CellPartsManage>();
            cell.AddListner(SPartsManage._this.OnClickCell);
            cell.AddListenerDetail(cell.OnClickDetail);
            cell.AddListenerLock(SPartsManage._this.OnClickLock);

            _listCell.Add(cell);

            return rect;
        }

        //초기에 리스트에 보여질 모습. UI부분 수정.
        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellPartsManage cell = rtCell.GetComponent<CellPartsManage>();
            // Binds the row at iPosition to this cell. While the destruction scene exists, the
            // lock visual goes to pool slot iPosition % 20, so row 23 updates slot 3.
            cell.Enter(_listData[iPosition]);

            if (null != SPartsDestruction._this)
                _listCell[iPosition % TOTAL_SHUTTLE].SetLockForDestruction(cell._bLock);
            
            yield return null;
        }

        public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellPartsManage cell = rtCell.GetComponent<CellPartsManage>();
            // Unbinds the cell as it leaves the visible window.
            cell.Out();
            yield return null;
        }

        public override void OnCompleteDataSetChanged()
        {

        }
    }
}
