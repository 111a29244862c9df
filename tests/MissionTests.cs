/*
 * Drives the mission and sortie screens as a player would. Each step sends a message to an object
 * found by its path, then polls with Until for the UI the step should produce, and the test checks
 * texts, shared game state and how often each request appears in the fixture's log. Two navigation
 * helpers bring the screens to the story difficulty list or to a given mission tab, and most tests
 * start from one of them. A test that needs a different server reply writes a response file into
 * the fixture's data folder before navigating, so the screen loads that reply.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Missions and sortie as a player walks them from home: the sortie button, the story tab, a chapter, an
/// episode, a difficulty, the sortie screen and its start. The game server stand-in answers with the shipped
/// data (chapter 1 holding episode 1001, nothing cleared yet). Each test runs in a process of its own (tests/run)
/// and starts at home.
/// </summary>
public sealed class MissionTests : IClassFixture<HomeFixture>
{
    /// <summary>
    /// Path prefix of the third mission level, nested under SMission/SMission2, used with Shown and
    /// Text, which both resolve paths under Canvas/scene.
    /// </summary>
    const string M3 = "SMission/SMission2/SMission3";
    /// <summary>
    /// Shared fixture: Count reads its Log, and tests write reply files under its strDir.
    /// </summary>
    readonly HomeFixture home;

    public MissionTests(HomeFixture home) { this.home = home; }

    static string Text(string strPath) => HomeFixture.Text(strPath);
    static void Until(System.Func<bool> done) => HomeFixture.Until(done);
    /// <summary>
    /// GameObject.Find returns only active objects, so Shown means the object exists and is active,
    /// not merely that it was built.
    /// </summary>
    static bool Shown(string strPath) => GameObject.Find("Canvas/scene/" + strPath) != null;
    /// <summary>
    /// The trailing space keeps a name from matching a longer request that shares its prefix. For
    /// example, two "POST DropObjectReq ..." lines in the log give 2.
    /// </summary>
    int Count(string strReq) => Regex.Matches(home.Log, "POST " + strReq + " ").Count;

    // The bottom tabs' toggles are wired to OnToggleBottom by the prefab: the player taps the story tab.
    void OpenDifficultiesOfTheFirstEpisode()
    {
        // Starts from home's sortie button and waits until the header reads "All missions", so the
        // mission screen is filled before its tab is tapped.
        Program.Send("SBase", "OnClickSortie", null);
        Until(() => Shown("SMission/_goRight/sortframe/Text") && Text("SMission/_goRight/sortframe/Text") == "All missions");
        // The third argument is the toggle's full path, handed to the handler as the tapped
        // toggle; unlike Shown's paths, it includes Canvas/scene.
        Program.Send("SMission", "OnToggleBottom", "Canvas/scene/SMission/_goRight/List/BG/ToggleGroup/Toggle0");
        Until(() => Shown("SMission/_listView/Content/c0/_txtAct"));
        Assert.Equal("Chapter 1", Text("SMission/_listView/Content/c0/_txtAct"));

        // OnSubmit on the list's first cell selects it as a tap would.
        Program.Send("SMission/_listView/Content/c0", "OnSubmit", null);
        // The chapter title on SMission2 confirms the chapter screen opened on chapter 1, not just
        // that it exists.
        Until(() => Shown("SMission/SMission2/_goLeft/imgPanel/Text") && Text("SMission/SMission2/_goLeft/imgPanel/Text") == "Chapter 1");
        Program.Send("SMission2", "OnToggleBottom", "Canvas/scene/SMission/SMission2/_goRight/List/BG/ToggleGroup/Toggle0");
        Until(() => Shown("SMission/SMission2/_listView/Content/c0/_txtAct"));
        Assert.Equal("Episode 1", Text("SMission/SMission2/_listView/Content/c0/_txtAct"));

        Program.Send("SMission2/_listView/Content/c0", "OnSubmit", null);
        // c3 is the fourth and last difficulty row; waiting for it means all rows exist before
        // callers read or tap c0 to c3.
        Until(() => Shown(M3 + "/_listView/Content/c3/_txtDifficult"));
        // Gives the screen half a second more of run time before the caller sends its taps.
        Host.Wait(0.5f);
    }

    /// <summary>
    /// The tab index is appended to this prefix: OpenMissionsAtTab(2) targets ".../Toggle2".
    /// </summary>
    const string Tabs = "SMission/_goRight/List/BG/ToggleGroup/Toggle";

    /// <summary>
    /// Unlike the story path, this first sends OnPointerClick to the toggle so its own state
    /// changes, then calls OnToggleBottom. It does not wait for the tab's contents; each caller
    /// waits for the cell it needs.
    /// </summary>
    void OpenMissionsAtTab(int iTab)
    {
        Program.Send("SBase", "OnClickSortie", null);
        Until(() => Shown("SMission/_goRight/sortframe/Text") && Text("SMission/_goRight/sortframe/Text") == "All missions");
        Program.Send(Tabs + iTab, "OnPointerClick", null);
        Program.Send("SMission", "OnToggleBottom", "Canvas/scene/" + Tabs + iTab);
    }

    [Fact]
    public void AStoryMissionChosenFromHomeIsStartedOnTheServerWithTheFirstTeam()
    {
        OpenDifficultiesOfTheFirstEpisode();
        Assert.Equal("Easy", Text(M3 + "/_listView/Content/c0/_txtDifficult"));
        Assert.Equal("10", Text(M3 + "/_listView/Content/c0/_txtFuel"));   // the episode's fuel for Easy
        Assert.Equal("Very Hard", Text(M3 + "/_listView/Content/c3/_txtDifficult"));

        // c0 is the Easy row; submitting it opens the sortie screen for that difficulty.
        Program.Send(M3 + "/_listView/Content/c0", "OnSubmit", null);
        Until(() => Shown(M3 + "/SSortie/_goLeft/BlackBoard/txtMap") && Text(M3 + "/SSortie/_goLeft/BlackBoard/txtMap") == "Easy");
        Assert.Equal("Episode 1", Text(M3 + "/SSortie/_goLeft/BlackBoard/txtStory2"));
        Assert.Equal("Destroy every enemy tank.", Text(M3 + "/SSortie/_goLeft/BlackBoard/txtDescribe"));
        Assert.Equal("Team 1", Text(M3 + "/SSortie/_teamList/_rtWheel/c0/_txtTeamNum"));

        Program.Send("SSortie", "OnClickStart", null);
        // Waits for exactly one start request and for the mission screen to close; the episode and
        // difficulty are then read from SharedData, where c0 gives difficulty index 0.
        Until(() => Count("StartStoryMissionReq") == 1 && !Shown("SMission"));
        Assert.Equal(1, Count("DropObjectReq"));
        Assert.Equal(1001, SharedData.iEpisodeId);
        Assert.Equal(0, SharedData.iDifficultyCurrentmission);
    }

    [Fact]
    public void AClearedDifficultysRewardDetailMarksItsRewardObtained()
    {
        // The arrays hold one entry per difficulty, index 0 being Easy: Easy is cleared at rank 2
        // and the rest are not. The file must exist before the list loads.
        File.WriteAllText(Path.Combine(home.strDir, "data", "GetStoryMissionsRes.json"),
            "{ \"Missions\": { \"1\": [ { \"EpisodeId\": 1001, \"Rank\": [2, 0, 0, 0], \"ClearState\": [true, false, false, false], \"NeedFuel\": [10, 8, 6, 5] } ] } }");
        OpenDifficultiesOfTheFirstEpisode();
        Program.Send(M3 + "/_listView/Content/c0/rewardicon/btnDetail", "OnPointerClick", null);   // Easy, cleared at rank 2
        Until(() => Shown(M3 + "/RewardDetailSingle/_txtBottomTitle"));
        // The obtained mark is the enabled state of the _imgBottomGet image, not whether the
        // object exists.
        Assert.True(GameObject.Find("Canvas/scene/" + M3 + "/RewardDetailSingle/_imgBottomGet").GetComponent<UnityEngine.UI.Image>().enabled);
    }

    [Fact]
    public void HardStaysLockedUntilNormalIsCleared()
    {
        OpenDifficultiesOfTheFirstEpisode();
        // Takes the drop request count before the tap, so the final check sees only what the tap
        // caused.
        int iDrops = Count("DropObjectReq");

        // c2 is the Hard row. With Normal not cleared, the tap should bring up a popup instead of
        // the sortie screen.
        Program.Send(M3 + "/_listView/Content/c2", "OnSubmit", null);
        Until(() => Shown(M3 + "/PopupBoard/_text"));
        Assert.Equal("Clear Normal first.", Text(M3 + "/PopupBoard/_text"));
        // Waits a second so that a sortie screen opened late would still be caught by the check
        // below.
        Host.Wait(1);
        Assert.False(Shown(M3 + "/SSortie"));
        Assert.Equal(iDrops, Count("DropObjectReq"));
    }

    [Fact]
    public void ARaidOnTheEmergencyTabShowsItsStandingAndWhoJoined()
    {
        // Tab 2 is the emergency tab, which lists raids.
        OpenMissionsAtTab(2);
        Until(() => Shown("SMission/_listView/Content/c0/_txtName"));
        Assert.Equal("The Iron Fortress", Text("SMission/_listView/Content/c0/_txtName"));
        Assert.Equal("Kaede's raid", Text("SMission/_listView/Content/c0/_txtInformation"));
        Assert.Equal("600/1000", Text("SMission/_listView/Content/c0/_txtGauge"));

        Program.Send("SMission/_listView/Content/c0", "OnSubmit", null);
        Until(() => Shown("SMission/SRaidMission2/_txtMVPName") && Text("SMission/SRaidMission2/_txtMVPName") == "Kaede");
        Assert.Equal("3400", Text("SMission/SRaidMission2/_txtTTPoint"));
        // Opening the raid asks the server for its info exactly once.
        Assert.Equal(1, Count("GetRaidMissionInfoReq"));

        Program.Send("SRaidMission2", "OnClickRaidAttendList", null);
        Until(() => Shown("SMission/SRaidMission2/RaidAttendList/_listView/Content/c1/_txtName"));
        // The name text has two spaces between the title and the name, as the screen builds it.
        Assert.Equal("Commander  Guest", Text("SMission/SRaidMission2/RaidAttendList/_listView/Content/c1/_txtName"));
    }

    [Fact]
    public void TheRaidJoinListOpenedOnTheMissionScreenShowsTheMvpAndTheDiscoverer()
    {
        OpenMissionsAtTab(2);
        Until(() => Shown("SMission/_listView/Content/c1/_txtName"));
        Program.Send("SMission/_listView/Content/c1", "OnSubmit", null);   // the finished raid: its reward and who joined
        Until(() => Shown("SMission/RaidRewardAttend"));

        // Builds the join list straight onto the mission screen from the prefab in Resources, with
        // no button in between.
        RaidAttendList.InstantiatePrefab(GameObject.Find("Canvas/scene/SMission"), (GameObject)Resources.Load("Prefab/Scene/SRaidMission/RaidAttendList"));
        Until(() => Shown("SMission/RaidAttendList/_listView/Content/c0/_txtMVPPnt"));
        Assert.Equal("Commander  Kaede", Text("SMission/RaidAttendList/_listView/Content/c0/_txtName"));   // most damage, and the raid's owner
        Assert.Equal("MVP : 50", Text("SMission/RaidAttendList/_listView/Content/c0/_txtMVPPnt"));
        Assert.Equal("Discovery : 100", Text("SMission/RaidAttendList/_listView/Content/c0/_txtDiscoverPnt"));
    }

    [Fact]
    public void TheRaidChatShowsTheServersPhraseAndSavesTheSpeakerOnLeaving()
    {
        OpenMissionsAtTab(2);
        // The raid chat opens from the mission screen's own button.
        Program.Send("SMission", "OnClickRaidChatButton", null);
        const string C = "SMission/SRaidMissionChatting";
        Until(() => Shown(C + "/_listView_Character/Content/c0"));
        Assert.Equal("Unit 1", Text(C + "/_goCharacter/imgFrame/txtCharacterName"));   // the server's speaker, unit sn 1001

        Program.Send(C, "OnClickChattingTextSetting", null);
        Until(() => Shown(C + "/_listView_Message/Content/c1"));
        Assert.Equal("Cover me, I'm going in!", Text(C + "/_listView_Message/Content/c0/_txtChatMessage"));
        Assert.Equal("Thanks for the help!", Text(C + "/_listView_Message/Content/c1/_txtChatMessage"));   // no phrase 2 stored: the default

        Program.Send(C, "OnClickBack", null);
        // Leaving the chat must send exactly one SetRaidChatReq and close the chat screen.
        Until(() => Count("SetRaidChatReq") == 1 && !Shown(C));
    }

    [Fact]
    public void ADailyMissionIsUnlockedFromTheEventTabSpendingOneOfTheDaysUnlocks()
    {
        // Tab 1 is the event tab; its first cell is the daily banner.
        OpenMissionsAtTab(1);
        Until(() => Shown("SMission/_listView/Content/c0"));
        Program.Send("SMission/_listView/Content/c0", "OnSubmit", null);   // the daily banner
        const string Sub = "SMission/SMissionSub";
        Until(() => Shown(Sub + "/_listView/Content/c1/_txtRemainCount"));
        Assert.Equal("Unlocks left: 3", Text(Sub + "/_listView/Content/c1/_txtRemainCount"));

        Program.Send(Sub + "/_listView/Content/c1", "OnSubmit", null);
        const string List = Sub + "/DailyMissionListPopup/_listView/Content/c0";
        Until(() => Shown(List + "/_txtMissionName"));
        Assert.Equal("Supply Line Defense", Text(List + "/_txtMissionName"));
        Assert.Equal("Locked", Text(List + "/_txtLock"));

        Program.Send(List, "OnSubmit", null);
        Until(() => Shown("SMission/PopupBoard/_text"));
        // The confirm text shows the unlock count going from 3 to 2.
        Assert.Equal("Unlock Supply Line Defense?\nUnlocks left: 3 → 2", Text("SMission/PopupBoard/_text"));
        Program.Send("SMission/PopupBoard", "OnClickYes", null);
        // Two waits in order: first the unlock request is sent, then the popup's text is replaced
        // by the result message.
        Until(() => Count("DailyMissionUnlockReq") == 1);
        Until(() => Shown("SMission/PopupBoard/_text") && Text("SMission/PopupBoard/_text") == "Supply Line Defense is now open.");
    }

    // Seven character banners share the strip's five cells: five steps right bring the first cell round to the sixth.
    [Fact]
    public void ABannerCellBroughtRoundShowsTheBannerOfItsNewPlace()
    {
        // Adds seven banners of type 5, ids 500 to 506, to the banner data before the tab opens,
        // so the strip is built from them.
        for (int i = 0; i < 7; ++i)
            BaseBannerManager.stData.param.Add(new BaseBannerByteData.Param { iId = 500 + i, iType = 5, strImageUrl = "banner/c" + i + "_{0}.png" });
        OpenMissionsAtTab(3);
        const string Strip = "SMission/EventMissionBanner/_bannerList";
        Until(() => Shown(Strip + "/_rtWheel/c4"));
        // Trace: c0 starts on banner index 0, each right step moves it one place, and after five
        // steps it shows index 5, id 500 + 5 = 505. Each step gets a second for its movement to
        // finish.
        for (int i = 0; i < 5; ++i)
        {
            Program.Send(Strip, "OnClickRight", null);
            Host.Wait(1);
        }
        Assert.Equal(505, GameObject.Find("Canvas/scene/" + Strip + "/_rtWheel/c0").GetComponent<CellEventBanner>()._stBanner.iId);
    }
}
