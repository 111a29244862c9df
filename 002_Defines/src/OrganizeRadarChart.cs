/*
 * Builds and fills a radar chart panel. It picks a cobweb background sprite and a vertex count for
 * the kind of item shown, places one label per axis around the chart, and has StatsValuesMgr fill
 * the basic and max NUIRadar graphs. InitRadar starts coInit, which clears labels left from an
 * earlier call, loads the shared sprite table once, finds both radars, resolves the tank and then
 * branches on the category to compute stats. SetRadarImageType sets the background and vertex
 * counts and calls CalculateTextPos. CalculateTextPos writes into _goCategoryNames, so it must run
 * after coInit has allocated that array. TweenIn and TweenOut slide the whole panel.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 업그레이드 씬 - 오각형? 타원? 차트!?
/// </summary>
public class OrganizeRadarChart : NUIObject
{
    public UnityEngine.UI.Image _imgCobwebChart;
    GameObject[] _goCategoryNames;

    /// <summary>
    /// 최대치 5개, 4개, 5개
    /// </summary>
    public UnityEngine.UI.NUIRadar _basicRadar;

    public UnityEngine.UI.NUIRadar _maxRadar;

    public UnityEngine.UI.Text _txtMaximumLevel;

    public UnityEngine.UI.Image _imgRadarType;

	public UnityEngine.GameObject _goParentTank;

    /// <summary>
    /// Index into _asprRadarImage: ELEVEN is 0 and NINE is 7, matching the array of 8 built in
    /// coInit.
    /// </summary>
    enum E_COBWEBCHART
    {
        ELEVEN,
        THREE,
        FOUR,
        FIVE,
        SIX,
        SEVEN,
        EIGHT,
        NINE,
    }

    /// <summary>
    /// Axis counts per part kind. Each becomes the _iVertex of both radars and the number of labels
    /// placed.
    /// </summary>
    enum E_PARAM_COUNT : int
    {
        WEAPON = 8,
        TOP = 4,
        LEG = 5,
        UNIT = 9,
    }

    /// <summary>
    /// Shared by all instances and filled only on the first coInit, so SetRadarImageType relies on
    /// coInit having run at least once.
    /// </summary>
    private static UnityEngine.Sprite[] _asprRadarImage = null;

	//----------------------------------------------------------------
	public static GameObject InstantiatePrefab(GameObject goPrefab, GameObject goParent)
	{
        // Puts the new panel under goParent at the fixed anchored spot (-156, -190). The chart
        // stays empty until InitRadar is called.
        GameObject go = Object.Instantiate(goPrefab);
		go.name = "OrganizeRadarChart";
		go.transform.SetParent(goParent.transform);
		AppUI.SetAnchoredPos(go.GetComponent<RectTransform>(), -156f, -190f);

        return go;
	}
	//----------------------------------------------------------------

    public void DestroyRadarChart()
    {
        Destroy(this.gameObject);
    }

    public void InitRadar(Defines.E_RADAR_CATEGORY eCategory, Tank tank, Defines.STTeamData stTeam = null)
    {
        // With a non-null tank the coroutine runs to its final yield inside StartCoroutine, so the
        // chart is filled before this returns. With a null tank it may wait several frames for the
        // preview tank.
        StartCoroutine(coInit(eCategory, tank, stTeam)); // 타이밍상 Tank정보가 대기
    }

    IEnumerator coInit(Defines.E_RADAR_CATEGORY eCategory, Tank tank, Defines.STTeamData stTeam)
    {
		// 초기화 : 기본적으로 SOrganize에서 오는거라 Tank정보는 이미 NULL 처리
		int iChildCount = transform.FindChild("radartype").childCount;
        if (0 < iChildCount)
        {
            // Children from index 3 on are removed and the first three are kept. CalculateTextPos
            // parents its axis labels to radartype after those three, so this clears labels from a
            // previous call. Destroy only takes effect at the end of the frame.
            for (int i = 3; i < iChildCount; ++i)
            {
                GameObject goChilds = transform.FindChild("radartype").GetChild(i).gameObject;
                Destroy(goChilds);
            }
        }


        // 이미지 한번만 로드
        if (null == _asprRadarImage)
        {
            _asprRadarImage = new UnityEngine.Sprite[8];
            _asprRadarImage[(int)E_COBWEBCHART.ELEVEN] = AppUI.LoadSprite("img/organize/cobweb_chart_11");
            _asprRadarImage[(int)E_COBWEBCHART.THREE] = AppUI.LoadSprite("img/organize/cobweb_chart_3");
            _asprRadarImage[(int)E_COBWEBCHART.FOUR] = AppUI.LoadSprite("img/organize/cobweb_chart_4");
            _asprRadarImage[(int)E_COBWEBCHART.FIVE] = AppUI.LoadSprite("img/organize/cobweb_chart_5");
            _asprRadarImage[(int)E_COBWEBCHART.SIX] = AppUI.LoadSprite("img/organize/cobweb_chart_7");
            _asprRadarImage[(int)E_COBWEBCHART.SEVEN] = AppUI.LoadSprite("img/organize/cobweb_chart_7");
            _asprRadarImage[(int)E_COBWEBCHART.EIGHT] = AppUI.LoadSprite("img/organize/cobweb_chart_8");
            _asprRadarImage[(int)E_COBWEBCHART.NINE] = AppUI.LoadSprite("img/organize/cobweb_chart_9");
        }
        
        // The radars are looked up by path only when neither one is assigned in the inspector.
        if (null == _basicRadar && null == _maxRadar)
        {
            _basicRadar = transform.FindChild("radartype/basicradar").GetComponent<UnityEngine.UI.NUIRadar>();
            _maxRadar = transform.FindChild("radartype/maxradar").GetComponent<UnityEngine.UI.NUIRadar>();
        }

        // A fresh array is made on each call. Its size, PARAMETER_COUNT, caps how many labels
        // CalculateTextPos may place.
        _goCategoryNames = new GameObject[Defines.Define.PARAMETER_COUNT];

        if (null == tank)
        {
            // When no tank is given, the scene's PreviewTank object supplies one. The loop then
            // waits each end of frame until that tank's skill perk exists, so stats are read from
            // a finished tank.
            PreviewTank virtualTank = GameObject.Find("PreviewTank").GetComponent<PreviewTank>();
            tank = virtualTank.GetPreviewTank();
            while (null == tank.GetSkillPerk()) { yield return new WaitForEndOfFrame(); }		// 렙 올릴시 레이더 차트 갱신 안되는 버그
        }

        if (null != stTeam && null != stTeam)
        {
            // Team data swaps in all three crew members by serial and rebuilds capabilities before
            // any stats are computed from the tank.
            tank.ChangeUnitCommander(stTeam.lUnitCommanderSn, false);
            tank.ChangeUnitAttacker(stTeam.lUnitAttackerSn, false);
            tank.ChangeUnitDriver(stTeam.lUnitDriverSn, false);
            tank.ReBuildCapa(true);
        }

		switch (eCategory)
        {
            case Defines.E_RADAR_CATEGORY.ORGANIZE_BASE:     // 격납고 초기 - 기체 레이더
			{
                this.SetRadarImageType(eCategory, Defines.E_PARTS_TYPE.NULL);

					// Stats are reinitialised for the whole tank only when a friend detail screen
					// is open; otherwise the current StatsValuesMgr state is reused.
					if(null != SFriendDetail._this)
                    { StatsValuesMgr.Init(Defines.E_PARAMETER_USED.FOR_ENTIRECAL, tank, true, false); }
					StatsValuesMgr.ReInput_LimitValues(tank, 0);
					StatsValuesMgr.Set_NUIRadar(this._basicRadar, this._maxRadar);
					StatsValuesMgr.Cal_CurrentTankStats(tank, Defines.E_CHOICE_GRAPH_CHART.RADAR_CHART);

					int iMaximumValue = 0;
					// Reads the maximum into iMaximumValue, which the label text then shows.
					StatsValuesMgr.Get_MaximumRate(ref iMaximumValue, true);
					AdjustMaximumLevelText(iMaximumValue);
            }
            break;

        // These two categories draw nothing and leave the chart as it was.
        case Defines.E_RADAR_CATEGORY.ORGANIZE_UNIT: break;   // New 어텍 상태 - 레이더 넣을 자리 비워두기
        case Defines.E_RADAR_CATEGORY.ORGANIZE_PARTS: break;

        case Defines.E_RADAR_CATEGORY.PARTS_MANAGER:
			{
                // PARTS SN 에다가 신규+강화 에 따른 [4,5]combination 키값을 말해줘야함
                Defines.E_PARTS_TYPE eType = Defines.E_PARTS_TYPE.NULL; 
                // The parts manage screen takes priority over the parts detail screen. With
                // neither open, the type stays NULL and the id stays 0, and SetRadarImageType then
                // changes no image or labels.
                int iPartsId = 0;

				// 어느 url 들어온지 판단해서 Allocation 체크
				if (null != SPartsManage._this)
				{ eType = SPartsManage._this._eParts;
                  iPartsId = SPartsManage._this._iPartsId; }
				else if(null != SPartsDetail._this)
				{ eType = SPartsDetail._this._ePartsType;
                  iPartsId = SPartsDetail._this._iPartsId; }
				
				// Parts stats are initialised only if StatsValuesMgr is not yet allocated.
				if(!StatsValuesMgr.AllocationCheck())
					StatsValuesMgr.Init(Defines.E_PARAMETER_USED.FOR_RADAR_PARTSINFO, null);
				StatsValuesMgr.Set_NUIRadar(this._basicRadar, this._maxRadar);
				StatsValuesMgr.Cal_StatsSingleParts(null, iPartsId, eType, Defines.E_CHOICE_GRAPH_CHART.RADAR_CHART);
				this.SetRadarImageType(eCategory, eType);

				int iMaximumValue = 0;
				StatsValuesMgr.Get_MaximumRate(ref iMaximumValue, false);
				AdjustMaximumLevelText(iMaximumValue);
            }
            break;

		case Defines.E_RADAR_CATEGORY.UNITS_MANAGER:
			{
				// USN, UID 구분은 어쩔수가 없다, 그래서 친구정보 유닛에서도 Sn 0보다 크면 키값이 UID면 장군정보에서 여기로 왔다는 뜻
				long lUnitSn = 0L; int iUnitId = 0;

				// Chooses a serial or an id. The manage screen always gives a serial. The detail
				// screen gives a serial for the player's own units, falling back to the id when
				// the serial is 0 or less, and gives an id when the gallery, recruit or friend
				// screen is open.
				if(null != SUnitManage._this)
				{
					lUnitSn = SUnitManage._this._lUnitSn;
				}
				else if (null != SUnitDetail._this)
				{
					// 내 정보보기, 유닛 뽑기, 친구 정보보기 => UnitSn
					// 유닛 도감 => UnitId
					if(null == SGallery._this && null == SUnitRecruit._this && null == SFriendDetail._this)
					{
						lUnitSn = SUnitDetail._this._stUnit.lUnitSn;
						if(0 >= lUnitSn) // 이상태면 도감 아니면 UnitId
						{ iUnitId = SUnitDetail._this._stUnit.iUnitId; }
					}
					else 
					{ iUnitId = SUnitDetail._this._stUnit.iUnitId; }
				}
				
				// Stats are initialised here only when no unit detail screen exists.
				if(null == SUnitDetail._this)
					StatsValuesMgr.Init(Defines.E_PARAMETER_USED.FOR_RADAR_UNITINFO, null);
				
				StatsValuesMgr.Set_NUIRadar(this._basicRadar, this._maxRadar);

				if(null == SGallery._this && null == SUnitRecruit._this && null == SFriendDetail._this)
				{
					// A serial above 0 computes stats from the owned unit; otherwise they come
					// from the unit id, with 1 passed as the last argument.
					if (0 >= lUnitSn)
    						StatsValuesMgr.Cal_StatsSingleUnit(iUnitId, Defines.E_CHOICE_GRAPH_CHART.RADAR_CHART, 0L, 1);
					else
						StatsValuesMgr.Cal_StatsSingleUnit(0, Defines.E_CHOICE_GRAPH_CHART.RADAR_CHART, lUnitSn);
				}
				else
				{
					StatsValuesMgr.Cal_StatsSingleUnit(iUnitId, Defines.E_CHOICE_GRAPH_CHART.RADAR_CHART, 0L, 1);
				}

                this.SetRadarImageType(eCategory, Defines.E_PARTS_TYPE.NULL);
                
                int iMaximumValue = 0;
                // Only the gallery and recruit screens force the id here. In every other case a
                // positive serial picks the serial overload, and a serial of 0 or less picks the
                // id.
                if(null == SGallery._this && null == SUnitRecruit._this)
                {
					if(0 >= lUnitSn)
                        StatsValuesMgr.Get_MaximumRateOnlyUnit(ref iMaximumValue, iUnitId);
					else
						StatsValuesMgr.Get_MaximumRateOnlyUnit(ref iMaximumValue, lUnitSn);
                }
                else
                {
                    StatsValuesMgr.Get_MaximumRateOnlyUnit(ref iMaximumValue, iUnitId);
                }

                AdjustMaximumLevelText(iMaximumValue);
            }
			break;
        
        case Defines.E_RADAR_CATEGORY.EMPTY:
            {
                // For the empty category both radars are blanked and the maximum label shows 0.
                StatsValuesMgr.Set_EmptyRadar(this._basicRadar, this._maxRadar);
                StatsValuesMgr.Cal_StatsEmptyHagane(Defines.E_CHOICE_GRAPH_CHART.RADAR_CHART);
                this.SetRadarImageType(eCategory, Defines.E_PARTS_TYPE.NULL);
                AdjustMaximumLevelText(0);
            }
			break;
        }
		yield return null;
    }

    public void AdjustMaximumLevelText(int iMaximumLevel) // 최대치 문구가 필요하면 저장
    {
        // The label is text entry 31503, then " : ", then the number, so a level of 7 ends in " :
        // 7".
        AppUI.SetText(this._txtMaximumLevel,
            TextManager.Get(31503, TextManager.E_TYPE.TEXT).strText + " : " + iMaximumLevel.ToString());
    }

    public void SetRadarImageType(Defines.E_RADAR_CATEGORY eRadarCategory, Defines.E_PARTS_TYPE eType = Defines.E_PARTS_TYPE.NULL)
    {
		int iImageType = 0;
		int iParamCount = 0;

        // The cobweb image's y is reset to 0 on each call so the LEG offset of 9 does not carry
        // into a later chart type.
        AppUI.SetAnchoredPos(this._imgCobwebChart.rectTransform, float.NaN, 0f);
		switch (eRadarCategory)
		{
			case Defines.E_RADAR_CATEGORY.PARTS_MANAGER:
				{
					// Each part type sets the background sprite, the vertex count of both radars,
					// and labels from its own text start index. SET leaves _iVertex unchanged. An
					// unmatched type only marks the radars dirty below.
					switch (eType)
					{
						case Defines.E_PARTS_TYPE.WEAPON:
							iImageType = (int)E_COBWEBCHART.EIGHT;
							iParamCount = (int)E_PARAM_COUNT.WEAPON;
                            AppUI.SetImage(this._imgRadarType, _asprRadarImage[iImageType]);
                            this._basicRadar._iVertex = iParamCount;
                            this._maxRadar._iVertex = iParamCount;
                            this.CalculateTextPos(iParamCount, Defines.Define.PARTSW_CLIENTTEXT_STARTIDX);
							break;
						case Defines.E_PARTS_TYPE.TOP:
							iImageType = (int)E_COBWEBCHART.FOUR;
							iParamCount = (int)E_PARAM_COUNT.TOP;
                            AppUI.SetImage(this._imgRadarType, _asprRadarImage[iImageType]);
                            this._basicRadar._iVertex = iParamCount;
                            this._maxRadar._iVertex = iParamCount;
							this.CalculateTextPos(iParamCount, Defines.Define.PARTST_CLIENTTEXT_STARTIDX);
							break;
						case Defines.E_PARTS_TYPE.LEG:
							iImageType = (int)E_COBWEBCHART.FIVE;
							iParamCount = (int)E_PARAM_COUNT.LEG;
                            AppUI.SetImage(this._imgRadarType, _asprRadarImage[iImageType]);
                            this._basicRadar._iVertex = iParamCount;
                            this._maxRadar._iVertex = iParamCount;
							this.CalculateTextPos(iParamCount, Defines.Define.PARTSL_CLIENTTEXT_STARTIDX);
                            AppUI.SetAnchoredPos(this._imgCobwebChart.rectTransform, float.NaN, 9f);
							break;
                        case Defines.E_PARTS_TYPE.SET:
                            iImageType = (int)E_COBWEBCHART.ELEVEN;
							iParamCount = Defines.Define.PARAMETER_COUNT;
                            AppUI.SetImage(this._imgRadarType, _asprRadarImage[iImageType]);
							this.CalculateTextPos(iParamCount, 2500);
                            break;
					}
                    
                    // SetVerticesDirty makes Unity rebuild both radar meshes so the new vertex
                    // count is drawn.
                    this._basicRadar.SetVerticesDirty();
                    this._maxRadar.SetVerticesDirty();
				}
				break;

			case Defines.E_RADAR_CATEGORY.UNITS_MANAGER:
				{
					iImageType = (int)E_COBWEBCHART.SIX;
					iParamCount = Defines.Define.UNIT_PARAMETER_COUNT;

                    AppUI.SetImage(this._imgRadarType, _asprRadarImage[iImageType]);
                    this._basicRadar._iVertex = iParamCount;
                    this._maxRadar._iVertex = iParamCount;
					this.CalculateTextPos(iParamCount, Defines.Define.UNITM_CLIENTTEXT_STARTIDX);

                    this._basicRadar.SetVerticesDirty();
                    this._maxRadar.SetVerticesDirty();
				}
				break;
        default:
            {
                // Every other category uses the PARAMETER_COUNT layout with labels from text 2500,
                // and does not touch _iVertex or mark the radars dirty.
                iImageType = (int)E_COBWEBCHART.ELEVEN;
                iParamCount = Defines.Define.PARAMETER_COUNT;

                AppUI.SetImage(this._imgRadarType, _asprRadarImage[iImageType], false);
                this.CalculateTextPos(iParamCount, 2500);
            }
            break;
        }
    }

    public void CalculateTextPos(int iStatsCount, int iClientTextStartIdx)
    {
        // 차트 Size/2 만큼 위치를 맞춰주면 됨
        RectTransform rectItemSize = this._imgCobwebChart.GetComponent<RectTransform>();
        // A fixed pad added to the chart height. The first label goes straight up at half of
        // (height + pad).
        float fTextLengthOffset = 33.5f;       // size를 가져오면 강화 실패 포인트 412로 고정되어있어서 저항이 생김
		float fstartX = 0f;
		float fstartY = ((rectItemSize.sizeDelta.y + fTextLengthOffset) * 0.5f);
        // Angle between neighbouring labels in degrees, for example 72 for 5 axes.
        float fLerpValue = 360f/(float)iStatsCount;
        // iStatsCount must not exceed _goCategoryNames.Length, which coInit sets to
        // PARAMETER_COUNT, or the array write below fails.
        int iEND = iStatsCount;										// PARAM 수에 맞춰서 넣어야함

        for (int i = 0; i < iEND; ++i)
        {
            this._goCategoryNames[i] = new GameObject(string.Format("category{0}", i));
            this._goCategoryNames[i].transform.SetParent(transform.FindChild("radartype"));

            UnityEngine.UI.Text text = this._goCategoryNames[i].AddComponent<UnityEngine.UI.Text>();

			text.font = (Font)Resources.Load("Font/custom");
			text.alignment = TextAnchor.MiddleCenter;
			AppUI.SetSizeDelta(text.rectTransform, 50f, 25f);

			Vector2 pivot = text.rectTransform.pivot;
			pivot.x = 0.5f; pivot.y = 0.5f;
			text.rectTransform.pivot = pivot; 

			RectTransform rectTr = this._goCategoryNames[i].GetComponent<RectTransform>();
			
			if (0 == i)
			{
				Vector3 vStart = rectTr.anchoredPosition;
				vStart.x = fstartX; vStart.y = fstartY;
				rectTr.anchoredPosition = vStart;
			}
			else
			{
				Vector3 v = rectTr.anchoredPosition;
				// Rotates the previous label position clockwise by fLerpValue. Example: 4 axes and
				// a height of 300 give a start of (0, 166.75); each 90 degree turn then gives
				// (166.75, 0), then (0, -166.75), then (-166.75, 0).
				v.x = fstartX * Mathf.Cos(Mathf.PI * (fLerpValue / 180f)) + fstartY * Mathf.Sin(Mathf.PI * (fLerpValue / 180f));
				v.y = -1f * fstartX * Mathf.Sin(Mathf.PI * (fLerpValue / 180f)) +
					fstartY * Mathf.Cos(Mathf.PI * (fLerpValue / 180f));
				rectTr.anchoredPosition = v;
				fstartX = v.x;
				fstartY = v.y;
			}

			// Label i shows text entry iClientTextStartIdx + i, so the axis order follows the text
			// table.
			AppUI.SetText(text, TextManager.Get(iClientTextStartIdx + i));
        }
    }

	//--------------------------------------------------------------

	public void TweenIn()
	{
		// Slides the panel to y -178 over 0.3 s; TweenOut moves it to y -466 instead.
		iTween.MoveTo(gameObject, iTween.Hash(
			"y", -178f, 
			"time", 0.3f
			));
    }
    
    public void TweenOut()
    {
        iTween.MoveTo(gameObject, iTween.Hash(
            "y", -466f, 
            "time", 0.3f
            ));
    }
	//--------------------------------------------------------------
}
