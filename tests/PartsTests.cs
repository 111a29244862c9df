using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The parts list and development as a player reaches them from home's wheel. The game server stand-in
/// answers with the shipped data (a cannon, a turret and tracks on team 1, a spare long cannon; 1,200
/// material). Each test starts and ends at home.
/// </summary>
public sealed class PartsTests : IClassFixture<HomeFixture>
{
    const string M = "SPartsManage", D = "SDevelop";
    readonly HomeFixture home;

    public PartsTests(HomeFixture home) { this.home = home; }

    static string Text(string strPath) => HomeFixture.Text(strPath);
    static void Until(System.Func<bool> done) => HomeFixture.Until(done);
    static bool Shown(string strPath) => GameObject.Find("Canvas/scene/" + strPath) != null;
    int Count(string strReq) => Regex.Matches(home.Log, "POST " + strReq + " ").Count;

    static string[] Toasts()
    {
        Transform overlay = GameObject.Find("overlay").transform;
        return Enumerable.Range(0, overlay.childCount).Select(i => overlay.GetChild(i)).Where(t => t.name == "toast")
            .Select(t => t.Find("_text").GetComponent<Text>().text).ToArray();
    }

    void Home(string strScreen)
    {
        Program.Send(strScreen, "OnClickBack", null);
        Until(() => !Shown(strScreen) && Shown("SBase/BoxName/_textName"));
    }

    // The weapon tab is a toggle the prefab wires to OnToggleBottom: the player taps it.
    void OpenWeapons()
    {
        Program.Send("SBase/_goRight", "OnClickMenu", "SBase/_goRight/Menu/menu22");
        Until(() => Shown(M + "/_goRight/ToggleGroup/Toggle1"));
        Program.Send(M, "OnToggleBottom", "Canvas/scene/" + M + "/_goRight/ToggleGroup/Toggle1");
        Until(() => Shown(M + "/_listView/Content/c1/_txtEquip"));
    }

    [Fact]
    public void ALockTappedOnAPartIsSentAndShownOnItsCell()
    {
        OpenWeapons();
        Assert.Equal("Lv.2", Text(M + "/_listView/Content/c0/_txtDevLv"));   // the spare long cannon, newest first
        Assert.Equal("Equipped", Text(M + "/_listView/Content/c1/_txtEquip"));
        Assert.Equal("Long cannon", Text(M + "/_topBar/_txtWeapon"));

        Program.Send(M + "/_listView/Content/c0/_btnLock", "OnPointerClick", null);
        Until(() => Count("PartsLockReq") == 1);
        Until(() => GameObject.Find("Canvas/scene/" + M + "/_listView/Content/c0/_btnLock").GetComponent<Image>().sprite.name == "locked");
        Home(M);
    }

    [Fact]
    public void TheSetUpgradeRefusesAPartThatIsNoSet()
    {
        OpenWeapons();
        Program.Send(M, "OnClickUpgradeSetHagane", null);
        Until(() => Toasts().Contains("Only set parts can be upgraded."));
        Assert.Equal(0, Count("PartsUpgradeReq"));
        Home(M);
    }

    // Three developments: the reveal plays from its bundle, then the result list and the develop log hold all three parts.
    [Fact]
    public void ThreeDevelopmentsPlayTheRevealAndListAllThreeParts()
    {
        const string R = "ProductionCanvas/dev_scene/root/", L = D + "/_goRightFrame/_lvLog/Content/c";
        File.WriteAllText(Path.Combine(home.strDir, "data", "PartsDevelopRes.json"), "{ \"GetParts\": [ { \"PartsSn\": 2010, \"PartsId\": 200000001 }, { \"PartsSn\": 2011, \"PartsId\": 100000002 }, { \"PartsSn\": 2012, \"PartsId\": 300000001 } ] }");
        Program.Send("SBase/_goRight", "OnClickMenu", "SBase/_goRight/Menu/menu31");
        Until(() => Shown(D + "/_topBar/_textParts") && Text(D + "/_topBar/_textParts") == "4/100");
        Assert.Equal("1,200", Text(D + "/_topBar/_textMaterial"));
        Program.Send(D + "/_goRightFrame", "OnClickDevCntPlus", null);
        Program.Send(D + "/_goRightFrame", "OnClickDevCntPlus", null);
        Program.Send(D, "OnClickDevelop", null);   // 300 material, the pickers' start, three times
        Until(() => Shown(D + "/PopupMetal/_text"));
        Assert.Equal("Develop for 900 material?\nMaterial 1200 -> 300", Text(D + "/PopupMetal/_text"));
        Program.Send(D + "/PopupMetal", "OnClickYes", null);
        Until(() => Count("PartsDevelopReq") == 1 && Text(D + "/_topBar/_textParts") == "7/100");
        Assert.Equal("300", Text(D + "/_topBar/_textMaterial"));
        Until(() => GameObject.Find(R + "dev_scene_1_root_ani/70") != null);
        Until(() => GameObject.Find(R + "btnParts2/_txtDevLv") != null);
        Assert.Equal("Lv.2", GameObject.Find(R + "btnParts0/_txtDevLv").GetComponent<Text>().text);   // the long cannon
        Assert.Equal("Lv.1", GameObject.Find(R + "btnParts1/_txtDevLv").GetComponent<Text>().text);   // the top
        Assert.Equal(new[] { ": Tracks Lv.1 ★ COMMON", ": Turret Lv.1 ★ COMMON", ": Cannon Lv.2 ★ RARE" }, new[] { Text(L + "0/_text3"), Text(L + "1/_text3"), Text(L + "2/_text3") });   // the develop log's rows, newest first
    }

    // The sort popup's toggles are wired to its OnToggle handlers: the player drops the close-combat genre and sorts by develop level.
    [Fact]
    public void TheSortPopupFiltersAGenreOutAndSortsTheList()
    {
        const string S = M + "/PopupSortParts";
        OpenWeapons();
        Program.Send(M + "/_sortBar", "OnClickSort", null);
        Until(() => Shown(S + "/_goCategory/Toggle1"));
        Program.Send(S + "/_goCategory/Toggle1", "OnPointerClick", null);
        Program.Send(S, "OnToggleCategory", "Canvas/scene/" + S + "/_goCategory/Toggle1");
        Program.Send(S + "/_goBasic/Toggle8", "OnPointerClick", null);
        Program.Send(S, "OnToggleBasic", "Canvas/scene/" + S + "/_goBasic/Toggle8");
        Program.Send(S, "OnClickOK", null);
        Until(() => !Shown(S) && !Shown(M + "/_listView/Content/c1/_txtEquip"));
        Assert.Equal("Lv.2", Text(M + "/_listView/Content/c0/_txtDevLv"));   // only the long cannon is left
        Assert.Equal("Develop level", Text(M + "/_sortBar/_btnSort/Child0"));
        Home(M);
    }

    // Cancel leaves the sort as it was: the list, redrawn on the popup's close, still holds both weapons.
    [Fact]
    public void TheSortPopupsCancelKeepsTheListAsItWas()
    {
        const string S = M + "/PopupSortParts";
        OpenWeapons();
        Program.Send(M + "/_sortBar", "OnClickSort", null);
        Until(() => Shown(S + "/_goCategory/Toggle1"));
        Program.Send(S + "/_goCategory/Toggle1", "OnPointerClick", null);
        Program.Send(S, "OnToggleCategory", "Canvas/scene/" + S + "/_goCategory/Toggle1");
        Program.Send(S, "OnClickCancel", null);
        Until(() => !Shown(S));
        Host.Wait(1);
        Assert.True(Shown(M + "/_listView/Content/c1/_txtEquip"));   // the close-combat cannon is still listed
        Home(M);
    }

    [Fact]
    public void TheBasePickerListsTheBasesAndGoesBack()
    {
        Program.Send("SBase/_goRight", "OnClickMenu", "SBase/_goRight/Menu/menu31");
        Until(() => Shown(D + "/_txtBaseName") && Text(D + "/_txtBaseName") != "");
        Program.Send(D, "OnClickChangeBase", null);
        Until(() => Shown(D + "/DevelopBase/_list/Content/c0/_textName"));
        Assert.Equal("Headquarters", Text(D + "/DevelopBase/_list/Content/c0/_textName"));
        Assert.Equal("Bases", Text(D + "/DevelopBase/BaseList/textList"));
        Program.Send(D + "/DevelopBase", "OnClickBack", null);
        Until(() => !Shown(D + "/DevelopBase"));
    }

    // A made turret whose model bundle is missing: its reveal loads the default turret instead of stopping.
    [Fact]
    public void AMadePartWhoseModelIsMissingIsRevealedWithTheDefaultModel()
    {
        TeamDatabase.GetTankTopData(2).strFileName = "top_0099";   // no such bundle
        GameObject goBase = GameObject.Find("Canvas/scene/SBase");
        App.sceneManager.AddSubScene(goBase, "SProduction", true, false, new object[] { goBase, 1, 2, 1, (int)Defines.E_PARTS_TYPE.TOP, (byte)1 });
        Until(() => Shown("SBase/SProduction/parts/rot_top"));
    }
}
