/*
 * Lists team presets and applies the chosen one to the organize scene's current team. PreStart
 * takes the tank from SOrganize, builds one row per preset group through FindMaxDevLv and hands
 * the rows to the recycling list adapter. A cell click marks that row, remembers it in
 * _stLastCellData and sends the preset request for SOrganize's current party and team.
 * ResUpdateTeamPrepared then copies that remembered preset into the team data, rebuilds the tank
 * and refreshes SOrganize's part and unit buttons before closing. SOrganize._this must exist on
 * the click and response paths.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Defines;

/// <summary>
/// 부대 프리셋 리스트
/// </summary>
public class FixedTeamList : NUIGameScene
{
	#region 프로퍼티
	/// <summary>
	/// Static instance set in Awake; the cell listeners the adapter creates reach OnClickCell
	/// through it.
	/// </summary>
	public static FixedTeamList _this { get; protected set; }
    #endregion


    #region [인스펙터 ObjectList]
    public Image _imgFrame = null;
    public Image _imgTransBG = null;
	public NUIListViewVertical _listView = null;
	#endregion


	#region 멤버변수
	private List<EfficientAdapter.STData> _listData = null;
    /// <summary>
    /// Last row clicked. OnClickCell writes it and ResUpdateTeamPrepared reads it, so the response
    /// applies whichever row was clicked most recently.
    /// </summary>
    private EfficientAdapter.STData _stLastCellData = null;
	private EfficientAdapter _adapter = null;
    private Tank _tank = null;
	#endregion


	#region [기본 함수들]
	public override bool OnPreDestroy()
    {
        return OnPreDestroy_Time(TWEEN_DELAY);
    }


    protected override void Awake()
    {
        _this = this;
        base.Awake();

        _listData = new List<EfficientAdapter.STData>();
        // Starts as a blank record that no row holds, so the first click finds nothing to uncheck.
        _stLastCellData = new EfficientAdapter.STData();
        _adapter = new EfficientAdapter();

        _adapter.SetScrollView(_listView);
    }

	/// <summary>
	/// 다른씬 갔다 돌아오는 Start
	/// </summary>
	/// <param name="strLastScene"></param>
	/// <param name="aParam"></param>
	public override void ReturnStart(string strLastScene, params System.Object[] aParam)
    {
        base.ReturnStart(strLastScene, aParam);
    }

	/// <summary>
	/// 처음 실행하는 Start
	/// </summary>
	/// <param name="aoParam"></param>
	public override void PreStart(System.Object[] aoParam)
    {
        base.PreStart(aoParam);
        
        // Without the organize scene the method stops here and SetList is skipped, so the list
        // stays empty.
        if (null == SOrganize._this) {
            Debug.LogError("SOrganize Scene is NULL!");
            return;
        }

        _tank = SOrganize._this._tank;
        
        SetList();
    }
    #endregion


    #region [리스트 관련 함수들]
    /// <summary>
    /// 리스트 셋팅
    /// </summary>
    void SetList()
    {
        int iBaseId = SharedData.stPlayer.iBaseId;
        STBaseGrowthData stBaseData = SharedData.stBaseList.listBaseId.Find((Defines.STBaseGrowthData Id) => { return Id.iBaseId == iBaseId; });
        
        int iMaxLv = 0;
        int iCount = SharedData.stBaseList.listBaseId.Count;
        int iTemp = 0;
        for (int i = 0; i < iCount; i++)
        {
            BaseByteData.Param stParam = BasementManager.Get(SharedData.stBaseList.listBaseId[i].iBaseId);
            iTemp = stParam.iBasicPartsLv + (SharedData.stBaseList.listBaseId[i].iBaseLevel - 1);
            if (iMaxLv < iTemp) iMaxLv = iTemp;
        }

        // 차량최대제조레벨
        Table<int, PreparedData.Param> stList = FindMaxDevLv();
        
        // 리스트에 넣을 테이블 개수
        int iRow = stList.GetCount();
        
        // Rows are appended to _listData, which is created in Awake and not cleared here; the
        // adapter keeps this same list.
        for (int i = 0; i < iRow; i++)
        {
            var stData = new EfficientAdapter.STData();
            stData.stPreparedData = stList.GetList()[i];
            _listData.Add(stData);
        }

        _adapter.SetData(_listData);
        _adapter.notifyDataSetChanged(true);

        // TweenIn has no body, so the list appears without animation.
        TweenIn();
        Loading.HideSpin(false);

    }

    /// <summary>
    /// 플레이어의 베이스 기지와 제조레벨들 중의 최대 제조레벨을 찾는다.
    /// </summary>
    /// <returns></returns>
    Table<int, PreparedData.Param> FindMaxDevLv()
    {
        int iBaseId = SharedData.stPlayer.iBaseId;
        STBaseGrowthData stBaseData = SharedData.stBaseList.listBaseId.Find((Defines.STBaseGrowthData Id) => { return Id.iBaseId == iBaseId; });
        
        // 차량최대제조레벨
        int iMaxLv = 0;
        // Each owned base's level is its table's basic parts level plus its base level minus one,
        // and the highest one is kept. Basic level 3 at base level 4 gives 6.
        int iCount = SharedData.stBaseList.listBaseId.Count;
        int iTemp = 0;
        for (int i = 0; i < iCount; i++)
        {
            BaseByteData.Param stParam = BasementManager.Get(SharedData.stBaseList.listBaseId[i].iBaseId);
            iTemp = stParam.iBasicPartsLv + (SharedData.stBaseList.listBaseId[i].iBaseLevel - 1);
            if (iMaxLv < iTemp) iMaxLv = iTemp;
        }

        var stList = new Table<int, PreparedData.Param>();

        // Scans every preset row in table order and keeps only rows that are visible and at or
        // below that level.
        for (int i = 0; i < ga.util.Singleton<PreparedDataMgr>.instance.GetRow(); i++)
        {
            var stParam = ga.util.Singleton<PreparedDataMgr>.instance.GetList()[i];

            // 안보이는 애들은 무시한다.
            if (!stParam.bVisible) continue;

            // 제조 레벨보다 높은건 넣지 않는다
            if (iMaxLv < stParam.iBasicLv) continue;

            // When a group already has a row, the higher basic level wins and a tie keeps the
            // first row seen. With a limit of 6, a group's rows at levels 2 and 5 keep 5; a limit
            // of 4 filters out 5 and keeps 2.
            if (stList.GetDictionary().ContainsKey(stParam.iGroupId))
            {
                PreparedData.Param stsParam = null;
                stList.GetDictionary().TryGetValue(stParam.iGroupId, out stsParam);

                if (stsParam.iBasicLv < stParam.iBasicLv)
                {
                    stList.Remove(stParam.iGroupId, stsParam);
                    stList.Add(stParam.iGroupId, stParam);
                }                
            }
            else
            {
                stList.Add(stParam.iGroupId, stParam);
            }
        }

        // The result holds at most one preset per group id.
        return stList;
    }
    //================================================================================
    #endregion


    #region [단순 트윈 함수]
    void TweenIn()
    {
    }

    void TweenOut()
    {
        // Slides the frame to x 800 over TWEEN_TIME; OnClickBack runs this before leaving.
        iTween.MoveTo(_imgFrame.gameObject, iTween.Hash("x", 800, "time", TWEEN_TIME));
    }
    #endregion


    #region [버튼 리스너 함수]
    /// <summary>
    /// BackButton을 눌렀을 때의 함수이다.
    /// </summary>
    public override void OnClickBack(bool bHardwareBackButton = false)
    {
        TweenOut();
        Loading.ShowSpin(false);
        base.OnClickBack(bHardwareBackButton);
    }

    /// <summary>
    /// 셀을 클릭하였다..
    /// </summary>
    /// <param name="rt"></param>
    /// <returns></returns>
    public bool OnClickCell(RectTransform rt)
    {
        // This spinner stays up until ResUpdateTeamPrepared hides it.
        Loading.ShowSpin(false);

        // Only the pooled cell objects under the content are scanned; if no cell is bound to the
        // last-clicked record, that record's IsCheck is left as it was.
        int iChildCount = _listView._rtContent.transform.childCount;
        for (int i = 0; i < iChildCount; i++) {
            Transform tr = _listView._rtContent.transform.GetChild(i);
            var cell = tr.GetComponent<cellFixedTeam>();
            if (cell._stData == _stLastCellData) {
                cell._stData.IsCheck = false;
                cell.SetImage(false);
            }
        }
        var cellData = rt.GetComponent<cellFixedTeam>();
        // Clicking the same row twice: the loop clears its flag first and this flip sets it back
        // to true, so the row stays checked.
        cellData._stData.IsCheck = !cellData._stData.IsCheck;
        cellData.SetImage(cellData._stData.IsCheck);
        _stLastCellData = cellData._stData;

        STPartyData stPartyData = SharedData.listMyParty[SOrganize._this._iPartyIdx];
        // Sends the party serial, the team index one-based as a byte (index 0 goes as 1) and the
        // preset id, whether or not the row ended checked.
        ProtoHandler._this.ReqUpdateTeamPrepared(stPartyData.lPartySn, (byte)(SOrganize._this._iTeamIdx + 1), cellData._stData.stPreparedData.iPreparedId);
        return true;
    }
    #endregion

    #region [수신 함수]
    /// <summary>
    /// 파츠 생성과 유닛 각인을 한다
    /// </summary>
    /// <param name="cell"></param>
    /// <returns></returns>
    IEnumerator coCreateParts(EfficientAdapter.STData cell)
    {
        // Parts change first, then the three crew units, then ReBuildCapa; the loop then waits
        // frame by frame until the tank reports its part change done.
        int iWeaponId = cell.stPreparedData.iWepId;
        int iTopId = cell.stPreparedData.iTopId;
        int iLegId = cell.stPreparedData.iLegId;
        int iWeaponTexture = cell.stPreparedData.iWepTexture;
        int iTopTexture = cell.stPreparedData.iTopTexture;
        int iLegTexture = cell.stPreparedData.iLegTexture;

        int iCommanderId = cell.stPreparedData.iCommanderId;
        int iAttackerId = cell.stPreparedData.iAttackerId;
        int iDriverId = cell.stPreparedData.iDriverId;
        int iSkill1 = cell.stPreparedData.iSkill1;
        int iSkill2 = cell.stPreparedData.iSkill2;

        _tank.ChangeAll(iWeaponId,
                        iTopId,
                        iLegId,
                        iWeaponTexture,
                        iTopTexture,
                        iLegTexture);

        _tank.ChangeAllUnitById(iCommanderId, iAttackerId, iDriverId, false);
        _tank.ReBuildCapa(true);

        while (_tank.IsChangingParts())
        {
            yield return new WaitForEndOfFrame();
        }

        yield return null;
    }

    /// <summary>
    /// 부대 프리셋 업데이트 결과
    /// </summary>
    /// <param name="res"></param>
    public void ResUpdateTeamPrepared(UpdateTeamPreparedRes res)
    {
        // The response body is not read; everything applied comes from the remembered row.
        STPartyData stPartyData = SharedData.listMyParty[SOrganize._this._iPartyIdx];

        stPartyData.aiTeamStats[SOrganize._this._iTeamIdx] = _stLastCellData.stPreparedData.iPreparedId;

        // The rebuild runs as a coroutine while this method continues, so team data and buttons
        // below update before the tank finishes changing.
        StartCoroutine(coCreateParts(_stLastCellData));

        // Finds the team by the serial stored for the current party and team index.
        STTeamData temp = SharedData.FindTeam(SharedData.listMyParty[SOrganize._this._iPartyIdx].alTeamSn[SOrganize._this._iTeamIdx]);

        temp.iPartsWeaponId = _stLastCellData.stPreparedData.iWepId;
        temp.iPartsTopId = _stLastCellData.stPreparedData.iTopId;
        temp.iPartsLegId = _stLastCellData.stPreparedData.iLegId;

        temp.iUnitCommanderId = _stLastCellData.stPreparedData.iCommanderId;
        temp.iUnitAttackerId = _stLastCellData.stPreparedData.iAttackerId;
        temp.iUnitDriverId = _stLastCellData.stPreparedData.iDriverId;

        temp.iSkillID1 = _stLastCellData.stPreparedData.iSkill1;
        temp.iSkillID2 = _stLastCellData.stPreparedData.iSkill2;
        // Skill owners are set to the preset's commander and attacker ids.
        temp.iSkillOwnerUniSn1 = temp.iUnitCommanderId;
        temp.iSkillOwnerUniSn2 = temp.iUnitAttackerId;

        for (int i = 0; i < 3; ++i)
        {
            // Refreshes the three part buttons with part values 0 to 2.
            SOrganize._this._btnParts[i].RenewalParts((E_TANK_PARTS)i, temp);
        }

        for (int i = 0; i < 3; ++i)
        {
            // Unit buttons use unit type values 1 to 3, one above the loop index.
            SOrganize._this._btnUnit[i].RenewalUnits((E_UNIT_TYPE)i + 1, temp);
        }

        // Closes through the back-button path, then hides the spinner shown at the click.
        OnClickBack();

        Loading.HideSpin(false);
    }
    #endregion


    #region [EfficientAdapter : 리스트에 들어갈 정보들]
    /// <summary>
    /// EfficientAdapter : 리스트에 들어갈 정보들
    /// </summary> 
    public class  EfficientAdapter : NUIShuttleAdapter
	{
		#region 정보 데이터
		/// <summary>
		/// 리스트에 들어갈 정보들
		/// </summary>
		public class STData
        {
            public 				PreparedData.Param 	stPreparedData;
			public bool	IsLock;		    // 분류 : 잠겨있음
			public int	iIdx;			// 인덱스
			public long	lTeamSn;		// 팀 고유번호
			public bool	IsCheck;		// 체크 여부
        }
        #endregion


        #region 멤버 변수
        private List<STData> _listData = new List<STData>();
        #endregion


        #region [재설정]
        /// <summary>
        /// 데이터 리스트 넣기
        /// </summary>
        /// <param name="listData"></param>
        public void SetData(List<STData> listData)
        {
            // Stores the caller's list by reference, so rows added to it later are counted by
            // getCount.
            _listData = listData;
        }
        #endregion

        #region [NUIShuttleAdapter 상속 함수들]
        /// <summary>
        /// 전체 리스트 카운트
        /// </summary>
        /// <returns></returns>
        public override int getCount()
        {
            return _listData.Count;
        }

        /// <summary>
        /// 실제 생성될 개수
        /// </summary>
        /// <returns></returns>
        public override int getShuttleCount()
        {
            // Seven cell objects are created and recycled for every row, each 100 wide per
            // getShuttleWidth.
            return 7;
        }

        /// <summary>
        /// 셀의 넓이
        /// </summary>
        /// <returns></returns>
        public override float getShuttleWidth()
        {
            return 100f;
        }

        /// <summary>
        /// 기본 프리팹 정보
        /// </summary>
        /// <param name="rtProto"></param>
        /// <returns></returns>
        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            // The prefab loads only while the caller's reference is null; after that the cached
            // one is returned.
            if (null == rtProto) {
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/SOrganize/cellFixedTeam")).GetComponent<RectTransform>();
            }
            return rtProto;
        }

        /// <summary>
        /// 프리팹을 카피하여 실제 데이터 입력된 셀을 만들어 리턴해준다.
        /// </summary>
        /// <param name="rtProto"></param>
        /// <param name="iShuttleIdx"></param>
        /// <returns></returns>
        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            var rtItem = Instantiate<RectTransform>(rtProto);

            rtItem.name = "c" + iShuttleIdx;

            var cell = rtItem.GetComponent<cellFixedTeam>();

            // Wiring goes through the static scene instance, so Awake must have set it before
            // cells are built.
            cell.AddListener(FixedTeamList._this.OnClickCell);

            return rtItem;
        }

        /// <summary>
        /// 셀이 끼어들어 간다.
        /// </summary>
        /// <param name="rtCell"></param>
        /// <param name="iShuttleIdx"></param>
        /// <param name="iPosition"></param>
        /// <returns></returns>
        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            var cell = rtCell.GetComponent<cellFixedTeam>();

            // Binds the row at the list position, not the shuttle index, to the recycled cell.
            cell.Enter(_listData[iPosition]);

            yield return null;
        }

        /// <summary>
        /// 셀이 밖으로 나온다.
        /// </summary>
        /// <param name="rtCell"></param>
        /// <param name="iShuttleIdx"></param>
        /// <param name="iPosition"></param>
        /// <returns></returns>
        public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            yield return null;
        }

        /// <summary>
        /// 데이터가 만들어 완료가 되었을때 호출된다.
        /// </summary>
        public override void OnCompleteDataSetChanged() { }
        #endregion
    }
    #endregion
}
