using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Party organize as a player reaches it from home's wheel: the first team's slots, the weapon picker, a
/// weapon chosen and confirmed. The game server stand-in answers with the shipped data (team 1: cannon,
/// turret, tracks, commander/attacker/driver; a long cannon spare).
/// </summary>
public sealed class OrganizeTests : IClassFixture<HomeFixture>
{
    const string O = "SOrganize", P = "SOrganize/SOrganizeParts";
    readonly HomeFixture home;

    public OrganizeTests(HomeFixture home) { this.home = home; }

    static string Text(string strPath) => HomeFixture.Text(strPath);
    static void Until(System.Func<bool> done) => HomeFixture.Until(done);
    static bool Shown(string strPath) => GameObject.Find("Canvas/scene/" + strPath) != null;
    int Count(string strReq) => Regex.Matches(home.Log, "POST " + strReq + " ").Count;

    // The picker's tabs are toggles the prefab wires to OnToggleBottom: the player taps the weapon tab.
    [Fact]
    public void AWeaponPickedForTheFirstTeamIsSentToTheServer()
    {
        Program.Send("SBase/_goRight", "OnClickMenu", "SBase/_goRight/Menu/menu21");
        Until(() => Shown(O + "/_goRight/btnUnit3/lv") && Text(O + "/_goRight/btnUnit3/lv") != "");
        Assert.Equal("Weapon", Text(O + "/_goRight/btnParts0/type"));
        Assert.Equal("Driver", Text(O + "/_goRight/btnUnit3/type"));
        Assert.Equal("Lv.2", Text(O + "/_goRight/btnUnit3/lv"));

        Program.Send(O + "/_goRight/btnParts0", "OnClickButton", "Canvas/scene/" + O + "/_goRight/btnParts0");
        Until(() => Shown(P + "/Right/ToggleGroup/Toggle1"));
        Program.Send(P, "OnToggleBottom", "Canvas/scene/" + P + "/Right/ToggleGroup/Toggle1");
        Until(() => Shown(P + "/_listView/Content/c1/_btnCell"));
        Assert.Equal("Equipped", Text(P + "/_listView/Content/c0/_txtEquip"));
        Assert.Equal("Lv.2", Text(P + "/_listView/Content/c1/_txtDevLv"));

        Program.Send(P + "/_listView/Content/c1/_btnCell", "OnPointerClick", null);
        Until(() => Text(P + "/_topBar/_txtWeapon") == "Long cannon");
        Program.Send(P, "OnClickConfirm", null);
        Until(() => Count("UpdateTeamListReq") == 1 && !Shown(P));
        Assert.StartsWith("<size=23>32</size>\n/100", Text(O + "/_txtWeight"));   // 12 t long cannon + 20 t turret on 100 t tracks
    }
}
