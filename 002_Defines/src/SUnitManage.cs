/*
 * Drives a unit management screen. It builds list rows from the owned-unit and kept-unit tables,
 * marks units that sit in parties, training, the adjutant slot or raid chat as used, then filters
 * them by rarity, evolution and keep bitmasks, sorts them and hands them to a recycling list
 * adapter. Clicking a cell normally selects one unit: this updates the card frame, the top bar and
 * the action buttons. In the FIRE and KEEP states, clicks instead toggle marks that are forwarded
 * to the SUnitDestruction or SUnitKeep sub-scene. Sub-scenes come back through ReturnStart and
 * then CoReturnStart, which redraw the list. Server replies arrive in the Res methods.
 * _stLastCellData, _eState and _eKeep are the shared state that nearly every method reads.
 */
using System;
using System.Collections;	// IEnumerator
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene component. The static _this lets cells, sub-scenes and protocol replies reach the single
/// live instance.
/// </summary>
public class SUnitManage : NUIBaseScene
{
	/// <summary>
	/// Chooses which list is shown. DEFAULT reads tableMyUnit and shows units whose bKeep is false.
	/// KEEP reads tableMyUnitKeep and shows units whose bKeep is true. OnClickRightKeep toggles
	/// between the two.
	/// </summary>
	public enum E_UNIT_KEEP
    {
        DEFAULT,
        KEEP
    }

    public GameObject _goBG = null;
    public GameObject _goLeft = null;
    public GameObject _goRight = null;
    public GameObject _goButtonFrame = null;
    /// <summary>
    /// These hold prefab assets loaded in coStart, not scene instances. OnClickDisplay instantiates
    /// from them.
    /// </summary>
    GameObject _goParamFrame = null, _goRadarChart = null;
    public GameObject _goCardFrame = null;
    public GameObject _goFire;
    
    /// <summary>
    /// Live instance created by OnClickDisplay or coWaitDestroy. OnClickDisplay destroys it on the
    /// next step of its cycle.
    /// </summary>
    [HideInInspector] public GameObject _goFrame = null;	// ParamFrame
    /// <summary>
    /// Live radar chart instance created by OnClickDisplay at step 0 and destroyed at step 1.
    /// </summary>
    [HideInInspector] public GameObject _goChart = null;	// RadarChart
    
    public BackFrameEx _backFrame = null;
    public Text _textListnum = null;
	public Button _btnChangeIllust = null;
	public SortBar _sortBar = null;
	public OrganizeUnitTopBar _topBar = null;
	public Button _btnPromotion = null;
	public Button _btnEvolution = null;
	public Button _btnKeep = null;
	public Button _btnKeepList = null;
	public NUIListViewOrganize _listView = null;
	/// <summary>
	/// Rebuilt from tableMyUnit by RedrawList with fresh STData objects. Any reference to an old
	/// row becomes stale after a redraw.
	/// </summary>
	public List<EfficientAdapter.STData> _listData = null;
	/// <summary>
	/// Same as _listData, but built from tableMyUnitKeep. It is used while _eKeep is KEEP.
	/// </summary>
	public List<EfficientAdapter.STData> _listKeep = null;

	/// <summary>
	/// Set in Awake. getShuttleView binds cell listeners through it, so no cell may be created
	/// before Awake runs.
	/// </summary>
	public static SUnitManage _this { get; private set; }
	[HideInInspector] public EfficientAdapter _adapter = null;
	/// <summary>
	/// Keyed by unit serial, and ContainsKey guards keep duplicates out. Filled once in coStart.
	/// RedrawList and SetList copy membership into STData.bUsed. The FIRE and KEEP views drop these
	/// units.
	/// </summary>
	[HideInInspector] public Dictionary<long, Defines.STUnitData> _dicAllUsedUnits = null;
	/// <summary>
	/// Scratch list reused by RedrawList to gather used rows before removing them from the list
	/// being rebuilt.
	/// </summary>
	public List<EfficientAdapter.STData> _listRemoveUnit = null;
	/// <summary>
	/// The currently selected row. RedrawList swaps it for the new STData that carries the same
	/// serial, so the selection survives a rebuild.
	/// </summary>
	[HideInInspector] public EfficientAdapter.STData _stLastCellData = null;
	/// <summary>
	/// NONE during normal browsing. FIRE or KEEP while the destruction or keep sub-scene is open.
	/// ReturnStart resets it to NONE, except when returning from the sort popup.
	/// </summary>
	[HideInInspector] public Defines.E_UNITMANAGE_SCENE_STATE _eState = Defines.E_UNITMANAGE_SCENE_STATE.NONE;
	[HideInInspector] public E_UNIT_KEEP _eKeep = E_UNIT_KEEP.DEFAULT;

	CardFrameMgr _Cardframe = null;
	private Sprite[] _asprIllutstButton = null;
	/// <summary>
	/// Holds the interactable flags of the bottom ButtonFrame buttons, indexed from 0 to AMOUNT-1.
	/// TweenOut and CoReturnStart save into it, and TweenIn restores from it when
	/// bReturnToDestruction is set.
	/// </summary>
	bool[] _aBtnState = new bool[(int)Defines.E_PARTS_TYPE.AMOUNT];

    /// <summary>
    /// OnClickCell reads values 2 and 3 to rebuild the parameter frame in the same mode that
    /// OnClickDisplay last opened.
    /// </summary>
    [ HideInInspector ] public int _iParameterButtonClickCount = 0;     // 화면에 스탯 또는 정보화면 중 어떤 창을 키는지를 알기 위한 카운트 변수입니다. 
    [ HideInInspector ] public OrganizeParameterFrame _ParamFrame = null;
    [ HideInInspector ] public OrganizeRadarChart _RadarChart = null;
    // 정보창이나 스탯창을 조작하는 동안 들어온 새로운 유닛 데이터 정보를 RadarChart에 반영해야 하는데, OnCLickCell()함수 실행 시에는 OrdganizeRadarChart Perfab이 활성화 되지 않습니다. 이를 방지하기 위해 OrganizeRadarChart Prefab에서 bool 변수 OnePlayRadargraph의 Update 로직 제어를 개입하며 아래와 같은 변수로 활성화 여부를 판단하여 조건에 걸리도록 하였습니다. 
    [HideInInspector] public bool _bIsStatsFrameOn = false;
    [HideInInspector] public bool _bIsRadarChartOn = false;     

	/////////////////////////////////////////////////////////////////////////////
	// Friendship
	[HideInInspector] public long _lUnitSn;
	[HideInInspector] public Friendship _friendship;


	/////////////////////////////////////////////////////////////////////////////
	public class EfficientAdapter : NUIShuttleAdapter
	{
		/// <summary>
		/// One list row. bChecked is selection in normal mode and a mark in FIRE/KEEP. bUsed hides
		/// the row from FIRE/KEEP and pushes it down in sorting. bRaidChatUnit is set only by
		/// SetList when bCheckUsed is true.
		/// </summary>
		public class STData
		{
			public Defines.STUnitData stUnit;
			public bool bChecked;
			public bool bUsed;
			public bool bRaidChatUnit;
		}
		
		/// <summary>
		/// SetData replaces this reference with the list built by GetSortList. EnterShuttle indexes
		/// into it by position.
		/// </summary>
		public List<STData> _listAData = new List<STData>();
		/// <summary>
		/// Every cell created by getShuttleView. ResUnitLock and RedrawListColor search it.
		/// OnClickFire and OnClickKeep clear it.
		/// </summary>
		public List<CellUnitManger> _listCell = new List<CellUnitManger>();
		
		public EfficientAdapter() : base()
		{
		}
		
		public void SetData(List<STData> listData)
		{
			_listAData = listData;
		}
		
		public override int getCount()
		{
			return _listAData.Count;
		}
		
		/// <summary>
		/// Fixed number of reusable cell views. EnterShuttle and OutShuttle rebind these views to
		/// data positions as the list scrolls.
		/// </summary>
		public override int getShuttleCount()
		{
			return 20;
		}
		
		public override float getShuttleWidth()
		{
			return 150.0f;
		}
		
		public override RectTransform getPrefab(ref RectTransform rtProto)
		{
			// Loads the cell prefab only when the ref slot is empty, so the caller's cached
			// prototype is reused on later calls.
			if(null == rtProto) rtProto = ((GameObject) Resources.Load("Prefab/Scene/SUnitManage/CellUnitManger")).GetComponent<RectTransform>();
			return rtProto;
		}
		
		public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
		{
			RectTransform rtCell = (RectTransform)UnityEngine.Object.Instantiate(rtProto);
			// Cells are named c0, c1 and so on by shuttle index. coStart and CoClickKeep poll for
			// "c0" to know when the list has been built.
			rtCell.name = "c" + iShuttleIdx;
			
			CellUnitManger cell = rtCell.GetComponent<CellUnitManger>();
			// Click and lock events route to the scene singleton. The detail button stays on the
			// cell itself.
			cell.AddListener(SUnitManage._this.OnClickCell);
			cell.AddListenerLock(SUnitManage._this.OnClickLock);
			cell.AddListenerDetail(cell.OnClickDetail);
			
			_listCell.Add(cell);
			
			return rtCell;
		}
		
		public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellUnitManger cell = rtCell.GetComponent<CellUnitManger>();
			// Binds the row at iPosition, which must lie below getCount().
			cell.Enter(_listAData[iPosition]);
			yield return null;
		}
		
		public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
		{
			CellUnitManger cell = rtCell.GetComponent<CellUnitManger>();
			cell.Out();
			yield return null;
		}
		
		public override void OnCompleteDataSetChanged()
		{
			// Hides the spinner that callers show before redrawing or switching views.
			Loading.HideSpin(false);
		}
	}
	/// <summary>
	/// Comparer used by GetSortList. The sort key comes from iSort, cast to E_SORT_UNIT_NEW and
	/// stored in the base class's _eSort. bUpDown true gives sign +1 and false gives -1.
	/// </summary>
	public class SortUnit : Defines.BaseUnitSort, IComparer<EfficientAdapter.STData>
	{
		int _iSign = 0;
		
		public SortUnit ( int iSort, bool bUpDown )
		{
			_eSort = (Defines.E_SORT_UNIT_NEW) iSort;
			
			if ( bUpDown == true )
			{
				_iSign = 1;
			}
			else
			{
				_iSign = -1;
			}
		}
		
		/// <summary>
		/// Adds -1000 when a is used and +1000 when b is used, then passes this bias to the base
		/// CompareUnit. Example: a used and b free gives -1000. Both used gives 0, so the bias
		/// cancels.
		/// </summary>
		public int Compare ( EfficientAdapter.STData a, EfficientAdapter.STData b )
		{
            var iSubSort = 0;
            var a2 = a.stUnit;
            var b2 = b.stUnit;

			if(a.bUsed)
				iSubSort += -1000;
			if(b.bUsed)
				iSubSort += 1000;

			return CompareUnit(a2, b2, _iSign, iSubSort);
		}
	}

	/////////////////////////////////////////////////////////////////////////////
	// QuitScene
	public override bool OnPreDestroy()
    {
        return base.OnPreDestroy();		// true
	}
	void OnTweenOutComplete()
	{
		// Removes the whole scene object at once, not at the end of the frame.
		DestroyImmediate(gameObject);
	}
	/// <summary>
	/// Called with the name of the sub-scene that just closed and its result parameters. The
	/// synchronous UI restore happens here, and the parts that must wait or redraw run in
	/// CoReturnStart, started at the end.
	/// </summary>
	public override void ReturnStart(string strLastScene, object[] aParam)
	{
		Debug.LogCyan("ReturnStart  " + strLastScene);

		switch(strLastScene)
		{
		case "aikata_Popup":
			break;
		case "SUnitPromotion":
			break;
		case "PopupSortUnit":
			// An empty result from the sort popup returns at once. This skips the card restore,
			// the state reset and CoReturnStart.
			if(aParam.Length == 0)
				return;
			
		// 돌아와서 할 일들...
			SortBar._stSortUnit = (PopupSortUnit.STSortUnit)aParam[0];
			
			RedrawList(SortBar._stSortUnit);
			Loading.HideSpin(false);
			break;
		case "SUnitDetail":
            // Closing the detail scene resets the display cycle, so the next OnClickDisplay starts
            // again at the radar chart.
            _bIsRadarChartOn = false;
            _bIsStatsFrameOn = false;
            _iParameterButtonClickCount = 0;

			// 다른 정보창을 통해 변경된 유닛의 Sn 정보를 갱신해줍니다. 
			if(_stLastCellData != null)
				_lUnitSn = _stLastCellData.stUnit.lUnitSn;

			// Alpha is forced to 0 so that TweenIn fades the card frame back up from invisible.
			AppUI.SetColorA(_goCardFrame.GetComponent<Image>(), 0.0f);
			TweenIn(TWEEN_TIME_08);
			Loading.HideSpin(false);
			break;
		case "SLevelRaise":
			break;
		case "SUnitKeep" :
		case "SUnitDestruction" :
			// Turns every sort bar button back on after the destruction or keep sub-scene closes.
			int childcount = _sortBar.transform.childCount;
			for(int i = 0; i < childcount; ++i)
			{
				Button btn = _sortBar.transform.GetChild(i).GetComponent<Button>();
				btn.interactable = true;
			}

			AppUI.SetColorA(_goCardFrame.GetComponent<Image>(), 0.0f);
			TweenIn(TWEEN_TIME_08);
			Loading.HideSpin(false);
			break;
		default:
			AppUI.SetColorA(_goCardFrame.GetComponent<Image>(), 0.0f);
			TweenIn(TWEEN_TIME_08);
			Loading.HideSpin(false);
			break;
		}

		////////////////////////////////////////////////////////////////////////
		if(_stLastCellData != null)
		{
			// _eState still holds the sub-scene's state here, because it is reset below. So
			// returning from destruction or keep does not redraw the card for the old selection.
			switch(_eState)
			{
			case Defines.E_UNITMANAGE_SCENE_STATE.FIRE:
			case Defines.E_UNITMANAGE_SCENE_STATE.KEEP:
				break;
			default:
				_Cardframe.SetCard(_stLastCellData.stUnit, _stLastCellData.stUnit.eRarity, false, true, 1.0f);
				SetChangeIllust(_stLastCellData.stUnit.lUnitSn);
				break;
			}
		}
		
		////////////////////////////////////////////////////////////////////////
		if(strLastScene.CompareTo("PopupSortUnit") != 0)
		{
			_eState = Defines.E_UNITMANAGE_SCENE_STATE.NONE;
			_sortBar.Init(gameObject, Defines.E_PARTS_TYPE.WEAPON);
		}

		StartCoroutine(CoReturnStart(strLastScene, aParam));
	}
	/// <summary>
	/// Second half of the return handling. It can wait across frames, for example until the
	/// promotion scene is gone, before it redraws.
	/// </summary>
	IEnumerator CoReturnStart(string strLastScene, object[] aParam)
	{
		switch(strLastScene)
		{
		case "aikata_Popup":
			break;
		case "SLevelRaise":
			// aParam[0] is the confirm flag. On confirm, aParam[1] must hold the unit, whose
			// serial goes to ProtoHandler.
			bool IsYes = false;
			if(aParam.Length > 0)
				IsYes = (bool)aParam[0];

			if(IsYes)
			{
				Loading.ShowSpin(false);
				
				Defines.STUnitData stUnit = (Defines.STUnitData)aParam[1];
				ProtoHandler._this.ReqUnitLevelRaise2(stUnit.lUnitSn);
			}
			break;
		case "SUnitUseItem":
			// Undoes OnClickItem: the fire button slides from -150 back to -20 and the right panel
			// is shown again.
			AppUI.SetLocalPosition(_goFire.transform, -150.0f, float.NaN, float.NaN);
			iTween.MoveTo(_goFire, iTween.Hash("x", -20, "easeType", iTween.EaseType.linear, "time", TWEEN_TIME));
			_goRight.SetActive(true);
			
			RedrawList(SortBar._stSortUnit, false);
			break;
		case "SUnitPromotion":
			Loading.ShowSpin(false);
			
			// Polls every TWEEN_DELAY seconds until the promotion scene has cleared its singleton,
			// so the redraw happens after it is gone.
			while(null != SUnitPromotion._this)
				yield return new WaitForSeconds(TWEEN_DELAY);
			
			bool bResult = (bool)aParam[0];
			if(bResult) RedrawList(SortBar._stSortUnit, false);

			Loading.HideSpin(false);
			
			break;
		case "SUnitEvolution":
			if(aParam != null && 0 < aParam.Length)
			{
				bool bChanged = (bool)aParam[0];
				if(bChanged)
				{
					// aParam[1] is a boxed int holding the new rarity. The card is rebuilt with
					// it, and the evolution button loses its listeners.
					Defines.E_RARITY_CARD eRarity = (Defines.E_RARITY_CARD)(int)aParam[1];
					_Cardframe.SetCard(_stLastCellData.stUnit, eRarity, false, false, 0.2f);
					SetChangeIllust(_stLastCellData.stUnit.lUnitSn);
					
					_btnEvolution.onClick.RemoveAllListeners();
				}
				
				RedrawList(SortBar._stSortUnit, false);
                iTween.ColorTo(_goCardFrame, iTween.Hash("alpha", 1.0f, "time", TWEEN_TIME ));
			}
			break;
		case "SUnitSuccession":
            iTween.ColorTo(_goCardFrame, iTween.Hash("alpha", 1.0f, "time", TWEEN_TIME));
			RedrawList(SortBar._stSortUnit, false);
			break;
		case "SUnitDetail":
			if(null != CellUnitManger._cellLast)
				CellUnitManger._cellLast.RedrawIcon();
			
			RedrawList(SortBar._stSortUnit, false);
			_backFrame.TweenIn();
			break;
		case "SUnitRecruit":
			RedrawList(SortBar._stSortUnit);
			
			TweenIn(TWEEN_TIME);
			break;
		case "SUnitKeep" :
		case "SUnitDestruction" :
			// Saves each bottom button's current interactable flag into _aBtnState, then enables
			// them all. GetChild(i) expects at least AMOUNT children.
			Transform buttonFrametr = _goButtonFrame.transform;
			for (int i = 0, iMax = (int)Defines.E_PARTS_TYPE.AMOUNT; i < iMax; ++i)
			{
				Button btn = buttonFrametr.GetChild(i).GetComponent<Button>();
				if (null != btn)
				{
					_aBtnState[i] = btn.interactable;
					btn.interactable = true;
				}
			}
            iTween.ColorTo(_goCardFrame, iTween.Hash("alpha", 1.0f, "time", TWEEN_TIME));
            // Clears the selection before the redraw, so RedrawList finds no serial to reselect.
            _stLastCellData = null;
			RedrawList(SortBar._stSortUnit, false);
			break;
		default:
			// Any other scene clears every mark and re-sorts through RedrawListColor.
			RedrawListColor();
			break;
		}
		yield return null;
	}


	/////////////////////////////////////////////////////////////////////////////
	// Start
	protected override void Awake()
	{
		// Assigned before base.Awake so the singleton is set before anything in the base class
		// runs.
		_this = this;
		base.Awake();
		
		////////////////////////////////////////////////////////////////////////
		// 버튼 교체 텍스쳐
		_asprIllutstButton = new Sprite[3];
		_asprIllutstButton[0] = AppUI.LoadSprite("img/adjutant/icon_illustchange_A");
		_asprIllutstButton[1] = AppUI.LoadSprite("img/adjutant/icon_illustchange_B");
		_asprIllutstButton[2] = AppUI.LoadSprite("img/adjutant/icon_illustchange_off");
		
		_listData = new List<EfficientAdapter.STData>();
        _listKeep = new List<EfficientAdapter.STData>();
        _dicAllUsedUnits = new Dictionary<long, Defines.STUnitData>();

		_adapter = new EfficientAdapter();
		// Adapter and list view are paired once here. Later redraws only swap the data through
		// SetData.
		_adapter.SetScrollView(_listView);
        _listRemoveUnit = new List<EfficientAdapter.STData>();
	}
	public override void PreStart(object[] aoParam)
	{
		AppUI.SetBG(name, _goBG, null);
		// The background is set synchronously, and the rest of the setup runs as a coroutine
		// because it waits for the first cell.
		StartCoroutine(coStart());
	}
	IEnumerator coStart()
	{
		SoundOutputManager.PlayBGM(name);

		_sortBar.Init(gameObject, Defines.E_PARTS_TYPE.WEAPON);
		
		// Left panel labels are filled with localized text looked up by id.
		Transform trLeft = _goLeft.transform.FindChild("btnChangeIllust/Text");
        AppUI.SetText(trLeft.GetComponent<Text>(), TextManager.Get(13035));
		trLeft = _goLeft.transform.FindChild("btnFire/Text");
        AppUI.SetText(trLeft.GetComponent<Text>(), TextManager.Get(13034));
		trLeft = _goLeft.transform.FindChild("btnDisplay/Text");
        AppUI.SetText(trLeft.GetComponent<Text>(), TextManager.Get(2104));

		SetKeepButton(_eKeep);
		// Found by object name. Children are named btnBottom1 to btnBottomN, with labels taken
		// from ids 13030 upward.
		Transform trBottom = GameObject.Find("ButtonFrame").transform;
		for(int i = 0, iCnt = (int)Defines.E_PARTS_TYPE.AMOUNT; i < iCnt; ++i)
		{
			Transform trChild = trBottom.FindChild("btnBottom" + (i + 1) + "/Text");
            AppUI.SetText(trChild.GetComponent<Text>(), TextManager.Get(13030 + i));
		}

        // Until OnClickDisplay runs, _ParamFrame and _RadarChart point at components on these
        // prefab assets, not on live instances.
        _goParamFrame = (GameObject)Resources.Load("Prefab/Scene/SOrganize/OrganizeParameterFrame");
        _goRadarChart = (GameObject)Resources.Load("Prefab/Scene/SOrganize/OrganizeRadarChart");
        _ParamFrame = _goParamFrame.GetComponent<OrganizeParameterFrame>();
        _RadarChart = _goRadarChart.GetComponent<OrganizeRadarChart>();

        GameObject goPrefab = (GameObject)Resources.Load("Prefab/Scene/SOrganize/CardFrame");
        GameObject goSlot = base.transform.FindChild("Card").gameObject;
        // The card frame is instantiated into the "Card" child at 0.95 scale. TweenIn later
        // reparents it under "CardFrame".
        _Cardframe = CardFrameMgr.IntantiatePrefab(goPrefab, goSlot
            , new object[] { null, false, Vector3.zero
                , new Vector3(0.95f, 0.95f, 1.0f) });

		// Collects used units. For every party team slot whose aiTeamStats entry is 0, it adds the
		// commander, attacker and driver for that team serial, plus the player's adjutant unit.
		// The adjutant is looked up on each pass but added only once.
		for(int i = 0, iCnt = SharedData.listMyParty.Count; i < iCnt; ++i)
		{
			for(int j = 0, jCnt = SharedData.listMyParty[i].alTeamSn.Length; j < jCnt; ++j)
			{
				if(SharedData.listMyParty[i].aiTeamStats[j] == 0)
				{
					Defines.STUnitData stCommander = SharedData.FindUnit(SharedData.listMyParty[i].alTeamSn[j], Defines.E_UNIT_TYPE.COMMANDER);
					Defines.STUnitData stAttacker = SharedData.FindUnit(SharedData.listMyParty[i].alTeamSn[j], Defines.E_UNIT_TYPE.ATTACKER);
					Defines.STUnitData stDriver = SharedData.FindUnit(SharedData.listMyParty[i].alTeamSn[j], Defines.E_UNIT_TYPE.DRIVER);
					Defines.STUnitData stAdjutantUnit = SharedData.FindUnit(SharedData.stPlayer.lAdjutantUnitSn);

					if(stCommander != null && !_dicAllUsedUnits.ContainsKey(stCommander.lUnitSn))
						_dicAllUsedUnits.Add(stCommander.lUnitSn, stCommander);
					if(stAttacker != null && !_dicAllUsedUnits.ContainsKey(stAttacker.lUnitSn))
						_dicAllUsedUnits.Add(stAttacker.lUnitSn, stAttacker);
					if(stDriver != null && !_dicAllUsedUnits.ContainsKey(stDriver.lUnitSn))
						_dicAllUsedUnits.Add(stDriver.lUnitSn, stDriver);
					if(stAdjutantUnit != null && !_dicAllUsedUnits.ContainsKey(stAdjutantUnit.lUnitSn))
						_dicAllUsedUnits.Add(stAdjutantUnit.lUnitSn, stAdjutantUnit);
				}
			}
		}

		// Builds the first owned-unit rows and adds training units to the used set. A unit
		// matching a non-zero SharedData.stUnitLevelRaise serial is preselected here.
		int iCount = SharedData.tableMyUnit.GetList().Count;
		for (int i = 0; i < iCount; ++i)
		{
			EfficientAdapter.STData stData = new EfficientAdapter.STData();
			stData.stUnit = SharedData.tableMyUnit.GetList()[i];
			_listData.Add(stData);

			if(stData.stUnit.bTraining && !_dicAllUsedUnits.ContainsKey(stData.stUnit.lUnitSn))
				_dicAllUsedUnits.Add(stData.stUnit.lUnitSn, stData.stUnit);
			if(SharedData.stUnitLevelRaise.lUnitsn != 0 && SharedData.stUnitLevelRaise.lUnitsn == stData.stUnit.lUnitSn)
			{
				stData.bChecked = true;
				_stLastCellData = stData;
			}
		}
        // Kept units get rows too, but used-unit marking happens later, in RedrawList and SetList.
        iCount = SharedData.tableMyUnitKeep.GetList().Count;
        for (int i = 0; i < iCount; ++i)
        {
            EfficientAdapter.STData stData = new EfficientAdapter.STData();
            stData.stUnit = SharedData.tableMyUnitKeep.GetList()[i];
            _listKeep.Add(stData);
        }
		_topBar.Init(Defines.E_UNIT_TYPE.NONE);
		// _listData[0] requires at least one owned unit to exist.
		_topBar.__Set(_listData[0].stUnit.lUnitSn, Defines.E_UNIT_TYPE.NONE);

		// Restores the saved sort into the static before the first GetSortList, so the first view
		// is already sorted.
		PopupSortUnit.Load(ref SortBar._stSortUnit);
		_sortBar.SetBtnUpDown();

		List<EfficientAdapter.STData> listUnit = new List<EfficientAdapter.STData>();
		GetSortList(ref listUnit, SortBar._stSortUnit, _eKeep);
		// The first sorted row becomes the selection, replacing any level-raise preselection made
		// above.
		if(0 < listUnit.Count)
		{
			listUnit[0].bChecked = true;
			_stLastCellData = listUnit[0];
		}

		// RedrawList replaces the rows with new objects and carries the selection over by serial.
		RedrawList(SortBar._stSortUnit);

		if(0 < listUnit.Count)
		{
			// Waits frame by frame until cell c0 exists, then simulates a click on it. Since
			// OnClickCell first clears the old selection and then toggles, clicking the
			// already-selected row leaves it selected (false, then true).
			RectTransform rtContent = _listView._rtContent;
			while(null == rtContent.FindChild("c0"))
				yield return null;
			OnClickCell(rtContent.FindChild("c0").GetComponent<RectTransform>());
		}

		AppUI.SetColorA(_goCardFrame.GetComponent<Image>(), 0.0f);
		iTween.ColorTo(_goCardFrame, iTween.Hash("alpha", 1, "time", 0.2f));
		// Places the panels off-screen (left at -900, right at 600, card at -700,-620) so that
		// TweenIn slides them in.
		AppUI.SetLocalPosition(_goLeft.transform, -900.0f, float.NaN, float.NaN);
		AppUI.SetLocalPosition(_goRight.transform, 600.0f, float.NaN, float.NaN);
		AppUI.SetLocalPosition(_goCardFrame.transform, -700.0f, -620.0f, float.NaN);
		TweenIn(TWEEN_TIME_08);
		_backFrame.TweenIn();

		int iBitPos = (int)TutorialManager.E_TUTORIALBIT.SUNITMANAGE;	//루즈 튜토리얼 유닛 편성이 있어서 10으로 디파인 해 둠
		// The spinner is hidden here only when the tutorial bit check returns false.
		if ( TutorialManager.ReqTutorialBitCheck( iBitPos ) == false )
		{
			Loading.HideSpin( false );
		}

		yield return null;
	}
	/// <summary>
	/// Runs after a redraw in the keep view. Outside FIRE/KEEP it selects cell c0 once the list is
	/// built. In the keep view it also disables every bottom action button.
	/// </summary>
	IEnumerator CoClickKeep()
	{
		switch(_eState)
		{
		case Defines.E_UNITMANAGE_SCENE_STATE.FIRE:
		case Defines.E_UNITMANAGE_SCENE_STATE.KEEP:
			break;
		default:
			// _listView의 내용이 갱신되기까지 가다린다.
			if(0 < _adapter._listAData.Count)
			{
				RectTransform rtContent = _listView._rtContent;
				while(null == rtContent.FindChild("c0"))
					yield return null;
				OnClickCell(rtContent.FindChild("c0").GetComponent<RectTransform>());
			}
			if(_eKeep == E_UNIT_KEEP.KEEP)
			{
				Transform trButtonFrame = _goButtonFrame.transform;
				int iSize = trButtonFrame.childCount;
				for(int i = 0; i < iSize; i++)
				{
					Button btn = trButtonFrame.GetChild(i).GetComponent<Button>();
					if(null != btn)
						btn.interactable = false;
				}
			}
			break;
		}
	}
	/// <summary>
	/// Swaps the keep toggle's button images and labels between the normal-list look and the
	/// keep-list look.
	/// </summary>
	private void SetKeepButton(E_UNIT_KEEP eKeep = E_UNIT_KEEP.DEFAULT)
	{
		switch(eKeep)
		{
		case E_UNIT_KEEP.DEFAULT:
			AppUI.SetImage(_btnKeepList.image, "img/unitmanage/btn_blue01", true);
			AppUI.SetImage(_btnKeep.image, "img/unitmanage/btn_door01", true);
			AppUI.SetText(_btnKeepList.transform.FindChild("Text").GetComponent<Text>(), TextManager.Get(13053));
			AppUI.SetText(_goLeft.transform.FindChild("btnKeep/Text").GetComponent<Text>(), TextManager.Get(13054));
			break;
		case E_UNIT_KEEP.KEEP:
			AppUI.SetImage(_btnKeepList.image, "img/unitmanage/btn_yellow01", true);
			AppUI.SetImage(_btnKeep.image, "img/unitmanage/btn_door02", true);
			AppUI.SetText(_btnKeepList.transform.FindChild("Text").GetComponent<Text>(), TextManager.Get(13056));
			AppUI.SetText(_goLeft.transform.FindChild("btnKeep/Text").GetComponent<Text>(), TextManager.Get(13057));
			break;
		}
	}
	/// <summary>
	/// An iEvolutionUnitId of -1 means there is no evolution target, so the button is disabled.
	/// </summary>
	private void CheckEvolutionLevel(EfficientAdapter.STData stData)
	{
		if(stData.stUnit.iEvolutionUnitId == -1)
			_btnEvolution.interactable = false;
		else
			_btnEvolution.interactable = true;
	}

	/////////////////////////////////////////////////////////////////////////////
	public bool OnClickCell(RectTransform rtCell)
	{
		CellUnitManger cell = rtCell.GetComponent<CellUnitManger>();

		// Table entry for the clicked unit. Only the normal-mode branch reads it, to compare
		// promotion levels.
		UnitByteData.Param cell_param = TeamDatabase.GetUnit(cell._stData.stUnit.iId);

		switch(_eState)
		{
		case Defines.E_UNITMANAGE_SCENE_STATE.FIRE:
			cell._stData.bChecked = !cell._stData.bChecked;
			SUnitDestruction._this.OnClickCell(cell._stData.bChecked, cell._stData);
			break;
		case Defines.E_UNITMANAGE_SCENE_STATE.KEEP:
        {
            // When no keep slots remain, new marks are refused with a toast, but unmarking a row
            // is still allowed.
            if(SUnitKeep._this.GetRemainCnt() == 0 && cell._stData.bChecked == false)
            {
                AppUI.Toast(TextManager.Get(13065).strText, 3f);	// 보관슬롯이 없습니다.
                return false;
            }
			cell._stData.bChecked = !cell._stData.bChecked;
			SUnitKeep._this.OnClickCell(cell._stData.bChecked, cell._stData);
			break;
        }
		default:
			
			// Only visible cells bound to the previous selection are recolored. Off-screen rows
			// pick up the cleared flag when EnterShuttle rebinds them.
			if (_stLastCellData != null) _stLastCellData.bChecked = false;

			int iCount = _listView._rtContent.childCount;
			for(int i = 0; i < iCount; i++)
			{
				Transform tChild = _listView._rtContent.GetChild(i);
				CellUnitManger cUnitManger = tChild.GetComponent<CellUnitManger>();
				
				if(cUnitManger._stData == _stLastCellData)
					cUnitManger.SetColor(cUnitManger._stData.bChecked);
			}
			
			cell._stData.bChecked = !cell._stData.bChecked;

			// In the keep view the bottom buttons stay as CoClickKeep left them, which is
			// disabled.
			if(_eKeep != E_UNIT_KEEP.KEEP)
			{
				Transform trButtonFrame = _goButtonFrame.transform;
				int iSize = trButtonFrame.childCount;
				for(int i =  0; i < iSize; i++)
				{
					Button btn = trButtonFrame.GetChild(i).GetComponent<Button>();
					if(null != btn)
						btn.interactable = true;
				}

				// Evolution, Promotion Button interactable check
				CheckEvolutionLevel(cell._stData);

				// Promotion is disabled once the unit's iLevelRaise reaches the table cap.
				// Example: a cap of 3 and a unit at 3 gives disabled, and a unit at 2 gives
				// enabled.
				if (cell._stData.stUnit.iLevelRaise >= cell_param.iLevelRaise)
					_btnPromotion.interactable = false;
				else
					_btnPromotion.interactable = true;
			}

			Defines.STUnitData stUnitData = cell._stData.stUnit;
			_Cardframe.SetCard(stUnitData, stUnitData.eRarity, false, true, 0.2f);
			
			break;
		}
		
		cell.SetColor(cell._stData.bChecked);
		
		_topBar.__Set(cell._stData.stUnit.lUnitSn, Defines.E_UNIT_TYPE.NONE);
		
		// FIRE marks do not move the selection. KEEP and normal clicks do.
		if(_eState != Defines.E_UNITMANAGE_SCENE_STATE.FIRE)
		{
			_lUnitSn = cell._stData.stUnit.lUnitSn;
			_stLastCellData = cell._stData;
            if (_bIsRadarChartOn)		// 그래프 오픈시에는 레벨값만 초기화 시켜줍니다.
            {
				// Only the chart's stats and its maximum-level label are recomputed for the new
				// unit. The chart object itself is kept.
				StatsValuesMgr.Cal_StatsSingleUnit(0, Defines.E_CHOICE_GRAPH_CHART.RADAR_CHART, cell._stData.stUnit.lUnitSn);
				int maxValue = 0 ;
				StatsValuesMgr.Get_MaximumRate(ref maxValue, true);
                _RadarChart.AdjustMaximumLevelText(maxValue);
            } else if (_bIsStatsFrameOn)             // 아예 ParameterFrame이 오픈된 상태라면 아예 새로운 정보로 갱신해줍니다. 
            {
                // Count 2 means OnClickDisplay step 1 opened the frame with true. Count 3 means
                // coWaitDestroy opened it with false. The rebuild uses the same mode.
                if (_iParameterButtonClickCount == 2)
                    _ParamFrame.InitParameterFrame(null, Defines.E_PARTS_PURPOSE.INFORMATION, null, true);
                else if (_iParameterButtonClickCount == 3)
                    _ParamFrame.InitParameterFrame(null, Defines.E_PARTS_PURPOSE.INFORMATION, null, false);
            }
		}

		if(_stLastCellData != null)
			SetChangeIllust(_stLastCellData.stUnit.lUnitSn);

		return true;
	}
	/// <summary>
	/// Lock toggling works only in normal mode. Units whose iPartnerFlag is 1 are ignored. Units
	/// flagged bUnableToUnlock get a toast instead of a request.
	/// </summary>
	public bool OnClickLock(EfficientAdapter.STData stData)
	{
		switch(_eState)
		{
		case Defines.E_UNITMANAGE_SCENE_STATE.FIRE:
		case Defines.E_UNITMANAGE_SCENE_STATE.KEEP:
			break;
		default:
			if(stData.stUnit.iPartnerFlag != 1)
			{
				if(stData.stUnit.bUnableToUnlock == false)
				{
					Loading.ShowSpin(false);
					// Asks for the opposite of the current lock flag. ResUnitLock writes the
					// returned flag and hides this spinner.
					ProtoHandler._this.ReqUnitLock(stData.stUnit.lUnitSn, !stData.stUnit.bLock);
				}
				else
					AppUI.Toast(TextManager.Get(13047).strText, 3f);
			}
			break;
		}
		return true;
	}

	/// <summary>
	/// Enters destruction mode. The state must be set before SetList so that GetSortList filters
	/// out used and raid-chat units and clears their marks.
	/// </summary>
	public void OnClickFire()
	{
		_eState = Defines.E_UNITMANAGE_SCENE_STATE.FIRE;
		
		Loading.ShowSpin(false);

		if(_adapter._listCell.Count > 0)
			_adapter._listCell.Clear();
		
		// bCheckUsed true re-marks bUsed and bRaidChatUnit on every row of the current list and
		// clears bChecked, before the list is sorted.
		SetList(Defines.E_UNITMANAGE_SCENE_STATE.FIRE, true);

		iTween.ColorTo(_goCardFrame, iTween.Hash("alpha", 0.0f, "time", TWEEN_TIME));
		TweenOut("SUnitDestruction");
		App.sceneManager.AddSubScene(gameObject, "SUnitManage/SUnitDestruction", true, false, new object[0]);
	}
	/// <summary>
	/// Opens the item scene for the selected unit. The fire button slides out first, even when the
	/// request is then refused.
	/// </summary>
	public void OnClickItem()
	{
		AppUI.SetLocalPosition(_goFire.transform, -20.0f, float.NaN, float.NaN);
		iTween.MoveTo(_goFire, iTween.Hash("x", -150, "easeType", iTween.EaseType.linear, "time", TWEEN_TIME));
		
		// While the destruction scene is open, other actions are refused with toast 13023. With no
		// selection they are refused with toast 13022. The same guard appears in the promotion,
		// evolution and succession handlers.
		if(null != SUnitDestruction._this)
		{
			AppUI.Toast(TextManager.Get(13023).strText, 3f);
			return;
		}
		
		if(null != _stLastCellData)
		{
			iTween.MoveTo(_goRight, iTween.Hash("x", 580, "time", TWEEN_TIME));
			
			Loading.ShowSpin(false);
			App.sceneManager.AddSubScene(gameObject, "SUnitManage/SUnitUseItem", true, false, new object[] { _stLastCellData.stUnit, "SUnitManage" });
		}
		else
			AppUI.Toast(TextManager.Get(13022).strText, 3f);
	}
	/// <summary>
	/// Re-checks the promotion cap before opening the level raise scene. If the cap has been
	/// reached, it only disables the button.
	/// </summary>
	public void OnClickPromotion()
	{
		if(null != SUnitDestruction._this)
		{
			AppUI.Toast(TextManager.Get(13023).strText, 3f);
			return;
		}
		
		if(null != _stLastCellData)
		{
			if(_stLastCellData != null)
			{
				UnitByteData.Param cell_param = TeamDatabase.GetUnit(_stLastCellData.stUnit.iId);
				
				if (_stLastCellData.stUnit.iLevelRaise >= cell_param.iLevelRaise)
					_btnPromotion.interactable = false;
				else
				{
					_btnPromotion.interactable = true;
					
					App.sceneManager.AddSubScene(gameObject, "SUnitManage/SLevelRaise", true, false, new object[] { _stLastCellData.stUnit });
				}
			}
		}
		else
			AppUI.Toast(TextManager.Get(13022).strText, 3f);
	}
	public void OnClickEvolution()
	{
		if(null != SUnitDestruction._this)
		{
			AppUI.Toast(TextManager.Get(13023).strText, 3f);
			return;
		}
		
		if(null != _stLastCellData)
		{
			Loading.ShowSpin(false);
			
			App.sceneManager.AddSubScene(gameObject, "SUnitManage/SUnitEvolution", true, false, new object[] { _stLastCellData.stUnit });
		}
		else
			AppUI.Toast(TextManager.Get(13022).strText, 3f);
	}
	public void OnClickSuccession()
	{
		if(null != SUnitDestruction._this)
		{
			AppUI.Toast(TextManager.Get(13023).strText, 3f);
			return;
		}
		
		if(null != _stLastCellData)
		{
			Loading.ShowSpin(false);
			
			App.sceneManager.AddSubScene(gameObject, "SUnitManage/SUnitSuccession", true, false, new object[] { _stLastCellData.stUnit });
		}
		else
			AppUI.Toast(TextManager.Get(13022).strText, 3f);
	}
	public override void OnClickBack(bool bHardwareBackButton = false)
	{
		Loading.ShowSpin(false);
		
		SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_back);
		
		App.sceneManager.BackScene(new object[0]);
	}
	
	////////////////////////////////////////////////////////////////////////////
	public void OnClickChangeIllust()
	{
		Loading.ShowSpin(false);

		int iImgId = SetChangeIllust(_stLastCellData.stUnit.lUnitSn, true);
		// 서버로 데이타를 보낸다.
		ProtoHandler._this.ReqUpdateUnitImage(_stLastCellData.stUnit.lUnitSn, (short)iImgId);
	}
	/// <summary>
	/// Enters keep mode. The state is set before RedrawList so that used units are dropped and
	/// marks are cleared.
	/// </summary>
	public void OnClickKeep()
	{
		Loading.ShowSpin(false);

		_eState = Defines.E_UNITMANAGE_SCENE_STATE.KEEP;
		
		if(_adapter._listCell.Count > 0)
			_adapter._listCell.Clear();
		
        RedrawList(SortBar._stSortUnit);
        iTween.ColorTo(_goCardFrame, iTween.Hash("alpha", 0.0f, "time", TWEEN_TIME));
		TweenOut("SUnitKeep");
		App.sceneManager.AddSubScene(gameObject, "SUnitManage/SUnitKeep", true, false, new object[0]);
	}
	/// <summary>
	/// Flips between the owned and kept lists, refreshes the sort bar and the keep button, tells
	/// any open destruction or keep sub-scene, then redraws.
	/// </summary>
	public void OnClickRightKeep()
	{
		switch(_eKeep)
		{
		case E_UNIT_KEEP.DEFAULT:
			_eKeep = E_UNIT_KEEP.KEEP;
			break;
		case E_UNIT_KEEP.KEEP:
			_eKeep = E_UNIT_KEEP.DEFAULT;
			break;
		}
		
		_sortBar.Init(gameObject, Defines.E_PARTS_TYPE.WEAPON);
		SetKeepButton(_eKeep);

		switch(_eState)
		{
		case Defines.E_UNITMANAGE_SCENE_STATE.FIRE:
			SUnitDestruction._this.OnClickRightKeep();
			break;
		case Defines.E_UNITMANAGE_SCENE_STATE.KEEP:
			SUnitKeep._this.OnClickRightKeep();
			break;
		}
		Loading.ShowSpin(false);

		RedrawList(SortBar._stSortUnit);
	}
    /// <summary>
    /// Plays the button animation, then steps through a four-click cycle. 0 opens the radar chart.
    /// 1 swaps it for the parameter frame (true). 2 rebuilds that frame with false. 3 closes it and
    /// resets the count.
    /// </summary>
    public void OnClickDisplay()  
    {
        GameObject btnDisplay = _goLeft.transform.FindChild("btnDisplay").gameObject;
        Image btnimg = btnDisplay.GetComponent<Image>();
        LeafBookShelf btnshelf = btnDisplay.GetComponent<LeafBookShelf>();
        btnshelf.InitBookShelf(btnimg, 4, "btn_view_ani1", "organize");
        btnshelf.Play(0.12f, TWEEN_DELAY);

        switch (_iParameterButtonClickCount)
        {
            case 0 :
                {
                    Defines.E_RADAR_CATEGORY Category = Defines.E_RADAR_CATEGORY.UNITS_MANAGER;      // 선택한 Radar Chart가 출력할 카테고리 종류 선택
                    _bIsRadarChartOn = true;
                    _goChart = OrganizeRadarChart.InstantiatePrefab(_goRadarChart, this.gameObject);
                    _RadarChart = _goChart.GetComponent<OrganizeRadarChart>();
                    _RadarChart.InitRadar(Category, null, null);
                }
                break;

            case 1: 
                // Destroying the chart and raising the stats flag switches OnClickCell from the
                // chart refresh to the frame refresh.
                Destroy(_goChart);      
                _bIsRadarChartOn = false;
                _bIsStatsFrameOn = true;
                _goFrame = OrganizeParameterFrame.InstantiatePrefab(_goParamFrame, this.gameObject);
                _ParamFrame = _goFrame.GetComponent<OrganizeParameterFrame>();
                _ParamFrame.InitParameterFrame(null, Defines.E_PARTS_PURPOSE.INFORMATION, null, true);
                break;

            case 2:
                Destroy(_goFrame);      
                // Destroy takes effect only at the end of the frame, so the replacement is built
                // in a coroutine that waits for the old frame to go.
                StartCoroutine( coWaitDestroy(_goFrame));               // ParamFrame 초기화 위해 지연시켜 재생성
                break;

            case 3:
                Destroy(_goFrame);
                _bIsStatsFrameOn = false;
                _iParameterButtonClickCount = 0;        // Parameter 버튼 클릭 횟수 초기화
                if (null != SOrganizeUnit._this)
                    SOrganizeUnit._this.TweenScaleToCardFrame(true);        // 다시 카드 형태로 돌아가고
                // Returns before the increment so that the count stays at 0 after the cycle ends.
                return;

        }
        _iParameterButtonClickCount++;      // 각 버튼 클릭시마다 Parameter 버튼 클릭 횟수 증가
    }
    /// <summary>
    /// Polls every TWEEN_DELAY seconds until the destroyed frame compares equal to null, then
    /// builds the frame in its false mode.
    /// </summary>
    private IEnumerator coWaitDestroy(GameObject go)
    {
            while (null != go)
                yield return new WaitForSeconds(TWEEN_DELAY);

            _bIsRadarChartOn = false;
            _bIsStatsFrameOn = true;
            _goFrame = OrganizeParameterFrame.InstantiatePrefab(_goParamFrame, this.gameObject);
            _ParamFrame = _goFrame.GetComponent<OrganizeParameterFrame>();
            _ParamFrame.InitParameterFrame(null, Defines.E_PARTS_PURPOSE.INFORMATION, null, false);
            yield return null;
        }

	/// <summary>
	/// Drops the selection entirely, then clears every created cell's mark and re-sorts through
	/// RedrawListColor.
	/// </summary>
	public void CellChangeColor()
	{
		if(_stLastCellData != null)
			_stLastCellData.bChecked = false;
		
		_stLastCellData = null;

		// CellUnitManger 내의 데이타를 검사해 색깔 변경.
		RedrawListColor();
	}
	/// <summary>
	/// Decides whether the illustration toggle is usable and which icon it shows, and returns the
	/// image id for the unit. It returns 0 when the serial is not found.
	/// </summary>
	public int SetChangeIllust(long lUnitSn, bool bChangeAble = false)
	{
		Defines.STUnitData stUnitData = SharedData.FindUnit(lUnitSn);
		if(stUnitData == null)
		{
			Debug.LogError("확인");
			return 0;
		}

		bool bFlag = stUnitData.bEvolutionImgFlag;
		if(bChangeAble)
			bFlag = !stUnitData.bEvolutionImgFlag;

		bool bInteractable = false;
		int iState = 2;
		int iImgId = stUnitData.iImgId;

		// 3자리로 바뀌면 iId에 대입해서 계산하면 되는데...
		int iGrade = (int)stUnitData.eRarity % 100 % 10;	// 일의 자리가 뜬다.

		////////////////////////////////////////////////////////////////////////
		// 최초 이미지가 아니면...
		if(0 < iGrade)
		{			
			// The base-grade entry is found by subtracting the grade from the unit id. Example: id
			// 5003 at grade 2 looks up 5001.
			UnitByteData.Param stGrade0 = TeamDatabase.GetUnit(stUnitData.iId - iGrade);
			int iMain = stGrade0.iImgId;
			// The toggle is offered only when the current image differs from the base-grade image.
			// Otherwise the state stays 2 (off) and the unit's own iImgId is returned.
			if(iImgId != iMain)
			{
				bInteractable = true;
				
				if(bFlag == true) iState = 1;	// 진화 이미지.
				else
				{
					iState = 0;	// 메인 이미지.
					if(0 < stUnitData.iPrevEvolutionImageId)	// 갤러리를 통해 받아온 진화전 이미지가 있다.
						iImgId = stUnitData.iPrevEvolutionImageId;		
				}
			}
		}
		
		////////////////////////////////////////////////////////////////////////
		// 버튼의 활성화 여부와 진화이미지/메인이미지 버튼 그림 상태를 결정짓는다.		
		_btnChangeIllust.interactable = bInteractable;
		AppUI.SetImage(_btnChangeIllust.image, _asprIllutstButton[iState]);
		
		return iImgId;
	}
	
	/// <summary>
	/// 유닛 정렬
	/// </summary>
	public void RedrawList(PopupSortUnit.STSortUnit stSortUnit, bool bNotificateData = true)
	{
		List<EfficientAdapter.STData> list_data = null;
        List<Defines.STUnitData> unitData = null;
		switch (_eKeep)
        {
            case E_UNIT_KEEP.DEFAULT:
                list_data = _listData;
                unitData = SharedData.tableMyUnit.GetList();
                break;
            case E_UNIT_KEEP.KEEP:
                list_data = _listKeep;
                unitData = SharedData.tableMyUnitKeep.GetList();
                break;
                
        }
        // Clearing and recreating the rows means the marks from earlier rows are lost. Only the
        // selection is carried over, through lSelSn.
        list_data.Clear();

		// -1 stands for no selection, so no row matches in the loop below.
		long lSelSn = -1;
		if(_stLastCellData != null)
		{
			lSelSn = _stLastCellData.stUnit.lUnitSn;
			// The card image is refreshed only while the destruction scene is closed.
			if(null == SUnitDestruction._this)
				_Cardframe.ChangeCard(_stLastCellData.stUnit.GetImgId());
		}
		for (int i = 0, iCount = unitData.Count; i < iCount; ++i)
        {
            EfficientAdapter.STData stData = new EfficientAdapter.STData();
            stData.stUnit = unitData[i];
			
			if(_dicAllUsedUnits.ContainsKey(stData.stUnit.lUnitSn))
				stData.bUsed = true;
			if(SharedData.stRaidChattingUnit != null && stData.stUnit.lUnitSn == SharedData.stRaidChattingUnit.lUnitSn)
				stData.bUsed = true;

			if(stData.stUnit.lUnitSn == lSelSn)
			{
				// The carried-over row is re-checked unless an active destruction scene owns the
				// marks. It becomes _stLastCellData either way.
				if(null == SUnitDestruction._this || 
				   (null != SUnitDestruction._this && SUnitDestruction._this._bActiveDestruction == false))
				{
					stData.bChecked = true;
				}
				
				_stLastCellData = stData;
            }
            list_data.Add(stData);
		}	

		switch(_eState)
		{
		case Defines.E_UNITMANAGE_SCENE_STATE.FIRE:
        case Defines.E_UNITMANAGE_SCENE_STATE.KEEP:
            // Used rows are removed from the backing list itself, not only from the sorted copy,
            // while in FIRE/KEEP.
            if (_listRemoveUnit.Count != 0)
                _listRemoveUnit.Clear();
            for (int i = 0, iCount = list_data.Count; i < iCount; ++i)
            {
                EfficientAdapter.STData stData = list_data[i];
                if (_dicAllUsedUnits.ContainsKey(stData.stUnit.lUnitSn))
                {
                    _listRemoveUnit.Add(stData);
                }
            }
            // foreach을 통해 제거하면 에러가 생겨서 수정함.
            for (int i = 0; i < _listRemoveUnit.Count; ++i)
                list_data.Remove(_listRemoveUnit[i]);
            break;
		}
		
		// Passing bCheckUsed false keeps the bUsed flags just set above.
		SetList(_eState, false, bNotificateData);
		_sortBar.DrawTitle ( stSortUnit.iBasic );

        switch (_eKeep)
        {
            case E_UNIT_KEEP.DEFAULT:
                // Shows the table's unit count against the player's slot capacity, which is
                // iUnitSlot for owned units and iKeepUnitSlot for kept units.
                AppUI.SetText(_textListnum, string.Format(TextManager.Get(13055).strText, unitData.Count, SharedData.stPlayer.iUnitSlot));
                break;
            case E_UNIT_KEEP.KEEP:
                AppUI.SetText(_textListnum, string.Format(TextManager.Get(13058).strText, unitData.Count, SharedData.stPlayer.iKeepUnitSlot));
                // In the keep view, CoClickKeep reselects c0 and disables the bottom buttons after
                // each redraw.
                StartCoroutine(CoClickKeep());
                break;
        }
		
		if(null != _stLastCellData)
		{
			Defines.STUnitData stUnitData = _stLastCellData.stUnit;
			_Cardframe.SetCard(stUnitData, stUnitData.eRarity, false, true, 0.2f);
		}
	}
	/// <summary>
	/// Optionally refreshes the used flags on the active list, then builds a sorted, filtered copy
	/// and gives it to the adapter. bNotificateData is passed through to notifyDataSetChanged.
	/// </summary>
	public void SetList(Defines.E_UNITMANAGE_SCENE_STATE eState, bool bCheckUsed = false, bool bNotificateData = true )
	{
		if(bCheckUsed)
		{
			List<EfficientAdapter.STData> list_data = null;
			switch (_eKeep)
			{
			case E_UNIT_KEEP.DEFAULT:
				list_data = _listData;
				break;
			case E_UNIT_KEEP.KEEP:
				list_data = _listKeep;
				break;
			}
			for (int i = 0, iCount = list_data.Count; i < iCount; ++i)
			{
				EfficientAdapter.STData stData = list_data[i];
				if(_dicAllUsedUnits.ContainsKey(stData.stUnit.lUnitSn))
					stData.bUsed = true;
				if(SharedData.stRaidChattingUnit != null && stData.stUnit.lUnitSn == SharedData.stRaidChattingUnit.lUnitSn)
				{
					stData.bUsed = true;
					stData.bRaidChatUnit = true;
				}
				stData.bChecked = false;
			}
		}
		List<EfficientAdapter.STData> listUnit = new List<EfficientAdapter.STData>();
		// The sort always comes from the SortBar static, not from a parameter.
		GetSortList(ref listUnit, SortBar._stSortUnit, _eKeep, eState);
		
		_adapter.SetData(listUnit);
		_adapter.notifyDataSetChanged(bNotificateData);
	}
	/// <summary>
	/// Selects which rows of the active list are shown. The source list follows _eKeep, while the
	/// bKeep test follows the eKeep argument. Every caller passes _eKeep.
	/// </summary>
	void GetSortList(ref List<EfficientAdapter.STData> listUnit, PopupSortUnit.STSortUnit stSort, E_UNIT_KEEP eKeep = E_UNIT_KEEP.DEFAULT, Defines.E_UNITMANAGE_SCENE_STATE eState = Defines.E_UNITMANAGE_SCENE_STATE.NONE)
	{
		List<EfficientAdapter.STData> list_data = null;
		switch (_eKeep)
		{
		case E_UNIT_KEEP.DEFAULT:
			list_data = _listData;
			break;
		case E_UNIT_KEEP.KEEP:
			list_data = _listKeep;
			break;
		}
		for (int i = 0, iMax = list_data.Count; i < iMax; ++i)
		{
			EfficientAdapter.STData stData = list_data[i];
			// Rarities above 100 are reduced by 100 in place, on the shared unit data, so 132 is
			// stored as 32 from then on.
			if(100 < (int)stData.stUnit.eRarity)
				stData.stUnit.eRarity -= 100;
				
			// The tens digit chooses a bit in the rarity mask, and the ones digit chooses a bit in
			// the evolution mask. Example: 32 tests bit 2 of eRarity (3-1) and bit 2 of eEvolution
			// (32 % 10). A cleared bit skips the row.
			if (0 == ((int)stSort.eRarity & (1 << ((int)stData.stUnit.eRarity / 10 - 1))))
				continue;
			
			if (0 == ((int)stSort.eEvolution & (1 << ((int)stData.stUnit.eRarity % 10))))
				continue;

			switch (eKeep)
			{
			case E_UNIT_KEEP.DEFAULT:
				if(stData.stUnit.bKeep)
					continue;
				break;
			case E_UNIT_KEEP.KEEP:
				if(!stData.stUnit.bKeep)
					continue;
				break;
			}

			// In FIRE/KEEP, every row reaching this point loses its mark, and used or raid-chat
			// rows are skipped.
			switch(eState)
			{
			case Defines.E_UNITMANAGE_SCENE_STATE.FIRE:
                case Defines.E_UNITMANAGE_SCENE_STATE.KEEP:
                    stData.bChecked = false;
				if(stData.bUsed || stData.bRaidChatUnit)
					continue;
				break;
			}
			
			listUnit.Add(stData);
		}
		// The sort uses the static SortBar settings, not the stSort argument.
		listUnit.Sort(new SortUnit(SortBar._stSortUnit.iBasic, SortBar._stSortUnit.bUpDown));
	}
	/// <summary>
	/// Clears the marks on the rows bound to every created cell, optionally recolors those cells,
	/// then re-sorts and rebinds with the current state.
	/// </summary>
	public void RedrawListColor(bool bDraw = true)
	{
		int iSize = _adapter._listCell.Count;
		for(int i = 0; i < iSize; ++i)
		{
			CellUnitManger cell = _adapter._listCell[i];
			cell._stData.bChecked = false;
			
			if(bDraw)
				cell.RedrawCellColor();
		}

		SetList(_eState, false);
	}

	/// <summary>
	/// Slides the panels to their on-screen positions and fades the background and card frame in
	/// over fTime. The card moves in 70% of that time.
	/// </summary>
	public void TweenIn(float fTime = 0.3f, bool bReturnToDestruction = false){
		iTween.ColorTo(_goBG, iTween.Hash("color", Color.white, "time", fTime));

		iTween.MoveTo(_goCardFrame, iTween.Hash("x", -229, "y", -18, "time", fTime * 0.7f ));
        iTween.ColorTo(_goCardFrame, iTween.Hash("alpha", 1.0f, "time", fTime ));

		iTween.MoveTo(_goLeft, iTween.Hash("x", -482, "time", fTime));
		iTween.MoveTo(_goRight, iTween.Hash("x", 0, "time", fTime));

		// base.TweenIn()과 겹치면서 OnClickKeep안에서 false처리된 버튼이 활성화되고 있었다. 안보이게 처리하면 그렇지 않다.
		if(bReturnToDestruction && _eKeep != E_UNIT_KEEP.KEEP)
		{
			Transform trButtonFrame = _goButtonFrame.transform;
			int iSize = trButtonFrame.childCount;
			for(int i = 0; i < iSize; i++)
			{
				Button btn = trButtonFrame.GetChild(i).GetComponent<Button>();
				if(null != btn)
					btn.interactable = _aBtnState[i];
			}
		}
		// Moves the card frame under the "CardFrame" child from its original "Card" slot.
		_Cardframe.gameObject.transform.SetParent(transform.FindChild("CardFrame").GetComponent<Transform>());
		
		_topBar.TweenIn();
	}
	/// <summary>
	/// Hides parts of the screen for the sub-scene named in param[0]. Destruction and keep keep the
	/// right panel visible and return early. Other scenes slide both panels out.
	/// </summary>
	public void TweenOut(params object[] param)
	{
		if(null != param)
		{
			switch(param[0] as string)
			{
			case "SUnitDestruction":
			case "SUnitKeep":
				// The left panel stops at -650, not -1000, and the bottom buttons are saved and
				// disabled so that they cannot be used during marking.
				iTween.MoveTo(_goLeft, iTween.Hash("x", -650.0f, "time", TWEEN_TIME, "delay", TWEEN_DELAY));
                int iCount = 0;
                Transform trButtonFrame = _goButtonFrame.transform;
                for (int i = 0; i < (int)Defines.E_PARTS_TYPE.AMOUNT; i++)
                {
                    Button btn = trButtonFrame.GetChild(i).GetComponent<Button>();
                    if (null != btn)
                    {
                        // iCount moves forward only for children that have a Button, so saved
                        // states are packed in the order those children appear.
                        _aBtnState[iCount] = btn.interactable;
                        btn.interactable = false;
                        ++iCount;
                    }
                }
                return;
            case "SUnitEvolution":
                iTween.ColorTo(_goCardFrame, iTween.Hash("alpha", 0.0f, "time", TWEEN_TIME));
                break;
            case "SUnitSuccession":
                iTween.ColorTo(_goCardFrame, iTween.Hash("alpha", 0.0f, "time", TWEEN_TIME));
                break;
            case "SUnitDetail":
                iTween.ColorTo(_goCardFrame, iTween.Hash("alpha", 0.0f, "time", TWEEN_TIME));
                break;
            case "cell":
                break;
			default:
				// Only scenes not named in this switch also tween the back frame out. "cell" skips
				// both that and the card fade.
				_backFrame.TweenOut();
				break;
			}
			
			iTween.MoveTo(_goLeft, iTween.Hash("x", -1000, "time", TWEEN_TIME, "delay", TWEEN_DELAY));
			iTween.MoveTo(_goRight, iTween.Hash("x", 582, "time", TWEEN_TIME, "delay", TWEEN_DELAY));
		}
	}

	/////////////////////////////////////////////////////////////////////////////
	public void ResUnitLevelRaise2(UnitLevelRaise2Res res)
	{
		if(res.ItemList != null)
		{
			int iCount = res.ItemList.Count;
			for(int i = 0; i < iCount; ++i)
			{
				Defines.STInventory stInven = SharedData.stInventoryList.tableInven.Find(res.ItemList[i].InventorySn);
				if(stInven != null)
					stInven.iItemCount = res.ItemList[i].ItemCount;
			}
		}
		
		App.sceneManager.AddSubScene(gameObject, "SUnitManage/SUnitPromotionResult", true, false, new object[] { res });
				
		Loading.HideSpin(false);
	}
	/// <summary>
	/// Applies the remaining fame and FP and shows the result above the promotion scene, but only
	/// while that scene is open. SUnitPromotion._bChanged records that a promotion happened.
	/// </summary>
	public void ResUnitLevelRaise(UnitLevelRaiseRes res)
	{		
		////////////////////////////////////////////////////////////////////////
		// 이 창을 부르고 승격을 했을 때만 실행한다.		
		if(null != SUnitPromotion._this)
		{			
			////////////////////////////////////////////////////////////////////
			// 승격을 하고 프로퍼티를 재설정해준다.			
			SharedData.stProperty.iFame = res.RemainFame;
			SharedData.stProperty.iFp = res.RemainFP;
			
			App.sceneManager.AddSubScene(SUnitPromotion._this.gameObject, "SUnitManage/SUnitPromotionResult", true, false, new object[] { res });
			
			SUnitPromotion._this._bChanged = true;
		}
		
		Loading.HideSpin(false);
	}
	/// <summary>
	/// Writes the server's lock flag into the active list's row for that serial, then recolors the
	/// matching created cell, if one exists, and hides the spinner.
	/// </summary>
	public void ResUnitLock(UnitLockRes res)
	{		
		////////////////////////////////////////////////////////////////////////
		// 정보 찾고 교체한다.		
		EfficientAdapter.STData stData = null;

		switch (_eKeep)
		{
		case E_UNIT_KEEP.DEFAULT:
			stData = _listData.Find(delegate(EfficientAdapter.STData a)
			             {
				return a.stUnit.lUnitSn == res.UnitSn;
			});
			break;
		case E_UNIT_KEEP.KEEP:
			stData = _listKeep.Find(delegate(EfficientAdapter.STData a)
			                        {
				return a.stUnit.lUnitSn == res.UnitSn;
			});
			break;
		}
		
		// The row holds a reference to the table's unit object, so this update is seen everywhere
		// that object is used.
		stData.stUnit.bLock = res.Lock;
		
		CellUnitManger cell = null;
		int iCount = _adapter._listCell.Count;
		for(int i = 0; i < iCount; ++i)
		{
			if(null == _adapter._listCell[i])
				continue;
			
			// Null entries in _listCell are skipped. The first cell bound to the serial is
			// recolored.
			if(_adapter._listCell[i]._stData.stUnit.lUnitSn == res.UnitSn)
			{
				cell = _adapter._listCell[i];
				break;
			}
		}
		
		if(null != cell)
			cell.RedrawCellColor();				
		
		Loading.HideSpin(false);
	}	
	public void ResUpdateUnitImage(UpdateUnitImageRes res)
	{
		// Owned and kept units are looked up, and a unit that is missing is added from the response
		// so the card can still show.
		Defines.STUnitData stUnitData = SharedData.tableMyUnit.Find(res.Unit.UnitSn);
		if(stUnitData == null)
			stUnitData = SharedData.tableMyUnitKeep.Find(res.Unit.UnitSn);
		if(stUnitData != null)
			stUnitData.SetProto(res.Unit);
		else
		{
			Debug.LogError("여기 작동하면 문제 : 유닛데이타는 있어야 한다.");
			
			stUnitData = new Defines.STUnitData(res.Unit);
			SharedData.tableMyUnit.Add(stUnitData.lUnitSn, stUnitData);
		}
		
		// The card reloads with the unit's image id after the update, and the icon of the last
		// touched cell is redrawn.
		_Cardframe.ChangeCard(stUnitData.GetImgId());
		
		if(null != CellUnitManger._cellLast)
			CellUnitManger._cellLast.RedrawIcon();
	}
}
