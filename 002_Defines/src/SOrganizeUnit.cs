/*
 * Lets the player pick a commander, attacker and driver unit for one team of the party being
 * edited in SOrganize, which it reaches through the SOrganize._this singleton while its own cells
 * and sorter reach it through SOrganizeUnit._this. PreStart fills the per-team working slots in
 * _alLastUnitSn and sets up the toggles. RedrawList turns each non-null owned unit into a flagged
 * STData row, which GetSortList filters and SortUnit orders before EfficientAdapter shows it.
 * OnClickCell rewrites the slots, swapping units between roles when needed, and copies them to the
 * tank preview and SOrganize's replace function. OnClickConfirm checks the tank, settles the final
 * serials and sends the whole party's team list; ResUpdateTeamList clears the slots, refreshes and
 * leaves. Entering runs TweenIn, and leaving runs TweenOut, whose completion destroys the scene
 * object.
 */
using Defines;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SOrganizeUnit : NUIGameScene
{
    public GameObject _goSlot;
    public GameObject _goRight;
    public GameObject _goLeft;
    public GameObject _goDisplay;

    public SortBar _sortBar;

    public NUIListViewOrganize _listView;
    private SOrganizeUnit.EfficientAdapter _adapter;


    public E_UNIT_TYPE _eUnits;


    public E_TEAMS_TYPE _eTeam;

    public Toggle _toggle1;
    public Toggle _toggle2;
    public Toggle _toggle3;

    public Button _btnConfirm;

    public Text _textUnitCount;

    /// <summary>
    /// Keyed by unit serial; filled through SharedData.GetUsingUnitSnForOrganize and read as "this
    /// unit is in use somewhere" when the IsUseToOtherTeam and group flags are set.
    /// </summary>
    public Dictionary<long, STUnitData> _dicSelectedUnit;
    /// <summary>
    /// One row per owned unit, rebuilt by RedrawList; the adapter's list holds the same STData
    /// objects after filtering and sorting, so a flag set through either list is seen by both.
    /// </summary>
    private List<SOrganizeUnit.EfficientAdapter.STData> _listData;

    /// <summary>
    /// Working unit serials per team: the first index is the team cast to int, and columns 1, 2 and
    /// 3 hold commander, attacker and driver (column 0 is never written here). ReqGetUnit reads the
    /// columns as (int)E_UNIT_TYPE.COMMANDER/ATTACKER/DRIVER, so the code relies on those values
    /// being 1 to 3. A value of 0 means the slot has no choice yet.
    /// </summary>
    [HideInInspector]
    public long[,] _alLastUnitSn;

    public Image[] _aimgToggleIcons;

    public Text _txtDetail;
    public Text _sortText;

    public OrganizeUnitTopBar _topbar;

    OrganizeUnitsCard _UnitsCard;

    public Text _textNum1;
    public Text _textNum2;

    /// <summary>
    /// Set in Awake; EfficientAdapter and SortUnit read the current scene and its _eUnits through
    /// it.
    /// </summary>
    public static SOrganizeUnit _this
    {
        get;
        protected set;
    }

    /// <summary>
    /// The three _iPrev ids hold the tank's weapon, top and leg ids saved by OnClickDetailOfUnit,
    /// so ReturnStart can put the parts back after the unit detail scene.
    /// </summary>
    [HideInInspector]
    public int _iPrevWeaonId;
    [HideInInspector]
    public int _iPrevTopId;
    [HideInInspector]
    public int _iPrevLegId;
    /// <summary>
    /// Commander serial to restore on return from the detail scene; set in PreStart and again in
    /// ReqGetUnit.
    /// </summary>
    private long _lOriginCommnaderSn;

    bool _bNotificationTrue = true;

    private int _iPartyIdx;

    public bool _bActiveOrganizeUnit;

    /// <summary>
    /// Digit taken from the active bottom toggle's name (1 commander, 2 attacker, 3 driver); while
    /// it is still 0, RedrawList leaves _eUnits as PreStart set it.
    /// </summary>
    private int _iToggle;

    /// <summary>
    /// Starts the slide-out and returns false; the object itself is destroyed later by
    /// OnTweenOutComplete, when the right panel's tween finishes.
    /// </summary>
    public override bool OnPreDestroy()
    {
        TweenOut();
        return false;
    }
    /// <summary>
    /// Called when a sub scene closes over this one; the switch on the closing scene's name picks
    /// what to restore.
    /// </summary>
    public override void ReturnStart(string strLastScene, params object[] aParam)
    {
        switch (strLastScene)
        {
            // Coming back from the unit detail view: show the slot card again and rebuild the tank
            // preview from the part ids and commander saved before leaving.
            case "SUnitDetail":
                _goSlot.SetActive(true);

                SOrganize._this._bIsNotOrganizeScene = false;

                Tank tank = SOrganize._this._tank;
                tank.ChangeAll(_iPrevWeaonId, _iPrevTopId, _iPrevLegId, 0, 0, 0);
                tank.ChangeUnitCommander(_lOriginCommnaderSn);

                // Attacker and driver are re-applied with their own serials, only when the tank
                // already holds both.
                if (tank._stAttacker != null && tank._stDriver != null)
                {
                    tank.ChangeUnitAttacker(tank._stAttacker.lUnitSn);
                    tank.ChangeUnitDriver(tank._stDriver.lUnitSn);
                }


                // 스킬 정보를 보기 위해 탱크보기 않띄우고 들어온 씬을 체크해서 
                // 위치를 수정해준다.
                if (SOrganize._this._IsRadarChartOn)
                {
                    SOrganize._this._goChart.SetActive(true);
                }
                else if (SOrganize._this._IsStatsFrameOn)
                {
                    SOrganize._this._goFrame.SetActive(true);
                }


                _bNotificationTrue = false;
                iTween.MoveTo(SOrganize._this._goLeft, iTween.Hash("x", -1, "time", TWEEN_TIME));
                this.TweenIn();
                break;

            // The sort popup hands back its settings as aParam[0]; they are stored in the static
            // SortBar._stSortUnit and used at once to redraw. With no parameter the method returns
            // before the HideSpin call below.
            case "PopupSortUnit":

                SOrganize._this._goDisplay.transform.SetAsLastSibling();
                if (aParam.Length == 0)
                {
                    return;
                }
                SortBar._stSortUnit = (PopupSortUnit.STSortUnit)aParam[0];
                this.RedrawList(SortBar._stSortUnit);
                break;


        }

        Loading.HideSpin(false);
    }
    /// <summary>
    /// Assigns the singleton first, then allocates the working slot table and the list data and
    /// binds the adapter to the list view.
    /// </summary>
    protected override void Awake()
    {
        _this = this;

        base.Awake();
        // Rows are sized by Define.MAX_MY_PARTY_NUM and indexed by team; OnClickConfirm walks the
        // rows up to Define.MAX_TEAM_NUM.
        this._alLastUnitSn = new long[Define.MAX_MY_PARTY_NUM, 4];

        this._dicSelectedUnit = new Dictionary<long, STUnitData>();
        this._listData = new List<EfficientAdapter.STData>();
        this._adapter = new SOrganizeUnit.EfficientAdapter();
        this._adapter.SetScrollView(_listView);

        _topbar = transform.FindChild("TopBar").GetComponent<OrganizeUnitTopBar>();



        _bActiveOrganizeUnit = true;

        //[3.0 신규 부품 표시 문제] 그려지는 순서 지정
        AppUI.SetAnchoredPos(_goSlot.GetComponent<RectTransform>(), float.NaN, -636);

        // ListSkill must not exist while this scene is open; if an instance is found, it is logged
        // and closed with BackImmediately.
        if (null != ListSkill._this)
        {
            Debug.LogAzure("ListSkill이 인스턴스 된 상태면 안된다!!");
            ListSkill._this.BackImmediately();
        }
    }

    /// <summary>
    /// aoParam[0] is the unit role to open on, aoParam[1] the team, and an optional bool aoParam[2]
    /// that, when true, skips recalculating the baseline stats and redisplaying the tank.
    /// </summary>
    public override void PreStart(object[] aoParam)
    {
        base.PreStart(aoParam);

        //[오가닉-1350] 이전차량 바로가기에서 이전차량이 고철(-1)나오는 문제 수정
        SOrganize._this.TweenInAutoIcon(false);

        SOrganize._this._goDisplay.transform.SetAsLastSibling();

        this._eUnits = (E_UNIT_TYPE)aoParam[0];
        this._eTeam = (E_TEAMS_TYPE)aoParam[1];

        // The replace function's current unit serials are the pending choices carried over from
        // the organize scene; they seed this team's working slots.
        var sn1 = SOrganize._this._ReplaceFunction.GetCurrentSn_Units(Defines.eAccessories_Tank_Units.eCommander);
        var sn2 = SOrganize._this._ReplaceFunction.GetCurrentSn_Units(Defines.eAccessories_Tank_Units.eAttacker);
        var sn3 = SOrganize._this._ReplaceFunction.GetCurrentSn_Units(Defines.eAccessories_Tank_Units.eDriver);


        this._alLastUnitSn[(int)_eTeam, 1] = sn1;
        this._alLastUnitSn[(int)_eTeam, 2] = sn2;
        this._alLastUnitSn[(int)_eTeam, 3] = sn3;


        // Only read when a third parameter is present, so two-parameter callers take the
        // stats-reset branch below.
        bool IsChangeButtonToParts = false;
        if (aoParam.Length > 2)
        {
            IsChangeButtonToParts = (bool)aoParam[2];
            Debug.LogMagenta("IsChangeButtonToParts : " + IsChangeButtonToParts);
        }
        _sortBar.Init(this.gameObject, E_PARTS_TYPE.WEAPON);
        _topbar.Init(_eUnits);
        _iPartyIdx = SOrganize._this._iPartyIdx;
        AppUI.SetText(_textUnitCount, SharedData.tableMyUnit.GetCount() + "/" + SharedData.stPlayer.iUnitSlot);
        AppUI.SetText(_btnConfirm.transform.GetChild(0).GetComponent<Text>(), TextManager.Get(2103, TextManager.E_TYPE.TEXT));
        var stPartySn = SharedData.listMyParty[SOrganize._this._iPartyIdx];
        var teamSn = stPartySn.alTeamSn[(int)_eTeam];
        var teamStats = stPartySn.aiTeamStats[(int)_eTeam];
        // A team stats value of 0 marks a team record that exists; only then are the three unit
        // icons drawn from its units, and all three units must be found.
        if (teamStats == 0)
        {
            var stCommander = SharedData.FindUnit(teamSn, E_UNIT_TYPE.COMMANDER);
            var stAttacker = SharedData.FindUnit(teamSn, E_UNIT_TYPE.ATTACKER);
            var stDriver = SharedData.FindUnit(teamSn, E_UNIT_TYPE.DRIVER);

            AppUI.SetItemImage(_aimgToggleIcons[0], E_OBJECT_KIND.UNIT, stCommander.GetImgId(), false, 0);
            AppUI.SetItemImage(_aimgToggleIcons[1], E_OBJECT_KIND.UNIT, stAttacker.GetImgId(), false, 0);
            AppUI.SetItemImage(_aimgToggleIcons[2], E_OBJECT_KIND.UNIT, stDriver.GetImgId(), false, 0);
        }

        AppUI.SetLocalPosition(_goRight.transform, 0f, 650, 0f);
        Transform tfToggleVar = _goRight.transform.FindChild("ToggleGroup");
        this._toggle1 = tfToggleVar.GetChild(0).GetComponent<Toggle>();
        this._toggle2 = tfToggleVar.GetChild(1).GetComponent<Toggle>();
        this._toggle3 = tfToggleVar.GetChild(2).GetComponent<Toggle>();

        this._UnitsCard = _goSlot.GetComponent<OrganizeUnitsCard>();
        var card1 = _goSlot.transform.FindChild("Origin").gameObject;
        var card2 = _goSlot.transform.FindChild("Change").gameObject;
        this._UnitsCard.Init(card1, card2);

        AppUI.SetText(this._toggle1.transform.FindChild("Text").GetComponent<Text>(), TextManager.Get(2013, TextManager.E_TYPE.TEXT));
        AppUI.SetText(this._toggle2.transform.FindChild("Text").GetComponent<Text>(), TextManager.Get(2014, TextManager.E_TYPE.TEXT));
        AppUI.SetText(this._toggle3.transform.FindChild("Text").GetComponent<Text>(), TextManager.Get(2015, TextManager.E_TYPE.TEXT));

        // Turns on the toggle matching the opening role; the three toggles are the first three
        // children of ToggleGroup, in commander, attacker, driver order.
        switch (_eUnits)
        {
            case E_UNIT_TYPE.COMMANDER:
                this._toggle1.isOn = true;
                break;
            case E_UNIT_TYPE.ATTACKER:
                this._toggle2.isOn = true;
                break;
            case E_UNIT_TYPE.DRIVER:
                this._toggle3.isOn = true;
                break;
        }

        // Every icon except the one for the opening role gets the grayscale material, e.g. for
        // ATTACKER index 1 stays in color and 0 and 2 are grayed. RedrawList uses the same index
        // rule.
        for (int i = 0; i < 3; ++i)
        {
            if (i == (int)_eUnits - 1)
                continue;
            AppUI.SetMaterial(this._aimgToggleIcons[i], "Shader/UI/GrayScale");
            AppUI.SetColorA(_aimgToggleIcons[i], TWEEN_TIME);
        }

        {
            Tank tankTmp = SOrganize._this._tank;

            int _iTeamIdx = (int)_eTeam;

            // When the tank preview already has a commander, its three units overwrite the serials
            // taken from the replace function; attacker and driver are read without a null check,
            // so they must be set along with the commander.
            if (tankTmp._stCommander != null)
            {
                this._alLastUnitSn[_iTeamIdx, 1] = tankTmp._stCommander.lUnitSn;
                this._alLastUnitSn[_iTeamIdx, 2] = tankTmp._stAttacker.lUnitSn;
                this._alLastUnitSn[_iTeamIdx, 3] = tankTmp._stDriver.lUnitSn;
            }

        }




        // The normal entry path: the current tank's stats become the baseline for comparing later
        // choices, the stats frame flags are reset and SOrganize redraws its display.
        if (!IsChangeButtonToParts)
        {

            StatsValuesMgr.Cal_CurrentTankStats(SOrganize._this._tank, E_CHOICE_GRAPH_CHART.NONE_VIEW);
            StatsValuesMgr.Set_OriginalStats(SOrganize._this._tank);
            StatsValuesMgr.Set_OriginalStatsForSimple(SOrganize._this._tank);

            SOrganize._this._iParameterButtonClickCount = 0;
            SOrganize._this._IsStatsFrameOn = false;

            SOrganize._this.OnClickDisplay();
        }

        //[NGUI->UGUI작업-UI관련처리]

        TweenScaleToCardFrame(false);


        // Points the shared BackFrameEx back button at this scene's OnClickBack.
        BackFrameEx backFrameEx = GameObject.Find("BackFrameEx").GetComponent<BackFrameEx>();

        UnityAction action1 = () =>
        {
            OnClickBack();
        };
        backFrameEx.SetBackAddListener(action1);


        // Stored so ReturnStart can restore the commander after the detail view.
        if (SOrganize._this._tank._stCommander != null)
        {
            _lOriginCommnaderSn = SOrganize._this._tank._stCommander.lUnitSn;
        }


        // 라이브러리 튜토리얼 다음 부품편성일 경우
        // 케이스 차량 버튼을 누르지 못하도록
        if (TutorialLimitFunction._iLimitId == 200)
        {
            GameObject objBtnChange = GameObject.Find("SortBar/btnChangeScene");
            AppUI.SetGrayWithChild(objBtnChange.gameObject);
        }

        Loading.HideSpin(false);
    }

    /// <summary>
    /// Rebuilds _listData from every owned unit for the role chosen by _iToggle, sets each row's
    /// flags, then filters, sorts and hands the rows to the adapter. Steps: find the team and its
    /// three units, mark slot members and pending candidates while collecting occupied groups in
    /// dicUnitUsed, then derive IsUseToOtherTeam and IsSameGroupId from those groups.
    /// </summary>
    public void RedrawList(PopupSortUnit.STSortUnit stSortUnit)
    {
        this._listData.Clear();
        STPartyData stPartySn = SharedData.listMyParty[SOrganize._this._iPartyIdx];

        STTeamData stTeam = null;

        // Team lookups happen only when the team stats value is 0; with any other value stTeam and
        // the three units stay null and every branch that reads them is skipped.
        long teamSn = stPartySn.alTeamSn[(int)_eTeam];              // 아래 내용은 팀별로 다름 - Start
        int teamStats = stPartySn.aiTeamStats[(int)_eTeam];
        if (teamStats == 0)
        {
            stTeam = SharedData.FindTeam(teamSn);
        }
        STUnitData stCommander = null;
        STUnitData stAttacker = null;
        STUnitData stDriver = null;
        long teamUnitSn = 0;
        if (teamStats == 0)
        {
            stCommander = SharedData.FindUnit(stTeam.lUnitCommanderSn);
            stAttacker = SharedData.FindUnit(stTeam.lUnitAttackerSn);
            stDriver = SharedData.FindUnit(stTeam.lUnitDriverSn);
        }
        // Maps the toggle digit to the role and picks the team's unit in that slot as teamUnitSn,
        // e.g. _iToggle 3 gives DRIVER and the team driver's serial.
        switch (this._iToggle)
        {
            case 1:
                _eUnits = E_UNIT_TYPE.COMMANDER;
                if (teamStats == 0)
                {
                    teamUnitSn = stCommander.lUnitSn;
                }
                break;
            case 2:
                _eUnits = E_UNIT_TYPE.ATTACKER;
                if (teamStats == 0)
                {
                    teamUnitSn = stAttacker.lUnitSn;
                }
                break;
            case 3:
                _eUnits = E_UNIT_TYPE.DRIVER;
                if (teamStats == 0)
                {
                    teamUnitSn = stDriver.lUnitSn;
                }
                break;
        }       // 아래 내용은 팀별로 다름 - End

        _topbar.Init(_eUnits);

        #region NGUI->UGUI 컬러관련
        // Icon index is the role minus one; the selected role's icon loses the grayscale material
        // and gets alpha 1, the others are grayed.
        for (int i = 0; i < 3; i++)
        {
            if (i == (int)_eUnits - 1)
            {
                AppUI.SetMaterial(this._aimgToggleIcons[i], null);
                AppUI.SetColorA(_aimgToggleIcons[i], 1 + 0f);
            }
            else
            {
                AppUI.SetMaterial(this._aimgToggleIcons[i], "Shader/UI/GrayScale");
                AppUI.SetColorA(_aimgToggleIcons[i], TWEEN_TIME + 0f);
            }
        }
        #endregion



        // dicUnitUsed maps a unit group to the first unit serial seen in that group which already
        // occupies a role other than the one being edited, or which is in use elsewhere; later
        // units of the same group do not replace it.
        Dictionary<long, long> dicUnitUsed = new Dictionary<long, long>();
        // Both the in-use table and the working slots are passed by ref for this party and team;
        // the flag logic below reads them after this call.
        SharedData.GetUsingUnitSnForOrganize(ref this._dicSelectedUnit, ref this._alLastUnitSn, _iPartyIdx, (int)_eTeam);

        // Pending choices for the three roles; 0 means nothing is pending for that role.
        long lCommanderSn1 = SOrganize._this._ReplaceFunction.GetCurrentSn_Units(Defines.eAccessories_Tank_Units.eCommander);
        long lAttackerSn1 = SOrganize._this._ReplaceFunction.GetCurrentSn_Units(Defines.eAccessories_Tank_Units.eAttacker);
        long lDriverSn1 = SOrganize._this._ReplaceFunction.GetCurrentSn_Units(Defines.eAccessories_Tank_Units.eDriver);

        List<STUnitData> listTmp = SharedData.tableMyUnit.GetList();
        var uiCount = listTmp.Count;
        for (int i = 0; i < uiCount; i++)
        {
            SOrganizeUnit.EfficientAdapter.STData stData = new SOrganizeUnit.EfficientAdapter.STData();

            stData.stUnit = listTmp[i];
            if (stData.stUnit == null)
                continue;

            // Marks the team's own units: IsEquiped for the unit now in the edited slot, and
            // eUnitJob for whichever of the three slots the unit holds. A slot unit whose role
            // differs from the edited one claims its group in dicUnitUsed. If no choice is pending
            // for the edited role, the equipped unit is shown on the card.
            if (teamStats == 0)
            {
                //#장착중이다
                if (stData.stUnit.lUnitSn == teamUnitSn)
                {
                    stData.IsEquiped = true;

                    switch (_eUnits)
                    {
                        case E_UNIT_TYPE.COMMANDER:
                            if (lCommanderSn1 == 0)
                            {
                                _UnitsCard.SetCard(stData.stUnit);
                            }
                            break;

                        case E_UNIT_TYPE.ATTACKER:
                            if (lAttackerSn1 == 0)
                            {
                                _UnitsCard.SetCard(stData.stUnit);
                            }
                            break;

                        case E_UNIT_TYPE.DRIVER:
                            if (lDriverSn1 == 0)
                            {
                                _UnitsCard.SetCard(stData.stUnit);
                            }
                            break;
                    }
                }


                //본선 슬롯일때


                if (stData.stUnit.lUnitSn == stCommander.lUnitSn)
                {
                    stData.eUnitJob = E_UNIT_TYPE.COMMANDER;

                    if (_eUnits != stData.eUnitJob)
                    {
                        if (!dicUnitUsed.ContainsKey(stData.stUnit.iGroup))
                            dicUnitUsed.Add(stData.stUnit.iGroup, stData.stUnit.lUnitSn);
                    }
                }
                else if (stData.stUnit.lUnitSn == stAttacker.lUnitSn)
                {
                    stData.eUnitJob = E_UNIT_TYPE.ATTACKER;

                    if (_eUnits != stData.eUnitJob)
                    {
                        if (!dicUnitUsed.ContainsKey(stData.stUnit.iGroup))
                            dicUnitUsed.Add(stData.stUnit.iGroup, stData.stUnit.lUnitSn);
                    }
                }
                else if (stData.stUnit.lUnitSn == stDriver.lUnitSn)
                {
                    stData.eUnitJob = E_UNIT_TYPE.DRIVER;

                    if (_eUnits != stData.eUnitJob)
                    {
                        if (!dicUnitUsed.ContainsKey(stData.stUnit.iGroup))
                            dicUnitUsed.Add(stData.stUnit.iGroup, stData.stUnit.lUnitSn);
                    }
                }
            }

            //장착을 시도했다 (후보가되었다)
            if (stData.stUnit.lUnitSn == lCommanderSn1)
            {
                // A unit that is the pending choice for some role gets that role as eCandidate; as
                // with slot units, a candidate for another role claims its group.
                stData.eCandidate = E_UNIT_TYPE.COMMANDER;

                if (_eUnits != stData.eCandidate)
                {
                    if (!dicUnitUsed.ContainsKey(stData.stUnit.iGroup))
                        dicUnitUsed.Add(stData.stUnit.iGroup, stData.stUnit.lUnitSn);
                }
            }
            else if (stData.stUnit.lUnitSn == lAttackerSn1)
            {
                stData.eCandidate = E_UNIT_TYPE.ATTACKER;

                if (_eUnits != stData.eCandidate)
                {
                    if (!dicUnitUsed.ContainsKey(stData.stUnit.iGroup))
                        dicUnitUsed.Add(stData.stUnit.iGroup, stData.stUnit.lUnitSn);
                }
            }
            else if (stData.stUnit.lUnitSn == lDriverSn1)
            {
                stData.eCandidate = E_UNIT_TYPE.DRIVER;

                if (_eUnits != stData.eCandidate)
                {
                    if (!dicUnitUsed.ContainsKey(stData.stUnit.iGroup))
                        dicUnitUsed.Add(stData.stUnit.iGroup, stData.stUnit.lUnitSn);
                }
            }
            else
            {
                stData.eCandidate = E_UNIT_TYPE.NONE;
            }


            // A unit in use elsewhere that is neither a slot unit nor a candidate here is marked
            // as used by another team, and its group is claimed.
            if (this._dicSelectedUnit.ContainsKey(stData.stUnit.lUnitSn))
            {
                if (stData.eCandidate == E_UNIT_TYPE.NONE && stData.eUnitJob == E_UNIT_TYPE.NONE)
                {
                    stData.IsUseToOtherTeam = true;
                }

                if (!dicUnitUsed.ContainsKey(stData.stUnit.iGroup))
                    dicUnitUsed.Add(stData.stUnit.iGroup, stData.stUnit.lUnitSn);
            }

            // If a choice is pending for the edited role, that unit's row is marked as the current
            // click and shown on the card; a later match in the loop would replace the card.
            if (lCommanderSn1 != 0 && this._eUnits == E_UNIT_TYPE.COMMANDER && stData.stUnit.lUnitSn == lCommanderSn1)
            {
                stData.IsNowClick = true;
                _UnitsCard.SetCard(stData.stUnit);
            }
            if (lAttackerSn1 != 0 && this._eUnits == E_UNIT_TYPE.ATTACKER && stData.stUnit.lUnitSn == lAttackerSn1)
            {
                stData.IsNowClick = true;
                _UnitsCard.SetCard(stData.stUnit);
            }
            if (lDriverSn1 != 0 && this._eUnits == E_UNIT_TYPE.DRIVER && stData.stUnit.lUnitSn == lDriverSn1)
            {
                stData.IsNowClick = true;
                _UnitsCard.SetCard(stData.stUnit);
            }

            //넣는다.
            _listData.Add(stData);
        }

        var iCount = this._listData.Count;

        // Serials from SharedData.GetTrainingLibId are exempt from the same-group mark below.
        List<int> listTrainingId = new List<int>();
        List<int> listLibId = new List<int>();

        SharedData.GetTrainingLibId(ref listLibId);

        // Second pass, after every group claim is known: the flags depend on dicUnitUsed entries
        // that later units of the loop above may add.
        for (int i = 0; i < iCount; i++)
        {
            SOrganizeUnit.EfficientAdapter.STData stData = this._listData[i];
            STUnitData stUnit = stData.stUnit;
            long lUnitSn = stUnit.lUnitSn;
            stData.IsSameGroupId = false;

            // A unit in use elsewhere whose group is claimed counts as used by another team; if
            // this team's stats value is -1 it also gets the empty-team lock flag.
            if (this._dicSelectedUnit.ContainsKey(stData.stUnit.lUnitSn) && dicUnitUsed.ContainsKey(stData.stUnit.iGroup))
            {
                stData.IsUseToOtherTeam = true;
                listTrainingId.Add(stUnit.iGroup);

                if (SharedData.listMyParty[_iPartyIdx].aiTeamStats[(int)_eTeam] == -1)
                {
                    stData.IsUsedLock_WhenEmptyTeam = true;
                }
            }

            // IsSameGroupId marks a unit whose group is claimed by a different unit that is not in
            // the training list and whose iTeamId equals SOrganize's team index, e.g. two units of
            // group 12 where the other one already sits in another slot of this team.
            if (dicUnitUsed.ContainsKey(stUnit.iGroup))
            {
                long otherSn = dicUnitUsed[stUnit.iGroup];
                if (lUnitSn != otherSn && !_dicSelectedUnit.ContainsKey(stUnit.iGroup) && !listLibId.Contains(stData.stUnit.iGroup))
                {
                    STUnitData libOtherUnit = SharedData.tableMyUnit.Find(otherSn);
                    if (libOtherUnit.iTeamId == SOrganize._this._iTeamIdx)
                    {
                        stData.IsSameGroupId = true;
                    }
                }
            }
        }

        // listUnit receives the filtered and sorted rows; these are the same objects as in
        // _listData.
        List<SOrganizeUnit.EfficientAdapter.STData> listUnit = new List<SOrganizeUnit.EfficientAdapter.STData>();
        GetSortList(ref listUnit, stSortUnit);

        // When nothing is pending for the edited role, the first row in sorted order that is not
        // same-group, not used by another team and not in training becomes the highlighted click;
        // the loop stops at the first eligible row either way.
        for (int i = 0; i < listUnit.Count; ++i)
        {
            SOrganizeUnit.EfficientAdapter.STData findData = listUnit[i];

            if (findData.IsSameGroupId || findData.IsUseToOtherTeam || findData.stUnit.bTraining)
            {
                continue;
            }
            switch (_eUnits)
            {
                case E_UNIT_TYPE.COMMANDER:
                    if (lCommanderSn1 == 0)
                    {
                        findData.IsNowClick = true;
                    }
                    break;

                case E_UNIT_TYPE.ATTACKER:
                    if (lAttackerSn1 == 0)
                    {
                        findData.IsNowClick = true;
                    }
                    break;

                case E_UNIT_TYPE.DRIVER:
                    if (lDriverSn1 == 0)
                    {
                        findData.IsNowClick = true;
                    }
                    break;
            }
            break;
        }

        // The adapter keeps a reference to listUnit; notifying clears its cell list, and its
        // completion callback runs TweenIn.
        this._adapter.SetData(ref listUnit);
        this._adapter.notifyDataSetChanged(true);

      
        
        // The sort bar title is drawn from the chosen sort key.
        _sortBar.DrawTitle(stSortUnit.iBasic, E_PARTS_TYPE.WEAPON);
    }
    /// <summary>
    /// Filters _listData by the rarity and evolution bitmasks in stSort and sorts the survivors;
    /// the sort key and direction come from the static SortBar._stSortUnit, which every caller
    /// shown here also passes as stSort.
    /// </summary>
    private void GetSortList(ref List<SOrganizeUnit.EfficientAdapter.STData> listUnit, PopupSortUnit.STSortUnit stSort)
    {
        var iCount = this._listData.Count;

        for (int i = 0; i < iCount; ++i)
        {
            SOrganizeUnit.EfficientAdapter.STData stData = this._listData[i];

            // Values above 100 are reduced by 100 on the shared unit record itself, so the change
            // stays after this call, e.g. 132 becomes 32.
            if ((int)stData.stUnit.eRarity > 100)
            {
                stData.stUnit.eRarity = stData.stUnit.eRarity - 100;
            }

            // The tens digit minus one selects the rarity bit and the ones digit selects the
            // evolution bit: eRarity 32 tests bit 2 (value 4) of eRarity and bit 2 of eEvolution,
            // and the unit is skipped if either bit is clear.
            if (((int)stSort.eRarity & (1 << ((int)stData.stUnit.eRarity / 10 - 1))) == 0) continue; // 숨김 값 비트마스킹.
            if (((int)stSort.eEvolution & (1 << ((int)stData.stUnit.eRarity % 10))) == 0) continue; // 숨김 값 비트마스킹.


            listUnit.Add(stData);
        }

        // SortUnit reads SOrganizeUnit._this._eUnits, so RedrawList must set the role before
        // sorting.
        listUnit.Sort(new SortUnit(SortBar._stSortUnit.iBasic, SortBar._stSortUnit.bUpDown));
    }


    /// <summary>
    /// Slides the right panel, left panel, slot card and 3D tank camera into place and tweens in
    /// the back frame and top bar; the camera tween's completion hides the loading spinner.
    /// </summary>
    public void TweenIn(params object[] param)
    {
        SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_move);

        Transform tankCameraTf = SOrganize._this.transform.FindChild("Tanks/Camera3D");

        iTween.MoveTo(_goRight, iTween.Hash("y", 0, "easeType", iTween.EaseType.easeInQuart, "time", TWEEN_TIME, "delay", TWEEN_DELAY));
        iTween.MoveTo(_goLeft, iTween.Hash("x", 0, "time", TWEEN_TIME));

        iTween.MoveTo(_goSlot, iTween.Hash("y", -36f, "time", TWEEN_TIME, "easeType", iTween.EaseType.easeInOutSine));

        iTween.MoveTo(tankCameraTf.gameObject, iTween.Hash("x", 32, "y", -27, "z", -80, "time", TWEEN_TIME, "delay", TWEEN_DELAY, "oncompletetarget", this.gameObject, "oncomplete", "OnTweenInComplete"));

        BackFrameEx backFrameEx = SOrganize._this._goBackFrameEx.GetComponent<BackFrameEx>();
        backFrameEx.TweenIn();

        _topbar.TweenIn();
    }
    void OnTweenInComplete()
    {
        Loading.HideSpin(false);
    }

    /// <summary>
    /// Slides the panels and slot card off screen; the right panel's tween, delayed by 0.4 seconds,
    /// calls OnTweenOutComplete, which destroys this scene object at once.
    /// </summary>
    public void TweenOut(params object[] param)
    {
        iTween.MoveTo(_goRight, iTween.Hash("y", 650, "easeType", iTween.EaseType.easeOutQuart, "time", TWEEN_TIME, "delay", 0.4f, "oncompletetarget", this.gameObject, "oncomplete", "OnTweenOutComplete"));

        Transform tfSlot = _goSlot.transform;

        iTween.MoveTo(_goLeft, iTween.Hash("x", -167, "time", TWEEN_TIME));

        iTween.MoveTo(tfSlot.gameObject, iTween.Hash("y", 537, "easeType", iTween.EaseType.easeInQuart, "time", TWEEN_TIME, "delay", TWEEN_DELAY));



        _topbar.TweenOut();
    }
    void OnTweenOutComplete()
    {
        DestroyImmediate(this.gameObject);
    }

    /// <summary>
    /// Draws the three bottom icons from the tank preview's current units; all three must be set.
    /// </summary>
    public void UpdateBottomToggleImage()
    { 
        Tank tankTmp = SOrganize._this._tank;

        AppUI.SetItemImage(_aimgToggleIcons[0], E_OBJECT_KIND.UNIT, tankTmp._stCommander.iImgId, false, 0);
        AppUI.SetItemImage(_aimgToggleIcons[1], E_OBJECT_KIND.UNIT, tankTmp._stAttacker.iImgId, false, 0);
        AppUI.SetItemImage(_aimgToggleIcons[2], E_OBJECT_KIND.UNIT, tankTmp._stDriver.iImgId, false, 0);


    }

    /// <summary>
    /// Zoomed in puts the original unit card at (-538, 11) with scale 1; otherwise it goes to
    /// (-596, 74) scaled by TWEEN_TIME_08.
    /// </summary>
    public void TweenScaleToCardFrame(bool bIsZoomIn)
    {
        GameObject card1 = _goSlot.transform.FindChild("Origin").gameObject;

        if (bIsZoomIn)
        {

            AppUI.SetAnchoredPos(card1.GetComponent<RectTransform>(), -538, 11);
            AppUI.SetLocalScale(card1.transform, 1f, 1f, float.NaN);

        }
        else
        {
            AppUI.SetAnchoredPos(card1.GetComponent<RectTransform>(), -596, 74);
            AppUI.SetLocalScale(card1.transform, TWEEN_TIME_08, TWEEN_TIME_08, float.NaN);
        }
    }
    /// <summary>
    /// Only the toggle that turns on redraws; the last character of its name is parsed as the role
    /// digit, e.g. "Toggle2" gives 2, so toggle names must end in a single digit.
    /// </summary>
    public void OnToggleBottom(RectTransform rt)
    {
        Toggle toggle = rt.GetComponent<Toggle>();
        if (toggle.isOn)
        {
            this._iToggle = int.Parse(rt.name.Substring(rt.name.Length - 1));
            this.RedrawList(SortBar._stSortUnit);
        }
    }

    /// <summary>
    /// Settles the three serials for this team and sends them. For each role the priority is:
    /// pending replace choice if nonzero, else the working slot if nonzero, else the team's saved
    /// unit.
    /// </summary>
    public void OnClickConfirm()
    {
        STPartyData stPartySn = SharedData.listMyParty[SOrganize._this._iPartyIdx];
        STTeamData stTeam = SharedData.FindTeam(stPartySn.alTeamSn[(int)_eTeam]);

        // Validation also enables the confirm button or shows the toast explaining why nothing is
        // sent.
        if (IsValidateToConfirm())
        {
            long snCommander = stTeam.lUnitCommanderSn;
            if (this._alLastUnitSn[(int)_eTeam, 1] != 0)
            {
                snCommander = this._alLastUnitSn[(int)_eTeam, 1];
            }
            if (SOrganize._this._ReplaceFunction.GetCurrentSn_Units(Defines.eAccessories_Tank_Units.eCommander) != 0)
            {
                snCommander = SOrganize._this._ReplaceFunction.GetCurrentSn_Units(Defines.eAccessories_Tank_Units.eCommander);
            }
            long snAttacker = stTeam.lUnitAttackerSn;
            if (this._alLastUnitSn[(int)_eTeam, 2] != 0)
            {
                snAttacker = this._alLastUnitSn[(int)_eTeam, 2];
            }
            if (SOrganize._this._ReplaceFunction.GetCurrentSn_Units(Defines.eAccessories_Tank_Units.eAttacker) != 0)
            {
                snAttacker = SOrganize._this._ReplaceFunction.GetCurrentSn_Units(Defines.eAccessories_Tank_Units.eAttacker);
            }
            long snDriver = stTeam.lUnitDriverSn;
            if (this._alLastUnitSn[(int)_eTeam, 3] != 0)
            {
                snDriver = this._alLastUnitSn[(int)_eTeam, 3];
            }
            if (SOrganize._this._ReplaceFunction.GetCurrentSn_Units(Defines.eAccessories_Tank_Units.eDriver) != 0)
            {
                snDriver = SOrganize._this._ReplaceFunction.GetCurrentSn_Units(Defines.eAccessories_Tank_Units.eDriver);
            }

            // Other teams are scanned so a unit moved into this team leaves its old place: any
            // other-team slot holding one of the chosen serials gets this team's previous unit for
            // that role. E.g. if team 1's attacker slot holds X and X becomes this team's
            // commander, that slot receives this team's old commander serial.
            for (int i = 0; i < Define.MAX_TEAM_NUM; i++)
            {
                if (i == (int)_eTeam)
                {
                    continue;
                }
                for (int j = 0; j < 3; j++)
                {
                    if (this._alLastUnitSn[i, j + 1] == snCommander)
                    {
                        this._alLastUnitSn[i, j + 1] = stTeam.lUnitCommanderSn;
                    }
                    else if (this._alLastUnitSn[i, j + 1] == snAttacker)
                    {
                        this._alLastUnitSn[i, j + 1] = stTeam.lUnitAttackerSn;
                    }
                    else if (this._alLastUnitSn[i, j + 1] == snDriver)
                    {
                        this._alLastUnitSn[i, j + 1] = stTeam.lUnitDriverSn;
                    }
                }
            }
            // The working table must be updated first, because ReqGetUnit builds the other teams'
            // entries from it.
            this.ReqGetUnit(stTeam.lTeamSn, snCommander, snAttacker, snDriver);
        }
    }

    /// <summary>
    /// Builds the TeamData for this team and the other teams of the party and sends them in one
    /// ReqUpdateTeamList call; the spinner stays on until a response handler hides it.
    /// </summary>
    private void ReqGetUnit(long lTeamSn, long lLastCommanderId, long lLastAttackerId, long lLastDriverId)
    {
        Loading.ShowSpin(false);

        // Unit serials are copied only for units found in the owned table; the others keep
        // TeamData's defaults.
        TeamData team = new TeamData();
        team.TeamSn = lTeamSn;

        STUnitData stLastCommander = SharedData.tableMyUnit.Find(lLastCommanderId);
        STUnitData stLastAttacker = SharedData.tableMyUnit.Find(lLastAttackerId);
        STUnitData stLastDriver = SharedData.tableMyUnit.Find(lLastDriverId);

        if (stLastCommander != null)
        {
            team.CommanderUnitSn = stLastCommander.lUnitSn;
        }
        if (stLastAttacker != null)
        {
            team.AttackerUnitSn = stLastAttacker.lUnitSn;
        }
        if (stLastDriver != null)
        {
            team.DriverUnitSn = stLastDriver.lUnitSn;
        }

        // Reads the commander found above without a null check, so the chosen commander serial
        // must exist in the owned table.
        _lOriginCommnaderSn = stLastCommander.lUnitSn;
        Tank tank = SOrganize._this._tank;
        // A positive origin set serial from SOrganize is sent as the whole parts set, and the
        // three single parts are zeroed.
        if (SOrganize._this._lOriginSetSn > 0)
        {
            team.SetPartsSn = SOrganize._this._lOriginSetSn;
            team.WeaponPartsSn = 0;
            team.TopPartsSn = 0;
            team.LegPartsSn = 0;
        }
        else
        {
            STPartsData stWeapon = null;
            STPartsData stTop = null;
            STPartsData stLeg = null;

            long snWeapon = SOrganize._this._ReplaceFunction.GetCurrentSn_Parts(Defines.eAccessories_Tank_parts.eWeapon);
            long snTop = SOrganize._this._ReplaceFunction.GetCurrentSn_Parts(Defines.eAccessories_Tank_parts.eTop);
            long snLeg = SOrganize._this._ReplaceFunction.GetCurrentSn_Parts(Defines.eAccessories_Tank_parts.eLeg);


            long snSet = 0;
            // Three equal current part serials are sent as one set: e.g. 77, 77, 77 gives
            // SetPartsSn 77 and single parts 0. Three zeros also match, giving a set serial of 0.
            if (snWeapon == snTop && snTop == snLeg)
            {
                snSet = snWeapon;
                snWeapon = 0;
                snTop = 0;
                snLeg = 0;
            }

            if (snWeapon > 0)
                stWeapon = SharedData.tableMyParts.Find(snWeapon);
            if (snTop > 0)
                stTop = SharedData.tableMyParts.Find(snTop);
            if (snLeg > 0)
                stLeg = SharedData.tableMyParts.Find(snLeg);

            // With no current part choice at all, the team's saved weapon, top and leg are found
            // by scanning the owned parts for the serials in the tank's team data.
            if (snWeapon <= 0 && snTop <= 0 && snLeg <= 0 && snSet <= 0)
            {
                List<STPartsData> listTmp = SharedData.tableMyParts.GetList();
                var iCount = listTmp.Count;
                for (int i = 0; i < iCount; i++)
                {
                    STPartsData stData = listTmp[i];
                    if (tank._stTeamData.lPartsWeaponSn == stData.lPartsSn)
                    {
                        stWeapon = stData;

                    }
                    else if (tank._stTeamData.lPartsTopSn == stData.lPartsSn)
                    {
                        stTop = stData;
                    }
                    else if (tank._stTeamData.lPartsLegSn == stData.lPartsSn)
                    {
                        stLeg = stData;
                    }
                }
            }

            team.SetPartsSn = snSet;

            if (stWeapon != null)
            {
                team.WeaponPartsSn = stWeapon.lPartsSn;
            }
            else if (tank._stWeaponData.iId == Define.WEAPON_DUMMY_ID)
            {
                // No weapon record while the tank shows the dummy weapon is sent as -1.
                team.WeaponPartsSn = -1;
            }
            if (stTop != null)
            {
                team.TopPartsSn = stTop.lPartsSn;
            }
            if (stLeg != null)
            {
                team.LegPartsSn = stLeg.lPartsSn;
            }
        }



        // The party's team list: each team whose stats value is 0 is sent, ours as the TeamData
        // built above with its skills copied, others from their stored record with units from
        // their row of _alLastUnitSn. A team with stats -1 is sent only if it is ours.
        List<TeamData> listTeam = new List<TeamData>();

        STPartyData stParty = SharedData.listMyParty[SOrganize._this._iPartyIdx];
        {
            var teamCount = stParty.alTeamSn.Length;
            for (int i = 0; i < teamCount; i++)
            {
                if (stParty.aiTeamStats[i] == 0)
                {
                    STTeamData stTmpTeam = SharedData.FindTeam(stParty.alTeamSn[i]);

                    if (stTmpTeam != null)
                    {
                        if (stTmpTeam.lTeamSn == lTeamSn)
                        {
                            team.TeamSkills = stTmpTeam.TeamSkills;
                            listTeam.Add(team);
                        }
                        else
                        {
                            var equipedTeam = stTmpTeam.ToProto();
                            equipedTeam.CommanderUnitSn = this._alLastUnitSn[i, (int)E_UNIT_TYPE.COMMANDER];
                            equipedTeam.AttackerUnitSn = this._alLastUnitSn[i, (int)E_UNIT_TYPE.ATTACKER];
                            equipedTeam.DriverUnitSn = this._alLastUnitSn[i, (int)E_UNIT_TYPE.DRIVER];
                            listTeam.Add(equipedTeam);
                        }
                    }
                }
                else if (stParty.aiTeamStats[i] == -1)
                {
                    if (stParty.alTeamSn[i] == lTeamSn)
                    {
                        listTeam.Add(team);
                    }
                }
            }
        }
        // For an existing team the first two team skill ids are stored in SOrganize, so TeamSkills
        // must hold at least two entries.
        if (stParty.aiTeamStats[(int)_eTeam] == 0)
        {
            SOrganize._this._iOwnerSkillSn1 = team.TeamSkills[0].SkillId;
            SOrganize._this._iOwnerSkillSn2 = team.TeamSkills[1].SkillId;
        }

        // The reply is handled by ResUpdateTeamList.
        ProtoHandler._this.ReqUpdateTeamList(listTeam, stParty.lPartySn, 0);
    }

    /// <summary>
    /// Lock button on a cell: units whose iPartnerFlag is 1 are ignored, units that cannot be
    /// unlocked show toast text 13047, and other units send a request to flip bLock; ResUnitLock
    /// hides the spinner afterwards. Always returns true.
    /// </summary>
    public bool OnClickLock(SOrganizeUnit.EfficientAdapter.STData stData)
    {
        Loading.ShowSpin(false);

        if (stData.stUnit.iPartnerFlag != 1)
        {
            if (!stData.stUnit.bUnableToUnlock) //#잠금해제 가능 유무
            {
                ProtoHandler._this.ReqUnitLock(stData.stUnit.lUnitSn, !stData.stUnit.bLock);
            }
            else
            {
                AppUI.Toast(TextManager.Get(13047, TextManager.E_TYPE.TEXT).strText, 3f);
                Loading.HideSpin(false);
            }
        }
        else
        {
            Loading.HideSpin(false);
        }
        return true;
    }

    /// <summary>
    /// Saves the tank's part ids for ReturnStart, then runs the coroutine that opens the unit
    /// detail scene; returns true at once, before the scene opens.
    /// </summary>
    public bool OnClickDetailOfUnit(STUnitData stUnit)
    {
        Loading.ShowSpin(false);

        _iPrevWeaonId = SOrganize._this._tank._stWeaponData.iId;
        _iPrevTopId = SOrganize._this._tank._stTopData.iId;
        _iPrevLegId = SOrganize._this._tank._stLegData.iId;

        StartCoroutine(coDetailOfUnit(stUnit));
        return true;
    }
    /// <summary>
    /// Slides both left panels away, tweens out the back frame and hides the chart, stats frame and
    /// slot card, which ReturnStart shows again. After one TWEEN_TIME wait it moves the right panel
    /// out and adds SUnitDetail with the unit as its only parameter.
    /// </summary>
    IEnumerator coDetailOfUnit(STUnitData stUnit)
    {
        iTween.MoveTo(SOrganize._this._goLeft, iTween.Hash("x", -217, "time", TWEEN_TIME));
        iTween.MoveTo(_goLeft, iTween.Hash("x", -154f, "time", TWEEN_TIME));

        BackFrameEx backFrameEx = SOrganize._this._goBackFrameEx.GetComponent<BackFrameEx>();
        backFrameEx.TweenOut();

        if (SOrganize._this._IsRadarChartOn)
        {
            SOrganize._this._goChart.SetActive(false);
        }
        if (SOrganize._this._IsStatsFrameOn)
        {
            SOrganize._this._goFrame.SetActive(false);
        }
        _goSlot.SetActive(false);

        yield return new WaitForSeconds(TWEEN_TIME);

        iTween.MoveTo(_goRight, iTween.Hash("y", 650, "time", TWEEN_TIME));
        App.sceneManager.AddSubScene(this.gameObject, "UnitDetail/SUnitDetail", true, false, new object[1] { stUnit });
        yield return null;
    }
    /// <summary>
    /// Back button path: shows the spinner and leaves through coBack.
    /// </summary>
    public override void OnClickBack(bool bHardwareBackButton = false)
    {
        Loading.ShowSpin(false);

        this.StartCoroutine(coBack());
    }
    void OnClickYes()
    {
        this.StartCoroutine(coBack());
    }
    void OnClickNo()
    {

    }
    /// <summary>
    /// Starts the slide-out and back sound, waits TWEEN_TIME, then asks the scene manager to go
    /// back; the object is destroyed separately when TweenOut's tween completes.
    /// </summary>
    public IEnumerator coBack()
    {
        TweenOut();
        SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_back);

        yield return new WaitForSeconds(TWEEN_TIME);
        App.sceneManager.BackScene();
        yield return null;
    }

    #region Tank Slot
    /// <summary>
    /// Routes a serial to the tank's change method for the given role; NONE and other values change
    /// nothing.
    /// </summary>
    private void ChangeUnit(Tank tank, E_UNIT_TYPE eType, long sn)
    {
        switch (eType)
        {
            case E_UNIT_TYPE.COMMANDER:
                tank.ChangeUnitCommander(sn);
                break;

            case E_UNIT_TYPE.ATTACKER:
                tank.ChangeUnitAttacker(sn);
                break;

            case E_UNIT_TYPE.DRIVER:
                tank.ChangeUnitDriver(sn);
                break;
        }

    }
    #endregion
    /// <summary>
    /// Handles a tap on a unit row: puts the tapped unit into the edited role of this team's
    /// working slots, swaps or clears the roles it displaces, recomputes same-group marks, redraws
    /// the visible cells and pushes the three serials to the replace function and tank preview.
    /// Always returns true.
    /// </summary>
    public bool OnClickCell(RectTransform rt)       // 셀이다 유닛을 고른 행위이다.
    {
        if (SOrganize._this._IsStatsFrameOn)
        {
            StatsValuesMgr.Set_ActiveArrow(true);
        }

        Tank tank = SOrganize._this._tank;

        //현재 선택한 유닛
        Dictionary<long, EfficientAdapter.STData> dicUsed = new Dictionary<long, EfficientAdapter.STData>();
        // Indexed by each row's eUnitJob cast to int, so the team's unit for each role can be
        // looked up by role; rows without a job all share the NONE index and overwrite each other.
        SOrganizeUnit.EfficientAdapter.STData[] listEquipData = new SOrganizeUnit.EfficientAdapter.STData[4];

        CellOrganizeUnit cell = rt.GetComponent<CellOrganizeUnit>();

        // The edited slot is cleared before the shared refresh and the tapped serial written after
        // it, so the refresh sees this role as empty.
        this._alLastUnitSn[(int)_eTeam, (int)_eUnits] = 0;

        SharedData.GetUsingUnitSnForOrganize(ref this._dicSelectedUnit, ref this._alLastUnitSn, _iPartyIdx, (int)_eTeam);
        this._alLastUnitSn[(int)_eTeam, (int)_eUnits] = cell._stData.stUnit.lUnitSn;

        for (int i = 0; i < 3; i++)
        {
            Debug.LogCyan("C : " + this._alLastUnitSn[i, 1] + "      A : " + this._alLastUnitSn[i, 2] + "      D : " + this._alLastUnitSn[i, 3]);
        }

        long snForCommander = this._alLastUnitSn[(int)_eTeam, 1];
        long snForAttacker = this._alLastUnitSn[(int)_eTeam, 2];
        long snForDriver = this._alLastUnitSn[(int)_eTeam, 3];

        #region 현재데이터와 갱신된 데이터를 매칭 
        // Walks the adapter's filtered rows: rows not among the three working serials lose their
        // candidate role, and dicUsed maps each group to the first row that is a working choice, a
        // slot unit or a unit used elsewhere.
        var list = this._adapter.GetData();
        var listCount = list.Count;
        for (int i = 0; i < listCount; i++)             //로컬 데이터 전체 갹체수
        {
            SOrganizeUnit.EfficientAdapter.STData findData = list[i];
            listEquipData[(int)findData.eUnitJob] = findData;
            STUnitData findUnit = findData.stUnit;
            long findUnitSn = findUnit.lUnitSn;

            //하나도 없다
            if (snForCommander != findUnitSn && snForAttacker != findUnitSn && snForDriver != findUnitSn)
            {
                findData.eCandidate = E_UNIT_TYPE.NONE;
            }
            else if (!dicUsed.ContainsKey(findData.stUnit.iGroup))
            {
                dicUsed.Add(findData.stUnit.iGroup, findData);
            }

            if (findData.eUnitJob != E_UNIT_TYPE.NONE)       //후보자가 아닌 본선의 유닛이라면..
            {
                if (!dicUsed.ContainsKey(findData.stUnit.iGroup))
                {
                    dicUsed.Add(findData.stUnit.iGroup, findData);
                    Debug.LogRed(findData.eCandidate + "  " + findData.stUnit.GetName() + "  " + findData.stUnit.lUnitSn);
                }

            }

            if (this._dicSelectedUnit.ContainsKey(findData.stUnit.lUnitSn))
            {
                if (findData.eCandidate == E_UNIT_TYPE.NONE && findData.eUnitJob == E_UNIT_TYPE.NONE)
                {
                    findData.IsUseToOtherTeam = true;
                }

                if (!dicUsed.ContainsKey(findData.stUnit.iGroup))
                    dicUsed.Add(findData.stUnit.iGroup, findData);
            }



            // Click highlights are cleared here and set again only on the tapped cell at the end.
            findData.IsNowClick = false;
        }


        // 클릭한 데이타. => 아래 if,if,else if문에서 변경하는 용도 
        EfficientAdapter.STData clickedCellData = cell._stData;

        // The swap rules depend on whether the tapped unit already holds a slot in this team, and
        // whether that slot is the edited role.
        if (clickedCellData.eUnitJob != E_UNIT_TYPE.NONE)
        {
            // Tapping the unit that already owns the edited role: if it was pending in another
            // role, that role gets its own slot unit back and both candidate marks are cleared, so
            // the team returns to its saved layout for those two roles.
            if (this._eUnits == clickedCellData.eUnitJob)
            {
                if (clickedCellData.eCandidate != E_UNIT_TYPE.NONE)
                {
                    if (clickedCellData.eCandidate != E_UNIT_TYPE.NONE)
                    {
                        _alLastUnitSn[(int)_eTeam, (int)clickedCellData.eCandidate] = listEquipData[(int)clickedCellData.eCandidate].stUnit.lUnitSn;
                    }
                    listEquipData[(int)clickedCellData.eCandidate].eCandidate = E_UNIT_TYPE.NONE;    //본선사용자의 후보자is 없다
                    clickedCellData.eCandidate = E_UNIT_TYPE.NONE;                                 //후보자
                    Debug.LogAzure("이거 지우면 어떻게됨?");
                }

                this._alLastUnitSn[(int)_eTeam, (int)this._eUnits] = cell._stData.stUnit.lUnitSn;
                Debug.LogGreen("ddd ");
            }
            else
            {
                // Tapping a slot unit from another role: any earlier pending placement of it, and
                // of the edited role's own unit, is undone first, unless the edited slot already
                // holds the tapped unit.
                if (clickedCellData.eCandidate != E_UNIT_TYPE.NONE)          //user가 후보자이다..
                {
                    Debug.LogAzure("후보지우기1");
                    if (_alLastUnitSn[(int)_eTeam, (int)_eUnits] != clickedCellData.stUnit.lUnitSn)
                    {
                        listEquipData[(int)clickedCellData.eCandidate].eCandidate = E_UNIT_TYPE.NONE;
                        _alLastUnitSn[(int)_eTeam, (int)clickedCellData.eCandidate] = 0;
                    }
                }



                // checkSameJop is the team's own unit for the edited role, the one the tapped unit
                // displaces.
                EfficientAdapter.STData checkSameJop = listEquipData[(int)this._eUnits];

                if (checkSameJop.eCandidate != E_UNIT_TYPE.NONE)
                {
                    Debug.LogAzure("후보지우기2");
                    if (_alLastUnitSn[(int)_eTeam, (int)_eUnits] != clickedCellData.stUnit.lUnitSn)
                    {
                        listEquipData[(int)checkSameJop.eCandidate].eCandidate = E_UNIT_TYPE.NONE;
                        _alLastUnitSn[(int)_eTeam, (int)checkSameJop.eCandidate] = 0;
                    }
                }

                if (checkSameJop.eCandidate != E_UNIT_TYPE.NONE)//본선슬롯에 존재한다..
                {
                    _alLastUnitSn[(int)_eTeam, (int)checkSameJop.eCandidate] = listEquipData[(int)checkSameJop.eCandidate].stUnit.lUnitSn;      //차체  데이타로 변경
                    _alLastUnitSn[(int)_eTeam, (int)_eUnits] = listEquipData[(int)_eUnits].stUnit.lUnitSn;    //본선 사용자 Sn데이타로 변경
                }


                // Swap: the displaced unit becomes the candidate for the tapped unit's old role
                // and that slot takes its serial. E.g. editing COMMANDER with commander C and
                // attacker A, tapping A gives commander slot A and attacker slot C, with A marked
                // COMMANDER and C marked ATTACKER.
                E_UNIT_TYPE eOldJob = E_UNIT_TYPE.NONE;
                if (checkSameJop.eCandidate != E_UNIT_TYPE.NONE)        //이전에 User가 차체(후보)This Is ?
                {
                    eOldJob = clickedCellData.eUnitJob;
                }
                checkSameJop.eCandidate = clickedCellData.eUnitJob;         //후보자 없어Or차체in?
                clickedCellData.eCandidate = this._eUnits;                  //누른 셀의 후보자 변경
                this._alLastUnitSn[(int)_eTeam, (int)clickedCellData.eUnitJob] = checkSameJop.stUnit.lUnitSn;
                if (eOldJob != E_UNIT_TYPE.NONE)
                {
                    this._alLastUnitSn[(int)_eTeam, (int)_eUnits] = listEquipData[(int)eOldJob].stUnit.lUnitSn;
                }
            }
        }
        else if (_alLastUnitSn[(int)_eTeam, (int)clickedCellData.eCandidate] != clickedCellData.stUnit.lUnitSn)
        {
            // Tapping a unit outside the team's slots whose pending role does not already hold it:
            // a swap made earlier for the edited role's own unit is undone, the tapped unit's
            // previous pending slot is cleared to 0, and it becomes the candidate for the edited
            // role.
            Debug.LogAzure("이건뭐지?");
            if (listEquipData[(int)this._eUnits] != null && listEquipData[(int)this._eUnits].eCandidate != E_UNIT_TYPE.NONE)
            {
                _alLastUnitSn[(int)_eTeam, (int)listEquipData[(int)this._eUnits].eCandidate] = listEquipData[(int)listEquipData[(int)this._eUnits].eCandidate].stUnit.lUnitSn;
                listEquipData[(int)listEquipData[(int)this._eUnits].eCandidate].eCandidate = E_UNIT_TYPE.NONE;
                listEquipData[(int)this._eUnits].eCandidate = E_UNIT_TYPE.NONE;
            }
            _alLastUnitSn[(int)_eTeam, (int)clickedCellData.eCandidate] = 0;
            clickedCellData.eCandidate = this._eUnits;
        }
        #endregion



        List<int> listLibId = new List<int>();
        SharedData.GetTrainingLibId(ref listLibId);

        listCount = this._listData.Count;
        // Same-group marks are set here with the same rules as in RedrawList but from dicUsed, and
        // also skip a row whose group owner is the edited role's choice or its slot unit. Existing
        // marks are not cleared in this pass.
        for (int i = 0; i < listCount; i++)             //로컬 데이터 전체 갹체수
        {
            SOrganizeUnit.EfficientAdapter.STData findData = this._listData[i];

            STUnitData stUnit = findData.stUnit;
            if (dicUsed.ContainsKey(stUnit.iGroup))
            {
                SOrganizeUnit.EfficientAdapter.STData checkStat = dicUsed[stUnit.iGroup];
                if (checkStat.eCandidate != this._eUnits &&
                    this._eUnits != checkStat.eUnitJob &&
                    stUnit.lUnitSn != checkStat.stUnit.lUnitSn &&
                    !_dicSelectedUnit.ContainsKey(stUnit.iGroup) && !listLibId.Contains(findData.stUnit.iGroup))
                {
                    STUnitData libOtherUnit = SharedData.tableMyUnit.Find(checkStat.stUnit.lUnitSn);
                    if (libOtherUnit.iTeamId == SOrganize._this._iTeamIdx)
                    {
                        findData.IsSameGroupId = true;
                    }
                }
            }
        }

        // Only cells created since the last list refresh are in _listCell; each one is redrawn
        // with no highlight before the tapped cell gets it.
        var listAdapterCount = this._adapter._listCell.Count;

        for (int i = 0; i < listAdapterCount; i++)
        {
            var data = this._adapter._listCell[i];

            data._stData.IsNowClick = false;
            #region NGUI->UGUI Color&Material
            data.SetEquipText();
            data.SetCellImage(data._stData);
            #endregion
        }


        #region NGUI->UGUI Color&Material
        cell._stData.IsNowClick = true;
        cell.SetEquipText();
        cell.SetCellImage(cell._stData);
        #endregion

        Debug.LogCyan("최종선택 " + this._alLastUnitSn[(int)_eTeam, 1] + "   " + this._alLastUnitSn[(int)_eTeam, 2] + "   " + this._alLastUnitSn[(int)_eTeam, 3]);

        // The working slots become the replace function's pending choices, which RedrawList,
        // OnClickConfirm and ReqGetUnit read back.
        SOrganize._this._ReplaceFunction.SetCurrentSn_Units(Defines.eAccessories_Tank_Units.eCommander, this._alLastUnitSn[(int)_eTeam, 1]);
        SOrganize._this._ReplaceFunction.SetCurrentSn_Units(Defines.eAccessories_Tank_Units.eAttacker, this._alLastUnitSn[(int)_eTeam, 2]);
        SOrganize._this._ReplaceFunction.SetCurrentSn_Units(Defines.eAccessories_Tank_Units.eDriver, this._alLastUnitSn[(int)_eTeam, 3]);

        // The tank preview takes the same three serials, so the stats and radar refresh below see
        // the new layout.
        tank.ChangeUnitCommander(this._alLastUnitSn[(int)_eTeam, 1]);
        tank.ChangeUnitAttacker(this._alLastUnitSn[(int)_eTeam, 2]);
        tank.ChangeUnitDriver(this._alLastUnitSn[(int)_eTeam, 3]);


        this._topbar.__Set(cell._stData.stUnit.lUnitSn, _eUnits, true, 0);

        if (SOrganize._this._IsStatsFrameOn)
        {
            StatsValuesMgr.Cal_CurrentTankStats(tank, E_CHOICE_GRAPH_CHART.NONE_VIEW);      //새로 선택한 차량의 Stat값을 갱신한다
            StatsValuesMgr.Cal_UnitsStatsInTotal(tank);
        }
        else if (SOrganize._this._IsRadarChartOn)
        {
            SOrganize._this._RadarChart.InitRadar(Defines.E_RADAR_CATEGORY.ORGANIZE_BASE, SOrganize._this._tank);
        }

        _UnitsCard.SetCard(cell._stData.stUnit, true);

        return true;
    }

    /// <summary>
    /// Returns this team's working serial for the given role; the switch reads the tank's unit for
    /// that role first, so that unit must be set.
    /// </summary>
    private long Get_Swap_MyUnit_ForTank(Tank tank, E_UNIT_TYPE eChangedUnit)
    {
        long lSn = 0;

        switch (eChangedUnit)
        {
            case E_UNIT_TYPE.COMMANDER:
                lSn = tank._stCommander.lUnitSn;
                break;

            case E_UNIT_TYPE.ATTACKER:
                lSn = tank._stAttacker.lUnitSn;
                break;

            case E_UNIT_TYPE.DRIVER:
                lSn = tank._stDriver.lUnitSn;
                break;
        }

        lSn = this._alLastUnitSn[(int)_eTeam, (int)eChangedUnit];

        return lSn;
    }

    /// <summary>
    /// Invoked by IsValidateToConfirm after TWEEN_TIME to hide the spinner it showed.
    /// </summary>
    void TrickEnd()
    {
        Loading.HideSpin(false);
    }

    /// <summary>
    /// Confirm check in order: at least one working slot must be nonzero, then all parts and units
    /// on the tank must be set and none of the parts may be a dummy id, then IsCommonCal_Validate
    /// checks the weight. Each failure shows a toast and returns false.
    /// </summary>
    bool IsValidateToConfirm()
    {
        //isn't unit       break
        if (this._alLastUnitSn[(int)_eTeam, 1] != 0 || this._alLastUnitSn[(int)_eTeam, 2] != 0 || this._alLastUnitSn[(int)_eTeam, 3] != 0)
        {
            _btnConfirm.interactable = true;
        }
        else
        {
           // The empty case shows the spinner briefly; TrickEnd hides it after TWEEN_TIME.
           Loading.ShowSpin(false);
           Invoke("TrickEnd", TWEEN_TIME);
            AppUI.Toast(TextManager.Get(2531, TextManager.E_TYPE.TEXT).strText, 3f);
            return false;
        }


        Tank tank = SOrganize._this._tank;

        //탱크 부품이 전원 세팅되지 않았다.
        //전조?    탑or하체
        if (tank._stTopData != null && (tank._stTopData.iGenre == 4 || tank._stTopData.iGenre == 5))
        {
            // Tops of genre 4 or 5 do not need a weapon record here, only top, leg and the three
            // units.
            if (tank._stTopData != null &&  tank._stLegData != null && tank._stCommander != null && tank._stAttacker != null && tank._stDriver != null)   //유닛도 체크해라 (체크확인)
            {
                if (Define.TOP_DUMMY_ID == tank._stTopData.iId || Define.LEG_DUMMY_ID == tank._stLegData.iId)
                {
                    //difference other : "현재 세팅된 차량부품의 원형이 다른 차량이나 모듈등에 적용되었습니다. 차량부품을 변경해주세요."
                    AppUI.Toast(TextManager.Get(2531, TextManager.E_TYPE.TEXT).strText, 3f);
                    return false;
                }
                else
                {
                    return IsCommonCal_Validate(tank);
                }
            }
            else
            {
                AppUI.Toast(TextManager.Get(2531, TextManager.E_TYPE.TEXT).strText, 3f);
                return false;   //현재 차량부품을 세팅해주세요
            }
        }
        else
        {
            // Other tops need weapon, top and leg records plus all three units.
            if (tank._stWeaponData != null && tank._stTopData != null && tank._stLegData != null && tank._stCommander != null && tank._stAttacker != null && tank._stDriver != null)
            {
                if (Define.WEAPON_DUMMY_ID == tank._stWeaponData.iId || Define.TOP_DUMMY_ID == tank._stTopData.iId || Define.LEG_DUMMY_ID == tank._stLegData.iId )
                {
                    //difference other : "현재 세팅된 차량부품의 원형이 다른 차량이나 모듈등에 적용되었습니다. 차량부품을 변경해주세요."
                    AppUI.Toast(TextManager.Get(2531, TextManager.E_TYPE.TEXT).strText, 3f);
                    return false;
                }
                else
                {
                    return IsCommonCal_Validate(tank);
                }

            }
            else
            {
                AppUI.Toast(TextManager.Get(2531, TextManager.E_TYPE.TEXT).strText, 3f);
                return false;   //현재 차량부품을 세팅해주세요
            }
        }
    }


    /// <summary>
    /// The leg's weight capacity must cover weapon plus top weight: weapon 30 and top 50 make 80,
    /// which passes with capacity 80 and fails with 70 (toast 3501). Reads the weapon record on
    /// every path, so it must be present.
    /// </summary>
    bool IsCommonCal_Validate(Tank tank)
    {
        //하체    무기 + 상부 무게를 대조해서 하부가 적다면 케이스 반환;;;
        int iCapacity = tank._stLegData.iWeightCapacity;
        int iTotalWeight = tank._stWeaponData.iWeight + tank._stTopData.iWeight;
        if (iTotalWeight > iCapacity)
        {
            AppUI.Toast(TextManager.Get(3501, TextManager.E_TYPE.TEXT).strText, 3f);
            return false;
        }

        return true;
    }
    /// <summary>
    /// Reply to the lock request: writes the new lock state into the matching row, redraws that
    /// unit's cell if one is currently shown and hides the spinner. The row must exist in
    /// _listData.
    /// </summary>
    public void ResUnitLock(UnitLockRes res)
    {
        EfficientAdapter.STData findData = this._listData.Find((EfficientAdapter.STData a) =>
            {
                return (a.stUnit.lUnitSn == res.UnitSn);
            });
        findData.stUnit.bLock = res.Lock;

        CellOrganizeUnit cell = this._adapter._listCell.Find((CellOrganizeUnit a) =>
            {
                return (a._stData.stUnit.lUnitSn == res.UnitSn);
            });

        if (cell != null)
        {
            cell.ReDrawAboutLock();
        }

        Loading.HideSpin(false);
    }

    /// <summary>
    /// Reply to the team list update: clears this team's working slots, takes the tank's stats as
    /// the new baseline for the current assessment mode and redraws the list for the current role.
    /// </summary>
    public void ResUpdateTeamList(UpdateTeamListRes res)
    {
        this._alLastUnitSn[(int)this._eTeam, 1] = 0;
        this._alLastUnitSn[(int)this._eTeam, 2] = 0;
        this._alLastUnitSn[(int)this._eTeam, 3] = 0;

        // The baseline kind follows StatsValuesMgr._IsSimpleAssessment.
        if (!StatsValuesMgr._IsSimpleAssessment)
        {
            StatsValuesMgr.Set_OriginalStats(SOrganize._this._tank);
        }
        else
        {
            StatsValuesMgr.Set_OriginalStatsForSimple(SOrganize._this._tank);
        }

        // SOrganize에서 갱신하도록 되어있어서 한 번만 안되면 새로 그림 그리게 함
        if (SOrganize._this._IsStatsFrameOn && SOrganize._this._ParamFrame != null)
            SOrganize._this._ParamFrame.InitParameterFrame(SOrganize._this._tank, E_PARTS_PURPOSE.ENTIRE);


        // The tank preview already holds the confirmed units, so the icons are drawn from it.
        UpdateBottomToggleImage();
        // Looks up the toggle named after the current role, e.g. ATTACKER gives Toggle2;
        // OnToggleBottom redraws only if that toggle is on.
        RectTransform rtToggle = _goRight.transform.FindChild(string.Format("ToggleGroup/Toggle{0}", (int)this._eUnits)).GetComponent<RectTransform>();
        this.OnToggleBottom(rtToggle);

        // 네트워크작업이 다 끝났을 때 
        // 부품 상세보기로 넘어간게 아니라면 씬을 바로 넘긴다.
        if (!SOrganize._this._IsSkill1Change && !SOrganize._this._IsSkill2Change)
        {
            // Leaves the scene unless a team skill change is in progress in SOrganize.
            this.OnClickBack();
        }
    }


    /// <summary>
    /// Orders rows with tiered weights before the base unit comparison; each weight tier is larger
    /// than the sum of those below it, so slot membership outranks the other rules.
    /// </summary>
    public class SortUnit : Defines.BaseUnitSort, IComparer<SOrganizeUnit.EfficientAdapter.STData>
    {
        /// <summary>
        /// +1 when bUpDown is true, -1 otherwise; passed to CompareUnit as the direction.
        /// </summary>
        int _iSign = 1;

        public SortUnit(int iSort, bool bUpDown)
        {
            this._eSort = (E_SORT_UNIT_NEW)iSort;
            if (bUpDown) this._iSign = 1;
            else this._iSign = -1;
        }

        /// <summary>
        /// Weights are applied with the same sign convention throughout, e.g. a is this team's
        /// commander while COMMANDER is edited and b is a free unit in training: -5000000 -5000000
        /// -100000 = -10100000.
        /// </summary>
        public int Compare(SOrganizeUnit.EfficientAdapter.STData a2, SOrganizeUnit.EfficientAdapter.STData b2)
        {
            // Tiers: 5000000 for holding a team slot, another 5000000 for holding the edited role,
            // 100000 for training and 10000 for the same-group mark; iPriority is handed to
            // CompareUnit with the sign.
            int iPriority = 0;
            STUnitData a = a2.stUnit;
            STUnitData b = b2.stUnit;

            //나머지 팀에 등록된 기갑들보다 "사용중"(Candidate) 표시를 가진 기갑들이 가장 먼저 등장한다.
            if (a2.eUnitJob != E_UNIT_TYPE.NONE && b2.eUnitJob == E_UNIT_TYPE.NONE)
            {
                iPriority -= 5000000;
            }
            else if (a2.eUnitJob == E_UNIT_TYPE.NONE && b2.eUnitJob != E_UNIT_TYPE.NONE)
            {
                iPriority += 5000000;
            }

            //"사용중"(Candidate) 표시를 가진 기갑이 했던 직업과 같은 직업을 다른 기갑이 가지고 있었다면 리스트의 상단에 가깝게 배치한다.
            if (SOrganizeUnit._this._eUnits == a2.eUnitJob) iPriority -= 5000000;
            // When both rows are slot units the first tier cancels to 0, and only the row holding
            // the edited role gains here.
            if (SOrganizeUnit._this._eUnits == b2.eUnitJob) iPriority += 5000000;

            //만약 어느 한 쪽이 사용 중인 설계도고, 그에 대한 중복 기갑이 다른 팀 혹은 뒤 직업에 이미 배치되어있다면 가중치를 준다.
            if (a.bTraining && !b.bTraining) iPriority += 100000;
            else if (b.bTraining && !a.bTraining) iPriority -= 100000;

            if (a2.IsSameGroupId && !b2.IsSameGroupId) iPriority += 10000;
            else if (b2.IsSameGroupId && !a2.IsSameGroupId) iPriority -= 10000;


            return CompareUnit(a, b, _iSign, iPriority);
        }
    }

    /// <summary>
    /// Shuttle list adapter: 20 reusable cells of width 150 are created from one prefab and bound
    /// to rows by position; cell events are routed to the current SOrganizeUnit._this.
    /// </summary>
    public class EfficientAdapter : NUIShuttleAdapter
    {
        private List<EfficientAdapter.STData> _listData;
        /// <summary>
        /// Cells handed out by getShuttleView since the last notifyDataSetChanged; OnClickCell and
        /// ResUnitLock look up visible cells through it.
        /// </summary>
        public List<CellOrganizeUnit> _listCell = new List<CellOrganizeUnit>();

        /// <summary>
        /// Display state for one owned unit: slot role, pending role and the status flags that
        /// cells and the sorter read.
        /// </summary>
        public class STData
        {
            public bool IsNowClick = false;      //대기
            public bool IsEquiped = false;      //장착
            public bool IsUseToOtherTeam = false;      //사용
            public bool IsSameGroupId = false;      //사용
            public bool IsUsedLock_WhenEmptyTeam = false;      //사용

            /// <summary>
            /// eCandidate is the role this unit is pending for in the working layout; eUnitJob is
            /// the team slot it holds now. Both are NONE for units outside this team.
            /// </summary>
            public E_UNIT_TYPE eCandidate = E_UNIT_TYPE.NONE;
            public E_UNIT_TYPE eUnitJob = E_UNIT_TYPE.NONE;      //현재 어떤 슬롯인지

            public STUnitData stUnit;
        }

        /// <summary>
        /// Keeps the caller's list object rather than a copy, so later changes to that list are
        /// seen here.
        /// </summary>
        public void SetData(ref List<EfficientAdapter.STData> listData)
        {
            this._listData = listData;
        }
        public List<EfficientAdapter.STData> GetData()
        {
            return this._listData;
        }
        public override int getCount()
        {
            return this._listData.Count;
        }
        public override int getShuttleCount()
        {
            return 20;
        }
        public override float getShuttleWidth()
        {
            return 150;
        }

        /// <summary>
        /// The prefab is loaded from Resources only while rtProto is null and then reused through
        /// the ref parameter.
        /// </summary>
        public override RectTransform getPrefab(ref RectTransform rtProto)
        {
            if (null == rtProto)
            {
                rtProto = ((GameObject)Resources.Load("Prefab/Scene/SOrganize/CellOrganizeUnit")).GetComponent<RectTransform>();
            }
            return rtProto;
        }
        /// <summary>
        /// Each new cell is named "c" plus its shuttle index and wired for row taps, detail and
        /// lock before being recorded in _listCell.
        /// </summary>
        public override RectTransform getShuttleView(ref RectTransform rtProto, int iShuttleIdx)
        {
            RectTransform rt = UnityEngine.Object.Instantiate<RectTransform>(rtProto);

            rt.name = "c" + iShuttleIdx;
            CellOrganizeUnit cell = rt.GetComponent<CellOrganizeUnit>();
            cell.AddListener(SOrganizeUnit._this.OnClickCell);
            cell.AddListenerDetail(SOrganizeUnit._this.OnClickCell, SOrganizeUnit._this.OnClickDetailOfUnit);
            cell.AddListenerLock(SOrganizeUnit._this.OnClickLock);

            // 리스트 갱신 될 때 뿌려진 갯수를 카운트 한다. 
            this._listCell.Add(cell);

            return rt;
        }
        /// <summary>
        /// Binds the cell to the row at iPosition, which must be within the list set by SetData.
        /// </summary>
        public override IEnumerator EnterShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellOrganizeUnit cell = rtCell.GetComponent<CellOrganizeUnit>();
            cell.Enter(this._listData[iPosition]);
            yield return null;
        }
        public override IEnumerator OutShuttle(RectTransform rtCell, int iShuttleIdx, int iPosition)
        {
            CellOrganizeUnit cell = rtCell.GetComponent<CellOrganizeUnit>();
            cell.Out();
            yield return null;
        }
        /// <summary>
        /// Each completed data refresh slides the scene in again through TweenIn.
        /// </summary>
        public override void OnCompleteDataSetChanged()
        {
            SOrganizeUnit._this.TweenIn();
        }

        /// <summary>
        /// The cell list is emptied before the base refresh so it only holds cells created
        /// afterwards.
        /// </summary>
        public override void notifyDataSetChanged(bool bUpdatePos = true)
        {
            this._listCell.Clear();


            base.notifyDataSetChanged(bUpdatePos);
        }
    }

    public enum E_SLOT
    {
        RIGHT = 1,
        LEFT = 2
    }
}
