/*
 * Runs the team organizing screen. It builds a 3D preview tank for one team of one party, fills
 * the part, unit and skill buttons, shows the team's weight, and cycles the dock between a radar
 * chart and parameter frames. PreStart starts two coroutines: coStart builds the tank and buttons,
 * and coLoadRTTank renders team thumbnails. After that, party and team toggles go through
 * OnToggleParty or OnTogglePartyNew and OnToggleBottom to SetTeams, SetEmptyTeam or
 * SetPreparedHagane. Closing sub-scenes and popups come back through ReturnStart, and server
 * replies come back through the Res methods. All of them share _iPartyIdx and _iTeamIdx, the
 * per-party skill cache, and the _iOrigin/_lOrigin snapshot used to restore the tank after unsaved
 * edits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ga;
using Defines;
using Patch;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary><b>SOrganize_NEW</b>
/// <para> 棚整備基本画面</para>
/// <list type="lineage">
/// <item>	親	SOrganize_NEW.cs </item>
/// <item>	子	SOrganizeParts_NEW.cs </item>
/// <item>	子	SOrganizeUnit_NEW.cs </item>
/// </list>
/// </summary>
public class SOrganize : NUIGameScene
{
    public enum E_EXCHANGED_SCENE
    {
        SORGANIZE_UNIT,
        SORGANIZE_PARTS,
    }

    public const int CURRENT_STATS_LIMIT_VALUE = 25000;   //!< 現状値 Limit 值

    #region extern property
    // prefab
    public GameObject _goLeft;
    /// <summary>
    /// Right panel. It holds the team toggles at frame/ToggleGroup/Toggle0..Toggle2, and coStart
    /// creates the part, unit and skill buttons under it.
    /// </summary>
    public GameObject _goRight;
    public GameObject _goTop;
    public GameObject _goCamera3D;
    /// <summary>
    /// Root for thumbnail rendering. coLoadRTTank turns it on only while it captures team images
    /// and turns it off again when it finishes.
    /// </summary>
    public GameObject _goRTTank;
    public GameObject _goDisplay;
    public GameObject _goSortFrame;
    public GameObject _goBackFrameEx;

    /// <summary>
    /// Off-screen camera that renders each team's temporary preview tank into a 128x128
    /// RenderTexture. It is disabled everywhere except the moment of capture.
    /// </summary>
    public Camera _goCameraRT;
    /// <summary>
    /// One image per team toggle, indexed by team (0..2). Each shows that team's saved thumbnail,
    /// and every image except the selected team's gets the grayscale material.
    /// </summary>
    public RawImage[] _aimgToggle;
    public Text[] _txtToggle;
    public Image _imgBG;
    public Text _textRecommand;
    /// <summary>
    /// Written by AdjustTeamHaganeWeight as total weight, leg capacity and the remaining margin.
    /// </summary>
    public Text _txtWeight;

    // code
    [HideInInspector] public Tank _tank;
    /// <summary>
    /// Three buttons in E_TANK_PARTS order: index 0 weapon, 1 top, 2 leg. Awake sizes the array and
    /// coStart fills it, so entries are null until coStart has run.
    /// </summary>
    public btnParts[] _btnParts;
    /// <summary>
    /// Index i holds the button for unit type (i + 1): commander, attacker and driver, in the order
    /// used by the AutoOrganize return.
    /// </summary>
    public btnUnit[] _btnUnit;
    /// <summary>
    /// Two skill slots. Index 0 is team skill 1 and index 1 is team skill 2; AdjustSkillData writes
    /// to them by slot index.
    /// </summary>
    btnSkill[] _btnSkill;

    /// <summary>
    /// Button prefab templates loaded from Resources in PreStart; coStart instantiates them.
    /// </summary>
    GameObject _goBtnParts;
    GameObject _goBtnUnit;
    GameObject _goBtnSkill;

    /// <summary>
    /// Live instance of the parameter frame under DockDisplay, created and destroyed by
    /// OnClickDisplay and coWaitToDestory.
    /// </summary>
    [HideInInspector] public GameObject _goFrame;
    /// <summary>
    /// Live radar chart instance under DockDisplay. OnClickDisplay destroys it when it switches to
    /// the parameter frame.
    /// </summary>
    [HideInInspector] public GameObject _goChart;
    /// <summary>
    /// Prefab templates from Resources. _ParamFrame and _RadarChart first point at these prefabs'
    /// components, and are switched to the instances' components once OnClickDisplay instantiates
    /// them.
    /// </summary>
    GameObject _goParamFrame;
    GameObject _goRadarChart;
    [HideInInspector] public OrganizeParameterFrame _ParamFrame;
    [HideInInspector] public OrganizeRadarChart _RadarChart;
    /// <summary>
    /// These two flags decide whether each tank change also re-initialises the parameter frame or
    /// the radar chart. OnClickDisplay and coWaitToDestory set them.
    /// </summary>
    [HideInInspector] public bool _IsStatsFrameOn;
    [HideInInspector] public bool _IsRadarChartOn;
    /// <summary>
    /// Step of the display cycle in OnClickDisplay, from 0 to 3. Step 3 resets it to 0.
    /// </summary>
    [HideInInspector] public int _iParameterButtonClickCount;

    /// <summary>
    /// Skill cache. The outer key is the party index and the inner key is the team index; each
    /// value is that team's TeamSkills array, with slot 0 and slot 1. coStart fills it for built
    /// teams only, and Checked_PreviousCurrentSkills rebuilds it for every team it can find.
    /// </summary>
    [HideInInspector] public Dictionary<int, STTeamsSkills> _dicTotalTeamSkill;
    public class STTeamsSkills
    {
        public Dictionary<int, TeamSkill[]> dicTeamSkill;   //!< <Team Index, SkillInfo>
    }

    [HideInInspector] public Dictionary<int, long> _dicSetHagane;

    /// <summary>
    /// Selected party and team. _iPartyIdx indexes SharedData.listMyParty, and _iTeamIdx indexes
    /// that party's alTeamSn and aiTeamStats (0..2). Both are read by nearly every refresh.
    /// </summary>
    [HideInInspector] public int _iPartyIdx;
    [HideInInspector] public int _iTeamIdx;

    [HideInInspector] public bool _bWaitPatch;  //!< Patch中はtogglePartyを受け付けない
    static public bool _bSkipBGM = false;       //!< SOrganize からのBGM の再脱Start を回避

    // 機体変更中のデータ
    [HideInInspector] public int _iOriginWeaponId;
    /// <summary>
    /// Snapshot of the tank as last applied or saved. When a sub-scene returns without a saved
    /// change, ReturnStart rebuilds the tank from these values; after a save it overwrites them
    /// with the tank's current parts and units.
    /// </summary>
    [HideInInspector] public int _iOriginTopId;
    [HideInInspector] public int _iOriginLegId;
    [HideInInspector] public long _lOriginCommanderSn;
    [HideInInspector] public long _lOriginAttackerSn;
    [HideInInspector] public long _lOriginDriverSn;
    /// <summary>
    /// Serial of the set part used by the selected team, or 0 when the team uses separate weapon,
    /// top and leg parts.
    /// </summary>
    [HideInInspector] public long _lOriginSetSn;
    #endregion

    #region define
    /// <summary>
    /// Set in Awake, so sub-scenes and popups can reach this scene while it is alive.
    /// </summary>
    static public SOrganize _this { get; protected set; }
    public bool _bIsNotOrganizeScene = false;

    // Popup Skill 比較用
    [HideInInspector] public int _iOwnerSkillSn1;
    /// <summary>
    /// Together with _iOwnerSkillSn1, this holds the skill ID last shown for each slot; they are
    /// loaded from the cache's SkillId, not from unit serials. Checked_PreviousCurrentSkills
    /// compares them with the server's updated team to find skill changes.
    /// </summary>
    [HideInInspector] public int _iOwnerSkillSn2;
    /// <summary>
    /// Party selector. OnToggleParty compares its _toggleCur with the toggle that fired, and
    /// ResPartySlotUnlock turns on the toggle for a newly unlocked party.
    /// </summary>
    SortFrame _sortFrame;
    OrganizeHeader _header;
    #endregion

    #region OverriderUI

    public GameObject _goAutoOrganizeLock;
    /// <summary>
    /// Component on the same GameObject. Reset_All is called before the tank is restored from the
    /// snapshot, and when a team list update arrives.
    /// </summary>
    [HideInInspector] public TankReplaceFunction _ReplaceFunction;
    public Text _txtPartySort;

    /// <summary>
    /// Holds the weapon, top and leg serials proposed by AutoOrganize until PopupAutoResult returns
    /// an answer. It stays null until the first accepted proposal.
    /// </summary>
    Defines.STTeamData stTempTeamForAutoOrganzie;
    #endregion

    /// <summary>
    /// Set by ResUpdateTeamList when the server has saved team data. ReturnStart reads it to choose
    /// between adopting the new state and restoring the snapshot, then clears it.
    /// </summary>
    [HideInInspector] public bool _bIsChangeData = false;
    /// <summary>
    /// Together with _IsSkill2Change, set when Checked_PreviousCurrentSkills finds a slot whose
    /// skill changed. The PopupMetal return reads both flags and clears them.
    /// </summary>
    [HideInInspector] public bool _IsSkill1Change;
    [HideInInspector] public bool _IsSkill2Change;
    #region System methods
    ///////////////////////////////////////////////////////////////////////////////
    //!< OnPreDestroy
    //!*---------------------------------------------------------------------------
    //!*	概　要 : 子供のSceneで２度目のStartが起こるので、gaUIManager.instance.BindAndActive の呼び出し順序が変わる
    //!*			 ⇒ ２回 Init が呼ばれてしまう
    //!* 解　決 : gaUIManager.instance.DelayBindAndAction 使って、次のフレームでBindAndActiveを呼ぶ
    //!*---------------------------------------------------------------------------
    //!*	引　数 : 無し
    //!*	戻り値 : true: Scene遷移
    //!***************************************************************************
    public override bool OnPreDestroy()
    {
        // Stops BGM and hides the spinner, then uses Invoke to call OnDestroy by name one second
        // later, so the base teardown runs after this method has returned true.
        SoundOutputManager.StopBGM();     // BUG 344
        Loading.ShowSpin(false);
        Invoke("OnDestroy", 1.0f);
        return true;
    }

    ///////////////////////////////////////////////////////////////////////////////
    //!< OnDestroy
    //!*---------------------------------------------------------------------------
    //!*	概　要 :
    //!*---------------------------------------------------------------------------
    //!*	引　数 : 無し
    //!*	戻り値 : 無し (void)
    //!***************************************************************************
    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    ///////////////////////////////////////////////////////////////////////////////
    //!< ReturnStart
    //!*---------------------------------------------------------------------------
    //!*	概　要 : ScancHarborと構造が重複
    //!*---------------------------------------------------------------------------
    //!*	引　数 : 無し
    //!*	戻り値 : 無し (void)
    //!***************************************************************************
    public override void ReturnStart(string strLastScene, params object[] aParam)
    {
        // Called when a sub-scene or popup closes back into this scene: strLastScene names it and
        // aParam carries its result. The origin stats stay in place only for a return from
        // SOrganizeUnit or SOrganizeParts that carries exactly one parameter, the next scene to
        // open, so hopping between those two keeps the same comparison baseline. Every other
        // return resets that baseline.
        Debug.LogCyan("ReturnStart  " + strLastScene + "  " + aParam.Length);
        if ((strLastScene == "SOrganizeUnit" || strLastScene == "SOrganizeParts") && 1 == aParam.Length)
            Debug.LogCyan("OriginValue no Reset!");
        else
        {
            Debug.LogCyan("OriginValue Reset!!");
            StatsValuesMgr.__ResetOriginValue();
        }

        // A null aParam skips all handling and only rebinds the back button. An empty array takes
        // the restore-or-adopt path in the else branch further down.
        if (null != aParam)
        {
            if (0 < aParam.Length)
            {
                switch (strLastScene)
                {
                    // For any scene not listed, aParam[0] must be a scene name; CoReturn opens it
                    // as a sub-scene. For example, leaving SOrganizeParts with "SOrganizeUnit"
                    // opens the unit screen next.
                    default:
                        string strNewScene = (string)aParam[0];
                        StartCoroutine(CoReturn(strNewScene));
                        break;
                    case "FixedTeamList":
                        Loading.HideSpin(false);
                        break;
                    // aParam[0] is the success flag and aParam[1] the chosen party index. The set
                    // serial is cleared first so SetTeams can record the new party's value. The
                    // label shows the index plus one, so party 0 is shown as 1.
                    case "SPartyCompositionSetting":
                        {
                            bool bResult = (bool)(aParam[0]);
                            if (bResult)
                            {
                                int iIndex = (int)(aParam[1]);
                                _iPartyIdx = iIndex;
                                _lOriginSetSn = 0;
                                OnTogglePartyNew(_iPartyIdx);
                                AppUI.SetText(_txtPartySort, string.Format(TextManager.Get(2019, TextManager.E_TYPE.TEXT).strText, _iPartyIdx + 1), -1);
                            }
                        }
                        break;
                    case "SPartsDetail":
                    case "SUnitDetail":
                        {
                            // Only a return from SPartsDetail clears the eight saved simple-stat
                            // texts; a return from SUnitDetail keeps them. Both then recompute the
                            // stats for the current tank before the display slides back.
                            if (strLastScene != "SUnitDetail")
                            {
                                for (int i = 0; i < 8; i++)
                                    StatsGraphs._astrSaveOrginTextForSimple.SetValue(string.Empty, i);
                            }
                            StatsValuesMgr.Init(Defines.E_PARAMETER_USED.FOR_ENTIRECAL, _tank, true, true);
                            StatsValuesMgr.Cal_CurrentTankStats(_tank, Defines.E_CHOICE_GRAPH_CHART.NONE_VIEW);

                            _goDisplay.SetActive(true);
                            TweenIn(false);
                            Loading.HideSpin(false);
                        }
                        break;
                    case "PopupTraining":
                        // aParam[0] says whether a party slot was unlocked, and aParam[1] is an
                        // object array whose first element is the zero-based slot. Adding one
                        // gives the party sort value sent to the server; for example, slot 2 sends
                        // 3. The reply arrives in ResPartySlotUnlock.
                        bool IsUnlockParty = (bool)aParam[0];
                        if (IsUnlockParty)
                        {
                            object[] SlotIdxAndData = ((object[])aParam[1]);
                            int UnlockPartyIdx = (int)SlotIdxAndData[0] + 1;    // サーバー指定のPartySort
                            ProtoHandler._this.ReqPartySlotUnlock((byte)UnlockPartyIdx);
                        }
                        break;
                    case "PopupBoard":
                        break;
                    case "AutoOrganize":
                        {
                            // Expects at least ten parameters: indices 1 to 6 are the weapon, top,
                            // leg, commander, attacker and driver serials, and indices 7 to 9 are
                            // the three texture IDs. Anything is applied only when all three part
                            // serials are positive.
                            if (aParam.Length > 1)
                            {
                                Loading.ShowSpin(false);
                                long NewWeaponSn = (long)aParam[1];
                                long NewTopSn = (long)aParam[2];
                                long NewLegSn = (long)aParam[3];
                                long NewCommanderSn = (long)aParam[4];
                                long NewAttackerSn = (long)aParam[5];
                                long NewDriverSn = (long)aParam[6];
                                int NewWeaponTextureId = (int)aParam[7];
                                int NewTopTextureId = (int)aParam[8];
                                int NewLegTextureId = (int)aParam[9];

                                if (NewWeaponSn > 0 && NewTopSn > 0 && NewLegSn > 0)
                                {
                                    // Only the part serials are kept for the later save. The
                                    // origin stats are captured before the tank changes, so the
                                    // stat displays compare the proposal with the current team.
                                    stTempTeamForAutoOrganzie = new Defines.STTeamData();
                                    StatsValuesMgr.Set_OriginalStats(_tank);
                                    StatsValuesMgr.Set_OriginalStatsForSimple(_tank, true);

                                    Defines.STPartsData ptWeaponSn = SharedData.tableMyParts.Find(NewWeaponSn);
                                    Defines.STPartsData ptTopSn = SharedData.tableMyParts.Find(NewTopSn);
                                    Defines.STPartsData ptLegSn = SharedData.tableMyParts.Find(NewLegSn);

                                    #region recommend条件部
                                    stTempTeamForAutoOrganzie.lPartsWeaponSn = NewWeaponSn;
                                    stTempTeamForAutoOrganzie.lPartsTopSn = NewTopSn;
                                    stTempTeamForAutoOrganzie.lPartsLegSn = NewLegSn;
                                    #endregion

                                    // Each missing part is only logged; the ChangeAll call below
                                    // reads iPartsId from all three lookups.
                                    if (ptWeaponSn == null)
                                        Debug.LogError("AutoOrganize Weapon is Null!");

                                    if (ptTopSn == null)
                                        Debug.LogError("AutoOrganize Top is Null!");

                                    if (ptLegSn == null)
                                        Debug.LogError("AutoOrganize Leg is Null!");

                                    // Changes only the preview tank and the buttons; nothing goes
                                    // to the server until the user accepts in PopupAutoResult.
                                    _tank.ChangeAll(ptWeaponSn.iPartsId, ptTopSn.iPartsId, ptLegSn.iPartsId, NewWeaponTextureId, NewTopTextureId, NewLegTextureId);
                                    _tank.ChangeAllUnit(NewCommanderSn, NewAttackerSn, NewDriverSn, false);
                                    _tank.ReBuildCapa(true);

                                    if (_IsStatsFrameOn)
                                        _ParamFrame.InitParameterFrame(_tank, Defines.E_PARTS_PURPOSE.ENTIRE, null, false);
                                    if (_IsRadarChartOn)
                                        _RadarChart.InitRadar(Defines.E_RADAR_CATEGORY.ORGANIZE_BASE, _tank, null);

                                    // A local team record built only to drive the button refresh,
                                    // with the proposed units, parts and textures.
                                    Defines.STTeamData stTeamData = new Defines.STTeamData();
                                    stTeamData.lUnitCommanderSn = NewCommanderSn;
                                    stTeamData.lUnitAttackerSn = NewAttackerSn;
                                    stTeamData.lUnitDriverSn = NewDriverSn;
                                    stTeamData.lPartsWeaponSn = NewWeaponSn;
                                    stTeamData.lPartsTopSn = NewTopSn;
                                    stTeamData.lPartsLegSn = NewLegSn;
                                    stTeamData.iWeaponTextureId = NewWeaponTextureId;
                                    stTeamData.iTopTextureId = NewTopTextureId;
                                    stTeamData.iLegTextureId = NewLegTextureId;

                                    _btnUnit[0].RenewalUnits(Defines.E_UNIT_TYPE.COMMANDER, stTeamData);
                                    _btnUnit[1].RenewalUnits(Defines.E_UNIT_TYPE.ATTACKER, stTeamData);
                                    _btnUnit[2].RenewalUnits(Defines.E_UNIT_TYPE.DRIVER, stTeamData);

                                    _btnParts[0].RenewalParts(Defines.E_TANK_PARTS.WEAPON, stTeamData);
                                    _btnParts[1].RenewalParts(Defines.E_TANK_PARTS.TOP, stTeamData);
                                    _btnParts[2].RenewalParts(Defines.E_TANK_PARTS.LEG, stTeamData);

                                    // The recommend button stays disabled until the accept or
                                    // decline answer returns through the PopupAutoResult case.
                                    Button Recommand = _goLeft.transform.FindChild("recommand").GetComponent<Button>();
                                    Recommand.interactable = false;

                                    // The user's answer comes back to ReturnStart as
                                    // "PopupAutoResult".
                                    PopupAutoResult.ShowPopup(this.gameObject, string.Empty, 30, 400, false, Defines.E_POPUP.YES_NO);

                                    AdjustTeamHaganeWeight();
                                }
                            }
                        }
                        break;
                    case "PopupAutoResult":
                        // aParam[1] is the accept flag.
                        bool IsRecommandOn = (bool)aParam[1];

                        if (IsRecommandOn)
                        {
                            #region Recommend PopupReturn WeaponSnの入れ替え無い場合、WeaponSnに-1

                            if (stTempTeamForAutoOrganzie == null)
                            {
                                Debug.LogError("stTempTeamForAutoOrganize null");
                                return;
                            }


                            // Builds the save request. Units come from the tank, which already
                            // carries the proposal, and parts come from the serials kept in
                            // stTempTeamForAutoOrganzie.
                            TeamData team = new TeamData();
                            team.CommanderUnitSn = _tank._stCommander.lUnitSn;
                            team.AttackerUnitSn = _tank._stAttacker.lUnitSn;
                            team.DriverUnitSn = _tank._stDriver.lUnitSn;

                            long StatsWeaponSn = stTempTeamForAutoOrganzie.lPartsWeaponSn;
                            long StatsTopSn = stTempTeamForAutoOrganzie.lPartsTopSn;
                            long StatsLegSn = stTempTeamForAutoOrganzie.lPartsLegSn;

                            if (StatsWeaponSn > 0)
                                team.WeaponPartsSn = StatsWeaponSn;
                            else
                                team.WeaponPartsSn = -1;

                            team.TopPartsSn = StatsTopSn;
                            team.LegPartsSn = StatsLegSn;
                            #endregion

                            // Sends the whole team list for the current party. The edited team is
                            // replaced by the new TeamData, other built teams (state 0) are sent
                            // unchanged via ToProto, an empty slot (state -1) is included only if
                            // it is the current team, and teams in any other state are left out.
                            // For example, states 0, -1, 5 with team index 1 give team 0 unchanged
                            // plus the new team for slot 1.
                            Defines.STPartyData Party = SharedData.listMyParty[_iPartyIdx];
                            Defines.STTeamData stTeam = SharedData.FindTeam(Party.alTeamSn[_iTeamIdx]);
                            team.TeamSn = stTeam.lTeamSn;

                            List<TeamData> teamList = new List<TeamData>();
                            int teamListCnt = Party.alTeamSn.Length;

                            for (int i = 0; i < teamListCnt; i++)
                            {
                                if (Party.aiTeamStats[i] == 0)
                                {
                                    Defines.STTeamData StatsTeam = SharedData.FindTeam(Party.alTeamSn[i]);

                                    // TeamSnが正しく入っているかチェック
                                    if (StatsTeam != null)
                                    {
                                        if (StatsTeam.lTeamSn == team.TeamSn)
                                        {
                                            teamList.Add(team);
                                            continue;
                                        }
                                        else
                                        {
                                            TeamData teamUpdate = StatsTeam.ToProto();
                                            teamList.Add(teamUpdate);
                                        }
                                    }
                                    continue;
                                }
                                else if (Party.aiTeamStats[i] == -1)
                                {
                                    if (Party.alTeamSn[i] == team.TeamSn)
                                        teamList.Add(team);
                                    continue;
                                }
                            }
                            // The reply arrives in ResUpdateTeamList, which refreshes shared data
                            // and sets _bIsChangeData.
                            ProtoHandler._this.ReqUpdateTeamList(teamList, Party.lPartySn, (int)Defines.E_LOCK_SYNCHRONIZE.GAME_START);
                        }
                        else
                        {
                            // On decline, reselecting the current team toggle re-applies the
                            // stored team, which undoes the previewed proposal.
                            RectTransform toggle = _goRight.transform.FindChild("frame/ToggleGroup/Toggle" + _iTeamIdx).GetComponent<Toggle>().GetComponent<RectTransform>();
                            OnToggleBottom(toggle);
                        }
                        // Re-enabled on both accept and decline.
                        Button Recommand2 = _goLeft.transform.FindChild("recommand").GetComponent<Button>();
                        Recommand2.interactable = true;

                        break;
                    case "ListSkill":
                        {
                            // A non-null aParam[0] means a skill was chosen. For a built team
                            // (state 0), the cached skills for this party and team are sent to the
                            // server and the reply lands in ResUpdateTeamSkill; for other states
                            // only the spinner is hidden.
                            if (aParam[0] != null)
                            {
                                Loading.ShowSpin(false);
                                int TeamStat = SharedData.listMyParty[_iPartyIdx].aiTeamStats[_iTeamIdx];
                                if (TeamStat == 0)
                                {
                                    long lTeamSn = SharedData.listMyParty[_iPartyIdx].alTeamSn[_iTeamIdx];
                                    Defines.STTeamData Team = SharedData.FindTeam(lTeamSn);
                                    TeamSkill[] SyncSkills = _dicTotalTeamSkill[_iPartyIdx].dicTeamSkill[_iTeamIdx];
                                    ProtoHandler._this.ReqUpdateTeamSkill(Team.lTeamSn, SyncSkills);
                                }
                                else
                                    Loading.HideSpin(false);
                            }
                        }
                        break;
                    case "PopupMetal":

                        // Returning from the skill-change popup that Checked_PreviousCurrentSkills
                        // opens. If a skill changed and saved data arrived, the current tank
                        // becomes the new snapshot, the team is reselected and the thumbnails are
                        // rebuilt. Both skill flags are cleared either way.
                        if (_IsSkill1Change || _IsSkill2Change)
                        {
                            if (_bIsChangeData)
                            {
                                Debug.LogCyan("Changing Data");
                                RectTransform toggle = _goRight.transform.FindChild("frame/ToggleGroup/Toggle" + _iTeamIdx).GetComponent<Toggle>().GetComponent<RectTransform>();
                                _iOriginWeaponId = _tank._stWeaponData.iId;
                                _iOriginTopId = _tank._stTopData.iId;
                                _iOriginLegId = _tank._stLegData.iId;
                                _lOriginCommanderSn = _tank._stCommander.lUnitSn;
                                _lOriginAttackerSn = _tank._stAttacker.lUnitSn;
                                _lOriginDriverSn = _tank._stDriver.lUnitSn;
                                OnToggleBottom(toggle);

                                StartCoroutine(coLoadRTTank());

                                if (_IsStatsFrameOn)
                                    StatsValuesMgr.Set_ActiveArrow(false);
                            }
                            _IsSkill1Change = false;
                            _IsSkill2Change = false;
                        }
                        // With SOrganizeUnit still open, it is closed through its own OnClickBack;
                        // otherwise this scene slides back in.
                        if (null == SOrganizeUnit._this)
                            TweenIn();
                        else
                            SOrganizeUnit._this.OnClickBack(false);

                        //Recommend
                        TweenInAutoIcon(true);
                        break;
                    case "PopupMinParts":
                        Debug.LogCyan("PopupMinParts");
                        break;
                }
            }
            else
            {

                // An empty parameter list. If the server saved a change, the tank's current parts
                // and units become the new snapshot. If not, the tank is rebuilt from the
                // snapshot, which undoes unsaved edits made in the sub-scene.
                if (_bIsChangeData)
                {
                    Debug.LogCyan("Changing Data");
                    _iOriginWeaponId = _tank._stWeaponData.iId;
                    _iOriginTopId = _tank._stTopData.iId;
                    _iOriginLegId = _tank._stLegData.iId;
                    _lOriginCommanderSn = _tank._stCommander.lUnitSn;
                    _lOriginAttackerSn = _tank._stAttacker.lUnitSn;
                    _lOriginDriverSn = _tank._stDriver.lUnitSn;

                    // こっち呼ばなきゃ Weapon 変更されない
                    StatsValuesMgr.Set_OriginalStatsForSimple(_tank, true);
                    // Recompute stats so the displays start from the saved tank with no change
                    // arrows.
                    StatsValuesMgr.Cal_CurrentTankStats(_tank, Defines.E_CHOICE_GRAPH_CHART.NONE_VIEW);

                    // Thumbnails are rebuilt because the saved team may look different now.
                    // Clearing the flag sends the next return without a save down the restore
                    // path.
                    StartCoroutine(coLoadRTTank());
                    _bIsChangeData = false;

                    if (_IsStatsFrameOn)
                        StatsValuesMgr.Set_ActiveArrow(false);

                    switch (strLastScene)
                    {
                        // Only a return from SOrganizeUnit with saved data runs this tutorial bit
                        // check.
                        case "SOrganizeUnit":
                            TutorialManager.ReqTutorialBitCheck(8);
                            break;
                    }
                }
                else
                {
                    // 画面遷移前の表示に戻して画面遷移する
                    Debug.LogCyan("There was no changed data");

                    if (strLastScene == "ListSkill")
                        return;     // skill リストで変わってない場合はすぐ Return

                    //  Check 画面を開かずに変更した可能性が在る為、当該者に戻す
                    _ReplaceFunction.Reset_All();

                    // Restores only when the current slot has a team serial above zero. If the
                    // team uses a set part, the part IDs come from that set; otherwise they come
                    // from the snapshot. Units always come from the snapshot serials.
                    Defines.STPartyData Party = SharedData.listMyParty[_iPartyIdx];
                    long lTempTeamSn = Party.alTeamSn[_iTeamIdx];
                    if (lTempTeamSn > 0)
                    {
                        Defines.STTeamData stTeamData = SharedData.FindTeam(lTempTeamSn);


                        int iWeaponId = 0;
                        int iTopId = 0;
                        int iLegId = 0;
                        // For example, a team with lPartsSetSn 0 takes the snapshot weapon, top
                        // and leg IDs and gets _lOriginSetSn 0.
                        if (stTeamData.lPartsSetSn > 0)
                        {
                            _lOriginSetSn = stTeamData.lPartsSetSn;
                            Defines.STPartsData SetParts = SharedData.tableMyParts.Find(_lOriginSetSn);
                            TeamDatabase.GetTankPartsID_From_Set(ref iWeaponId, ref iTopId, ref iLegId, SetParts.iPartsId);
                        }
                        else
                        {
                            _lOriginSetSn = 0;
                            iWeaponId = _iOriginWeaponId;
                            iTopId = _iOriginTopId;
                            iLegId = _iOriginLegId;
                        }

                        _tank.ChangeAll(iWeaponId, iTopId, iLegId, stTeamData.iWeaponTextureId, stTeamData.iTopTextureId, stTeamData.iLegTextureId);
                        _tank.ChangeUnitCommander(_lOriginCommanderSn, false);
                        _tank.ChangeUnitAttacker(_lOriginAttackerSn, false);
                        _tank.ChangeUnitDriver(_lOriginDriverSn, false);
                        _tank.ReBuildCapa(true);

                        if (_IsStatsFrameOn)
                            _ParamFrame.InitParameterFrame(_tank, Defines.E_PARTS_PURPOSE.ENTIRE, null, false);
                        if (_IsRadarChartOn)
                            _RadarChart.InitRadar(Defines.E_RADAR_CATEGORY.ORGANIZE_BASE, _tank, null);
                    }
                }

                // Both branches end by reselecting the current team toggle, so OnToggleBottom
                // rebuilds buttons, skills and weight from shared data.
                RectTransform toggle2 = _goRight.transform.FindChild("frame/ToggleGroup/Toggle" + _iTeamIdx).GetComponent<Toggle>().GetComponent<RectTransform>();
                OnToggleBottom(toggle2);

                if (_IsStatsFrameOn)
                    StatsValuesMgr.Set_ActiveArrow(false);

                Loading.HideSpin(false);
                TweenIn();

                TweenInAutoIcon(true);
            }
        }

        // 戻るボタン
        BackFrameEx back = GameObject.Find("BackFrameEx").GetComponent<BackFrameEx>();
        // The shared back button is rebound on every return, so pressing it calls this scene's
        // OnClickBack(false).
        UnityEngine.Events.UnityAction cb = delegate
        {
            OnClickBack(false);
        };

        back.SetBackAddListener(cb);
    }

    ///////////////////////////////////////////////////////////////////////////////
    //!< Awake
    //!*---------------------------------------------------------------------------
    //!*	概　要 :
    //!*---------------------------------------------------------------------------
    //!*	引　数 : 無し
    //!*	戻り値 : 無し (void)
    //!***************************************************************************
    protected override void Awake()
    {
        _this = this;
        base.Awake();

        // The arrays are only sized here; coStart fills them, so any access before coStart has
        // finished finds null entries.
        _btnParts = new btnParts[3];
        _btnUnit = new btnUnit[3];
        _btnSkill = new btnSkill[2];
        _dicTotalTeamSkill = new Dictionary<int, STTeamsSkills>();
        _dicSetHagane = new Dictionary<int, long>();

        // TankReplaceFunction is expected on the same GameObject; ReturnStart and
        // ResUpdateTeamList call Reset_All on it.
        _ReplaceFunction = GetComponent<TankReplaceFunction>();
    }

    ///////////////////////////////////////////////////////////////////////////////
    //!< PreStart
    //!*---------------------------------------------------------------------------
    //!*	概　要 :
    //!*---------------------------------------------------------------------------
    //!*	引　数 : 無し
    //!*	戻り値 : 無し (void)
    //!***************************************************************************
    public override void PreStart(object[] aoParam)
    {
        // Loads the prefabs and places the panels at their starting anchored positions: right x
        // 583, left x -135, top y 50 and sort frame x 860. TweenIn later moves them into place.
        base.PreStart(aoParam);
        RenderSettings.fog = false;
        RenderSettings.ambientLight = Color.white;
        _goBtnParts = (GameObject)Resources.Load("Prefab/Scene/SOrganize/btnParts");
        _goBtnUnit = (GameObject)Resources.Load("Prefab/Scene/SOrganize/btnUnit");
        _goBtnSkill = (GameObject)Resources.Load("Prefab/Scene/SOrganize/btnSkill");
        _goParamFrame = (GameObject)Resources.Load("Prefab/Scene/SOrganize/OrganizeParameterFrame");
        _goRadarChart = (GameObject)Resources.Load("Prefab/Scene/SOrganize/OrganizeRadarChart");
        // These point at prefab components for now; OnClickDisplay replaces them with the
        // components of live instances.
        _ParamFrame = _goParamFrame.GetComponent<OrganizeParameterFrame>();
        _RadarChart = _goRadarChart.GetComponent<OrganizeRadarChart>();
        _header = _goTop.transform.FindChild("header").GetComponent<OrganizeHeader>();
        _sortFrame = transform.FindChild("SortFrame").GetComponent<SortFrame>();

        // リセット
        for (int i = 0; i < 8; i++)
            StatsGraphs._astrSaveOrginTextForSimple.SetValue(string.Empty, i);

        RectTransform rtRight = _goRight.GetComponent<RectTransform>();
        RectTransform rtLeft = _goLeft.GetComponent<RectTransform>();
        RectTransform rtTop = _goTop.GetComponent<RectTransform>();
        RectTransform rtSortFrame = _goSortFrame.GetComponent<RectTransform>();
        AppUI.SetAnchoredPos(rtRight, 583f, float.NaN);
        AppUI.SetAnchoredPos(rtLeft, -135f, float.NaN);
        AppUI.SetAnchoredPos(rtTop, float.NaN, 50f);
        AppUI.SetAnchoredPos(rtSortFrame, 860f, float.NaN);
        // The header is prepared and the tutorial locks applied first. Then two coroutines run
        // side by side: coStart builds the main tank, and coLoadRTTank builds thumbnails with
        // temporary tanks of its own.
        _header.Init();
        SetTeamLock();
        StartCoroutine(coStart());
        StartCoroutine(coLoadRTTank());
    }

    /// <summary>
    /// Maps tutorial progress to the lock state of team toggles 2 and 3; toggle 1 is always
    /// unlocked. For example, T_1_4_5_2 unlocks toggle 2 and locks toggle 3. Progress values not
    /// listed leave the toggles as they are. The fixed-team flags are applied afterwards and
    /// override the toggle they name.
    /// </summary>
    void SetTeamLock()
    {
        switch (TutorialLimitFunction._eTeamOpen)
        {
            case Defines.E_TEAM_OPEN.T_1:
            case Defines.E_TEAM_OPEN.T_1_4:
            case Defines.E_TEAM_OPEN.T_1_4_5:
                SetTeamToggleLock(1, false);
                SetTeamToggleLock(2, true);
                SetTeamToggleLock(3, true);
                break;
            case Defines.E_TEAM_OPEN.T_1_4_5_2:
                SetTeamToggleLock(1, false);
                SetTeamToggleLock(2, false);
                SetTeamToggleLock(3, true);
                break;
            case Defines.E_TEAM_OPEN.T_1_4_5_2_3:
                SetTeamToggleLock(1, false);
                SetTeamToggleLock(2, false);
                SetTeamToggleLock(3, false);
                break;
        }

        if(TutorialLimitFunction._eFixedTeamOpen2 == Defines.E_FIXED_TEAM_OPEN.T_FIXED_2)
        {
            SetTeamToggleLock(2, false, true);
        }

        if (TutorialLimitFunction._eFixedTeamOpen3 == Defines.E_FIXED_TEAM_OPEN.T_FIXED_2_3)
        {
            SetTeamToggleLock(3, false, true);
        }
    }

    /// <summary>
    /// iIdx is one-based, so toggle number 2 is the object named Toggle1. For a fixed team, the
    /// lock label switches to text 8600 and is shown, and the toggle stays clickable whatever
    /// IsLock says. Otherwise the label is shown and the toggle disabled exactly when IsLock is
    /// true.
    /// </summary>
    void SetTeamToggleLock(int iIdx, bool IsLock, bool IsFixedTeam = false)
    {
        var curToggle = _goRight.transform.FindChild("frame/ToggleGroup/Toggle" + (iIdx - 1)).GetComponent<Toggle>();
        var curText = curToggle.transform.FindChild("lock").GetComponent<Text>();
        if (IsFixedTeam)
        {
            AppUI.SetText(curText, TextManager.Get(8600, TextManager.E_TYPE.TEXT));
            curText.gameObject.SetActive(IsFixedTeam);
            curToggle.interactable = IsFixedTeam;
        }
        else
        {
            curText.gameObject.SetActive(IsLock);
            curToggle.interactable = !IsLock;
        }

    }

    /// <summary>
    /// For each of the first three teams of the current party that is built (state 0), shows a PNG
    /// thumbnail named by the team's WTL icon. A cached file in persistentDataPath is used if
    /// present; otherwise the team is rendered once and saved. Teams with no icon name are skipped.
    /// Because files are looked up by name, an icon name that has already been saved is never
    /// rendered again.
    /// </summary>
    public IEnumerator coLoadRTTank()
    {
        _goRTTank.SetActive(true);
        _goCameraRT.enabled = false;
        Defines.STPartyData stParty = SharedData.listMyParty[_iPartyIdx];

        for (int i = 0; i < 3; i++)
        {
            // チーム編成が済んでいる場合、画像をロードする
            if (stParty.aiTeamStats[i] == 0)
            {
                Defines.STTeamData stTeam = SharedData.FindTeam(stParty.alTeamSn[i]);
                string strWTLIcon = SharedData.GetWTLIcon(stTeam);
                if (string.IsNullOrEmpty(strWTLIcon))
                    continue;

                if (File.Exists(Application.persistentDataPath + "/" + strWTLIcon))
                {
                    AppUI.SetImageByLocal(_aimgToggle[i].gameObject, strWTLIcon);
                }
                else
                {
                    // The temporary tank is placed far from the main preview, at x 2000.8, and
                    // turned 200 degrees, so only the RT camera frames it.
                    GameObject goRTTankImg = new GameObject();
                    goRTTankImg.name = "RTTankImg";
                    AppUI.SetLocalPosition(goRTTankImg.transform, 2000.8f, 0f, 100f);
                    goRTTankImg.transform.rotation = Quaternion.Euler(0.0f, 200.0f, 0.0f);
                    Tank previewTank = goRTTankImg.AddComponent<Tank>();
                    previewTank.OnChangePartsFlag(E_PARTS_TYPE.ALL_3PARTS);
                    previewTank.SetParams(E_TANK_SIDE.PREVIEW, _goCameraRT.gameObject, i, _iPartyIdx);

                    // The camera stays off until the parts have loaded and the camera target node
                    // exists, so nothing half-built is captured.
                    while (previewTank.IsChangingParts() || null == previewTank._goNodeCameraTarget)
                    {
                        _goCameraRT.enabled = false;
                        yield return new WaitForEndOfFrame();
                    }

                    // Playing, sampling and then stopping the animation sets the model to its
                    // first frame pose and holds it for the shot.
                    Animation ani = previewTank.GetComponentInChildren<Animation>();

                    if (null != ani)
                    {
                        ani.Play();
                        ani.Sample();
                        ani.Stop();
                    }

                    // Waits TWEEN_DELAY once the tank has loaded, then enables the camera and aims
                    // it at the tank with LookatForRT.
                    yield return new WaitForSeconds(TWEEN_DELAY);
                    _goCameraRT.enabled = true;
                    RenderTexture rt = new RenderTexture(128, 128, 24);
                    Texture2D texSS = new Texture2D(128, 128, TextureFormat.ARGB32, false);

                    LookatForRT lookAtForRT = new LookatForRT();
                    lookAtForRT.Init(_goCameraRT, goRTTankImg);
                    lookAtForRT.Calc();

                    _goCameraRT.enabled = true;
                    _goCameraRT.targetTexture = rt;

                    // Renders once into the new texture; ReadPixels copies from
                    // RenderTexture.active, which is why the texture is made active before the
                    // read.
                    _goCameraRT.Render();

                    RenderTexture.active = rt;

                    texSS.ReadPixels(new Rect(0, 0, 128, 128), 0, 0);

                    // Camera, target texture and active render texture are reset, so later
                    // rendering goes back to the screen.
                    _goCameraRT.enabled = false;
                    _goCameraRT.targetTexture = null;
                    RenderTexture.active = null;

                    byte[] bytes;
                    bytes = texSS.EncodeToPNG();
                    Destroy(texSS);
                    // A failed save is only logged; the toggle image is still set from the same
                    // file name.
                    bool ret = PatchManager.SaveFile(Application.persistentDataPath + "/" + strWTLIcon, bytes);

                    if (!ret)
                        Debug.LogError("Tank Team Preview Images Are Not Created!!!");

                    // DestroyImmediate removes the temporary tank before the loop moves on, so a
                    // later team does not render it as well.
                    DestroyImmediate(goRTTankImg);
                    AppUI.SetImageByLocal(_aimgToggle[i].gameObject, strWTLIcon);
                }
            }
        }
        _goCameraRT.enabled = false;

        _goRTTank.SetActive(false);
        yield return null;
    }
    /// <summary>
    /// 開始処理
    /// </summary>
    IEnumerator coStart()
    {
        // _bSkipBGM suppresses starting BGM once and is always cleared here.
        if (false == _bSkipBGM)
            SoundOutputManager.PlayBGM(name);
        _bSkipBGM = false;

        // Adds the Tank component to the existing TankPreview object. The 3D camera stays hidden
        // until the tank has finished loading parts.
        GameObject goTank = transform.FindChild("Tanks/TankPreview").gameObject;
        _tank = goTank.AddComponent<Tank>();

        // Camera の親になるはTargetPos
        _tank.SetParams(E_TANK_SIDE.PREVIEW, _goCamera3D, 0, _iPartyIdx);
        _goCamera3D.SetActive(false);

        while (_tank.IsChangingParts() || null == _tank._goNodeCameraTarget)
            yield return new WaitForEndOfFrame();

        _goCamera3D.SetActive(true);

        #region Cal Stats
        StatsValuesMgr.Init(Defines.E_PARAMETER_USED.FOR_ENTIRECAL, _tank, true, false);
        StatsValuesMgr.Cal_CurrentTankStats(_tank, Defines.E_CHOICE_GRAPH_CHART.NONE_VIEW);
        #endregion


        #region 親方
        // Buff time, unit acquisition and boarding are run on the tank's SkillPerk in that order.
        SkillPerk skillPerk = _tank.GetSkillPerk();
        skillPerk.OnStart_For_BuffTime(true);
        skillPerk.OnGetUnit();
        skillPerk.OnRideTank();
        #endregion

        // The load-complete delegate is set after the first build, so OnCompleteLoad plays its
        // sound for later part changes.
        _tank.ReBuildCapa(true);
        _tank._delegateOnCompleteLoad = OnCompleteLoad;

        // Tank の位置調整
        Vector3 v3Pos = _tank._goNodeCameraTarget.transform.position;
        v3Pos.y += -5.0f;
        _tank._goNodeCameraTarget.transform.position = v3Pos;

        for (int i = 0; i < 3; i++)
        {
            // Part button i gets (E_TANK_PARTS)i and unit button i gets unit type i + 1.
            GameObject goParts = btnParts.InstantiatePrefab(_goBtnParts, _goRight, (Defines.E_TANK_PARTS)i, 0, 0);
            GameObject goUnit = btnUnit.InstantiatePrefab(_goBtnUnit, _goRight, (Defines.E_UNIT_TYPE)i + 1);
            _btnParts[i] = goParts.GetComponent<btnParts>();
            _btnParts[i].InitResources();
            _btnUnit[i] = goUnit.GetComponent<btnUnit>();
            _btnUnit[i].InitResources();
        }

        for (int i = 0; i < 2; i++)
        {
            GameObject goSkill = btnSkill.InstantiatePrefab(_goBtnSkill, _goRight, i);
            _btnSkill[i] = goSkill.GetComponent<btnSkill>();
        }

        // Toggles 1 and 2 start grayscaled and faded; toggle 0 stays in full color because
        // _iTeamIdx starts at 0.
        for (int i = 0; i < 2; i++)
        {
            AppUI.SetMaterial(_aimgToggle[i + 1], "Shader/UI/GrayScale");
            AppUI.SetColorA(_aimgToggle[i + 1], TWEEN_TIME);
        }

        // Builds the skill cache. For each built team, each present unit may rewrite a skill slot
        // to match its skill level, and then the team's TeamSkills array is stored under the party
        // and team index.
        STTeamsSkills stTeamsSkill = null;
        int iPartyListCnt = SharedData.listMyParty.Count;
        Defines.STPartyData stParty = null;

        for (int iParty = 0; iParty < iPartyListCnt; iParty++)
        {
            stParty = SharedData.listMyParty[iParty];
            stTeamsSkill = new STTeamsSkills();
            stTeamsSkill.dicTeamSkill = new Dictionary<int, TeamSkill[]>();

            for (int iTeam = 0; iTeam < stParty.alTeamSn.Length; iTeam++)
            {
                if (stParty.aiTeamStats[iTeam] == 0)
                {
                    Defines.STTeamData stTeam = SharedData.FindTeam(stParty.alTeamSn[iTeam]);

                    Defines.STUnitData stCommander = SharedData.FindUnit(stTeam.lUnitCommanderSn);
                    Defines.STUnitData stAttacker = SharedData.FindUnit(stTeam.lUnitAttackerSn);
                    Defines.STUnitData stDriver = SharedData.FindUnit(stTeam.lUnitDriverSn);

                    if (null != stCommander)
                        CheckFriendshipPoint_ForChangeSkill(ref stTeam, stCommander);

                    if (null != stAttacker)
                        CheckFriendshipPoint_ForChangeSkill(ref stTeam, stAttacker);

                    if (null != stDriver)
                        CheckFriendshipPoint_ForChangeSkill(ref stTeam, stDriver);

                    if (null != stTeam)
                        stTeamsSkill.dicTeamSkill.Add(iTeam, stTeam.TeamSkills);
                }
            }
            _dicTotalTeamSkill.Add(iParty, stTeamsSkill);
        }

        // Needs the tank's commander, attacker and driver loaded, because it reads their serials
        // into the snapshot before filling the buttons.
        AdjustTeamData();
        _header.SetProperty(_tank);
        AdjustTeamHaganeWeight();

        for (int i = 0; i < 3; i++)
        {
            AppUI.SetText(_txtToggle[i], (i + 1) + TextManager.Get(118, TextManager.E_TYPE.TEXT).strText);
        }
        AppUI.SetText(_txtPartySort, string.Format(TextManager.Get(2019, TextManager.E_TYPE.TEXT).strText, _iPartyIdx + 1), -1);
        AppUI.SetText(_goLeft.transform.FindChild("btnDisplay/Text").GetComponent<Text>(), TextManager.Get(2104, TextManager.E_TYPE.TEXT));
        AppUI.SetText(_textRecommand, TextManager.Get(2533, TextManager.E_TYPE.TEXT));


        _imgBG.gameObject.SetActive(true);
        AppUI.SetLocalPosition(_goCamera3D.transform, float.NaN, 0, float.NaN);
        TweenIn(true);


        // The count is reset to 0, so OnClickDisplay shows the radar chart at once and advances
        // the count to 1.
        _iParameterButtonClickCount = 0;
        _IsStatsFrameOn = false;
        OnClickDisplay();

        #region append simplestats
        SimpleAssessment simple = GetComponent<SimpleAssessment>();
        simple.Init();
        #endregion

        // Normally only tutorial bit 1 is checked, and the spinner is hidden when that check
        // returns false. The two listed tutorial sequences are replayed instead.
        switch (SharedData.iTutorialSequence)
        {
            default:
                int iBitPos = 1;
                if (!TutorialManager.ReqTutorialBitCheck(iBitPos))
                    Loading.HideSpin(false);
                break;
            case (int)Defines.E_TUTORIAL_SEQ.SEQ_CHECK_PARTS:   // チュートリアルスキップのため
            case (int)Defines.E_TUTORIAL_SEQ.SEQ_FLASH_TEAM:    // チュートリアルスキップのため
                TutorialManager.ReqTutorialSeqPlay((Defines.E_TUTORIAL_SEQ)SharedData.iTutorialSequence);
                break;
        }
        yield return null;
    }

    /// <summary>
    /// Refreshes the skill slot owned by stUnit. If the unit is slot 1's owner (iSkillOwnerUniSn1
    /// equals its serial), slot 1's skill ID becomes aiSkillID[level]; for example, level 1 uses
    /// aiSkillID[1]. Levels outside 0 to 2 keep the current ID. The slot's TeamSkills entry is then
    /// replaced with that ID and the unit's serial. Slot 2 is checked only when the unit does not
    /// own slot 1.
    /// </summary>
    void CheckFriendshipPoint_ForChangeSkill(ref Defines.STTeamData stTeam, Defines.STUnitData stUnit)
    {
        int iLevel = 0;

        #region スキルレベルの調査
        if (stTeam.iSkillOwnerUniSn1 == stUnit.lUnitSn)
        {
            iLevel = stUnit.GetSkillLevel();

            switch (iLevel)
            {
                case 0:
                    stTeam.iSkillID1 = stUnit.aiSkillID[0];
                    break;
                case 1:
                    stTeam.iSkillID1 = stUnit.aiSkillID[1];
                    break;
                case 2:
                    stTeam.iSkillID1 = stUnit.aiSkillID[2];
                    break;
            }

            TeamSkill teamSkill = new TeamSkill();
            teamSkill.SkillId = stTeam.iSkillID1;
            teamSkill.UnitSn = stUnit.lUnitSn;

            stTeam.TeamSkills[0] = teamSkill;
        }
        else if (stTeam.iSkillOwnerUniSn2 == stUnit.lUnitSn)
        {
            iLevel = stUnit.GetSkillLevel();

            switch (iLevel)
            {
                case 0:
                    stTeam.iSkillID2 = stUnit.aiSkillID[0];
                    break;
                case 1:
                    stTeam.iSkillID2 = stUnit.aiSkillID[1];
                    break;
                case 2:
                    stTeam.iSkillID2 = stUnit.aiSkillID[2];
                    break;
            }

            TeamSkill teamSkill = new TeamSkill();
            teamSkill.SkillId = stTeam.iSkillID2;
            teamSkill.UnitSn = stUnit.lUnitSn;

            stTeam.TeamSkills[1] = teamSkill;
        }
        #endregion
    }

    /// <summary>
    /// Opens the requested sub-scene under SOrganize, passing the team index as E_TEAMS_TYPE. Only
    /// SOrganizeParts waits TWEEN_DELAY before opening.
    /// </summary>
    IEnumerator CoReturn(string strScene)
    {
        switch (strScene)
        {
            case "SOrganizeUnit":
                break;
            case "SOrganizeParts":
                yield return new WaitForSeconds(TWEEN_DELAY);
                break;
        }
        Debug.LogError("strNewScene : " + strScene);
        App.sceneManager.AddSubScene(gameObject, "SOrganize/" + strScene, true, false, E_PARTS_TYPE.WEAPON, (Defines.E_TEAMS_TYPE)_iTeamIdx, true);
    }
    ///////////////////////////////////////////////////////////////////////////////
    //!< CorotineUpdate
    //!*---------------------------------------------------------------------------
    //!*	概　要 :
    //!*---------------------------------------------------------------------------
    //!*	引　数 : 無し
    //!*	戻り値 : 無し (void)
    //!***************************************************************************
    public override void Update()
    {
        base.Update();
    }
    #endregion

    #region user methods

    /// <summary>
    /// トグル下部のチーム編成
    /// </summary>
    /// <param name="rt"></param>
    public void OnToggleBottom(RectTransform rt)
    {
        // Acts only on a toggle turning on. The team index is the last character of the toggle's
        // name, so "Toggle2" gives 2. State 0 shows the user's team, -1 shows an empty team, and
        // any other state value is a prepared team ID.
        Toggle toggle = rt.GetComponent<Toggle>();
        if (toggle.isOn)
        {
            int iIdx = int.Parse(rt.name.Substring(rt.name.Length - 1));
            _iTeamIdx = iIdx;

            long lTempTeamSn = SharedData.listMyParty[_iPartyIdx].alTeamSn[iIdx];
            int iTeamStat = SharedData.listMyParty[_iPartyIdx].aiTeamStats[iIdx];

            switch (iTeamStat)
            {
                case 0:
                    Defines.STTeamData Team = SharedData.FindTeam(lTempTeamSn);
                    SetTeams(Team, iIdx);
                    return;
                case -1:
                    SetEmptyTeam();
                    return;
                // State -2 shows an empty team only when the matching fixed-team unlock is set:
                // index 1 checks _eFixedTeamOpen2 and index 2 checks _eFixedTeamOpen3. Otherwise
                // the tank and buttons stay as they were.
                case -2:
                    switch(iIdx)
                    {
                        case 1:
                            if (TutorialLimitFunction._eFixedTeamOpen2 != Defines.E_FIXED_TEAM_OPEN.NONE)
                                SetEmptyTeam();
                            break;
                        case 2:
                            if (TutorialLimitFunction._eFixedTeamOpen3 != Defines.E_FIXED_TEAM_OPEN.NONE)
                                SetEmptyTeam();
                            break;
                    }
                    return;
                default:      //:プリパレートチーム
                    SetPreparedHagane(iTeamStat);
                    return;
            }
        }
    }

    /// <summary>
    /// ユーザーの作成したチームの場合
    /// </summary>
    void SetTeams(Defines.STTeamData stTeam, int iTeamIdx)
    {
        // Works out the part IDs. A set part overrides everything. Otherwise the separate parts
        // are looked up; a missing weapon whose serial is -1 becomes the dummy weapon, and top and
        // leg get real IDs only when both are found, or stay 0.
        int iWeaponId = 0;
        int iTopId = 0;
        int iLegId = 0;

        // The team record is given to the tank before its parts and units change.
        _tank._stTeamData = stTeam;

        if (stTeam.lPartsSetSn > 0)
        {
            _lOriginSetSn = stTeam.lPartsSetSn;
            Defines.STPartsData SetParts = SharedData.tableMyParts.Find(stTeam.lPartsSetSn);
            TeamDatabase.GetTankPartsID_From_Set(ref iWeaponId, ref iTopId, ref iLegId, SetParts.iPartsId);
        }
        else
        {
            _lOriginSetSn = 0;
            Defines.STPartsData stWeapon = SharedData.tableMyParts.Find(stTeam.lPartsWeaponSn);
            Defines.STPartsData stTop = SharedData.tableMyParts.Find(stTeam.lPartsTopSn);
            Defines.STPartsData stLeg = SharedData.tableMyParts.Find(stTeam.lPartsLegSn);

            if (stWeapon != null)
                iWeaponId = stWeapon.iPartsId;
            else if (stTeam.lPartsWeaponSn == -1)
                iWeaponId = Defines.Define.WEAPON_DUMMY_ID;

            if (stTop != null && stLeg != null)
            {
                iTopId = stTop.iPartsId;
                iLegId = stLeg.iPartsId;
            }

        }
        _tank.ChangeAll(iWeaponId, iTopId, iLegId, stTeam.iWeaponTextureId, stTeam.iTopTextureId, stTeam.iLegTextureId);

        // Units are looked up in the unit table and their serials handed to the tank.
        Defines.STUnitData stCommander = SharedData.tableMyUnit.Find(stTeam.lUnitCommanderSn);
        Defines.STUnitData stAttacker = SharedData.tableMyUnit.Find(stTeam.lUnitAttackerSn);
        Defines.STUnitData stDriver = SharedData.tableMyUnit.Find(stTeam.lUnitDriverSn);

        _tank.ChangeAllUnit(stCommander.lUnitSn, stAttacker.lUnitSn, stDriver.lUnitSn, false);

        // A set part fills all three part buttons from the set IDs with texture 0; otherwise each
        // button reads its part from the team record.
        long lHaganeSn = stTeam.lPartsSetSn;
        if (lHaganeSn > 0)
        {
            _btnParts[0].RenewalPartsForSetHagane(Defines.E_PARTS_TYPE.WEAPON, iWeaponId, 0, lHaganeSn);
            _btnParts[1].RenewalPartsForSetHagane(Defines.E_PARTS_TYPE.TOP, iTopId, 0, lHaganeSn);
            _btnParts[2].RenewalPartsForSetHagane(Defines.E_PARTS_TYPE.LEG, iLegId, 0, lHaganeSn);
        }
        else
        {
            for (int i = 0; i < 3; i++)
                _btnParts[i].RenewalParts((Defines.E_TANK_PARTS)i, stTeam);
        }

        // Refreshes the unit buttons. Only the selected team's toggle image has its material
        // removed (full color); the others get grayscale.
        for (int i = 0; i < 3; i++)
        {
            _btnUnit[i].RenewalUnits((Defines.E_UNIT_TYPE)i + 1, stTeam);
            if (i == iTeamIdx)
            {
                _aimgToggle[iTeamIdx].material = null;
                AppUI.SetColorA(_aimgToggle[iTeamIdx]);
            }
            else
            {
                AppUI.SetMaterial(_aimgToggle[i], "Shader/UI/GrayScale");
                AppUI.SetColorA(_aimgToggle[i], TWEEN_TIME);
            }
        }
        #region Skill Info

        // Whether a slot has a skill is decided by the cached SkillId being above zero, but the
        // skill data is loaded from stTeam's own iSkillID1 and iSkillID2.
        if (_dicTotalTeamSkill[_iPartyIdx].dicTeamSkill[_iTeamIdx][0].SkillId > 0)
        {
            _iOwnerSkillSn1 = _dicTotalTeamSkill[_iPartyIdx].dicTeamSkill[_iTeamIdx][0].SkillId;

            SkillGroupData.Param skillData1 = ga.util.Singleton<SkillManager>.instance.GetSkillGroupData(stTeam.iSkillID1);
            AdjustSkillData(skillData1, 0);
        }
        else
        {
            _iOwnerSkillSn1 = 0;
            AdjustSkillData(null, 0);
        }

        if (_dicTotalTeamSkill[_iPartyIdx].dicTeamSkill[_iTeamIdx][1].SkillId > 0)
        {
            _iOwnerSkillSn2 = _dicTotalTeamSkill[_iPartyIdx].dicTeamSkill[_iTeamIdx][1].SkillId;

            SkillGroupData.Param skillData2 = ga.util.Singleton<SkillManager>.instance.GetSkillGroupData(stTeam.iSkillID2);
            AdjustSkillData(skillData2, 1);
        }
        else
        {
            _iOwnerSkillSn2 = 0;
            AdjustSkillData(null, 1);
        }
        #endregion
        _tank.ReBuildCapa(true);

        #region 初期機体情報の取得
        // After applying the team, the snapshot is updated, so a later return without a save
        // restores this state.
        _iOriginWeaponId = iWeaponId;
        _iOriginTopId = iTopId;
        _iOriginLegId = iLegId;
        _lOriginCommanderSn = _tank._stCommander.lUnitSn;
        _lOriginAttackerSn = _tank._stAttacker.lUnitSn;
        _lOriginDriverSn = _tank._stDriver.lUnitSn;
        #endregion

        _header.SetProperty(_tank);

        // Whichever display is open is re-initialised for the new tank, and the stat frame's
        // change arrows are hidden.
        if (_IsStatsFrameOn)
        {
            if (null != _ParamFrame)
                _ParamFrame.InitParameterFrame(_tank, Defines.E_PARTS_PURPOSE.ENTIRE, null, false);
            StatsValuesMgr.Set_ActiveArrow(false);
        }
        if (_IsRadarChartOn)
        {
            if (null != _RadarChart)
                _RadarChart.InitRadar(Defines.E_RADAR_CATEGORY.ORGANIZE_BASE, _tank, null);
        }

        AdjustTeamHaganeWeight();
    }
    /// <summary>
    /// プリパレートの場合
    /// </summary>
    public void SetPreparedHagane(int iPreparedId)
    {
        // Shows a prepared team from master data. Without prepared data, an error popup appears
        // and nothing changes. Units are applied by ID, not by serial.
        PreparedData.Param PreparedData = ga.util.Singleton<PreparedDataMgr>.instance.GetPreparedData(iPreparedId);

        if (PreparedData == null)
        {
            PopupError.InstantiatePopup(this.gameObject, string.Format("Prepraed Data  {0} is NULL", iPreparedId), PopupError.E_ACTION.NONE);
            return;
        }

        _tank.ChangeAll(PreparedData.iWepId, PreparedData.iTopId, PreparedData.iLegId, PreparedData.iWepTexture, PreparedData.iTopTexture, PreparedData.iLegTexture);
        _tank.ChangeAllUnitById(PreparedData.iCommanderId, PreparedData.iAttackerId, PreparedData.iDriverId, false);

        Defines.STTeamData stTeamData = SharedData.FindTeam(SharedData.listMyParty[_iPartyIdx].alTeamSn[_iTeamIdx]);
        Defines.STTeamData stPreparedTeamData = stTeamData;
        // The stored team's ID fields and skills are overwritten with the prepared values, so the
        // buttons show the prepared parts and units. Skill slot owners are set to the commander
        // and attacker IDs.
        stPreparedTeamData.iPartsWeaponId = PreparedData.iWepId;
        stPreparedTeamData.iPartsTopId = PreparedData.iTopId;
        stPreparedTeamData.iPartsLegId = PreparedData.iLegId;
        stPreparedTeamData.iUnitCommanderId = PreparedData.iCommanderId;
        stPreparedTeamData.iUnitAttackerId = PreparedData.iAttackerId;
        stPreparedTeamData.iUnitDriverId = PreparedData.iDriverId;
        stPreparedTeamData.iSkillID1 = PreparedData.iSkill1;
        stPreparedTeamData.iSkillID2 = PreparedData.iSkill2;
        stPreparedTeamData.iSkillOwnerUniSn1 = stPreparedTeamData.iUnitCommanderId;
        stPreparedTeamData.iSkillOwnerUniSn2 = stPreparedTeamData.iUnitAttackerId;

        // Perks come from each unit's master record.
        UnitByteData.Param Commander = TeamDatabase.GetUnit(PreparedData.iCommanderId);
        UnitByteData.Param Attacker = TeamDatabase.GetUnit(PreparedData.iAttackerId);
        UnitByteData.Param Driver = TeamDatabase.GetUnit(PreparedData.iDriverId);
        stPreparedTeamData.aiCommanderUnitPerk = Commander.aiPerkId;
        stPreparedTeamData.aiAttackerUnitPerk = Attacker.aiPerkId;
        stPreparedTeamData.aiDriverUnitPerk = Driver.aiPerkId;

        for (int i = 0; i < 3; i++)
            _btnParts[i].RenewalParts((Defines.E_TANK_PARTS)i, stPreparedTeamData);

        for (int i = 0; i < 3; i++)
            _btnUnit[i].RenewalUnits((Defines.E_UNIT_TYPE)i + 1, stPreparedTeamData);

        SkillGroupData.Param stSkill1 = ga.util.Singleton<SkillManager>.instance.GetSkillGroupData(stPreparedTeamData.iSkillID1);
        SkillGroupData.Param stSkill2 = ga.util.Singleton<SkillManager>.instance.GetSkillGroupData(stPreparedTeamData.iSkillID2);
        AdjustSkillData(stSkill1, 0);
        AdjustSkillData(stSkill2, 1);

        _tank.ReBuildCapa(true);
        _header.SetProperty(_tank);

        if (_IsStatsFrameOn)
        {
            if (null != _ParamFrame)
                _ParamFrame.InitParameterFrame(_tank, Defines.E_PARTS_PURPOSE.ENTIRE, null, false);
            StatsValuesMgr.Set_ActiveArrow(false);
        }
        if (_IsRadarChartOn)
        {
            if (null != _RadarChart)
                _RadarChart.InitRadar(Defines.E_RADAR_CATEGORY.ORGANIZE_BASE, _tank, null);
        }

        AdjustTeamHaganeWeight();
    }
    /// <summary>
    /// 空チームの場合
    /// </summary>
    void SetEmptyTeam()
    {
        // Shows the dummy parts, clears all three units, empties the buttons and puts any open
        // display into its empty mode. The part snapshot is set to the dummy IDs; the unit
        // snapshot is left as it was.
        _tank.ChangeAll(Defines.Define.WEAPON_DUMMY_ID, Defines.Define.TOP_DUMMY_ID, Defines.Define.LEG_DUMMY_ID, 0, 0, 0);
        _tank._stCommander = null;
        _tank._stAttacker = null;
        _tank._stDriver = null;

        for (int i = 0; i < 3; i++)
            _btnParts[i].RenewalParts(Defines.E_TANK_PARTS.EMPTY, null);

        for (int i = 0; i < 3; i++)
            _btnUnit[i].RenewalUnits(Defines.E_UNIT_TYPE.NONE, null);

        if (_IsStatsFrameOn)
        {
            if (null != _ParamFrame)
                _ParamFrame.InitParameterFrame(_tank, Defines.E_PARTS_PURPOSE.EMPTY, null, false);
        }
        if (_IsRadarChartOn)
        {
            if (null != _RadarChart)
                _RadarChart.InitRadar(Defines.E_RADAR_CATEGORY.EMPTY, null, null);
        }

        _iOriginWeaponId = Defines.Define.WEAPON_DUMMY_ID;
        _iOriginTopId = Defines.Define.TOP_DUMMY_ID;
        _iOriginLegId = Defines.Define.LEG_DUMMY_ID;

        _tank.ReBuildCapa(true);
        _header.SetProperty(_tank);
        AdjustSkillData(null, 0);
        AdjustSkillData(null, 1);
        AdjustTeamHaganeWeight();
    }

    /// <summary>
    /// Used once the first tank is built. It snapshots the units and set serial from the tank and
    /// the skill IDs from the current team, then fills the buttons. With a set part, the snapshot
    /// part IDs come from the set; otherwise they come from the tank's loaded part data.
    /// </summary>
    public void AdjustTeamData()
    {
        Defines.STPartyData Party = SharedData.listMyParty[_iPartyIdx];
        Defines.STTeamData stTeam = SharedData.FindTeam(Party.alTeamSn[_iTeamIdx]);
        _lOriginCommanderSn = _tank._stCommander.lUnitSn;
        _lOriginAttackerSn = _tank._stAttacker.lUnitSn;
        _lOriginDriverSn = _tank._stDriver.lUnitSn;
        _lOriginSetSn = _tank._stTeamData.lPartsSetSn;
        _iOwnerSkillSn1 = stTeam.TeamSkills[0].SkillId;
        _iOwnerSkillSn2 = stTeam.TeamSkills[1].SkillId;

        if (stTeam.lPartsSetSn > 0)
        {
            for (int i = 0; i < 3; i++)
                _btnUnit[i].RenewalUnits((Defines.E_UNIT_TYPE)i + 1, stTeam);

            #region
            int itempWeaponId = 0;
            int itempTopId = 0;
            int itempLegId = 0;

            Defines.STPartsData SetParts = SharedData.tableMyParts.Find(stTeam.lPartsSetSn);
            TeamDatabase.GetTankPartsID_From_Set(ref itempWeaponId, ref itempTopId, ref itempLegId, SetParts.iPartsId);

            _iOriginWeaponId = itempWeaponId;
            _iOriginTopId = itempTopId;
            _iOriginLegId = itempLegId;
            #endregion
            long lHaganeSn = stTeam.lPartsSetSn;
            _btnParts[0].RenewalPartsForSetHagane(Defines.E_PARTS_TYPE.WEAPON, itempWeaponId, SetParts.iTextureId, lHaganeSn);
            _btnParts[1].RenewalPartsForSetHagane(Defines.E_PARTS_TYPE.TOP, itempTopId, SetParts.iTextureId, lHaganeSn);
            _btnParts[2].RenewalPartsForSetHagane(Defines.E_PARTS_TYPE.LEG, itempLegId, SetParts.iTextureId, lHaganeSn);


        }
        else
        {
            #region 初期機体情報の取得
            _iOriginWeaponId = _tank._stWeaponData.iId;
            _iOriginTopId = _tank._stTopData.iId;
            _iOriginLegId = _tank._stLegData.iId;
            #endregion

            for (int i = 0; i < 3; i++)
            {
                _btnParts[i].RenewalParts((Defines.E_TANK_PARTS)i, stTeam);
                _btnUnit[i].RenewalUnits((E_UNIT_TYPE)i + 1, stTeam);
            }
        }

        // ボタンへのスキルの反映
        for (int i = 0; i < 2; i++)
        {
            int skllId = _dicTotalTeamSkill[_iPartyIdx].dicTeamSkill[_iTeamIdx][i].SkillId;
            if (skllId > 0)
            {
                SkillGroupData.Param skillData = ga.util.Singleton<SkillManager>.instance.GetSkillGroupData(skllId);
                AdjustSkillData(skillData, i);
            }
        }
    }

    /// <summary>
    /// Weight is weapon plus top; capacity is the leg's weight capacity. For example, 300 + 500
    /// against 1000 shows 800, /1000 and a remainder of 200 in the first color. A remainder of 0 or
    /// less uses ff0000.
    /// </summary>
    void AdjustTeamHaganeWeight()
    {
        int iWeight = (_tank._stWeaponData.iWeight + _tank._stTopData.iWeight);
        int iCapacity = (_tank._stLegData.iWeightCapacity);
        string strLimit = TextManager.Get(2105, TextManager.E_TYPE.TEXT).strText;
        int iRemain = iCapacity - iWeight;
        string strColor = string.Empty;
        if (0 < iRemain)
            strColor = "79c8ff";
        else
            strColor = "ff0000";

        Text txtWeight = _goLeft.transform.FindChild("Weight/imgFrame/txtWeight").GetComponent<Text>();
        AppUI.SetText(txtWeight, TextManager.Get(2008, TextManager.E_TYPE.TEXT));
        AppUI.SetText(_txtWeight, string.Format("<size=22>{0}</size>\n/{1}\n<color=\"#{2}\">({3} {4})</color>", iWeight, iCapacity, strColor, strLimit, iRemain));
    }

    void AdJustTeamHaganeCost()
    {

    }

    /// <summary>
    /// iSkillSlotIdx must be 0 or 1. bSynchronization is passed straight to the button.
    /// </summary>
    public void AdjustSkillData(SkillGroupData.Param skillData, int iSkillSlotIdx, bool bSynchronization = false)
    {
        _btnSkill[iSkillSlotIdx].RenewalSkill(skillData, bSynchronization);
    }

    /// <summary>
    /// Plays the customize sound only when no part is still loading.
    /// </summary>
    void OnCompleteLoad()
    {
        if (false == _tank.IsChangingParts())
            SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_custom);
    }
    #region tween
    /// <summary>
    /// Tween in
    /// </summary>
    public void TweenIn(bool bFirst = false)
    {
        // Fades the background to black over one second, then OnTweenInComplete hides it. The
        // panels slide to their on-screen positions and the sort frame to x 276. The camera moves
        // to a fixed position, delayed by one second on the first entry.
        _tank.gameObject.SetActive(true);
        iTween.ColorTo(_imgBG.gameObject, iTween.Hash("color", Color.black, "time", 1f, "oncompletetarget", gameObject, "oncomplete", "OnTweenInComplete"));
        iTween.MoveTo(_goTop, iTween.Hash("y", 0, "time", 0.2f));
        iTween.MoveTo(_goLeft, iTween.Hash("x", 0, "time", TWEEN_TIME_08));
        iTween.MoveTo(_goRight, iTween.Hash("x", 0, "time", TWEEN_TIME_08));
        iTween.MoveTo(_goSortFrame, iTween.Hash("x", 276, "time", TWEEN_TIME_08));

        _header.TweenIn();
        _goBackFrameEx.GetComponent<BackFrameEx>().TweenIn();

        if (bFirst)
            iTween.MoveTo(_goCamera3D, iTween.Hash("x", 14f, "y", -40f, "z", 10.4f, "time", 0.4f, "delay", 1f));
        else
            iTween.MoveTo(_goCamera3D, iTween.Hash("x", 14f, "y", -40f, "z", 10.4f, "time", 0.4f));

        GameObject NewSort = transform.FindChild("SortFrame").gameObject;
        iTween.MoveTo(NewSort, iTween.Hash("x", 276, "time", TWEEN_TIME_08));


        SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_move);
    }


    /// <summary>
    /// Fades the recommend icon's alpha to 1 or 0 and makes the button clickable only when it is
    /// shown.
    /// </summary>
    public void TweenInAutoIcon(bool bIn)
    {
        Image imgIcon = _goLeft.transform.FindChild("recommand").GetComponent<Image>();
        Button recommand = imgIcon.GetComponent<Button>();
        int iA = 0;

        if (bIn)
        {
            iA = 1;
            recommand.interactable = true;
        }
        else
        {
            iA = 0;
            recommand.interactable = false;
        }

        if (null != SOrganizeUnit._this)
            StartCoroutine(coAutoIconIn(imgIcon));

        iTween.ColorTo(imgIcon.gameObject, iTween.Hash("alpha", iA, "time", TWEEN_TIME));
    }

    /// <summary>
    /// Waits one second while SOrganizeUnit is open.
    /// </summary>
    IEnumerator coAutoIconIn(Image imgIcon)
    {
        if (null != SOrganizeUnit._this)
        {
            yield return new WaitForSeconds(1f);
        }
        yield return null;
    }

    /// <summary>
    /// ON
    /// </summary>
    void OnTweenInComplete()
    {
        // Called by name as the oncomplete target of the background color tween started in
        // TweenIn.
        _imgBG.gameObject.SetActive(false);
    }

    /// <summary>
    /// Slides the top, right and sort panels off screen. The left panel and back frame move only
    /// when IsDetail is true.
    /// </summary>
    public void TweenOut(bool IsDetail = false)
    {
        iTween.MoveTo(_goTop, iTween.Hash("y", 50, "time", 0.2f));
        iTween.MoveTo(_goRight, iTween.Hash("x", 579, "time", 0.2f));
        iTween.MoveTo(_goSortFrame, iTween.Hash("x", 860, "time", 0.2f));
        _header.TweenOut();

        if (IsDetail)
        {
            _goBackFrameEx.GetComponent<BackFrameEx>().TweenOut();
            iTween.MoveTo(_goLeft, iTween.Hash("x", -200, "time", 0.2f));
        }

        GameObject NewSort = transform.FindChild("SortFrame").gameObject;
        iTween.MoveTo(NewSort, iTween.Hash("x", 848, "time", 0.2f));
    }
    #endregion

    /// <summary>
    /// The chosen party comes back through ReturnStart under "SPartyCompositionSetting".
    /// </summary>
    public void OnClickNewSortFrame()
    {
        App.sceneManager.AddSubScene(gameObject, "SOrganize/SPartyCompositionSetting", true, false, _iPartyIdx);
    }

    /// <summary>
    /// Resets the saved stat texts and switches to party iPartyIdx. The toggles of FIXED teams are
    /// locked, SetTeamLock re-applies the tutorial locks, the current team is reselected and the
    /// thumbnails rebuilt. The party is matched on iPartyNo and then read back by list index, which
    /// assumes listMyParty[n] has iPartyNo n. Always returns true.
    /// </summary>
    public bool OnTogglePartyNew(int iPartyIdx)
    {
        // 画面で変更した内容をリセット
        for (int i = 0; i < 8; i++)
            StatsGraphs._astrSaveOrginTextForSimple.SetValue(string.Empty, i);

        // 変更画面から戻ってきた時
        int iPartysLength = SharedData.listMyParty.Count;

        // The index is accepted when it is not larger than the party count.
        if (iPartyIdx <= iPartysLength)
        {
            _iPartyIdx = iPartyIdx;
            for (int i = 0; i < SharedData.listMyParty.Count; i++)
            {
                if (null == SharedData.listMyParty[i])
                    continue;

                if (SharedData.listMyParty[i].iPartyNo == _iPartyIdx)
                {
                    int iTeamLength = SharedData.listMyParty[_iPartyIdx].alTeamSn.Length;
                    for (int j = 0; j < iTeamLength; j++)
                    {
                        AppUI.SetTransparence(_aimgToggle[j]);

                        Toggle curToggle = _goRight.transform.FindChild("frame/ToggleGroup/Toggle" + j).GetComponent<Toggle>();
                        Text curText = curToggle.transform.FindChild("lock").GetComponent<Text>();
                        if (SharedData.listMyParty[_iPartyIdx].aiTeamStats[j] == (int)E_TEAM_STAT.FIXED)
                        {
                            curText.gameObject.SetActive(true);
                            curToggle.interactable = false;
                        }
                        else
                        {
                            curText.gameObject.SetActive(false);
                            curToggle.interactable = true;
                        }
                    }
                    SetTeamLock();

                    RectTransform toggle = _goRight.transform.FindChild("frame/ToggleGroup/Toggle" + _iTeamIdx).GetComponent<Toggle>().GetComponent<RectTransform>();
                    OnToggleBottom(toggle);
                }
            }
            StartCoroutine(coLoadRTTank());
        }
        return true;
    }
    /// <summary>
    /// 編成
    /// </summary>
    /// <param name="toggle"></param>
    /// <returns></returns>
    public bool OnToggleParty(Toggle toggle)
    {
        // Does nothing when the fired toggle is already the sort frame's current one. Otherwise it
        // runs the same refresh as OnTogglePartyNew, taking the party index from the last
        // character of the toggle's name.
        if (_sortFrame._toggleCur == toggle)
            return true;

        if (toggle.isOn)
        {
            // 画面で変更した内容をリセット
            for (int i = 0; i < 8; i++)
                StatsGraphs._astrSaveOrginTextForSimple.SetValue(string.Empty, i);

            // 変更画面から戻ってきた時
            int iIdx = int.Parse(toggle.name.Substring(toggle.name.Length - 1));
            int iPartysLength = SharedData.listMyParty.Count;

            if (iIdx <= iPartysLength)
            {
                _iPartyIdx = iIdx;
                for (int i = 0; i < SharedData.listMyParty.Count; i++)
                {
                    if (null == SharedData.listMyParty[i])
                        continue;

                    if (SharedData.listMyParty[i].iPartyNo == _iPartyIdx)
                    {
                        int iTeamLength = SharedData.listMyParty[_iPartyIdx].alTeamSn.Length;
                        for (int j = 0; j < iTeamLength; j++)
                        {
                            AppUI.SetTransparence(_aimgToggle[j]);

                            Toggle curToggle = _goRight.transform.FindChild("frame/ToggleGroup/Toggle" + j).GetComponent<Toggle>();
                            Text curText = curToggle.transform.FindChild("lock").GetComponent<Text>();
                            if (SharedData.listMyParty[_iPartyIdx].aiTeamStats[j] == (int)E_TEAM_STAT.FIXED)
                            {
                                curText.gameObject.SetActive(true);
                                curToggle.interactable = false;
                            }
                            else
                            {
                                curText.gameObject.SetActive(false);
                                curToggle.interactable = true;
                            }
                        }
                        SetTeamLock();

                        RectTransform toggle2 = _goRight.transform.FindChild("frame/ToggleGroup/Toggle" + _iTeamIdx).GetComponent<Toggle>().GetComponent<RectTransform>();
                        OnToggleBottom(toggle2);
                    }
                }
                StartCoroutine(coLoadRTTank());
            }
        }

        return true;
    }

    #region drag
    /// <summary>
    /// drag回転
    /// </summary>
    public void OnDragTurnTable(BaseEventData eventData)
    {
        // Only horizontal drags rotate anything: the turntable and the tank both turn on y by the
        // negative x delta. For example, a delta of (12, 3) lowers both y angles by 12, while (2,
        // 9) changes nothing. The garage rotation is written back unchanged.
        PointerEventData pointerEventData = (PointerEventData)eventData;
        Transform turntable = GameObject.Find("turntable").transform;
        Transform garage = GameObject.Find("garage").transform;
        Transform tank = GameObject.Find("TankPreview").transform;

        Vector3 rt = turntable.localRotation.eulerAngles;
        Vector3 rg = garage.localRotation.eulerAngles;
        Vector3 rg2 = tank.localRotation.eulerAngles;

        float fX = Mathf.Abs(pointerEventData.delta.x);
        float fY = Mathf.Abs(pointerEventData.delta.y);

        if (fX > fY)
        {
            rt.y -= pointerEventData.delta.x;
            rg2.y -= pointerEventData.delta.x;
        }

        turntable.localRotation = Quaternion.Euler(rt);
        garage.localRotation = Quaternion.Euler(rg);
        tank.localRotation = Quaternion.Euler(rg2);
    }
    #endregion
    /// <summary>
    /// Opens auto organize only while no ListSkill screen is open. Its result comes back through
    /// ReturnStart under "AutoOrganize".
    /// </summary>
    public void OnClickAutoOrganize()
    {
        if (null == ListSkill._this)
        {
            SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_move);
            App.sceneManager.AddSubScene(this.gameObject, "SOrganize/AutoOrganize", true, false);
        }
    }

    /// <summary>
    /// Each press plays the book shelf animation and moves the dock display one step along a cycle:
    /// radar chart, then simple parameter frame, then full parameter frame, then nothing. Step 3
    /// resets the count to 0 and returns, so the following press shows the radar chart again.
    /// </summary>
    public void OnClickDisplay()
    {
        #region BookShelf
        GameObject goDisplay = _goLeft.transform.FindChild("btnDisplay").gameObject;
        Image imgDisplay = goDisplay.GetComponent<Image>();
        LeafBookShelf lefBS = goDisplay.GetComponent<LeafBookShelf>();
        lefBS.InitBookShelf(imgDisplay, 4, "btn_view_ani1", "organize");
        lefBS.Play(0.12f, TWEEN_DELAY);
        #endregion
        #region Parameter Buttons

        Defines.STPartyData Party = SharedData.listMyParty[_iPartyIdx];
        long lTempTeamSn = Party.alTeamSn[_iTeamIdx];
        int iTeamStat = Party.aiTeamStats[_iTeamIdx];
        Defines.STTeamData stTeam = SharedData.FindTeam(lTempTeamSn);
        GameObject Parameters = GameObject.Find("DockDisplay");

        switch (_iParameterButtonClickCount)
        {
            case 0:
                Defines.E_RADAR_CATEGORY eCategory;
                // Only a built team (state 0) gets the base radar category and its team record;
                // every other state gets the empty category.
                if (iTeamStat == 0)
                    eCategory = Defines.E_RADAR_CATEGORY.ORGANIZE_BASE;
                else
                    eCategory = Defines.E_RADAR_CATEGORY.EMPTY;

                _IsRadarChartOn = true;

                // Any existing frame or chart is destroyed first, so only one display is under
                // DockDisplay.
                if (null != _goFrame)
                    Destroy(_goFrame);
                if (null != _goChart)
                    Destroy(_goChart);
                _goChart = OrganizeRadarChart.InstantiatePrefab(_goRadarChart, Parameters);
                _RadarChart = _goChart.GetComponent<OrganizeRadarChart>();

                if (null != _goChart)
                {
                    switch (iTeamStat)
                    {
                        case 0:
                            _RadarChart.InitRadar(eCategory, _tank, stTeam);
                            break;
                        default:
                            _RadarChart.InitRadar(eCategory, _tank, null);
                            break;
                    }
                }

                if (null != SOrganizeUnit._this)
                    SOrganizeUnit._this.TweenScaleToCardFrame(false);
                break;
            case 1:
                // Switches the stats manager to simple assessment and the select graph layout for
                // the parameter frame.
                StatsValuesMgr._IsSimpleAssessment = true;

                Destroy(_goChart);

                _IsRadarChartOn = false;
                _IsStatsFrameOn = true;

                StatsValuesMgr.SetGraphAllocation((int)Defines.E_GRAPH_TYPE.ORGANIZE_SELECT);

                _goFrame = OrganizeParameterFrame.InstantiatePrefab(_goParamFrame, Parameters);
                _ParamFrame = _goFrame.GetComponent<OrganizeParameterFrame>();

                switch (iTeamStat)
                {
                    case 0:
                        _ParamFrame.InitParameterFrame(_tank, Defines.E_PARTS_PURPOSE.ENTIRE, null, false);
                        break;

                    default:

                        // When all three parts are dummies (an empty team), the frame uses empty
                        // mode; other non-built teams, such as prepared ones, get the full view.
                        if (_tank._stWeaponData.iId == Define.WEAPON_DUMMY_ID &&
                            _tank._stTopData.iId == Define.TOP_DUMMY_ID &&
                            _tank._stLegData.iId == Define.LEG_DUMMY_ID)
                        {
                            _ParamFrame.InitParameterFrame(_tank, Defines.E_PARTS_PURPOSE.EMPTY, null, false);
                            break;
                        }
                        _ParamFrame.InitParameterFrame(_tank, Defines.E_PARTS_PURPOSE.ENTIRE, null, false);
                        break;
                }

                if (null != SOrganizeUnit._this)
                    SOrganizeUnit._this.TweenScaleToCardFrame(true);

                // The stat change arrows are shown only while SOrganizeUnit or SOrganizeParts is
                // open.
                if (null != SOrganizeUnit._this || null != SOrganizeParts._this)
                    StatsValuesMgr.Set_ActiveArrow(true);
                else if (null == SOrganizeParts._this && null == SOrganizeUnit._this)
                    StatsValuesMgr.Set_ActiveArrow(false);
                break;
            case 2:
                StatsValuesMgr.SetGraphAllocation((int)Defines.E_GRAPH_TYPE.ORGANIZE_ALREADY);
                StatsValuesMgr._IsSimpleAssessment = false;
                // Both the frame object and its component are destroyed. coWaitToDestory builds
                // the replacement once they are gone, because Destroy takes effect only later.
                Destroy(_goFrame);
                Destroy(_ParamFrame);
                StartCoroutine(coWaitToDestory(_goFrame, Parameters));
                break;
            case 3:
                Destroy(_goFrame);
                _IsStatsFrameOn = false;
                _iParameterButtonClickCount = 0;

                if (null != SOrganizeUnit._this)
                    SOrganizeUnit._this.TweenScaleToCardFrame(true);
                return;
        }
        #endregion
        _iParameterButtonClickCount++;
    }

    /// <summary>
    /// Polls every TWEEN_DELAY until the old frame or its component compares equal to null, then
    /// creates a new parameter frame under the same parent. A built team gets its team record and
    /// any other state gets empty mode.
    /// </summary>
    IEnumerator coWaitToDestory(GameObject go, GameObject goParent)
    {
        while (go != null && _ParamFrame != null)
        {
            yield return new WaitForSeconds(TWEEN_DELAY);
        }

        _IsRadarChartOn = false;
        _IsStatsFrameOn = true;
        _goFrame = OrganizeParameterFrame.InstantiatePrefab(_goParamFrame, goParent);
        _ParamFrame = _goFrame.GetComponent<OrganizeParameterFrame>();

        Defines.STPartyData stParty = SharedData.listMyParty[_iPartyIdx];
        Defines.STTeamData stTeam = SharedData.FindTeam(stParty.alTeamSn[_iTeamIdx]);
        int iTeamStat = stParty.aiTeamStats[_iTeamIdx];

        switch (iTeamStat)
        {
            case 0:
                _ParamFrame.InitParameterFrame(_tank, Defines.E_PARTS_PURPOSE.ENTIRE, stTeam, false);
                break;
            default:
                _ParamFrame.InitParameterFrame(_tank, Defines.E_PARTS_PURPOSE.EMPTY, null, false);
                break;
        }

        if (null != SOrganizeUnit._this)
            SOrganizeUnit._this.TweenScaleToCardFrame(true);


        if (null != SOrganizeUnit._this || null != SOrganizeParts._this)
            StatsValuesMgr.Set_ActiveArrow(true);
        else if (null == SOrganizeParts._this && null == SOrganizeUnit._this)
            StatsValuesMgr.Set_ActiveArrow(false);

        yield return null;
    }
    #endregion


    /// <summary>
    /// Applies the server's two team skills to the buttons with synchronization on. The spinner is
    /// left to SPartyCompositionSetting when that screen is open.
    /// </summary>
    public void ResUpdateTeamSkill(UpdateTeamSkillRes res)
    {
        TeamSkill[] aTemsSkills = res.TeamSkills;

        for (int i = 0; i < 2; i++)
        {
            SkillGroupData.Param skillData = ga.util.Singleton<SkillManager>.instance.GetSkillGroupData(aTemsSkills[i].SkillId);
            AdjustSkillData(skillData, i, true);
        }

        if (null == SPartyCompositionSetting._this)
            Loading.HideSpin(false);
    }
    /// <summary>
    /// Handles the reply to a team list save. It copies each updated team into SharedData,
    /// overwrites the party's three team states and serials, records the current team's set serial,
    /// and marks the data as changed. It then checks for skill changes and refreshes the tank
    /// through whichever sub-scene is open, or directly when neither is.
    /// </summary>
    public void ResUpdateTeamList(UpdateTeamListRes res)
    {
        _ReplaceFunction.Reset_All();

        for (int i = 0; i < res.UpdatedTeams.Count; i++)
        {
            TeamData team = res.UpdatedTeams[i];
            Defines.STTeamData Team = SharedData.FindTeam(team.TeamSn);
            Team.Set(team);
        }

        // The party is found by using res.Party.PartyNo as the list index.
        Defines.STPartyData ParalTeamSnmList = SharedData.listMyParty[res.Party.PartyNo];
        ParalTeamSnmList.aiTeamStats[0] = res.Party.TeamState1;
        ParalTeamSnmList.aiTeamStats[1] = res.Party.TeamState2;
        ParalTeamSnmList.aiTeamStats[2] = res.Party.TeamState3;
        ParalTeamSnmList.alTeamSn[0] = res.Party.TeamSn1;
        ParalTeamSnmList.alTeamSn[1] = res.Party.TeamSn2;
        ParalTeamSnmList.alTeamSn[2] = res.Party.TeamSn3;

        Defines.STTeamData stTeamData = SharedData.FindTeam(ParalTeamSnmList.alTeamSn[_iTeamIdx]);
        if (stTeamData.lPartsSetSn > 0)
        {
            _lOriginSetSn = stTeamData.lPartsSetSn;
        }
        else
        {
            _lOriginSetSn = 0;
        }

        if (null == SPartyCompositionSetting._this)
            Loading.HideSpin(false);

        // The next ReturnStart with empty parameters takes the branch that adopts the saved state.
        _bIsChangeData = true;

        // Must run before the refresh below so the skill flags and _iOwnerSkillSn values match the
        // saved team.
        Checked_PreviousCurrentSkills(stTeamData);

        // With no sub-scene open, the team is reselected and thumbnails rebuilt right away. With
        // SOrganizeUnit open, the units are applied to the tank and that scene is told. With
        // SOrganizeParts open, only the tank capacity is rebuilt before that scene is notified.
        if (null == SOrganizeParts._this && null == SOrganizeUnit._this)
        {
            RectTransform toggle = _goRight.transform.FindChild("frame/ToggleGroup/Toggle" + _iTeamIdx).GetComponent<Toggle>().GetComponent<RectTransform>();
            StartCoroutine(coLoadRTTank());
            OnToggleBottom(toggle);
        }

        if (null != SOrganizeUnit._this)
        {
            _tank.ChangeAllUnit(stTeamData.lUnitCommanderSn, stTeamData.lUnitAttackerSn, stTeamData.lUnitDriverSn, false);
            _tank.ReBuildCapa(true);
            SOrganizeUnit._this.UpdateBottomToggleImage();
            SOrganizeUnit._this.ResUpdateTeamList(res);
        }
        else if (null != SOrganizeParts._this)
        {
            _tank.ReBuildCapa(true);
            SOrganizeParts._this.ResUpdateTeamList();
        }

        _IsSkill1Change = false;
        _IsSkill2Change = false;
    }

    /// <summary>
    /// Compares each slot's stored skill ID with the saved team. A slot changes only when the new
    /// ID is -1 or above and differs from the stored one. Names come from the skill text table, and
    /// text 42 stands in for an ID of 0 or less. For example, stored 0 and new 15 give text 42
    /// =&gt; name of skill 15. The stored ID is updated and that slot's flag set.
    /// </summary>
    void Checked_PreviousCurrentSkills(Defines.STTeamData stUpdatedTeam)
    {
        // 無条件でSkillを再読込してたので、変更があったときのみ処理を実行する

        string str1 = string.Empty;
        string str2 = string.Empty;

        #region 前と現在の比較
        // スキル１の比較

        if (stUpdatedTeam.iSkillID1 > -1 && _iOwnerSkillSn1 != stUpdatedTeam.iSkillID1)
        {
            string preSkill = string.Empty;
            if (_iOwnerSkillSn1 > 0)
                preSkill = TextManager.GetUnitSkillText(_iOwnerSkillSn1).strFullName;
            else
                preSkill = TextManager.Get(42, TextManager.E_TYPE.TEXT).strText;

            string Skill = string.Empty;
            if (stUpdatedTeam.iSkillID1 > 0)
                Skill = TextManager.GetUnitSkillText(stUpdatedTeam.iSkillID1).strFullName;
            else
                Skill = TextManager.Get(42, TextManager.E_TYPE.TEXT).strText;

            str1 = preSkill + " => " + Skill;
            _iOwnerSkillSn1 = stUpdatedTeam.iSkillID1;
            _IsSkill1Change = true;

        }

        // スキル２の比較
        if (stUpdatedTeam.iSkillID2 > -1 && _iOwnerSkillSn2 != stUpdatedTeam.iSkillID2)
        {
            string preSkill = string.Empty;
            if (_iOwnerSkillSn2 > 0)
                preSkill = TextManager.GetUnitSkillText(_iOwnerSkillSn2).strFullName;
            else
                preSkill = TextManager.Get(42, TextManager.E_TYPE.TEXT).strText;

            string Skill = string.Empty;
            if (stUpdatedTeam.iSkillID2 > 0)
                Skill = TextManager.GetUnitSkillText(stUpdatedTeam.iSkillID2).strFullName;
            else
                Skill = TextManager.Get(42, TextManager.E_TYPE.TEXT).strText;

            str2 = preSkill + " => " + Skill;
            _iOwnerSkillSn2 = stUpdatedTeam.iSkillID2;
            _IsSkill2Change = true;

        }
        #endregion
        // Both change lines are shown in red in one popup; closing it returns through ReturnStart
        // as "PopupMetal".
        if (_IsSkill1Change || _IsSkill2Change)
        {
            PopupMetal.InstantiatePopup(this.gameObject,
                                     string.Format("<size=35>\n\n{0}</size>\n\n\n<color=\"#ff0000ff\">{1}</color>\n\n<color=\"#ff0000ff\">{2}</color>",
                                     TextManager.Get(2527, TextManager.E_TYPE.TEXT).strText, str1, str2)
                                     , null, true, Defines.E_POPUP.YES);
        }



        #region チーム単位のスキルデータの再構築
        // The whole cache is rebuilt from SharedData. Unlike coStart, every team found is stored
        // whatever its state, and skill IDs are not rewritten from unit skill levels.
        if (null != _dicTotalTeamSkill)
            _dicTotalTeamSkill.Clear();

        STTeamsSkills stTeamsSkill = null;
        Defines.STPartyData stParty = null;
        for (int iParty = 0; iParty < SharedData.listMyParty.Count; iParty++)
        {
            stParty = SharedData.listMyParty[iParty];
            stTeamsSkill = new STTeamsSkills();
            stTeamsSkill.dicTeamSkill = new Dictionary<int, TeamSkill[]>();

            for (int iTeam = 0; iTeam < stParty.alTeamSn.Length; iTeam++)
            {
                Defines.STTeamData stTeam = SharedData.FindTeam(stParty.alTeamSn[iTeam]);
                if (stTeam != null)
                    stTeamsSkill.dicTeamSkill.Add(iTeam, stTeam.TeamSkills);
            }

            _dicTotalTeamSkill.Add(iParty, stTeamsSkill);
        }
        #endregion
    }
    /// <summary>
    /// Records the new free and paid currency, adds the unlocked party to the shared list, and adds
    /// one placeholder team per slot with only its state and serial. It then shows a notice with
    /// the party number plus one and turns on the sort frame toggle named after the party number.
    /// </summary>
    public void ResPartySlotUnlock(PartySlotUnlockRes res)
    {
        SharedData.stProperty.iTamahaganeFree = res.CurrentFreeTamahagane;
        SharedData.stProperty.iTamahaganePaid = res.CurrentPaidTamahagane;
        Defines.STPartyData Party = new Defines.STPartyData(res.Party);
        SharedData.listMyParty.Add(Party);

        int iCount = Party.alTeamSn.Length;
        for (int i = 0; i < iCount; i++)
        {
            Defines.STTeamData STTeamData = new Defines.STTeamData();
            STTeamData.iTeamState = Party.aiTeamStats[i];
            STTeamData.lTeamSn = Party.alTeamSn[i];
            SharedData.listMyTeam.Add(STTeamData);
        }

        PopupBoard.InstantiatePopup(this.gameObject, string.Format(TextManager.Get(2539, TextManager.E_TYPE.TEXT).strText, Party.iPartyNo + 1), null, false, Defines.E_POPUP.YES_NO);
        Toggle toggle = _sortFrame.transform.FindChild(string.Format("frame/pattern/PatternToggles/toggle{0}", Party.iPartyNo)).GetComponent<Toggle>();
        toggle.isOn = true;
    }

    public void OnClickBackForAutoOrganize()
    {
    }
}
