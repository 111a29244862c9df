/*
 * Exercises recruiting from home's menu wheel: it opens the standard or fame recruit screen, taps
 * a pull, answers the confirm popup, then drives the production canvas and checks texts, sprites,
 * table state and request counts. Most tests end with BackHome, which changes the scene back to
 * SBase and waits until the recruit screen is gone, so the next test in the shared fixture starts
 * at home. Two tests change game tables in place before pulling, so the screens read the changed
 * entries.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Recruiting as a player reaches it from home: the wheel's recruit and fame recruit entries, a banner,
/// a pull button, the confirm popup. The game server stand-in answers with the shipped data (one unit a pull).
/// </summary>
public sealed class RecruitTests : IClassFixture<HomeFixture>
{
    /// <summary>
    /// Its Log is what Count searches for posted requests.
    /// </summary>
    readonly HomeFixture home;

    public RecruitTests(HomeFixture home) { this.home = home; }

    static string Text(string strPath) => HomeFixture.Text(strPath);
    static void Until(Func<bool> done) => HomeFixture.Until(done);
    int Count(string strReq) => Regex.Matches(home.Log, "POST " + strReq + " ").Count;

    const string R = "SUnitRecruit";
    /// <summary>
    /// First cell of the recruit wheel; the trailing slash lets child names such as "btnGatya1" be
    /// appended directly.
    /// </summary>
    const string Pull = R + "/ListRecruit/ListViewRecruit/_rtWheel/c0/";

    void OpenRecruit()
    {
        // menu32 is the recruit entry. The helper waits for the first banner, taps it, then waits
        // for that banner's pull button.
        Program.Send("SBase/_goRight", "OnClickMenu", "SBase/_goRight/Menu/menu32");
        Until(() => GameObject.Find(R + "/ListTop/ListViewTop/Content/c0/_btnBanner") != null);
        Program.Send(R + "/ListTop/ListViewTop/Content/c0/_btnBanner", "OnPointerClick", null);
        Until(() => GameObject.Find(Pull + "btnGatya1") != null);
    }

    /// <summary>
    /// Changes scene straight to SBase instead of using back buttons. It waits for home's name box
    /// and for the given screen to be gone, then waits a second more.
    /// </summary>
    static void BackHome(string strScene)
    {
        App.sceneManager.ChangeScene("SBase", false);
        Until(() => GameObject.Find("Canvas/scene/SBase/BoxName/_textName") != null && GameObject.Find("Canvas/scene/" + strScene) == null);
        Host.Wait(1);
    }

    [Fact]
    public void APullIsSentAfterTheConfirmAndTheDrawnUnitIsShown()
    {
        OpenRecruit();
        Assert.Equal("SSR : 5.00%", Text(Pull + "_trPercent2/Text2"));
        Program.Send(Pull + "btnGatya1", "OnPointerClick", null);
        Until(() => GameObject.Find(R + "/PopupRecruitConfirm") != null);
        Assert.Equal("220", Text(R + "/PopupRecruitConfirm/_text33"));   // 250 Tamahagane less one pull's 30

        Program.Send(R + "/PopupRecruitConfirm", "OnClickYes", null);
        // Waits for the single paid pull request and for the gacha production to appear; the
        // wallet on the top bar is checked next.
        Until(() => Count("UnitRecruitPaid2Req") == 1 && GameObject.Find("ProductionCanvas/gacha_scene") != null);
        Until(() => Text(R + "/_topBar/_textTamaHagane") == "220");
        // The production's clip ends with its event on the animated object.
        Program.Send("ProductionCanvas/gacha_scene/root/gacha_scene_0_ani", "BackScene", null);
        // The drawn unit's detail screen opens only after the production has ended.
        Until(() => GameObject.Find(R + "/SUnitDetail/_goRight/unitframe/cardframe/cardframe/_txtName") != null);
        Assert.Equal("Unit 2", Text(R + "/SUnitDetail/_goRight/unitframe/cardframe/cardframe/_txtName"));
        BackHome(R);
    }

    [Fact]
    public void APullTheWalletCantPaySendsToTheShopInsteadOfRecruiting()
    {
        OpenRecruit();
        Program.Send(Pull + "btnGatya2", "OnPointerClick", null);   // ten pulls for 300, with 250 held
        Until(() => GameObject.Find(R + "/PopupRecruitConfirm/_text40") != null);
        Assert.Equal("Not enough Tamahagane. Go to the shop?", Text(R + "/PopupRecruitConfirm/_text40"));
        // Takes the count before confirming, so the later check shows the confirm sent no pull.
        int iPulls = Count("UnitRecruitPaid2Req");

        Program.Send(R + "/PopupRecruitConfirm", "OnClickYes", null);
        Until(() => GameObject.Find("Canvas/scene/SShop") != null);
        // Confirming with too little Tamahagane opened the shop and left the pull count unchanged.
        Assert.Equal(iPulls, Count("UnitRecruitPaid2Req"));
        BackHome("SShop");
    }

    [Fact]
    public void AFamePullSpendsFameAndItsSkipRevealsThePrize()
    {
        const string F = "SUnitRecruitFame";
        // menu33 is the fame recruit entry.
        Program.Send("SBase/_goRight", "OnClickMenu", "SBase/_goRight/Menu/menu33");
        Until(() => GameObject.Find(F + "/_lvRecruit/_rtWheel/c0/_btnGatya1") != null);
        Assert.Equal("Gold : 5.00%", Text(F + "/_lvRecruit/_rtWheel/c0/_trPercent2/Text3"));
        Program.Send(F + "/_lvRecruit/_rtWheel/c0/_btnGatya1", "OnPointerClick", null);
        Until(() => GameObject.Find(F + "/PopupRecruitFameConfirm") != null);
        Assert.Equal("Recruit 1 times from Fame recruitment for 100 Fame?", Text(F + "/PopupRecruitFameConfirm/_text10"));

        Program.Send(F + "/PopupRecruitFameConfirm", "OnClickYes", null);
        // One FGatyaReq, and the fame production shows its close button; the fame shown then reads
        // 200.
        Until(() => Count("FGatyaReq") == 1 && GameObject.Find("ProductionCanvas/Fame/GachaCloseButton") != null);
        Assert.Equal("200", Text(F + "/_topBar/_textFame"));
        // The close button skips the reveal. After it, the first prize's rarity sprite is read,
        // and HighLayerButton closes the production canvas.
        Program.Send("ProductionCanvas/Fame/GachaCloseButton", "OnPointerClick", null);
        Until(() => GameObject.Find("ProductionCanvas/Fame/target/target1/imgIcon/imgRarity") != null);
        Assert.Equal("Rarity_N", GameObject.Find("ProductionCanvas/Fame/target/target1/imgIcon/imgRarity").GetComponent<Image>().sprite.name);
        Program.Send("ProductionCanvas/Fame/HighLayerButton", "OnPointerClick", null);
        Until(() => GameObject.Find("ProductionCanvas") == null);
        BackHome(F);
    }

    // A fame prize that is a part none of the client's part tables holds: the skip still shows the prizes and the
    // confirm that ends the pull.
    [Fact]
    public void AFamePrizeOfAPartMissingFromTheTablesIsStillRevealed()
    {
        const string F = "SUnitRecruitFame";
        Program.Send("SBase/_goRight", "OnClickMenu", "SBase/_goRight/Menu/menu33");
        Until(() => GameObject.Find(F + "/_lvRecruit/_rtWheel/c0/_btnGatya1") != null);
        // Changes the fame table entry the pull will return, turning it into a parts prize with an
        // id no part table holds.
        FameGatyaObjectByteData.Param prize = FameGatyaObjectManager.Get(1);   // the server's result
        prize.eObjectKind = Defines.E_OBJECT_KIND.PARTS;
        prize.iObjectId = 199999999;   // a weapon id
        Program.Send(F + "/_lvRecruit/_rtWheel/c0/_btnGatya1", "OnPointerClick", null);
        Until(() => GameObject.Find(F + "/PopupRecruitFameConfirm") != null);
        Program.Send(F + "/PopupRecruitFameConfirm", "OnClickYes", null);
        Until(() => GameObject.Find("ProductionCanvas/Fame/GachaCloseButton") != null);
        Program.Send("ProductionCanvas/Fame/GachaCloseButton", "OnPointerClick", null);
        // The test passes only if both buttons appear and the production canvas then closes.
        Until(() => GameObject.Find("ProductionCanvas/Fame/HighLayerButton") != null);
        Program.Send("ProductionCanvas/Fame/HighLayerButton", "OnPointerClick", null);
        Until(() => GameObject.Find("ProductionCanvas") == null);
        BackHome(F);
    }
    [Fact]
    public void TheRecruitsUnitListShowsItsUnits()
    {
        OpenRecruit();
        // The third argument is the wheel cell whose units are listed.
        Program.Send(R, "OnClickUnitList", R + "/ListRecruit/ListViewRecruit/_rtWheel/c0");
        Until(() => GameObject.Find(R + "/PopupRecruitUnitList/_cell/i0/_txtName") != null);
        Assert.Equal("Unit 1", Text(R + "/PopupRecruitUnitList/_cell/i0/_txtName"));
        Assert.Equal("SSR units", Text(R + "/PopupRecruitUnitList/_cell/bar1/_text1"));
        BackHome(R);
    }
    [Fact]
    public void ALiberationUnlocksTheRecruitment()
    {
        OpenRecruit();
        // The handler's name is spelled as the screen declares it.
        Program.Send(R, "OnClickLiberlation", null);
        Until(() => GameObject.Find(R + "/PopupRecruitLiberlation") != null);
        Assert.Equal("Release the recruitment of Standard recruitment? (1 left, 0 needed)", Text(R + "/PopupRecruitLiberlation/_text1"));
        Program.Send(R + "/PopupRecruitLiberlation", "OnClickYes", null);
        // Waits for the unlock request and for the unlock button to stop being interactable, then
        // checks recruitment 1001 is marked unlocked in the gatya settings.
        Until(() => Count("UnitRecruitPaidUnlockReq") == 1 && !SUnitRecruit._this._btnLiberlation.interactable);
        Assert.True(GatyaSettingByteManager.gatyaData.param.Find(1001).bUnLock);
        BackHome(R);
    }
}
