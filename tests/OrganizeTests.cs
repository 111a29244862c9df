/*
 * Drives the party organize and parts screens the way taps would. Program.Send delivers a handler
 * name to a GameObject path under Canvas/scene, and Until polls until the expected UI or request
 * appears. The asserts read UI texts and count the POST lines in the fixture's Log. Each test
 * class shares one fixture across its tests, so a test that changes shared party data puts it back
 * in finally. Most tests open organize from home's wheel first. ThreePartiesFixture rewrites the
 * fixture's JSON data before use, giving three parties, an extra set part, a level 2 base and two
 * bag items.
 */
using System.IO;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Party organize as a player reaches it from home's wheel: the first team's slots, the weapon picker, a
/// weapon chosen and confirmed. The game server stand-in answers with the shipped data (team 1: cannon,
/// turret, tracks, commander/attacker/driver; a long cannon spare).
/// </summary>
public sealed class OrganizeTests : IClassFixture<HomeFixture>
{
    /// <summary>
    /// Scene paths under Canvas/scene: the organize screen, and the parts, unit and skill pickers
    /// that open inside it.
    /// </summary>
    const string O = "SOrganize", P = "SOrganize/SOrganizeParts", U = "SOrganize/SOrganizeUnit", S = "SOrganize/ListSkill";
    readonly HomeFixture home;

    public OrganizeTests(HomeFixture home) { this.home = home; }

    static string Text(string strPath) => HomeFixture.Text(strPath);
    static void Until(System.Func<bool> done) => HomeFixture.Until(done);
    /// <summary>
    /// A path counts as shown only while GameObject.Find returns it; Find skips inactive objects,
    /// so a hidden panel reads as not shown.
    /// </summary>
    static bool Shown(string strPath) => GameObject.Find("Canvas/scene/" + strPath) != null;
    /// <summary>
    /// Counts the logged POST lines of one request name. The trailing space stops a name such as
    /// UpdateTeamListReq from also matching a longer name that begins with it.
    /// </summary>
    int Count(string strReq) => Regex.Matches(home.Log, "POST " + strReq + " ").Count;

    // The picker's tabs are toggles the prefab wires to OnToggleBottom: the player taps the weapon tab.
    [Fact]
    public void AWeaponPickedForTheFirstTeamIsSentToTheServer()
    {
        Open();
        // Team 1 as the shipped data draws it: a weapon in the first parts slot, a Lv.2 driver in
        // the fourth unit slot, and an attack of 21 before any change.
        Assert.Equal("Weapon", Text(O + "/_goRight/btnParts0/type"));
        Assert.Equal("Driver", Text(O + "/_goRight/btnUnit3/type"));
        Assert.Equal("Lv.2", Text(O + "/_goRight/btnUnit3/lv"));
        Assert.Equal("21", Attack());

        // The last argument passes the tapped button's own path with the message, as the prefab's
        // wiring would.
        Program.Send(O + "/_goRight/btnParts0", "OnClickButton", "Canvas/scene/" + O + "/_goRight/btnParts0");
        // The picker is built after the click, so its tab is waited for before it is tapped.
        Until(() => Shown(P + "/Right/ToggleGroup/Toggle1"));
        Program.Send(P, "OnToggleBottom", "Canvas/scene/" + P + "/Right/ToggleGroup/Toggle1");
        Until(() => Shown(P + "/_listView/Content/c1/_btnCell"));
        // In this picker c0 is the equipped weapon and c1 the Lv.2 spare that is picked next.
        Assert.Equal("Equipped", Text(P + "/_listView/Content/c0/_txtEquip"));
        Assert.Equal("Lv.2", Text(P + "/_listView/Content/c1/_txtDevLv"));

        // The pick first shows in the picker's top bar; confirm then sends the team as one
        // UpdateTeamListReq and closes the picker.
        Program.Send(P + "/_listView/Content/c1/_btnCell", "OnPointerClick", null);
        Until(() => Text(P + "/_topBar/_txtWeapon") == "Long cannon");
        Program.Send(P, "OnClickConfirm", null);
        // Both conditions must hold before team 1's weight and attack are read, so the organize
        // screen has been redrawn with the new weapon.
        Until(() => Count("UpdateTeamListReq") == 1 && !Shown(P));
        Assert.StartsWith("<size=22>32</size>\n/100", Text(O + "/_txtWeight"));   // 12 t long cannon + 20 t turret on 100 t tracks, as team 1 redraws it
        Assert.Equal("31", Attack());   // the long cannon hits harder
    }

    /// <summary>
    /// Opens organize from home's menu. It waits until the fourth unit slot shows a non-empty
    /// level, which means the team data has been drawn.
    /// </summary>
    void Open()
    {
        Program.Send("SBase/_goRight", "OnClickMenu", "SBase/_goRight/Menu/menu21");
        Until(() => Shown(O + "/_goRight/btnUnit3/lv") && Text(O + "/_goRight/btnUnit3/lv") != "");
    }

    // The parameter button steps to the simple, then the full frame: its attack row shows the team's value.
    string Attack()
    {
        const string F = O + "/DockDisplay/OrganizeParameterFrame/stats0/_txtValues";
        Program.Send(O, "OnClickDisplay", null);
        Program.Send(O, "OnClickDisplay", null);
        // The row must exist and also hold only digits, so the wait lasts until the value is
        // actually written into it.
        Until(() => Shown(F) && Regex.IsMatch(Text(F), @"^\d+$"));
        return Text(F);
    }

    [Fact]
    public void AUnitSlotOpensThePickerAndTheUnitPickedIsSent()
    {
        Open();
        Program.Send(O + "/_goRight/btnUnit1", "OnClickButton", "Canvas/scene/" + O + "/_goRight/btnUnit1");
        Until(() => Shown(U + "/_goRight/ToggleGroup/Toggle1"));
        Program.Send(U, "OnToggleBottom", "Canvas/scene/" + U + "/_goRight/ToggleGroup/Toggle1");
        Until(() => Shown(U + "/_listView/Content/c1/_btnCell"));
        Program.Send(U + "/_listView/Content/c1/_btnCell", "OnPointerClick", null);   // the attacker, for commander
        // The pick is stored before confirm: _alLastUnitSn at [0, 1] already holds unit 1002
        // before any request is sent.
        Assert.Equal(1002, SOrganizeUnit._this._alLastUnitSn[0, 1]);
        Program.Send(U, "OnClickConfirm", null);
        Until(() => Count("UpdateTeamListReq") == 1 && !Shown(U));
    }

    // A battle result opens team position 2 before the player has crewed it: the first team's picker still opens.
    [Fact]
    public void AUnitSlotOpensThePickerWhileAnotherOpenTeamHasNoCrew()
    {
        Open();
        SharedData.listMyParty[0].aiTeamStats[1] = 0;   // team 3002, open and empty
        // Whatever the outcome, finally puts team state -1 back, because the party list outlives
        // this test and is seen by the others on the fixture.
        try
        {
            Program.Send(O + "/_goRight/btnUnit1", "OnClickButton", "Canvas/scene/" + O + "/_goRight/btnUnit1");
            Until(() => Shown(U + "/_goRight/ToggleGroup/Toggle1"));
            Program.Send(U, "OnToggleBottom", "Canvas/scene/" + U + "/_goRight/ToggleGroup/Toggle1");
            Until(() => Shown(U + "/_listView/Content/c1/_btnCell"));
        }
        finally { SharedData.listMyParty[0].aiTeamStats[1] = -1; }
    }

    [Fact]
    public void ASkillPickedIsSentAndShownOnItsSlot()
    {
        Open();
        // The skill slot opens its list without a path argument; the list shows the skills that
        // fit the slot's unit.
        Program.Send(O + "/_goRight/btnSkill0", "OnClickButton", null);
        Until(() => Shown(S + "/_listView/Content/c0/_txtName"));
        Assert.Equal("Attack up", Text(S + "/_listView/Content/c0/_txtName"));   // the commander's skill
        Program.Send(S + "/_listView/Content/c0", "OnPointerClick", null);
        // The wait covers both the UpdateTeamSkillReq and the slot's own label, so the skill is
        // known to be shown on organize after the pick.
        Until(() => Count("UpdateTeamSkillReq") == 1 && Text(O + "/_goRight/btnSkill0/_txtName") == "Attack up");
    }

    [Fact]
    public void AutoOrganizeFillsTheTeamAndSendsIt()
    {
        Open();
        Program.Send(O, "OnClickAutoOrganize", null);
        Until(() => Shown(O + "/AutoOrganize/_goButtonGroup/Category3/_btnThis"));
        Program.Send(O + "/AutoOrganize/_goButtonGroup/Category3/_btnThis", "OnPointerClick", null);   // assault: the long cannon on tracks
        Until(() => Shown(O + "/PopupAutoResult/_btnYes"));
        Assert.Equal("Lv.3", Text(O + "/_goRight/btnUnit1/lv"));   // attacker 1001 (Lv.5), driver 1003 (its unit owned once), so commander 1002
        Program.Send(O + "/PopupAutoResult", "OnClickYes", null);
        // The filled team is sent when Yes is pressed on the result popup. The level checked above
        // was already drawn while the popup was open.
        Until(() => Count("UpdateTeamListReq") == 1);
    }

    // Team 2 is a fixed slot: its weapon slot opens the preset list, and the preset picked is sent and kept as the slot's state.
    [Fact]
    public void AFixedTeamPickedForTheSecondSlotIsSent()
    {
        // The first row of the preset list that the second team's weapon slot opens.
        const string F = O + "/FixedTeamList/_listView/Content/c0";
        Open();
        // The toggle is tapped and its OnToggleBottom handler is then sent by hand, the same
        // wiring the pickers use, to switch organize to team 2.
        Program.Send(O + "/_goRight/frame/ToggleGroup/Toggle1", "OnPointerClick", null);
        Program.Send(O, "OnToggleBottom", "Canvas/scene/" + O + "/_goRight/frame/ToggleGroup/Toggle1");
        Program.Send(O + "/_goRight/btnParts0", "OnClickButton", "Canvas/scene/" + O + "/_goRight/btnParts0");
        Until(() => Shown(F + "/_txtLv"));
        Assert.Equal("Lv.1", Text(F + "/_txtLv"));
        Program.Send(F, "OnPointerClick", null);
        Until(() => Count("UpdateTeamPreparedReq") == 1 && !Shown(O + "/FixedTeamList"));
        Assert.Equal(1, SharedData.listMyParty[0].aiTeamStats[1]);   // the preset's id
    }

    [Fact]
    public void ThePartySettingsShowTheBagOfTheOpenItemSlots()
    {
        // Written before Open, so the item slot response that the screen reads carries these
        // values. The test then waits for the settings panel's item button to show sprite bi31.
        File.WriteAllText(Path.Combine(home.strDir, "data", "GetItemSlotRes.json"),
            "{ \"ItemSlot\": { \"ItemSlot1\": 1, \"ItemSlot2\": 0, \"ItemSlot3\": 3, \"ItemSlot4\": -2, \"ItemSlot5\": -2 } }");
        Open();
        Program.Send(O, "OnClickNewSortFrame", null);
        Until(() => Shown(O + "/SPartyCompositionSetting/_btnItem")
            && GameObject.Find("Canvas/scene/" + O + "/SPartyCompositionSetting/_btnItem").GetComponent<Image>().sprite?.name == "bi31");
    }
}

/// <summary>A player with three parties, the set part 2009, a level 2 base and in the bag a set upgrade item (5) and a paint (6).</summary>
public sealed class ThreePartiesFixture : HomeFixture
{
    /// <summary>
    /// The base constructor receives the fixture's data folder; this lambda rewrites the JSON files
    /// the game reads from it.
    /// </summary>
    public ThreePartiesFixture() : base(strData =>
    {
        string strStart = Path.Combine(strData, "StartGameRes.json");
        JsonNode start = JsonNode.Parse(File.ReadAllText(strStart));
        // For i = 1 and 2 this adds PartySn 4002 with PartyNo 1 and PartySn 4003 with PartyNo 2,
        // and each new party has all three team states at -1.
        for (int i = 1; i < 3; i++)
            start["Parties"].AsArray().Add(JsonNode.Parse("{ \"PartySn\": " + (4001 + i) + ", \"PartyNo\": " + i + ", \"TeamState1\": -1, \"TeamState2\": -1, \"TeamState3\": -1 }"));
        start["PartsList"].AsArray().Add(JsonNode.Parse("{ \"PartsSn\": 2009, \"PartsId\": 400000001 }"));
        File.WriteAllText(strStart, start.ToJsonString());
        // The bag response is replaced outright: item 5 (InventorySn 5005) is the set upgrade item
        // and item 6 (InventorySn 5006) is the paint.
        File.WriteAllText(Path.Combine(strData, "GetInventoryListRes.json"), "{ \"GetInventoryList\": [ { \"InventorySn\": 5005, \"ItemId\": 5, \"ItemCount\": 1, \"TotalCount\": 1 }, { \"InventorySn\": 5006, \"ItemId\": 6, \"ItemCount\": 1, \"TotalCount\": 1 } ] }");
        File.WriteAllText(Path.Combine(strData, "BaseListRes.json"), "{ \"CurrentBaseId\": 1, \"Bases\": [ { \"BaseId\": 1, \"Level\": 2 } ] }");   // the upgrade's base level
    }) { }
}

/// <summary>Party 4 bought on the organize screen; a set part upgraded and a part recoloured on the parts screen.</summary>
public sealed class ThreePartiesTests : IClassFixture<ThreePartiesFixture>
{
    /// <summary>
    /// T is the fourth party's toggle, toggle3 counting from zero; it is locked because the data
    /// holds only three parties.
    /// </summary>
    const string O = "SOrganize", M = "SPartsManage", T = O + "/SortFrame/frame/pattern/PatternToggles/toggle3";
    readonly ThreePartiesFixture home;

    public ThreePartiesTests(ThreePartiesFixture home) { this.home = home; }

    static string Text(string strPath) => HomeFixture.Text(strPath);
    static void Until(System.Func<bool> done) => HomeFixture.Until(done);
    static bool Shown(string strPath) => GameObject.Find("Canvas/scene/" + strPath) != null;
    int Count(string strReq) => Regex.Matches(home.Log, "POST " + strReq + " ").Count;

    [Fact]
    public void ALockedPartySlotIsBoughtAndItsPartyShown()
    {
        Program.Send("SBase/_goRight", "OnClickMenu", "SBase/_goRight/Menu/menu21");
        Until(() => Shown(O + "/_goRight/btnUnit3/lv") && Text(O + "/_goRight/btnUnit3/lv") != "");
        // The pull-down shows the party toggles, so the lock on the fourth one can be tapped.
        Program.Send(O + "/SortFrame", "OnClickPullDown", null);
        Program.Send(T + "/_btnLock", "OnPointerClick", null);
        Until(() => Shown(O + "/PopupTraining/Text1"));
        Assert.Equal("Unlock party 4?", Text(O + "/PopupTraining/Text1"));
        Program.Send(O + "/PopupTraining", "OnClickYes", null);
        // The unlock counts as done once one PartySlotUnlockReq is posted and the result board is
        // shown.
        Until(() => Count("PartySlotUnlockReq") == 1 && Shown(O + "/PopupBoard/_text"));
        Assert.Equal("Party 4 is now open.", Text(O + "/PopupBoard/_text"));
        // After the unlock the new party is selected: its toggle is on, _iPartyIdx is 3
        // (zero-based, for party 4), and its unit slots show no level.
        Assert.True(GameObject.Find("Canvas/scene/" + T).GetComponent<Toggle>().isOn);
        Assert.Equal(3, SOrganize._this._iPartyIdx);
        Assert.Equal("", Text(O + "/_goRight/btnUnit1/lv"));   // its teams are empty
    }

    /// <summary>
    /// Opens the parts screen from home's wheel on the weapon tab. It waits for c1's equip label,
    /// so the list has at least two rows drawn.
    /// </summary>
    void OpenWeapons()
    {
        Program.Send("SBase/_goRight", "OnClickMenu", "SBase/_goRight/Menu/menu22");
        Until(() => Shown(M + "/_goRight/ToggleGroup/Toggle1"));
        Program.Send(M, "OnToggleBottom", "Canvas/scene/" + M + "/_goRight/ToggleGroup/Toggle1");
        Until(() => Shown(M + "/_listView/Content/c1/_txtEquip"));
    }

    [Fact]
    public void ASetPartIsUpgradedWithItsItem()
    {
        // Written before the upgrade, so the response returns part 2009 with its PartsId one
        // higher and item 5005 spent down to a count of 0.
        File.WriteAllText(Path.Combine(home.strDir, "data", "PartsUpgradeRes.json"), "{ \"Parts\": { \"PartsSn\": 2009, \"PartsId\": 400000002 }, \"Inventory\": { \"InventorySn\": 5005, \"ItemId\": 5, \"ItemCount\": 0, \"TotalCount\": 1 } }");
        OpenWeapons();
        Program.Send(M, "OnClickUpgradeSetHagane", null);
        Until(() => Shown(M + "/PopupSetUpgrade/_txtExplain"));
        Program.Send(M + "/PopupSetUpgrade", "OnClickYes", null);
        Until(() => Count("PartsUpgradeReq") == 1 && Shown(M + "/PopupSetUpgradeComplete/_txtExplain"));
        // Contains checks only the set's new name within the completion text, not the rest of its
        // wording.
        Assert.Contains("Set 1+", Text(M + "/PopupSetUpgradeComplete/_txtExplain"));
    }

    [Fact]
    public void APartIsRecolouredWithAPaint()
    {
        // The paint response gives part 2004 texture 1 and spends item 5006 down to 0.
        File.WriteAllText(Path.Combine(home.strDir, "data", "PartsColorRes.json"), "{ \"Parts\": { \"PartsSn\": 2004, \"PartsId\": 100000002, \"Texture\": 1 }, \"Inventory\": { \"InventorySn\": 5006, \"ItemId\": 6, \"ItemCount\": 0, \"TotalCount\": 1 } }");
        OpenWeapons();
        Program.Send(M + "/_listView/Content/c1/_btnCell", "OnPointerClick", null);   // the long cannon, after the set
        Program.Send(M, "OnClickChangePartsColor", null);
        Until(() => Shown(M + "/SChangePartsColor/_listView/Content/c0/_btnCell"));
        Program.Send(M + "/SChangePartsColor/_listView/Content/c0/_btnCell", "OnPointerClick", null);
        Program.Send(M + "/SChangePartsColor", "OnClickChange", null);
        Until(() => Count("PartsColorReq") == 1);
        Program.Send(M + "/SChangePartsColor", "OnClickBack", null);
        // Back closes the colour screen. The list cell of the painted part must then show sprite
        // w0001_1, which shows that the list was redrawn with the new texture.
        Until(() => !Shown(M + "/SChangePartsColor") && GameObject.Find("Canvas/scene/" + M + "/_listView/Content/c1/_imgIcon").GetComponent<Image>().sprite?.name == "w0001_1");
    }
}
