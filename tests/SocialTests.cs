/*
 * Drives home's menu wheel into the friend, quest, growth and training scenes by sending the
 * handlers' messages with Program.Send, then checks the shown texts and counts the POST lines in
 * the shared fixture's server log. Open and Back each block until the scene switch has finished,
 * so every test opens its scene, works in it and then returns. The ShowPopup tests build their
 * popups straight under SBase without opening a scene. Reads go through Text and Shown, which take
 * paths under Canvas/scene, and requests are checked with Count.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Friends, quests and achievements, base growth and training as a player reaches them from home's menu wheel,
/// with the game server stand-in's shipped answers. Each test starts and ends at home.
/// </summary>
public sealed class SocialTests : IClassFixture<HomeFixture>
{
    /// <summary>
    /// xUnit gives all tests in this class one HomeFixture instance, so its world and its Log are
    /// shared by every test here.
    /// </summary>
    readonly HomeFixture home;

    public SocialTests(HomeFixture home) { this.home = home; }

    static string Text(string strPath) => HomeFixture.Text(strPath);
    static void Until(Func<bool> done) => HomeFixture.Until(done);
    /// <summary>
    /// True when the path under Canvas/scene finds an object; the waits use it both to see a scene
    /// or popup appear and to see it go.
    /// </summary>
    static bool Shown(string strPath) => GameObject.Find("Canvas/scene/" + strPath) != null;
    /// <summary>
    /// Counts lines such as "POST QuestRewardReq " in the log. The trailing space stops a name from
    /// also matching a longer request name that starts with it, and strReq is used as a regex
    /// pattern as it stands.
    /// </summary>
    int Count(string strReq) => Regex.Matches(home.Log, "POST " + strReq + " ").Count;

    static void Open(string strMenu, string strScene)
    {
        // The argument names the wheel button, so strMenu picks the scene, for example "menu14"
        // opens SFriend.
        Program.Send("SBase/_goRight", "OnClickMenu", "SBase/_goRight/Menu/" + strMenu);
        // Waiting both for the new scene and for SBase to go means no tap reaches home while the
        // switch is still running.
        Until(() => Shown(strScene) && !Shown("SBase"));
    }

    static void Back(string strScene)
    {
        Program.Send(strScene, "OnClickBack", null);
        // Home counts as back only once its name box is shown and the left scene is gone; the half
        // second after that gives home more frames before the next step.
        Until(() => Shown("SBase/BoxName/_textName") && !Shown(strScene));
        Host.Wait(0.5f);
    }

    /// <summary>A tap on a tab: the toggle turns on and calls the handler its prefab wired.</summary>
    static void Tab(string strScene, string strToggle)
    {
        Program.Send(strScene + "/" + strToggle, "OnPointerClick", null);
        Program.Send(strScene, "OnToggle", strScene + "/" + strToggle);
    }

    [Fact]
    public void AFriendRemovedFromTheListIsDeletedOnTheServerAndLeavesTheList()
    {
        const string F = "SFriend";
        Open("menu14", F);
        Tab(F, "_goRight/ToggleGroup/Toggle3");
        // Waiting for the second row means both friends are built before the first row is read.
        Until(() => Shown(F + "/_listView/Content/c1/_txtName"));
        Assert.Equal("Max", Text(F + "/_listView/Content/c0/_txtName"));   // highest level first
        Assert.Equal("Erika", Text(F + "/_listView/Content/c1/_txtName"));
        // Shown as count over limit, so the removal below must turn it into "1/20".
        Assert.Equal("2/20", Text(F + "/_textListCount"));

        Program.Send(F + "/_listView/Content/c0/cell/delete", "OnPointerClick", null);
        Until(() => Shown(F + "/PopupBoard"));
        Assert.Equal("Remove Max from your friends?", Text(F + "/PopupBoard/_text"));
        Program.Send(F + "/PopupBoard", "OnClickYes", null);
        // The wait needs the request sent and the count updated, so the next read sees the rebuilt
        // list, where Erika has moved up into c0.
        Until(() => Count("FriendDeleteReq") == 1 && Text(F + "/_textListCount") == "1/20");
        Assert.Equal("Erika", Text(F + "/_listView/Content/c0/_txtName"));
        Back(F);
    }

    [Fact]
    public void FriendsSortByLastLoginAndANameSearchListsTheServersAnswer()
    {
        const string F = "SFriend";
        Open("menu14", F);
        Tab(F, "_goRight/ToggleGroup/Toggle3");
        // The sort toggle is waited for as well, so the click that follows has a target.
        Until(() => Shown(F + "/_listView/Content/c1/_txtName") && Shown(F + "/_goRight/SortFrame/_rtToggleGroup/toggle1"));
        Program.Send(F + "/_goRight/SortFrame/_rtToggleGroup/toggle1", "OnPointerClick", null);
        // Read straight after the click with no wait, so the new order has to be applied within
        // that call.
        Assert.Equal("Erika", Text(F + "/_listView/Content/c0/_txtName"));   // the last to log in first

        Program.Send(F, "OnClickNameSearch", null);
        Until(() => Shown(F + "/PopUpNameSearch/InputField"));
        Program.Send(F + "/PopUpNameSearch/InputField", "Append", "Lin");
        Program.Send(F + "/PopUpNameSearch/_btnSearch", "OnPointerClick", null);
        // The popup has to close after the single search request before the list is read.
        Until(() => Count("FriendSearchReq") == 1 && !Shown(F + "/PopUpNameSearch"));
        Assert.Equal("Lina", Text(F + "/_listView/Content/c0/_txtName"));
        Back(F);
    }

    [Fact]
    public void AReceivedRequestAcceptedIsAllowedOnTheServerAndLeavesTheInvitations()
    {
        const string F = "SFriend";
        Open("menu14", F);
        Tab(F, "_goRight/ToggleGroup/Toggle1");
        Until(() => Shown(F + "/_listView/Content/c0/_txtName"));
        Assert.Equal("Greta", Text(F + "/_listView/Content/c0/_txtName"));

        Program.Send(F + "/_listView/Content/c0/cell/accept", "OnPointerClick", null);
        Until(() => Shown(F + "/PopupBoard"));
        Assert.Equal("Greta wants to be friends. Accept?", Text(F + "/PopupBoard/_text"));
        Program.Send(F + "/PopupBoard", "OnClickYes", null);
        // No c0 row may be left after the accept, so Greta must be the only invitation in the
        // shipped answer.
        Until(() => Count("FriendAllowReq") == 1 && !Shown(F + "/_listView/Content/c0"));
        Back(F);
    }

    [Fact]
    public void AClearedQuestComesFirstAndItsRewardIsPaidIntoTheTopBar()
    {
        const string Q = "SQuest";
        Open("menu12", Q);
        Until(() => Shown(Q + "/_listview/Content/c1/_text1"));
        Assert.Equal("Clear missions", Text(Q + "/_listview/Content/c0/_text1"));   // claimable before in progress
        Assert.Equal("Progress 4/10", Text(Q + "/_listview/Content/c1/_text2"));
        Assert.Equal("Cleared 1/2", Text(Q + "/_textListTitle"));
        string strMaterial = Text(Q + "/_topbar/_textMaterial");

        Program.Send(Q + "/_listview/Content/c0/_btnCell", "OnPointerClick", null);
        // The popup can be shown before its reward line is filled in, so the wait also needs
        // non-empty text.
        Until(() => Shown(Q + "/PopupQuestReward/Reward0/Text") && Text(Q + "/PopupQuestReward/Reward0/Text") != "");
        Assert.Equal(1, Count("QuestRewardReq"));
        Assert.Equal("Material x 500", Text(Q + "/PopupQuestReward/Reward0/Text"));
        // The bar uses "n0" grouping. For example, "1,200" is parsed with AllowThousands to 1200,
        // and 1200 + 500 is expected as "1,700".
        Assert.Equal((int.Parse(strMaterial, System.Globalization.NumberStyles.AllowThousands) + 500).ToString("n0"), Text(Q + "/_topbar/_textMaterial"));
        Program.Send(Q + "/PopupQuestReward", "OnClickYes", null);
        Until(() => !Shown(Q + "/PopupQuestReward"));
        Back(Q);
    }

    [Fact]
    public void TheAchievementsTabListsAchievementsAndAnInProgressOneOnlyPreviewsItsReward()
    {
        const string Q = "SQuest";
        Open("menu12", Q);
        Until(() => Shown(Q + "/_listview/Content/c0/_text1"));
        Tab(Q, "_goRight/BG/ToggleGroup/Tog0");
        // Switching tabs fetches the list from the server. Waiting for "First story" in c1 keeps
        // the quest rows that were shown before from being read.
        Until(() => Count("AchievementListReq") == 1 && Shown(Q + "/_listview/Content/c1/_text1") && Text(Q + "/_listview/Content/c1/_text1") == "First story");
        Assert.Equal("Achievements 2", Text(Q + "/_textListTitle"));

        Program.Send(Q + "/_listview/Content/c1/_btnCell", "OnPointerClick", null);
        Until(() => Shown(Q + "/PopupAchieve"));
        // Opening the popup of an in-progress achievement must not claim anything.
        Assert.Equal(0, Count("AchievementRewardReq"));
        Program.Send(Q + "/PopupAchieve", "OnClickYes", null);
        Until(() => !Shown(Q + "/PopupAchieve"));
        Back(Q);
    }

    [Fact]
    public void AnAchievementPopupOpenedThroughItsShowPopupShowsTheRewardAndText()
    {
        // The list gives the reward kind and then its count, which the popup shows in _text11 and
        // _text13.
        PopupAchieve.ShowPopup(GameObject.Find("Canvas/scene/SBase"), new System.Collections.Generic.List<string> { "Material", "500" }, "First story");
        Until(() => Shown("SBase/PopupAchieve/_text3") && Text("SBase/PopupAchieve/_text3") == "First story");
        Assert.Equal("Material", Text("SBase/PopupAchieve/_text11"));
        Assert.Equal("500", Text("SBase/PopupAchieve/_text13"));
        Program.Send("SBase/PopupAchieve", "OnClickYes", null);
        Until(() => !Shown("SBase/PopupAchieve"));
    }

    [Fact]
    public void AQuestPopupOpenedThroughItsShowPopupShowsTheReward()
    {
        PopupQuest.ShowPopup(GameObject.Find("Canvas/scene/SBase"), new System.Collections.Generic.List<string> { "Material", "500" });
        Until(() => Shown("SBase/PopupQuest/_text11") && Text("SBase/PopupQuest/_text11") == "Material");
        Assert.Equal("500", Text("SBase/PopupQuest/_text13"));
        Program.Send("SBase/PopupQuest", "OnClickYes", null);
        Until(() => !Shown("SBase/PopupQuest"));
    }

    [Fact]
    public void ARewardPopupOpenedThroughItsShowPopupSaysWhichRewardCame()
    {
        // The "achieve" kind picks the achievement wording and the reward list is empty. The text
        // is checked only after the popup has filled it.
        PopupQuestReward.ShowPopup(GameObject.Find("Canvas/scene/SBase"), "1", new System.Collections.Generic.List<ObjectData>(), "achieve");
        Until(() => Shown("SBase/PopupQuestReward/_text1") && Text("SBase/PopupQuestReward/_text1") == "Achievement reward received.");
        Program.Send("SBase/PopupQuestReward", "OnClickYes", null);
        Until(() => !Shown("SBase/PopupQuestReward"));
    }

    [Fact]
    public void GoodsSpentOnAFacilityAreSentAndTakenFromTheGoodsBar()
    {
        const string G = "SGrowth";
        Open("menu11", G);
        // At least one growth request is needed, not exactly one.
        Until(() => Count("GetGrowthObjectReq") >= 1 && Shown(G + "/Fac1/Frame/Text1") && Text(G + "/Fac1/Frame/Text1") == "Headquarters");
        Assert.Equal("Lv.3/10", Text(G + "/Fac1/Frame/Text2"));
        Assert.Equal("5", Text(G + "/_topbar/c1/Text"));

        Program.Send(G, "OnClickFacility", G + "/Fac1");
        Until(() => Shown(G + "/PopupGrowth/_textUseCnt"));
        Assert.Equal("x5", Text(G + "/PopupGrowth/_textGoodsCount"));
        // The goods bar shows 5. One tap on plus makes the use count 2, so after the upgrade the
        // bar must show 5 - 2 = 3.
        Program.Send(G + "/PopupGrowth", "OnClickPlus", null);
        Assert.Equal("2", Text(G + "/PopupGrowth/_textUseCnt"));
        Program.Send(G + "/PopupGrowth", "OnClickYes", null);
        Until(() => Count("GrowthObjectUpgradeReq") == 1 && !Shown(G + "/PopupGrowth"));
        // The bar is updated after the popup has closed, so this is a separate wait.
        Until(() => Text(G + "/_topbar/c1/Text") == "3");
        Back(G);
    }

    [Fact]
    public void AUnitInAPartyIsRefusedAndOnePutInAFreeTrainingSlotIsSentOnLeaving()
    {
        const string T = "STraining";
        Open("menu24", T);
        Until(() => Shown(T + "/Left/Cell1/btnUnit/_textName"));
        // Cell1 is already taken by a unit the server reports in training, which leaves Cell2 as
        // the free slot.
        Assert.Equal("Unit 2", Text(T + "/Left/Cell1/btnUnit/_textName"));   // in training on the server

        // The handler gets the path of the slot's button, which marks Cell2 as the slot to fill.
        Program.Send(T + "/Left/Cell2", "OnClickTraining", T + "/Left/Cell2/btnTraining");
        Until(() => Shown(T + "/Right/_listview/Content/c1/_textName"));
        Program.Send(T + "/Right/_listview/Content/c3", "OnPointerClick", null);   // Unit 1 is in a party
        // A tap on a unit in a party leaves the slot empty.
        Assert.False(Shown(T + "/Left/Cell2/btnUnit"));
        Assert.Equal("Unit 3", Text(T + "/Right/_listview/Content/c1/_textName"));
        Program.Send(T + "/Right/_listview/Content/c1", "OnPointerClick", null);
        Assert.Equal("Unit 3", Text(T + "/Left/Cell2/btnUnit/_textName"));

        // No add request is sent while the scene is open. The one request comes only from leaving
        // it through Back.
        Assert.Equal(0, Count("TrainingAddUnitReq"));
        Back(T);
        Assert.Equal(1, Count("TrainingAddUnitReq"));
    }
}
