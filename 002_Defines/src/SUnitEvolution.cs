/*
 * Runs the unit evolution screen, where the player picks material units to feed into a base unit.
 * coStart takes the base unit from the scene parameters and builds the candidate list with
 * SetList. It sorts that list with SortData and binds it to EfficientAdapter, which recycles six
 * cell views. OnClickCell keeps _iCounting, _listSelectedUnit and the floating material cards in
 * _listStuffCard in step, and enables the button when the server count plus _iCounting equals
 * _iSelectMax. OnClickEvolution opens a yes/no popup; ReturnStart turns a Yes into the request,
 * and ResUnitEvolution applies the response and plays the production.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

//진화
public class SUnitEvolution : NUIBaseScene
{
    /// <summary>
    /// Assigned first thing in Awake; SortData's constructor and the adapter's cell callbacks reach
    /// the scene through it, so they only work once Awake has run.
    /// </summary>
    public static SUnitEvolution     _this;
    public GameObject       _goLeft;
    public GameObject       _goRight;
    public NUIListViewVertical _listView;
    public SEvolutionProduction _evolution;
    public GameObject       _goProductionLock;

    /// <summary>
    /// Candidate material entries rebuilt by SetList; the adapter is handed this same list object,
    /// so sorting or removing entries here shows after notifyDataSetChanged.
    /// </summary>
    private List<EfficientAdapter.STData>
                            _listData;
    private EfficientAdapter
                            _adapter;
    /// <summary>
    /// Entry of the most recent pick; OnClickCell treats a second click on it as a deselect, and
    /// the tier-6 paths check its rarity to decide whether to swap that pick out.
    /// </summary>
    private EfficientAdapter.STData
                            _stLastCellData;
    /// <summary>
    /// Picked material entries, in pick order; ReturnStart turns their lUnitSn values into the
    /// evolution request and ResUnitEvolution removes them from the owned-unit table.
    /// </summary>
    private List<EfficientAdapter.STData> 
                            _listSelectedUnit;
    /// <summary>
    /// One card frame per picked material, made by ExtractionStuffCard under _goStuff; frames are
    /// matched back to entries by _stUnit.lUnitSn when a pick is undone.
    /// </summary>
    private List<CardFrameMgr>
                            _listStuffCard;
    /// <summary>
    /// Filled in ResUnitEvolution before _stBaseUnit is replaced by the response's unit.
    /// </summary>
    [HideInInspector]
    public Defines.E_RARITY_CARD
                            _eOrginRarity;         // 원래 합성으로 되어있던 카드 레어도
    /// <summary>
    /// Deep copy of the base unit taken just before it is replaced, handed with the new unit to the
    /// evolution production scene.
    /// </summary>
    [HideInInspector]
    public Defines.STUnitData
                            _stPrevBaseUnit;       // 직전 기초 유닛
    /// <summary>
    /// Arrives as aoParam[0] in coStart and is swapped for a new STUnitData built from each
    /// evolution response; its iEvolutionCurrentCount is the count already stored on the server
    /// side of the required total.
    /// </summary>
    public Defines.STUnitData 
                            _stBaseUnit;           // 기초 유닛
    private CardFrameMgr    _baseCard;
    private GameObject      _goPrefab;
    private GameObject      _goSlot;
    private GameObject      _goStuff;
    public  Button          _btnEvolution;
    private GameObject      _goEffectCamera;
    
                            
    /// <summary>
    /// Set once in coStart from the base unit; the PopupBoard branch of ReturnStart reads it again
    /// to recompute _iSelectMax.
    /// </summary>
    private Defines.E_RARITY_CARD
                            _eRarity;              // 프리팹에 넣을 카드의 SSR이상인지 판별할 레어도 변수, 기초 유닛 카드 레어도
                            
    private Text            _txtNeed;              // 진화에 필요한 재료 수
    /// <summary>
    /// Total needed, compared against iEvolutionCurrentCount plus _iCounting; the tier-6 click
    /// paths switch it between EVOLUTION_UR and EVOLUTION_UR_SSR depending on the tier of the pick.
    /// </summary>
    private int             _iSelectMax;           // 필요한 갯수
    /// <summary>
    /// Picks made on this screen only, excluding the base unit's stored count; reset to 0 after
    /// each evolution response.
    /// </summary>
    private int             _iCounting;            // 카운트
    /// <summary>
    /// Becomes true after a successful evolution and is passed to BackScene when leaving.
    /// </summary>
    private bool            _bChanged;             // 변화가 있는가
    private Defines.E_SORT_UNIT   _eSort;          // 리스트 소팅

    private SortFrame       _sortframe;

    /// <summary>
    /// Static label tables shared by all instances and filled in the first Awake. Slot 0 holds an
    /// empty string, RARITY slots 1 to 6 come from text ids 100 to 105, and RARITY_SUB slots 1 to 3
    /// come from 31501 to 31503.
    /// </summary>
    private static string[]  RARITY = null;
    private static string[]  RARITY_SUB = null;

    /// <summary>
    /// Comparer for the candidate list; building one also records its sort kind in the scene's
    /// _eSort, so it must be created after _this is set.
    /// </summary>
    public class SortData : Defines.BaseSort, IComparer<EfficientAdapter.STData>
    {
        public SortData(Defines.E_UNITMANAGE_SCENE_STATE eState, Defines.E_SORT_UNIT eSortUnit)
        {
            _eSortUnit = eSortUnit;

            SUnitEvolution._this._eSort = eSortUnit;
        }

        /// <summary>
        /// Builds a bias of +10000 when a is in use and -10000 when b is in use, so the bias is
        /// zero when both or neither are used, and hands it with the two units to CompareUnit.
        /// </summary>
        public int Compare(EfficientAdapter.STData a2, EfficientAdapter.STData b2)
        {
            Defines.STUnitData a = a2.stUnit;
            Defines.STUnitData b = b2.stUnit;

            int iSc = 0;
            if (a2.bUsed) iSc += 10000;
            if (b2.bUsed) iSc += -10000;
            return CompareUnit(a, b, iSc);
        }
    }

    /// <summary>
    /// Feeds the vertical list view through NUIShuttleAdapter: six pooled cell views of width 115
    /// are made once and rebound to list positions as the view scrolls.
    /// </summary>
    public class EfficientAdapter : NUIShuttleAdapter
    {
        /// <summary>
        /// Per-entry state: bCheck mirrors selection colour, bUsed is set by SetList for units
        /// already in use elsewhere, and IsGrayScale is set when the evolution event has ended.
        /// </summary>
        public class STData
        {
            public Defines.STUnitData   
                            stUnit;
            public bool     bCheck;
            public bool     bUsed;
            public bool     IsGrayScale;
        }

        private List<STData> _listData;

        public EfficientAdapter()
        {
        }

        /// <summary>
        /// Keeps the caller's list reference rather than a copy; Awake calls this right after
        /// construction so getCount has a list to read.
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
            return 6;
        }
        
        public override float getShuttleWidth()
        {
            return 115f;
        }

        /// <summary>
        /// Loads the CellEVUnit prefab on the first call and caches it through the ref argument, so
        /// later calls reuse the same prototype.
        /// </summary>
        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            if (null == rtProto)
            {
                rtProto = ((GameObject)Resources.Load(
                    "Prefab/Scene/SUnitManage/CellEVUnit"
                    )).GetComponent<RectTransform>();
            }

            return rtProto;
        }

        /// <summary>
        /// Clones the prototype for one pooled slot, names it "c" plus the slot index, and routes
        /// its click and detail events to the scene instance through _this.
        /// </summary>
        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            RectTransform rt = ((RectTransform)GameObject.Instantiate(rtProto));

            rt.name = "c" + iShuttleIdx;
            CellEVUnit cell = rt.GetComponent<CellEVUnit>();
            cell.AddListener(SUnitEvolution._this.OnClickCell);
            cell.AddListenerDetail(SUnitEvolution._this.OnClickDetailPartialUnit);
            return rt;
        }

        /// <summary>
        /// Binds the pooled cell to the entry at iPosition in the current list; the yield lets the
        /// adapter run this as a coroutine.
        /// </summary>
        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellEVUnit cell = rtCell.GetComponent<CellEVUnit>();
            cell.Enter(_listData[iPosition]);
            yield return null;
        }

        /// <summary>
        /// Unbinds the pooled cell when its position scrolls out of view.
        /// </summary>
        public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellEVUnit cell = rtCell.GetComponent<CellEVUnit>();
            cell.Leave();
            yield return null;
        }

        public override void OnCompleteDataSetChanged()
        {
                        
        }
    }

    /// <summary>
    /// Raised by OnCompleteTweenOut; coBack polls it before leaving the scene.
    /// </summary>
    private bool     _bTweenOutComplete;
  
    // 진화 완료시에 변경을 컨트롤하기 위해 가지고 있는 것들
    private CellEVUnit _cellLast1;
    /// <summary>
    /// _cellLast1 is the cell of the latest pick, and _cellLast2 is the first tier-5 cell picked
    /// while the base unit is tier 6. A tier-5 pick that gets swapped out greys both cells with
    /// SetColor(false) and clears them.
    /// </summary>
    private CellEVUnit _cellLast2;

    enum E_EVOLUTIONLEVELSTATE
    {
        ORDINARY,          // 보통의 요구치
        NEXTVALUE_IS_MAX,  // 다음 단계 유닛의 요구량이 +를 넘어섰을 때.        
        NOWVALUE_IS_MAX,   // 현재 단계의 유닛의 요구량이 +를 넘어섰을 때.
    }

    /// <summary>
    /// Re-enables the effect camera that OnClickEvolution switched off, searching by name if it was
    /// never stored. It then slides the panels out and calls OnDestroy after TWEEN_TIME, and
    /// returns true.
    /// </summary>
    public override bool OnPreDestroy()
    {
        GameObject goEffectCamera = (null != _goEffectCamera) ? _goEffectCamera : GameObject.Find("EffectCamera");
        if (null != goEffectCamera)
        {
            goEffectCamera.SetActive(true);
        }

        TweenOut();
        Invoke("OnDestroy", TWEEN_TIME);
        return true;
    }

    //Sub에서 Scene으로 Back했을 때 호출되는 함수.
    public override void ReturnStart(string strLastScene, object[] aParam)
    {
        Debug.LogRed("BackScene : " + strLastScene);
        // strLastScene is the name of the popup or sub scene that just closed; each case restores
        // this screen to match what happened there.
        switch (strLastScene)
        {
            // The yes/no popup from OnClickEvolution is named "popup1", and aParam[0] carries the
            // player's answer as a bool.
            case "popup1":
                {
                    bool bOk = (bool)aParam[0];
                    if (bOk)
                    {
                        // Evolution goes ahead only on Yes and only when the server count plus the
                        // picked count equals the required count, the same test that enables the
                        // button.
                        if (_stBaseUnit.iEvolutionCurrentCount + _iCounting == _iSelectMax)
                        {
                            // The sum can already equal _iSelectMax with nothing picked when the
                            // stored count alone reaches it; in that case a toast with text 13007
                            // is shown instead of a request.
                            if (_listSelectedUnit.Count != 0)
                            {
                                //진화 재료 목록
                                List<long> listSn = new List<long>();
                                for (int i = 0; i < _listSelectedUnit.Count; i++)
                                {
                                    listSn.Add(_listSelectedUnit[i].stUnit.lUnitSn);
                                }

                                // The spinner shown here is hidden again at the end of
                                // ResUnitEvolution.
                                Loading.ShowSpin();
                                ProtoHandler._this.ReqUnitEvolution(_stBaseUnit.lUnitSn, listSn);
                            }
                            else
                            {
                                AppUI.Toast(TextManager.Get(13007, TextManager.E_TYPE.TEXT).strText, 3f);
                            }
                        }
                    }
                }
                break;
            // An iEvolutionUnitId of -1 greys out every entry. Otherwise the required count is
            // recomputed, and the list is rebuilt, resorted by the sort frame's current toggle and
            // rebound.
            case "PopupBoard":
                {
                    // 이벤트 진화로 들어간 진화 종료일 경우.
                    if (_stBaseUnit.iEvolutionUnitId == -1)
                    {
                        int _iCnt = _listData.Count;
                        for (int i = 0; i < _iCnt; ++i)
                        {
                            _listData[i].IsGrayScale = true;
                        }
                    }
                    else
                    {
                        // 이벤트  진화.
                        if (_stBaseUnit.IsEventEvolution() == false)
                        {
                            // 등급을 찾아서 다시 prefab에 넣도록.
                            if ((int)_eRarity >= 10 && (int)_eRarity <= 13)
                            {
                                _iSelectMax = Defines.Define.EVOLUTION_N;
                            }
                            else if ((int)_eRarity >= 20 && (int)_eRarity <= 23)
                            {
                                _iSelectMax = Defines.Define.EVOLUTION_HN;
                            }
                            else if ((int)_eRarity >= 30 && (int)_eRarity <= 33)
                            {
                                _iSelectMax = Defines.Define.EVOLUTION_R;
                            }
                            else if ((int)_eRarity >= 40 && (int)_eRarity <= 43)
                            {
                                _iSelectMax = Defines.Define.EVOLUTION_SR;
                            }
                            else if ((int)_eRarity >= 50 && (int)_eRarity <= 53)
                            {
                                _iSelectMax = Defines.Define.EVOLUTION_SSR;
                            }
                            else if ((int)_eRarity >= 60 && (int)_eRarity <= 63)
                            {
                                _iSelectMax = Defines.Define.EVOLUTION_UR;
                            }
                        }
                        else
                        {
                            _iSelectMax = _stBaseUnit.GetEventEvolutionAmount();
                        }

                        AppUI.SetText(_txtNeed, TextManager.Get(13006, TextManager.E_TYPE.TEXT).strText +
                            _stBaseUnit.iEvolutionCurrentCount + "/" + _iSelectMax.ToString());

                        // 리스트 재설정
                        SetList();

                        // The sort kind is the last character of the current toggle's name parsed
                        // as a digit; a toggle named "sort2" gives 2, and a name not ending in a
                        // digit makes int.Parse throw.
                        int iSortIdx = int.Parse(_sortframe._toggleCur.name.Substring(_sortframe._toggleCur.name.Length - 1));
                        _listData.Sort(new SortData(Defines.E_UNITMANAGE_SCENE_STATE.EVOLUTION, (Defines.E_SORT_UNIT)iSortIdx));

                        _adapter.SetData(_listData);
                        _adapter.notifyDataSetChanged(true);

                        _eSort = (Defines.E_SORT_UNIT)iSortIdx;
                    }

                    // Redraws the base card from _stBaseUnit, which ResUnitEvolution may have
                    // replaced.
                    _baseCard.SetCard(_stBaseUnit, _stBaseUnit.eRarity, false, false, 0.2f);

                    // 주요 기초 유닛 UI 업데이트                        
                    _adapter.SetData(_listData);
                    _adapter.notifyDataSetChanged(true);

                    // 스크롤뷰 위치 조정                        
					var a = _listView.GetLastContentsPos();
					var b = _listView._rtContent.localPosition;

					if (b.y < a.y)
						AppUI.SetLocalPosition(_listView._rtContent, a.x, a.y);
                }
                break;
            case "SEvolutionProduction":
                {
                }
                break;
            // Any other returning scene, such as the unit detail scene opened from this screen,
            // lands here. The stored count is reset to 0, and units locked while away are dropped
            // from the selection together with their material cards.
            default:
                {
                    // 공통으로 작동. 출력되는 것 Idle.
                    _stBaseUnit.iEvolutionCurrentCount = 0;

                    int _iCntData = _listData.Count;
                    
                    // 잠긴 유닛들을 찾아서 처리.
                    List<EfficientAdapter.STData> listLockUnits = new List<EfficientAdapter.STData>();
                    for(int idx = 0; idx < _iCntData; ++idx)
                    {
                        if (_listData[idx].stUnit.bLock)
                        {
                            _listData[idx].bCheck = false;
                            listLockUnits.Add(_listData[idx]);
                        }
                    } // for.

                    int _iCntLockList = listLockUnits.Count;
                    for (int i = 0; i < _iCntLockList; ++i)
                    {
                        // 유닛을 찾아서 지우도록.
                        CardFrameMgr cardFrame = _listStuffCard.Find(
                            unit => unit._stUnit.lUnitSn == listLockUnits[i].stUnit.lUnitSn);
                        // _iCounting drops only when a card frame for the unit was found, while
                        // the entry is removed from _listSelectedUnit either way.
                        if (null != cardFrame)
                        {
                            DestroyImmediate(cardFrame.gameObject);
                            _listStuffCard.Remove(cardFrame);
                            --_iCounting;
                        }

                        _listSelectedUnit.Remove(listLockUnits[i]);
                    } // for.

                    _adapter.SetData(_listData);
                    _adapter.notifyDataSetChanged(true);

                    // 스크롤뷰 위치 조정
                    var a = _listView.GetLastContentsPos();
                    if (_listView._rtContent.localPosition.y < a.y)
                        AppUI.SetLocalPosition(_listView._rtContent, a.x, a.y);

                    // Slides the panels back in after they were moved out for the sub scene.
                    TweenIn();
                } // default hook.
                break; 
        }
    }

    /// <summary>
    /// _this is set before base.Awake so anything triggered during setup can already reach this
    /// instance.
    /// </summary>
    protected override void Awake()
    {
        _this = this;

        base.Awake();

        SUnitManage._this.TweenOut("SUnitEvolution");

        // Stays disabled until a click brings the stored count plus picks to exactly _iSelectMax.
        _btnEvolution.interactable = false;

        _listData = new List<EfficientAdapter.STData>();
        _adapter = new EfficientAdapter();
        _listSelectedUnit = new List<EfficientAdapter.STData>();
        _listStuffCard = new List<CardFrameMgr>();

        // Panels start off-screen at the same x values TweenOut returns them to; TweenIn moves
        // both to x 0.
        _goLeft.transform.localPosition = new Vector3(-634.0f, 0f, 0f);
        _goRight.transform.localPosition = new Vector3(487.0f, 0f, 0f);

        _adapter.SetScrollView(_listView);
        _adapter.SetData(_listData);
        
        _iSelectMax = 0;
        _iCounting = 0;
        _bChanged = false;

        // 등급 맞추기 위해 넣어진 배열..끝.
        if (null == RARITY)
        {
            RARITY = new string[10];
            RARITY_SUB = new string[10];

            RARITY[0] = string.Empty;
            RARITY_SUB[0] = string.Empty;
            // Fills RARITY slots 1 to 6; slots 7 to 9 stay null.
            for (int i = 0; i < 6; ++i)
            {
                // 동일한 문자열을 6개 찍어 넣도록 한다.
                RARITY[i + 1] = TextManager.Get(100 + i, TextManager.E_TYPE.TEXT).strText;
            }

            // Fills RARITY_SUB slots 1 to 3; slots 4 to 9 stay null.
            for (int i = 0; i < 3; ++i)
            {
                // 동일한 문자열을 3개를 찍어 넣도록 한다.
                RARITY_SUB[i + 1] = TextManager.Get(31501 + i, TextManager.E_TYPE.TEXT).strText;
            }
        }
    }

    // 시작 3순위
    public override void PreStart(params object[] aoParam)
    {
        // Setup continues in coStart so it can run as a coroutine after the base class start.
        base.PreStart(aoParam);

        StartCoroutine(coStart(aoParam));
    }

    // 시작 4순위
    IEnumerator coStart(params object[] aoParam)
    {
        //어느 화면에서 왔냐!
        // MAIN		SUnitOrganize	    Organize page
        // MAIN		SUnitDetail		    Organize page
        // MAIN		SUnitManage		    Lobby
        // MAIN		SGashaPieceConvert	Gasha page
        // MAIN		SRaidShopUnitGacha	Shop Raid page
        // SET_RAID	SUnitLobbyRaid	    raid lobby 
        // RAID		SUnitManageRaid	    raid lobby      
        // SET_RAID	SUnitDetail		    raid lobby 
        // SET_RAID	SUnitOrganize	    raid lobby      

        //[0] Unit
        _stBaseUnit = (Defines.STUnitData)aoParam[0];
        // Kept separately because _stBaseUnit is replaced after each evolution while this value
        // stays as read here.
        _eRarity = _stBaseUnit.eRarity;

        Transform tr = _goLeft.transform.FindChild("frame");
        Text txtName = tr.FindChild("name").GetComponent<Text>();
        Text txtLevel = tr.FindChild("level").GetComponent<Text>();
        Image imgGage = tr.FindChild("gage").GetComponent<Image>();
        _txtNeed = tr.FindChild("need").GetComponent<Text>();

        AppUI.SetText(txtName, _stBaseUnit.GetName());
        // The displayed level cap is 100 per raise step plus 100, for example iLevelRaise 2 gives
        // "Lv.x/300".
        int iCal = _stBaseUnit.iLevelRaise * 100 + 100;
        AppUI.SetText(txtLevel, TextManager.Get(11, TextManager.E_TYPE.TEXT).strText + "." + _stBaseUnit.iLevel + "/" + iCal);

        Debug.LogCyan(_stBaseUnit.iExp + "   " + _stBaseUnit.iCurrentMinExp + "   " + _stBaseUnit.iNextLevelExp);
        if (_stBaseUnit.iLevel >= _stBaseUnit.iMaxLevelRaise)
        {
            imgGage.fillAmount = 0;
        }

        // The gauge ends at GetCurrentExp() whatever the level check above set.
        imgGage.fillAmount = _stBaseUnit.GetCurrentExp();

        // 리스트 설정
        SetList();

        // On first entry _eSort still holds the enum's default value, because no toggle has been
        // applied yet.
        _listData.Sort(new SortData(Defines.E_UNITMANAGE_SCENE_STATE.EVOLUTION, _eSort));

        _adapter.SetData(_listData);
        _adapter.notifyDataSetChanged(true);

        //카드 임시 부여 작업
        _goPrefab = (GameObject)Resources.Load("Prefab/Scene/SOrganize/CardFrame");

        _goSlot = transform.FindChild("Left/Card").gameObject;
        _goStuff = transform.FindChild("Left/stuffcard").gameObject;
        _baseCard = CardFrameMgr.IntantiatePrefab(
                        _goPrefab
                        , _goSlot
                        );
        AppUI.SetLocalScale(_baseCard.transform, 1.0f, 1.0f, 1.0f);
        _baseCard.SetCard(_stBaseUnit, _stBaseUnit.eRarity, false, false,0.2f);

        // 기초 카드마다 필요한 재료수 표시
        // 등급을 찾아서 다시 prefab에 넣도록.
        // 이벤트 진화의 경우 특정 카드별로 값을 설정.
        if (_stBaseUnit.IsEventEvolution() == false)
        {
            if ((int)_eRarity >= 10 && (int)_eRarity <= 13)
            {
                _iSelectMax = Defines.Define.EVOLUTION_N;
            }
            else if ((int)_eRarity >= 20 && (int)_eRarity <= 23)
            {
                _iSelectMax = Defines.Define.EVOLUTION_HN;
            }
            else if ((int)_eRarity >= 30 && (int)_eRarity <= 33)
            {
                _iSelectMax = Defines.Define.EVOLUTION_R;
            }
            else if ((int)_eRarity >= 40 && (int)_eRarity <= 43)
            {
                _iSelectMax = Defines.Define.EVOLUTION_SR;
            }
            else if ((int)_eRarity >= 50 && (int)_eRarity <= 53)
            {
                _iSelectMax = Defines.Define.EVOLUTION_SSR;
            }
            else if ((int)_eRarity >= 60 && (int)_eRarity <= 63)
            {
                _iSelectMax = Defines.Define.EVOLUTION_UR;
            }
        }
        else
        {
            _iSelectMax = _stBaseUnit.GetEventEvolutionAmount();
        }

        AppUI.SetText(_txtNeed, TextManager.Get(13006, TextManager.E_TYPE.TEXT).strText +
        _stBaseUnit.iEvolutionCurrentCount + "/" + _iSelectMax.ToString());

        //진화 버튼 귀찮으니까 이벤트 등록함.
        _btnEvolution.onClick.AddListener(
            () => {
                OnClickEvolution();
            }
        );

        // Runs alongside the tween; OnToggleSort is only hooked up once the sort frame reports
        // that loading is complete.
        StartCoroutine(coWaitForSortFrame());
        TweenIn();

        yield return null;
    }

    IEnumerator coWaitForSortFrame()
    {
        _sortframe = _goRight.transform.FindChild("SortFrame").GetComponent<SortFrame>();
        while (_sortframe._bLoadingComplete == false)
        {
            // Polls every TWEEN_DELAY seconds until the sort frame is ready.
            yield return new WaitForSeconds(TWEEN_DELAY);
        }

        _sortframe.AddListener(OnToggleSort, true);

        yield return null;
    }

    /// <summary>
    /// Rebuilds _listData from the owned-unit table, leaving out the base unit itself. Units in use
    /// by SUnitManage, set as partner or set as raid chatting unit are still listed but flagged
    /// bUsed. Normal evolution below UR keeps units whose tier (rarity / 10) matches the base, so
    /// base 42 accepts 40 to 43. A base at UR or above accepts any unit at SSR or above, and event
    /// evolution keeps units with the event's library id.
    /// </summary>
    public void SetList()
    {
        _listData.Clear();

        List<Defines.STUnitData> _listResource = SharedData.tableMyUnit.GetList();

        for (int i = 0; i < _listResource.Count; ++i)
        {
            EfficientAdapter.STData _st = new EfficientAdapter.STData();
            _st.stUnit = _listResource[i];

            if (_stBaseUnit.lUnitSn != _st.stUnit.lUnitSn)
            {
                if (SUnitManage._this._dicAllUsedUnits.ContainsKey(_st.stUnit.lUnitSn))
                {
                    _st.bUsed = true;
                }

                if (SharedData.stPartnerUnit != null && _st.stUnit.lUnitSn == SharedData.stPartnerUnit.lUnitSn)
                {
                    _st.bUsed = true;
                }

                if (SharedData.stRaidChattingUnit != null && _st.stUnit.lUnitSn == SharedData.stRaidChattingUnit.lUnitSn)
                {
                    _st.bUsed = true;
                }

                // 이벤트 진화가 아닐때
                if (_stBaseUnit.IsEventEvolution() == false)
                {
                    if (_stBaseUnit.eRarity < Defines.E_RARITY_CARD.UR)
                    {
                        if ((int)_stBaseUnit.eRarity / 10 == (int)_st.stUnit.eRarity / 10)
                        {
                            _listData.Add(_st);
                        }
                    }
                    else
                    {
                        if (_st.stUnit.eRarity >= Defines.E_RARITY_CARD.SSR)
                        {
                            _listData.Add(_st);
                        }
                    }
                }
                else
                {
                    // 이벤트 진화일때
                    if (_stBaseUnit.GetEventEvolutionLibId() == _st.stUnit.iLibId)
                    {
                        _listData.Add(_st);
                    }
                }
            }
        }
    }

    public void TweenIn(params object[] param)
    {
        // Both panels slide to x 0 after TWEEN_DELAY while the shared top bar slides away.
        iTween.MoveTo(_goLeft, iTween.Hash("x", 0, "time", TWEEN_TIME, "delay", TWEEN_DELAY
            ));

        iTween.MoveTo(_goRight, iTween.Hash("x", 0, "time", TWEEN_TIME, "delay", TWEEN_DELAY
            ));

        SUnitManage._this._topBar.TweenOut();

        // After 0.4 s OnCompleteTweenIn hides the spinner, unless the check on tutorial bit 11
        // returns true.
        this.Invoke("OnCompleteTweenIn", 0.4f);
    }

    //레어도에 따른 텍스트 변경
    public string GetRarity(int iRarity)
    {
        if(iRarity > 100)
        {
            iRarity = iRarity - 100;
        }

        int iNum = iRarity / 10;
        int iSub = iRarity % 10;

        return RARITY[iNum] + RARITY_SUB[iSub];
    }

    void OnCompleteTweenIn()
    {
 		if( TutorialManager.ReqTutorialBitCheck( 11 ) == false )
			Loading.HideSpin(false);
    }

    public void TweenOut(params object[] param)
    {
        // Returns the panels to the off-screen x values set in Awake and brings the top bar back.
        iTween.MoveTo(_goLeft, iTween.Hash("x", -634, "time", TWEEN_TIME
            ));

        iTween.MoveTo(_goRight, iTween.Hash("x", 487, "time", TWEEN_TIME
            ));

        SUnitManage._this._topBar.TweenIn();

        // The flag is raised after TWEEN_TIME so coBack waits for the slide to finish.
        this.Invoke("OnCompleteTweenOut", TWEEN_TIME);
    }

    void OnCompleteTweenOut()
    {
        _bTweenOutComplete = true;
    }

    /// <summary>
    /// Toggles one candidate as material and always returns true, except for the early false on a
    /// full tier-6 selection. iWork records the outcome: 1 means the pick was added or nothing
    /// changes, 0 means undo this entry, and -1 means a toast already rejected the click. Locked
    /// units only get toast 25010, and units in use get toast 13005 with no change.
    /// </summary>
    public bool OnClickCell(RectTransform rtCell)
    {
        int iWork = 1;

        CellEVUnit cell = rtCell.GetComponent<CellEVUnit>();

		// 잠겨 있으면 넘어가기
		if (!cell._stData.stUnit.bLock)
		{
			AppUI.ToastHideAll();

			if (false == cell._stData.bUsed)
			{
				// A second click on the latest pick, or on any entry already selected, falls
				// through to the deselect path.
				if (_stLastCellData != cell._stData)
				{

					if (false == _listSelectedUnit.Contains(cell._stData))
					{
						// 일반 진화
						if (_stBaseUnit.IsEventEvolution() == false)
						{
							// 하나라도 선택된 것이 있으면 같은 등급이 아닌 재료는 선택 안될 것.
							if ((int)_stBaseUnit.eRarity / 10 == (int)cell._stData.stUnit.eRarity / 10)
							{
								// A tier-6 base caps same-tier picks at two; a third click returns
								// false before the button and text refresh below.
								if ((int)_stBaseUnit.eRarity / 10 == 6)
								{
									if (_iCounting == 2)
									{
										Debug.LogYellow("꽉참");
										return false;
									}
									
									//현재 재료가 아닌(span에 의해 리셋중인) 재료를 찾아서 leave
									_iSelectMax = Defines.Define.EVOLUTION_UR;
									if (null != _stLastCellData && (int)_stLastCellData.stUnit.eRarity / 10 == 5)
									{
										//유닛을 찾아서 지우도록.
										CardFrameMgr cardFrame = _listStuffCard.Find(unit => unit._stUnit.lUnitSn == _stLastCellData.stUnit.lUnitSn);
										if (null != cardFrame)
										{
											--_iCounting;
											_listStuffCard.Remove(cardFrame);
											DestroyImmediate(cardFrame.gameObject);
										}

										_listSelectedUnit.Remove(_stLastCellData);
										_stLastCellData.bCheck = false;

										if (null != _cellLast1)
										{
											_cellLast1.SetColor(false);
										}
										if (null != _cellLast2)
										{
											_cellLast2.SetColor(false);
										}

										_cellLast1 = null;
										_cellLast2 = null;
									}
								}
								
								// Adds the pick only while there is room, for example stored 1
								// plus picks 1 against a total of 3 still accepts one more. A full
								// selection shows toast 13003 instead.
								if (_iCounting + _stBaseUnit.iEvolutionCurrentCount < _iSelectMax)
								{
									cell._stData.bCheck = !cell._stData.bCheck;
									cell.SetColor(cell._stData.bCheck);

									_stLastCellData = cell._stData;
									_cellLast1 = cell;

									//프로덕션
									ExtractionStuffCard(rtCell);

									_stLastCellData = cell._stData;
									_cellLast1 = cell;

									if ((int)_stBaseUnit.eRarity / 10 == 6 && (int)cell._stData.stUnit.eRarity / 10 == 5 && null == _cellLast2)
									{
										_cellLast2 = cell;
									}
									
									_listSelectedUnit.Add(cell._stData);
									++_iCounting;
								}
								else
								{
									AppUI.Toast(TextManager.Get(13003, TextManager.E_TYPE.TEXT).strText, 3f);
									iWork = -1;
								}
							}
							else
							{
								//UR카드의 경우는 UR카드2장, SSR카드2장이 될수도 있으니 예외처리
								if ((int)_stBaseUnit.eRarity / 10 == 6)
								{
									_iSelectMax = Defines.Define.EVOLUTION_UR_SSR;

									if (_iCounting + _stBaseUnit.iEvolutionCurrentCount < _iSelectMax)
									{
										if (null != _stLastCellData && (int)_stLastCellData.stUnit.eRarity / 10 == 6)
										{
											//유닛을 찾아서 지우도록.
											CardFrameMgr cardFrame = _listStuffCard.Find(unit => unit._stUnit.lUnitSn == _stLastCellData.stUnit.lUnitSn);
											if (null != cardFrame)
											{
												--_iCounting;
												_listStuffCard.Remove(cardFrame);
												DestroyImmediate(cardFrame.gameObject);
											}

											_listSelectedUnit.Remove(_stLastCellData);

											if (null != _cellLast1)
											{
												_cellLast1.SetColor(false);
											}

											_stLastCellData.bCheck = false;
										}

										cell._stData.bCheck = !cell._stData.bCheck;
										cell.SetColor(cell._stData.bCheck);

										_stLastCellData = cell._stData;
										_cellLast1 = cell;

										//프로덕션
										ExtractionStuffCard(rtCell);

										_stLastCellData = cell._stData;
										_cellLast1 = cell;

										// Remembers the first tier-5 cell picked for a tier-6 base
										// so a later same-tier pick can grey it out again.
										if ((int)_stBaseUnit.eRarity / 10 == 6 && (int)cell._stData.stUnit.eRarity / 10 == 5 && null == _cellLast2)
										{
											_cellLast2 = cell;
										}
										
										_listSelectedUnit.Add(cell._stData);
										++_iCounting;

										AppUI.SetText(_txtNeed, TextManager.Get(13006, TextManager.E_TYPE.TEXT).strText +
													_stBaseUnit.iEvolutionCurrentCount + _iCounting + "/" + _iSelectMax.ToString());
									}
									else
									{
										AppUI.Toast(TextManager.Get(13003, TextManager.E_TYPE.TEXT).strText, 3f);
										iWork = -1;
									}
								}
								else
								{
									AppUI.Toast(TextManager.Get(13004, TextManager.E_TYPE.TEXT).strText, 3f);
									iWork = -1;
								}
							}
						}
						else
						{
							// 이벤트 진화.
							if (_iCounting + _stBaseUnit.iEvolutionCurrentCount < _iSelectMax)
							{
								if (null != _stLastCellData && (int)_stLastCellData.stUnit.eRarity / 10 == 6)
								{
									//유닛을 찾아서 지우도록.
									CardFrameMgr cardFrame = _listStuffCard.Find(unit => unit._stUnit.lUnitSn == _stLastCellData.stUnit.lUnitSn);
									if (null != cardFrame)
									{
										--_iCounting;
										_listStuffCard.Remove(cardFrame);
										DestroyImmediate(cardFrame.gameObject);
									}

									_listSelectedUnit.Remove(_stLastCellData);

									if (null != _cellLast1)
									{
										_cellLast1.SetColor(false);
									}

									_stLastCellData.bCheck = false;
								}

								cell._stData.bCheck = !cell._stData.bCheck;
								cell.SetColor(cell._stData.bCheck);

								_stLastCellData = cell._stData;
								_cellLast1 = cell;

								//프로덕션
								ExtractionStuffCard(rtCell);

								_stLastCellData = cell._stData;
								_cellLast1 = cell;

								if ((int)_stBaseUnit.eRarity / 10 == 6 && (int)cell._stData.stUnit.eRarity / 10 == 5 && null == _cellLast2)
								{
									_cellLast2 = cell;
								}

								_listSelectedUnit.Add(cell._stData);
								++_iCounting;

								AppUI.SetText(_txtNeed, TextManager.Get(13006, TextManager.E_TYPE.TEXT).strText +
											_stBaseUnit.iEvolutionCurrentCount + _iCounting + "/" + _iSelectMax.ToString());
							}
							else
							{
								AppUI.Toast(TextManager.Get(13003, TextManager.E_TYPE.TEXT).strText, 3f);
								iWork = -1;
							}
						}						
					}
					else
					{
						//클릭 취소
						iWork = 0;                        
					}
				}
				else
				{
					iWork = 0;
				}
			}
			else
			{
				AppUI.Toast(TextManager.Get(13005, TextManager.E_TYPE.TEXT).strText, 3f);
			}
			// Case 0 reverses a pick. It flips bCheck back, drops the entry, takes one off
			// _iCounting and destroys the entry's card through DeleteCardFrame.
			switch (iWork)
			{
				case -1:
					{
					}
					break;
				case 0:
					{
						//선택 취소
						cell._stData.bCheck = !cell._stData.bCheck;
						cell.SetColor(cell._stData.bCheck);

						_listSelectedUnit.Remove(cell._stData);

						--_iCounting;

						// For a tier-6 base the first remaining pick becomes the latest pick, so
						// the swap checks above still see what is left; otherwise the latest-pick
						// tracking is cleared.
						if ((int)_stBaseUnit.eRarity / 10 == 6)
						{
							if (_listSelectedUnit.Count > 0)
							{
								//연출을 취소하면 리스트에 남아있던 하나가 UR인 상태이기 때문에 오동작할 수 있음, 수정
								_stLastCellData = _listSelectedUnit[0];
							}
							else
							{
								_cellLast1 = null;
								_stLastCellData = null;
							}
						}
						else
						{
							_cellLast1 = null;
							_stLastCellData = null;
						}

						DeleteCardFrame(cell._stData);
					}
					break;
				case 1:
					break;
			}

			// The button is enabled only on an exact match: stored 1 plus picks 2 against a total
			// of 3 enables it, and any other sum disables it.
			if (_stBaseUnit.iEvolutionCurrentCount + _iCounting == _iSelectMax)
			{
				_btnEvolution.interactable = true;
			}
			else
			{
				_btnEvolution.interactable = false;
			}

			// The counter shows the stored count plus the picks made here against the required
			// total.
			AppUI.SetText(_txtNeed, TextManager.Get(13006, TextManager.E_TYPE.TEXT).strText +
			(_stBaseUnit.iEvolutionCurrentCount + _iCounting) + "/" + _iSelectMax);
		}
		else
		{
			AppUI.Toast(TextManager.Get(25010, TextManager.E_TYPE.TEXT).strText);
		}

        return true;
    }
    
    /// <summary>
    /// Clicking the toggle that is already current does nothing; otherwise the list is resorted
    /// only when the toggle turns on, using the digit at the end of its name as in ReturnStart.
    /// </summary>
    public bool OnToggleSort(Toggle toggle)
    {
        if (_sortframe._toggleCur == toggle)
        {
            return true;
        }

        if (toggle.isOn)
        {
            int iSortIdx = int.Parse(toggle.name.Substring(toggle.name.Length - 1));
            _listData.Sort(new SortData(Defines.E_UNITMANAGE_SCENE_STATE.EVOLUTION, (Defines.E_SORT_UNIT)iSortIdx));

            _adapter.SetData(_listData);
            _adapter.notifyDataSetChanged(true);

            _eSort = (Defines.E_SORT_UNIT)iSortIdx;
        }

        return true;
    }

    /// <summary>
    /// Slides this screen out and opens the detail scene for the base unit; when that scene closes,
    /// ReturnStart receives its name and any name not listed takes the default branch.
    /// </summary>
    public void OnClickDetail()
    {
        Loading.ShowSpin(false);

        TweenOut();

        PreviewTank _itemPreviewTank = GameObject.Find("PreviewTank").GetComponent<PreviewTank>();
        _itemPreviewTank.GetPreviewTank();

        App.sceneManager.AddSubScene(gameObject, "UnitDetail/SUnitDetail", true, false, _stBaseUnit);
    }

    // 재료 들에 대한 정보창 열기
    public bool OnClickDetailPartialUnit(RectTransform rt)
    {
        Loading.ShowSpin(false);

        CellEVUnit cell = rt.GetComponent<CellEVUnit>();

        TweenOut();

        PreviewTank _itemPreviewTank = GameObject.Find("PreviewTank").GetComponent<PreviewTank>();
        _itemPreviewTank.GetPreviewTank();

        App.sceneManager.AddSubScene(gameObject, "UnitDetail/SUnitDetail", true, false, cell._stData.stUnit);

        return true;
    }

    /// <summary>
    /// Switches the effect camera off and keeps it so OnPreDestroy can turn it back on. If the
    /// event has ended the button is disabled; otherwise the yes/no popup is named "popup1" so
    /// ReturnStart can route its answer.
    /// </summary>
    public void OnClickEvolution()
    {
        GameObject goEffectCamera = GameObject.Find("EffectCamera");
        if (null != goEffectCamera)
        {
            _goEffectCamera = goEffectCamera;
            goEffectCamera.SetActive(false);
        }

        // 이벤트 종료로 인하여 진화 못하게 막음.
        if (_stBaseUnit.iEvolutionUnitId == -1)
        {
            _btnEvolution.interactable = false;
        }
        else
        {
            string str = TextManager.Get(13036, TextManager.E_TYPE.TEXT).strText;
            PopupBoard boardPopup = PopupBoard.InstantiatePopup(gameObject, str, null, false, Defines.E_POPUP.YES_NO);
            boardPopup.name = "popup1";
        }
    }

    // 진화 완료 이후에 프로덕션 재생이 완료 되지 않을 시, 화면에 구멍이 발생할 수 있기 때문에 프로닥션이 재생이 완료 되었는지를 판별.
    public void SetProductionLock(bool IsEnable)
    {
        _goProductionLock.SetActive(IsEnable);
    }

    /// <summary>
    /// Applies an evolution response. The old rarity and a copy of the old base unit are recorded
    /// before the base is replaced in the owned-unit table. Consumed materials leave both _listData
    /// and the table, but only when still present in _listData. The selection and pick count are
    /// then reset, the counter shows the response's EvolutionCurrentCount, and the production
    /// starts.
    /// </summary>
    public void ResUnitEvolution(UnitEvolutionRes res)
    {
        _eOrginRarity = _stBaseUnit.eRarity;                // 원래 등급 저장.

        for (int i = 0; i < _listSelectedUnit.Count; i++)
        {
            if (_listData.Contains(_listSelectedUnit[i]))
            {
                _listData.Remove(_listSelectedUnit[i]);
                SharedData.tableMyUnit.Remove(_listSelectedUnit[i].stUnit.lUnitSn, _listSelectedUnit[i].stUnit);
            }
        }

		// The snapshot is taken before _stBaseUnit is reassigned so the production can show the
		// unit before and after evolution.
		_stPrevBaseUnit = ExtentionMethods.DeepCopy(_stBaseUnit);    // 이전 베이스 유닛 갱신.

		SharedData.tableMyUnit.Remove(_stBaseUnit.lUnitSn, _stBaseUnit);

        _stBaseUnit = new Defines.STUnitData(res.EvolutionUnit);
        SharedData.tableMyUnit.Add(_stBaseUnit.lUnitSn, _stBaseUnit);

        // -1은 이벤트 진화 종료 이므로.
        if (res.EvolutionUnit.UnitId != -1)
        {
            // 진화 다했으면 또 터치할 필요도 없이 클릭 이벤트에서 신경 쓸 것이 있으니 바로 지워버리고 연계된 액션을 추가해줌.
            _btnEvolution.onClick.RemoveAllListeners();
            _btnEvolution.onClick.AddListener(
                () => {
                    OnClickEvolution();
                }
            );
        }
        else
        {
            // 진화종료시 버튼의 이벤트를 풀어준다.
            AppUI.SetColor(_btnEvolution.image, Color.gray);
            _btnEvolution.onClick.RemoveAllListeners();
        }

        _listSelectedUnit.Clear();

        _adapter.SetData(_listData);
        _adapter.notifyDataSetChanged(false);

        AppUI.SetText(_txtNeed, TextManager.Get(13006, TextManager.E_TYPE.TEXT).strText + 
            res.EvolutionUnit.EvolutionCurrentCount + "/" + _iSelectMax.ToString());

        _bChanged = true;               // 변경 여부
        _iCounting = 0;                 // 다시 초기화

        // 연출을 위한 프로덕션 추가
        SetProductionLock(true);
        // EvolutionExecution decides whether the full production scene plays.
        ProductionCardEvolution(res.EvolutionExecution);        // 변신 여부 확인 가능

        if(null != SUnitManage._this)
        {
            SUnitManage._this.SetChangeIllust(res.EvolutionUnit.UnitSn, false);
        }
        
        _btnEvolution.interactable = false;
        Loading.HideSpin(false);
    }

    // 연출함수
    private void ProductionCardEvolution(bool bEvolution)
    {
        // 기초 카드 고유의 포지션으로 이동시킴. AppUI api를 호출하면 각 차일드도 새로운 위치 지점을 설정하게 될 것 이니 iTween 사용.
        Transform tfCard = _baseCard.transform.FindChild("card");
        Vector3 localPosition = tfCard.localPosition;

        Vector3 localeuler = tfCard.eulerAngles;
        Transform tfStuffCard = _goLeft.transform.FindChild("stuffcard");

        // 재료 카드들을 기초 카드 위치로 모으는 연출.
        for (int i = 0; i < tfStuffCard.childCount; ++i)
        {
            Image imgChild = tfStuffCard.GetChild(i).transform.FindChild("card").GetComponent<Image>();
            iTween.MoveTo(imgChild.gameObject, iTween.Hash("x", localPosition.x, "y", localPosition.y, "time", TWEEN_TIME, "delay", TWEEN_DELAY));
            iTween.RotateTo(imgChild.gameObject, iTween.Hash("z", localeuler.z, "time", TWEEN_TIME, "delay", TWEEN_DELAY));
        }

        // Only the tracking list is emptied; the card objects stay under stuffcard while their
        // tweens run.
        if (_listStuffCard.Count != 0)
            _listStuffCard.Clear();

        // 연출용 프로덕션에 갱신될 카드를 인스턴스화 해서 전송.
        if (bEvolution)
        {
            GameObject goProduction = _this.transform.FindChild("goProduction").gameObject;
            // The production scene gets its holder object, the pre-evolution snapshot and the new
            // unit; its return is handled by the empty SEvolutionProduction case in ReturnStart.
            App.sceneManager.AddSubScene(goProduction, "SUnitManage/SEvolutionProduction", true, false, new object[] { goProduction, _stPrevBaseUnit, _stBaseUnit });
            Invoke("SetCard", 2.0f);
        }
    }

    // 초사 진화 프로덕션 비해피 엔딩용. (맨 우측 상단에 카드).
    private void SetCard()
    {
        _baseCard.SetCard(_stBaseUnit, _stBaseUnit.eRarity, false, false, 0.2f);
    }

    /// <summary>
    /// Plays the back sound and slides out; coBack leaves the scene once the slide has finished.
    /// </summary>
    public override void OnClickBack(bool bHardwareBackButton = false)
    {
        SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_back);

        TweenOut();

        StartCoroutine(coBack());
    }

    IEnumerator coBack()
    {
        while (_bTweenOutComplete == false)
        {
            yield return new WaitForSeconds(TWEEN_DELAY);
        }

        // Reports whether an evolution happened and the current base rarity to the scene that
        // opened this one.
        App.sceneManager.BackScene(_bChanged, _stBaseUnit.eRarity);

        yield return null;
    }

    //프로덕션용 카드 빈 껍데기 생성
    private void ExtractionStuffCard(RectTransform rtCell)
    {
        CellEVUnit _cell = rtCell.GetComponent<CellEVUnit>();
        CardFrameMgr cardFrame = CardFrameMgr.IntantiatePrefab(
                                                            _goPrefab
                                                            , _goStuff
                                                            );
        cardFrame.name = rtCell.name;

        cardFrame._stUnit = _cell._stData.stUnit;

        int x = UnityEngine.Random.Range(169, -173);
        int y = UnityEngine.Random.Range(-84, 121);
        // Both bounds are ints, so Unity's integer Range overload runs and the tilt is a whole
        // number of degrees from -50 to 49.
        float deg = UnityEngine.Random.Range(-50, 50);

        Vector3 localScale = new Vector3(0.5f, 0.5f, 1f);
        Vector3 localPosition = new Vector3(x, y, 1);
        Vector3 localEulerAngle = new Vector3(0, 0, deg);

        cardFrame.SetCardFrameSize(localScale);
        cardFrame.SetCardFramePosition(localPosition);
        cardFrame.SetCardFrameRotation(localEulerAngle);

        cardFrame.SetCard(_cell._stData.stUnit, _cell._stData.stUnit.eRarity, true, false,0.2f);          // 레벨 표시하도록.        

        _listStuffCard.Add(cardFrame);
    }

    /// <summary>
    /// Destroys and drops the card frames whose unit serial number matches the given entry.
    /// </summary>
    private void DeleteCardFrame(EfficientAdapter.STData stData)
    {
        for(int i = 0; i < _listStuffCard.Count; i++)
        {
            if(_listStuffCard[i]._stUnit.lUnitSn == stData.stUnit.lUnitSn)
            {
                DestroyImmediate(_listStuffCard[i].gameObject);
                _listStuffCard.Remove(_listStuffCard[i]);
            }
        }
    }
}
