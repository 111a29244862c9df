using System.IO;
using System.Reflection;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The battle as a player reaches it from home: sortie, the story tab, chapter 1, episode 1, Normal, the
/// sortie's start, the episode's drama skipped; then the battle built from the episode's sequence script
/// (data-src/datassequence/seq1001_1.seq: the first team and one enemy set out, the mission is won after 5
/// seconds of battle time) and its result; at Easy (seq1001_0.seq) the mission is lost after 2 seconds. The
/// tests share one way home: each starts at home and ends there.
/// </summary>
public sealed class BattleFlowTests : IClassFixture<HomeFixture>
{
    const string M3 = "SMission/SMission2/SMission3";
    readonly HomeFixture home;

    public BattleFlowTests(HomeFixture home) { this.home = home; }

    static string Text(string strPath) => HomeFixture.Text(strPath);
    static void Until(System.Func<bool> done) => HomeFixture.Until(done);
    static bool Shown(string strPath) => GameObject.Find("Canvas/scene/" + strPath) != null;
    int Count(string strReq) => Regex.Matches(home.Log, "POST " + strReq + " ").Count;

    // From home: sortie, the mission screen's tab (0 story, 1 event, 2 raid, 3 character) tapped.
    static void OpenMissionTab(int iTab)
    {
        Until(() => Shown("SBase") && !Loading.IsActive());   // home, its loading screen gone
        Program.Send("SBase", "OnClickSortie", null);
        Until(() => Shown("SMission/_goRight/sortframe/Text") && Text("SMission/_goRight/sortframe/Text") == "All missions");
        if (0 != iTab)   // the story tab is on already: a tap would turn it off
            Program.Send("SMission/_goRight/List/BG/ToggleGroup/Toggle" + iTab, "OnPointerClick", null);
        Program.Send("SMission", "OnToggleBottom", "Canvas/scene/SMission/_goRight/List/BG/ToggleGroup/Toggle" + iTab);
    }

    // The mission's difficulty list (strMission3: its SMission3), a difficulty, then the sortie screen's start.
    static void Sortie(string strMission3, int iDifficulty)
    {
        Until(() => Shown(strMission3 + "/_listView/Content/c3/_txtDifficult"));
        Host.Wait(0.5f);
        Program.Send(strMission3 + "/_listView/Content/c" + iDifficulty, "OnSubmit", null);
        Until(() => Shown(strMission3 + "/SSortie/_goLeft/BlackBoard/txtMap"));
        Host.Wait(0.5f);
        Program.Send("SSortie", "OnClickStart", null);
    }

    internal static void StartTheBattleOfEpisode1At(int iDifficulty)
    {
        OpenMissionTab(0);
        Until(() => Shown("SMission/_listView/Content/c0/_txtAct"));
        Program.Send("SMission/_listView/Content/c0", "OnSubmit", null);
        Until(() => Shown("SMission/SMission2/_goLeft/imgPanel/Text") && Text("SMission/SMission2/_goLeft/imgPanel/Text") == "Chapter 1");
        Program.Send("SMission2", "OnToggleBottom", "Canvas/scene/SMission/SMission2/_goRight/List/BG/ToggleGroup/Toggle0");
        Until(() => Shown("SMission/SMission2/_listView/Content/c0/_txtAct"));
        Program.Send("SMission2/_listView/Content/c0", "OnSubmit", null);
        Sortie(M3, iDifficulty);
        Until(() => Shown("SDrama"));
        Host.Wait(1);
        Program.Send("SDrama", "OnClickSkipYes", null);
        Until(() => SBattle._this != null && Shown("SBattle/Tanks/TankP1"));
    }

    [Fact]
    public void AWonStoryBattleIsReportedAndItsResultShowsTheGainsThenLeadsHome()
    {
        int iWon = Count("UpdateStoryMissionReq");
        StartTheBattleOfEpisode1At(1);
        Until(() => Count("UpdateStoryMissionReq") == iWon + 1);
        Until(() => Shown("SBattleResult/_txtClearTime2") && Text("SBattleResult/_txtClearTime2") != "");
        Assert.Equal("00 : 05", Text("SBattleResult/_txtClearTime2"));                   // the sequence's 5 seconds
        Assert.Equal("Clear time", Text("SBattleResult/_txtClearTime"));                 // its label, from eng.tsv

        // The player taps the screen: the gains slide in, the first-clear reward, then home.
        const string Gains = "SBattleResult/_goLeft/Maskslider/handle1/slider/";
        Host.Wait(1);
        Program.Send("SBattleResult/_btnTransBG", "OnPointerClick", null);
        Until(() => Shown(Gains + "txtAddExp_RealCount"));
        Assert.Equal("50", Text(Gains + "txtAddExp_RealCount"));                          // the server's player exp 420 -> 470
        Assert.Equal("120", Text(Gains + "txtAddMaterial_RealCount"));
        LeaveTheResultForHome();
    }

    // Taps on the result screen (and on the first-clear reward's popup) until home shows.
    void LeaveTheResultForHome()
    {
        for (int i = 0; i < 20 && !Shown("SBase"); ++i)
        {
            Host.Wait(1);
            if (Shown("SBattleResult/PopupReward"))
                Program.Send("SBattleResult/PopupReward", "OnClickYes", null);
            else if (Shown("SBattleResult"))
                Program.Send("SBattleResult/_btnTransBG", "OnPointerClick", null);
        }
        Until(() => Shown("SBase"));
    }

    // A gained item of zero count gets no reward cell; the reveal goes on past its empty slot to the result's end.
    [Fact]
    public void AWonBattleWithAZeroCountGainStillLeadsHome()
    {
        string strAnswer = Path.Combine(home.strDir, "data", "UpdateStoryMissionRes.json");
        File.WriteAllText(strAnswer, File.ReadAllText(strAnswer).Replace("\"ResultGainItem\": [ ", "\"ResultGainItem\": [ { \"ObjectKind\": 3, \"ObjectCount\": 0, \"ObjectRarity\": 4 }, "));
        StartTheBattleOfEpisode1At(1);
        Until(() => Shown("SBattleResult/_txtClearTime2") && Text("SBattleResult/_txtClearTime2") != "");
        LeaveTheResultForHome();
    }

    [Fact]
    public void ALostStoryBattleIsReportedAsFailed()
    {
        int iWon = Count("UpdateStoryMissionReq"), iLost = Count("UpdateMissionFailedReq");
        StartTheBattleOfEpisode1At(0);
        Until(() => Count("UpdateMissionFailedReq") == iLost + 1);
        Assert.Equal(iWon, Count("UpdateStoryMissionReq"));
        LeaveTheResultForHome();
    }

    // The event tab's daily banner, its list (row 1: the dailies, row 0: the fevers), the open one (the dailies' second
    // row, the fevers' first), a difficulty, the sortie's start; what the open row showed as its time left.
    string StartTheOpenDailyMissionAt(int iDifficulty, int iList = 1)
    {
        OpenMissionTab(1);
        Until(() => Shown("SMission/_listView/Content/c0"));
        Program.Send("SMission/_listView/Content/c0", "OnSubmit", null);
        Until(() => Shown("SMission/SMissionSub/_listView/Content/c1/_txtRemainCount"));
        Program.Send("SMission/SMissionSub/_listView/Content/c" + iList, "OnSubmit", null);
        string Open = "SMission/SMissionSub/DailyMissionListPopup/_listView/Content/c" + iList;
        Until(() => Shown(Open + "/_txtLock") && Text(Open + "/_txtLock") == "Open");
        string strLeft = Text(Open + "/_txtUnlock");
        Program.Send(Open, "OnSubmit", null);
        Sortie("SMission/SMission3", iDifficulty);
        Until(() => SBattle._this != null && Shown("SBattle/Tanks/TankP1"));
        return strLeft;
    }

    [Fact]
    public void AnOpenDailyMissionRunsFromItsListToItsReportedResult()
    {
        StartTheOpenDailyMissionAt(1);
        Until(() => Count("UpdateDailyMissionReq") == 1);
        Until(() => Shown("SBattleResult/Title/missionName"));
        Assert.Equal("Supply Line Defense", Text("SBattleResult/Title/missionName"));
        LeaveTheResultForHome();
    }

    // Easy (seq4001_0.seq): enemy 2 (EnemyData.tsv, a 1 second wind-up) fires at the player's tank and hits it; its row's
    // skill 1 (every 2 seconds of battle, condition 300) raises its own attack by 10 (DataSkill row 1).
    [Fact]
    public void TheEventMissionsEnemyFiresAndThePlayersTankTakesDamageAndItsSkillFires()
    {
        StartTheEventMissionAt(0);
        Until(() => Shown("SBattle/Tanks/TankP1") && Shown("SBattle/Tanks/TankE2"));
        Tank tank = GameObject.Find("Canvas/scene/SBattle/Tanks/TankP1").GetComponent<Tank>();
        Tank enemy = GameObject.Find("Canvas/scene/SBattle/Tanks/TankE2").GetComponent<Tank>();
        Until(() => enemy._attack != null);
        int iAttack = enemy._attack.GetMax();
        Until(() => tank._HP.GetRate() < 1f && enemy._attack.GetMax() == iAttack + 10);
        Until(() => Count("UpdateEventMission2Req") == 1 && Shown("SBattleResult/Title/missionName"));
        LeaveTheResultForHome();
    }

    // A tank whose perk forbids attacking (the action mask's Attack_NotUse) still keeps each target as a search
    // candidate at that target's own distance on the ground.
    [Fact]
    public void ATankThatMayNotAttackKeepsEachTargetAtItsDistance()
    {
        StartTheBattleOfEpisode1At(1);
        Tank tank = GameObject.Find("Canvas/scene/SBattle/Tanks/TankP1").GetComponent<Tank>();
        Until(() => tank.GetSkillPerk() != null && tank._AiController._currentAI != null);
        FieldInfo fieldMask = typeof(SkillPerk).GetField("_uActionValue", BindingFlags.NonPublic | BindingFlags.Instance);
        fieldMask.SetValue(tank.GetSkillPerk(), (uint)SkillPerk.eActionValueType.Attack_NotUse);
        tank._bIsSearchRangeIgnore = true;   // as an enemy row's iOverSearch: every tank of the other side is a target
        tank._AiController._currentAI.UpdateAttackTargetCandidate();
        fieldMask.SetValue(tank.GetSkillPerk(), 0u);
        tank._bIsSearchRangeIgnore = false;
        TankAIController.TargetCandidateInfo info = Assert.Single(tank._AiController._listSearchTargetCandidate);
        Vector3 vDist = info.target.transform.position - tank.transform.position;
        vDist.y = 0f;
        Assert.True(vDist.magnitude > 0f);
        Assert.Equal(vDist.magnitude, info.fDist);
        Until(() => Shown("SBattleResult/_txtClearTime2") && Text("SBattleResult/_txtClearTime2") != "");
        LeaveTheResultForHome();
    }

    // Hard (seq4001_2.seq, open by EventMissionData's iOpenDiff): its conversation (c_eng.tsv) holds the battle; a tap ends it.
    [Fact]
    public void TheEventMissionsConversationPlaysInBattleAndATapEndsIt()
    {
        StartTheEventMissionAt(2);
        const string Conv = "SBattle/_goSConversationParent/SConversation";
        Until(() => Shown(Conv + "/Cell1/_textConv") && Text(Conv + "/Cell1/_textConv") == "Hold the spring line!");
        Program.Send(Conv, "OnClickTouch", null);
        Until(() => !Shown(Conv));
        Until(() => Count("UpdateEventMission2Req") == 1 && Shown("SBattleResult/Title/missionName"));
        LeaveTheResultForHome();
    }

    // A language picked after a conversation was read gives the next conversation from that language's file (c_jpn.tsv).
    [Fact]
    public void AConversationReadAfterTheLanguageChangesIsInTheNewLanguage()
    {
        ConversationTextManager.Init();
        Until(() => ConversationTextManager._bComplete);
        Assert.Equal("Hold the spring line!", ConversationTextManager.GetTextList("seq4001")[0].strSpeech);
        try
        {
            App.language.Set(Language.E_LANGUAGE.JPN);
            ConversationTextManager.Init();
            Until(() => ConversationTextManager._bComplete);
            Assert.Equal("春の戦線を守れ！", ConversationTextManager.GetTextList("seq4001")[0].strSpeech);
        }
        finally
        {
            App.language.Set(Language.E_LANGUAGE.ENG);
            ConversationTextManager.Init();
            Until(() => ConversationTextManager._bComplete);
        }
    }

    // On the raid tab: the open raid (c0), its detail screen's sortie, the sortie screen's start.
    static void SortieTheOpenRaid()
    {
        Program.Send("SMission/_listView/Content/c0", "OnSubmit", null);
        Until(() => Shown("SMission/SRaidMission2/_txtMVPName"));
        Program.Send("SRaidMission2", "OnClickCell", null);
        Until(() => GameObject.Find("SSortie") != null);
        Host.Wait(1);
        Program.Send("SSortie", "OnClickStart", null);
    }

    // The event tab's second banner (GetEventMissionBannerRes), its event mission (GetEventMissionsRes), a difficulty.
    void StartTheEventMissionAt(int iDifficulty)
    {
        OpenMissionTab(1);
        Until(() => Shown("SMission/_listView/Content/c1"));
        Program.Send("SMission/_listView/Content/c1", "OnSubmit", null);
        const string Sub = "SMission/SMissionSub/";
        Until(() => Shown(Sub + "_listView/Content/c0/_txtMissionName"));
        Assert.Equal("The Spring Offensive", Text(Sub + "_listView/Content/c0/_txtMissionName"));
        Program.Send(Sub + "_listView/Content/c0", "OnSubmit", null);
        Sortie(Sub + "SMission3", iDifficulty);
        Until(() => Count("StartEventMissionReq") == 1);   // the episode has no drama: the battle starts
    }

    [Fact]
    public void AnOpenFeverMissionRunsFromTheFeverListToItsReportedResult()
    {
        Assert.Equal("12 hours left", StartTheOpenDailyMissionAt(1, 0));   // the fever ends at 22:00, the server's clock past 09:00
        Until(() => Count("UpdateDailyMissionReq") == 1 && Shown("SBattleResult/Title/missionName"));
        LeaveTheResultForHome();
    }

    // The daily episode allows continues: Easy is lost after 2 seconds, and again right after each continue.
    [Fact]
    public void ALostDailyIsContinuedFreeThenWithItemsThenGivenUp()
    {
        StartTheOpenDailyMissionAt(0);
        const string Popup = "SBattle/_battleFadeOut/popupcontinue/";
        Until(() => Shown(Popup + "_freeInfoText"));
        Assert.Equal("1", Text(Popup + "_continueCurCountText"));   // StartGameRes's free continue
        Program.Send(Popup + "_btnContinueYes", "OnPointerClick", null);
        System.Func<int> Popups = () => Object.FindObjectsOfType<popupcontinue>().Length;
        Until(() => Count("BattleContinueReq") == 1 && Popups() == 2);
        Assert.True(Shown(Popup + "_continueRevangeCallImg"));   // no free one left: the continue item's offer
        popupcontinue pOffer = System.Array.Find(Object.FindObjectsOfType<popupcontinue>(), p => p._continueRevangeCallImg.gameObject.activeSelf);
        Assert.Equal("10", pOffer._continueCurCountText.text);   // the continue item's (id 2) count in the inventory, not item 1's 3
        Program.Send(Popup + "_btnContinueYes", "OnPointerClick", null);
        Until(() => Count("BattleContinueReq") == 2 && Popups() == 3);
        Program.Send(Popup + "_btnContinueNo", "OnPointerClick", null);
        Until(() => Count("UpdateMissionFailedReq") == 1);
        LeaveTheResultForHome();
    }

    [Fact]
    public void AMaterialFeverAfterAWonStoryBattleIsReportedAndLeadsToTheResult()
    {
        string strAnswer = Path.Combine(home.strDir, "data", "UpdateStoryMissionRes.json");
        File.WriteAllText(strAnswer, File.ReadAllText(strAnswer).Replace("\"Rank\": 3", "\"Rank\": 3, \"OccurMaterialFever\": true"));
        StartTheBattleOfEpisode1At(1);
        Until(() => GameObject.Find("ProductionCanvas/MaterialScene") != null);   // the episode's fever boss came out
        foreach (string strEvent in new[] { "StartTimer", "TimeOver", "EndGame" })   // the fever scene's animation events
        {
            Program.Send("ProductionCanvas/MaterialScene", strEvent, null);
            Host.Wait(1);
        }
        Until(() => Count("MaterialFeverReq") == 1 && GameObject.Find("ProductionCanvas/EndPopup/bg") != null);
        Program.Send("ProductionCanvas/EndPopup/bg", "OnPointerClick", null);
        Until(() => Shown("SBattleResult/_txtClearTime2"));
        LeaveTheResultForHome();
    }

    [Fact]
    public void AFinishedRaidsRewardIsConfirmedAndAnOpenRaidsBattleReachesItsResultAndHome()
    {
        OpenMissionTab(2);
        Until(() => Shown("SMission/_listView/Content/c1/_txtGauge"));
        Program.Send("SMission/_listView/Content/c1", "OnSubmit", null);   // the finished raid: its reward
        Until(() => Shown("SMission/RaidRewardAttend/cell0/_txtName"));
        Assert.Equal("Commander : Kaede", Text("SMission/RaidRewardAttend/cell0/_txtName"));
        Program.Send("SMission/RaidRewardAttend", "OnClickConfirm", null);
        Until(() => Shown("SMission/resultPopup/_text"));
        Program.Send("SMission/resultPopup", "OnClickYes", null);

        SortieTheOpenRaid();
        Until(() => Count("UpdateRaidMissionReq") == 1);
        Until(() => Shown("SBattleResult/Title/missionName"));
        LeaveTheResultForHome();
        Assert.Equal("315", Text("SBase/_topBar/_textFame"));   // 300 and the raid battle's reward of 15
    }

    [Fact]
    public void TwoStampsSentTogetherInARaidBattleEachGetAnIconOfTheirOwn()
    {
        OpenMissionTab(2);
        Until(() => Shown("SMission/_listView/Content/c0/_txtGauge"));
        SortieTheOpenRaid();
        Until(() => SBattle._this != null && Shown("SBattle/Tanks/TankP1"));

        PlayRaidStampMgr stamps = SBattle._this._uiAttack._playRaidStampMgr;
        Sprite sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
        stamps.PlayStampIcon("stamp1", sprite, "Kaede");
        stamps.PlayStampIcon("stamp2", sprite, "Guest");
        Host.Wait(1);
        Assert.Equal(new[] { "Kaede", "Guest" }, stamps._iconList.ConvertAll(icon => icon._playerName.text));
        Until(() => Shown("SBattleResult/Title/missionName"));
        LeaveTheResultForHome();
    }

    [Fact]
    public void TheCommandMapGivesAnOrderAnItemIsUsedAndTheMissionIsGivenUp()
    {
        StartTheBattleOfEpisode1At(1);
        const string Order = "SBattle/_uiCommand/_cmdOrder/_toggleGroup/T1";
        Host.Wait(2);   // the battle's start
        Program.Send("SBattle", "OnClickAttckAndCommand", "0");
        Until(() => Shown(Order + "/Text"));
        Assert.Equal("Stop and attack", Text(Order + "/Text"));
        Program.Send(Order, "OnPointerClick", null);
        Program.Send("SBattle/_uiCommand/_cmdOrder", "OnToggleOrder", "Canvas/scene/" + Order);
        Assert.Equal("On", Text(Order + "/OnOff/Text"));
        Program.Send("SBattle", "OnClickAttckAndCommand", "1");
        Assert.Equal(BattleUICommand.OrderType.MOVE_STOP_ATTACK, SBattle._this._uiCommand.GetOrder(SBattle._this._SelectTank._iTankId));

        Program.Send("SBattle/_uiAttack", "OnClickItemBag", null);   // the bag: StartStoryMissionRes's item in slot 1
        Until(() => Shown("SBattle/_uiAttack/btnItem/slots/Slots0/_txtExpain"));
        Assert.Equal("Battle itemx1", Text("SBattle/_uiAttack/btnItem/slots/Slots0/_txtExpain"));
        Program.Send("Slots0", "OnClickEachSlots", "Slots0");

        Program.Send("SBattle/_uiHeader", "OnClickGiveUp", null);
        Until(() => Shown("SBattle/PopupMetal/_text"));
        Assert.Equal("Give up this mission?", Text("SBattle/PopupMetal/_text"));
        Program.Send("SBattle/PopupMetal/_btnYes", "OnPointerClick", null);
        Until(() => Count("UpdateMissionFailedReq") == 1 && Count("UseItemBattleReq") == 1);
        LeaveTheResultForHome();
    }

    [Fact]
    public void ASpecialMissionFromTheCharacterTabRunsToItsReportedResult()
    {
        OpenMissionTab(3);
        Until(() => Shown("SMission/_listView/Content/c0/_txtMissionName"));
        Program.Send("SMission/_listView/Content/c0", "OnSubmit", null);
        Sortie("SMission/SMission3", 1);
        Until(() => Count("UpdateSpecialMissionReq") == 1 && Count("StartSpecialMissionReq") == 1);
        Until(() => Shown("SBattleResult/Title/missionName"));
        LeaveTheResultForHome();
    }
}

/// <summary>A player whose first team holds skill 1 (Attack up) of its commander (unit serial 1001) and no second skill.</summary>
public sealed class TeamSkillFixture : HomeFixture
{
    public TeamSkillFixture() : base(strData =>
    {
        string strStart = Path.Combine(strData, "StartGameRes.json");
        JsonNode start = JsonNode.Parse(File.ReadAllText(strStart));
        start["Teams"][0]["TeamSkills"][0] = JsonNode.Parse("{ \"UnitSn\": 1001, \"SkillId\": 1 }");
        File.WriteAllText(strStart, start.ToJsonString());
    }) { }
}

public sealed class TeamSkillTests : IClassFixture<TeamSkillFixture>
{
    public TeamSkillTests(TeamSkillFixture home) { }

    // The team's skill reaches its tank: the gauge names it, and its use (DataSkill row 1: attack +10 for 30 s) raises the tank's attack.
    [Fact]
    public void TheTeamsSkillIsOnTheBattlesGaugeAndItsUseRaisesTheTanksAttack()
    {
        BattleFlowTests.StartTheBattleOfEpisode1At(1);
        const string G = "SBattle/_uiAttack/_skillGauge";
        HomeFixture.Until(() => GameObject.Find("Canvas/scene/" + G + "/_textSkillName1") != null);
        Host.Wait(0.5f);   // the gauge's first frames: its skill descriptions closed
        Assert.Equal("Attack up", HomeFixture.Text(G + "/_textSkillName1"));
        Assert.Equal("10", HomeFixture.Text(G + "/_textSkillCost1"));
        Assert.Equal("0", HomeFixture.Text(G + "/_textSkillCost2"));   // no second skill: a blank slot
        Tank tank = SBattle._this._SelectTank;
        int iAttack = tank._attack.GetMax();
        Program.Send(G, "OnClickUseSkill", "0");
        HomeFixture.Until(() => tank._attack.GetMax() == iAttack + 10);
        HomeFixture.Until(() => tank.GetSkillPerk().GetSkill(0).fCurCoolTime > 0);   // its cooldown runs once the skill's scene ends
    }
}
