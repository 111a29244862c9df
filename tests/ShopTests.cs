/*
 * Drives the shop scene end to end through one shared fixture. The fixture copies the server's
 * JSON answer files into a temporary folder and starts GameServer.Server on a free port over them.
 * It then sets up the world and walks the language choice, guest login, title touch and home menu
 * into the shop before any test runs. Each test sends handler calls by scene path, polls with
 * Until, and checks screen text against the same JSON files or against request counts in the
 * server's log. xUnit gives every test in ShopTests the one fixture instance, so they share an
 * open shop and a log, and request checks compare counts before and after an action.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The shop as a player reaches it: home, the menu's shop entry, a tab, a cell. The game server stand-in
/// answers with the shipped data; the store behind LocalIAPMgr answers unpaid unless a test says otherwise.
/// </summary>
public sealed class ShopFixture : IDisposable
{
    /// <summary>
    /// A GUID-named folder, so no two fixtures share data or persistent state; Dispose removes it
    /// with everything under it.
    /// </summary>
    public readonly string strDir = Path.Combine(Path.GetTempPath(), "shop-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// The text behind log; only Log reads it, and only under the same lock the wrapper writes
    /// under.
    /// </summary>
    readonly StringWriter writer = new StringWriter();
    public readonly TextWriter log;
    readonly GameServer.Server server;

    public ShopFixture()
    {
        // TextWriter.Synchronized serializes each call on the wrapper instance, which is why Log
        // takes lock(log) before reading writer while the server may still be writing.
        log = TextWriter.Synchronized(writer);
        Directory.CreateDirectory(Path.Combine(strDir, "data"));
        // Tests later read these copies through Data, so expected values come from the exact files
        // the server answers with.
        foreach (string strFile in Directory.GetFiles(Path.Combine(World.FindUp("stubs"), "GameServer", "data"), "*.json"))
            File.Copy(strFile, Data(Path.GetFileName(strFile)));
        // The server reads its answers from the copied folder and its tables from World.DataSrc,
        // and writes each request to log.
        server = GameServer.Server.Start(World.FreePort(), Path.Combine(strDir, "data"), World.DataSrc, log);
        // Points the game at this server's port, with its persistent storage inside strDir so
        // Dispose cleans it up.
        World.Setup(Path.Combine(strDir, "persistent"), server.Port);

        Until(() => GameObject.Find("PopLanguage") != null);
        Program.Send("PopLanguage", "OnClick_Eng", null);
        Until(() => GameObject.Find("selectLogin") != null);
        Program.Send("selectLogin", "OnClick_LoginGuest", null);
        Until(() => GameObject.Find("STitle/_movie/titlemovie") != null);
        Program.Send("STitle", "OnClickTouch", null);
        Until(() => GameObject.Find("SBase/_goRight/Menu/menu34") != null);
        // Gives the home screen a second of frames after menu34 appears, before its menu is
        // tapped.
        Host.Wait(1);
        Program.Send("SBase/_goRight", "OnClickMenu", "SBase/_goRight/Menu/menu34");
        // The shop counts as open only once the item introduction text is filled, not merely once
        // the object exists.
        Until(() => GameObject.Find("SShop/_goItemIntroduce/Text") != null && Text("SShop/_goItemIntroduce/Text") != "");
    }

    public string Data(string strFile) => Path.Combine(strDir, "data", strFile);

    /// <summary>
    /// Locks on log, the synchronized wrapper, so a read never interleaves with a write from the
    /// server's threads.
    /// </summary>
    public string Log { get { lock (log) return writer.ToString(); } }

    public static void Until(Func<bool> done)
    {
        // Polls up to 300 times at 0.1 s of game time, about 30 s in all, stopping as soon as done
        // is true.
        for (int i = 0; i < 300 && !done(); ++i)
            Host.Wait(0.1f);
        // done is checked once more here, so a condition never met fails the test instead of the
        // loop falling through silently.
        Assert.True(done());
    }

    /// <summary>
    /// Paths are relative to Canvas/scene; the object must exist, since GetComponent is called on
    /// the result directly.
    /// </summary>
    public static string Text(string strPath) => GameObject.Find("Canvas/scene/" + strPath).GetComponent<Text>().text;

    /// <summary>Picks the shop's main tab and then its sub-tab, as the tab buttons do.</summary>
    public void OpenTab(int iMain, int iSub)
    {
        // Main tab first: the sub-tab id (for example 201 under main tab 2) is picked after its
        // main tab is shown.
        Program.Send("SShop", "OnClick_Main", iMain.ToString());
        Program.Send("SShop", "OnClick_SubType", iSub.ToString());
        // Lets the list rebuild before a test reads or taps its cells.
        Host.Wait(0.5f);
    }

    public void Dispose()
    {
        // The world is cleared before its server stops, and the folder the server reads from is
        // deleted last.
        World.Clear();
        server.Dispose();
        Directory.Delete(strDir, true);
    }
}

public sealed class ShopTests : IClassFixture<ShopFixture>
{
    readonly ShopFixture shop;

    public ShopTests(ShopFixture shop) { this.shop = shop; }

    /// <summary>
    /// The trailing space ends the name, so "POST ShopItemBuyReq " counts only that request and not
    /// a longer name that starts the same way.
    /// </summary>
    static int Count(string strLog, string strReq) => Regex.Matches(strLog, "POST " + strReq + " ").Count;

    /// <summary>
    /// Parses the fixture's copy of a response file, the same data the server sent.
    /// </summary>
    JsonElement Json(string strFile) => JsonDocument.Parse(File.ReadAllText(shop.Data(strFile))).RootElement;

    [Fact]
    public void AnItemBoughtWithFpShowsThePriceAndTheServersNewBalances()
    {
        shop.OpenTab(2, 201);
        Assert.Equal("Material pack x 500", ShopFixture.Text("SShop/_list/Content/c0/_textName"));
        // FP read before the buy, to build the popup's expected "before->after" text.
        int iFp = SharedData.stProperty.iFp;

        Program.Send("SShop/_list/Content/c0", "OnPointerClick", null);
        ShopFixture.Until(() => GameObject.Find("SShop/PopupShop") != null);
        Assert.Equal("50", ShopFixture.Text("SShop/PopupShop/_text52"));
        // Both sides use the n0 group format; with 1200 FP this expects "1,200->1,150" for the 50
        // FP price.
        Assert.Equal(iFp.ToString("n0") + "->" + (iFp - 50).ToString("n0"), ShopFixture.Text("SShop/PopupShop/_text62"));

        Program.Send("SShop/PopupShop", "OnClickYes", null);
        ShopFixture.Until(() => GameObject.Find("SShop/PopupShop") == null && GameObject.Find("SShop/PopupBoard") != null);

        // The buy answer's ObjectData carries the new totals: the first entry is checked against
        // the material counter and the second against FP.
        JsonElement[] aObject = Json("ShopItemBuyRes.json").GetProperty("ObjectData").EnumerateArray().ToArray();
        Assert.Equal(aObject[0].GetProperty("ObjectCount").GetInt32().ToString("n0"), ShopFixture.Text("SShop/_topbar/_textMaterial"));
        Assert.Equal(aObject[1].GetProperty("ObjectCount").GetInt32().ToString("n0"), ShopFixture.Text("SShop/_topbar/_textFP"));
        Program.Send("SShop/PopupBoard", "OnClickYes", null);   // closing it: back in the shop, the clerk thanks (UnitShop table)
        ShopFixture.Until(() => GameObject.Find("SShop/PopupBoard") == null);
        Assert.Contains(ShopFixture.Text("SShop/_shopNpc/_textNpc"), new[] { "Thank you!", "Thanks for buying!" });
    }

    [Fact]
    public void AnUnpaidStorePurchaseIsNeverChargedAndGivesNothing()
    {
        shop.OpenTab(1, 101);
        string strTama = ShopFixture.Text("SShop/_topbar/_textTamaHagane");
        // Baseline counts, since earlier tests on the shared fixture may already have logged
        // billing requests.
        int iChecks = Count(shop.Log, "BillingCheckReq"), iCharges = Count(shop.Log, "BillingChargeReq");

        Program.Send("SShop/_list/Content/c0", "OnPointerClick", null);
        ShopFixture.Until(() => Count(shop.Log, "BillingCheckReq") == iChecks + 1);
        // Leaves a second after the check for any charge request to show up, so the assertion
        // below isn't made too early.
        Host.Wait(1);

        Assert.Equal(iCharges, Count(shop.Log, "BillingChargeReq"));
        Assert.Equal(strTama, ShopFixture.Text("SShop/_topbar/_textTamaHagane"));
    }

    [Fact]
    public void APaidStorePurchaseIsChargedAndCreditsTheServersBalance()
    {
        shop.OpenTab(1, 101);
        int iCharges = Count(shop.Log, "BillingChargeReq");
        JsonElement charge = Json("BillingChargeRes.json");
        // The top bar is expected to show paid plus free cash from the charge answer, grouped with
        // n0.
        int iTotal = charge.GetProperty("CurCashPaid").GetInt32() + charge.GetProperty("CurCashFree").GetInt32();
        // The store answers paid only while this flag is set; the finally block resets it so later
        // tests on the shared fixture see unpaid answers again.
        LocalIAPMgr.Store.bAnswerPaid = true;
        try
        {
            Program.Send("SShop/_list/Content/c0", "OnPointerClick", null);
            ShopFixture.Until(() => Count(shop.Log, "BillingChargeReq") == iCharges + 1 && ShopFixture.Text("SShop/_topbar/_textTamaHagane") == iTotal.ToString("n0"));
        }
        finally
        {
            LocalIAPMgr.Store.bAnswerPaid = false;
        }
    }
    [Fact]
    public void TheBuyCountLeftLimitsAPurchaseAndOneTheFpCantPayIsRefused()
    {
        shop.OpenTab(2, 201);
        Program.Send("SShop/_list/Content/c1", "OnPointerClick", null);   // item 103: 2 a player, 1 bought
        ShopFixture.Until(() => GameObject.Find("SShop/PopupShop") != null);
        // With 2 allowed per player and 1 bought, the popup offers 1 more.
        Assert.Equal("1", ShopFixture.Text("SShop/PopupShop/_textRemainCnt"));
        Program.Send("SShop/PopupShop", "OnClickPlus", null);
        // The price stays 50 after OnClickPlus, so the count could not go past the one left.
        Assert.Equal("50", ShopFixture.Text("SShop/PopupShop/_text52"));
        Program.Send("SShop/PopupShop", "OnClickNo", null);
        ShopFixture.Until(() => GameObject.Find("SShop/PopupShop") == null);

        // The refused buy must send no ShopItemBuyReq, so the count is taken before it.
        int iBuys = Count(shop.Log, "ShopItemBuyReq");
        Program.Send("SShop/_list/Content/c2", "OnPointerClick", null);   // item 104: 500 FP
        ShopFixture.Until(() => GameObject.Find("SShop/PopupShop") != null);
        Program.Send("SShop/PopupShop", "OnClickYes", null);
        ShopFixture.Until(() => GameObject.Find("SShop/PopupBoard") != null);
        Assert.Equal("Not enough FP.", ShopFixture.Text("SShop/PopupBoard/_text"));
        Assert.Equal(iBuys, Count(shop.Log, "ShopItemBuyReq"));
    }
    [Fact]
    public void TheChargeBonusIsAddedAndShownOnEntering()
    {
        JsonElement bonus = Json("TotalChargedBonusRes.json").GetProperty("Bonus")[0];
        int iFp = Json("StartGameRes.json").GetProperty("Property").GetProperty("Fp").GetInt32();
        // Waits until the FP in SharedData equals StartGameRes's Fp plus the first bonus's
        // ObjectCount, the total after the bonus is added on entering.
        ShopFixture.Until(() => SharedData.stProperty.iFp == iFp + bonus.GetProperty("ObjectCount").GetInt32());
        Program.Send("SShop/_shopNpc", "OnClickBonusEventLock", null);
        ShopFixture.Until(() => GameObject.Find("SShop/PopupChargeBonus") != null);
        Assert.Equal("FP x" + bonus.GetProperty("ObjectCount").GetInt32(), ShopFixture.Text("SShop/PopupChargeBonus/_txtNameAndCount"));
        Program.Send("SShop/PopupChargeBonus", "OnClickConfirm", null);
        ShopFixture.Until(() => GameObject.Find("SShop/PopupChargeBonus") == null);
    }
    [Fact]
    public void ABonusRecruitFromItsHomeBannerIsBoughtAtThePickedLevel()
    {
        // Back home; the third banner's "scene://SShop?p=2" opens the shop on its bonus recruit tab.
        Program.Send("SShop", "OnClickBack", null);
        // Both conditions: the shop must be gone and the third banner cell, c2, built before it is
        // tapped.
        ShopFixture.Until(() => GameObject.Find("SShop") == null && GameObject.Find("SBase/_baseLeft/_bannerList/_rtWheel/c2/_btnBanner") != null);
        Program.Send("SBase/_baseLeft/_bannerList/_rtWheel/c2/_btnBanner", "OnPointerClick", null);
        ShopFixture.Until(() => GameObject.Find("SShop/_goRight/GatyaTab2/_list/Content/c0") != null);
        Program.Send("SShop/_goRight/GatyaTab2/_list/Content/c0", "OnPointerClick", null);
        ShopFixture.Until(() => GameObject.Find("SShop/_goRight/GatyaList/_list/Content/c0") != null);
        Assert.Equal("Bonus recruit", ShopFixture.Text("SShop/_goRight/GatyaList/_list/Content/c0/_text1"));   // gatyabonuseng
        Program.Send("SShop/_goRight/GatyaList/_list/Content/c0", "OnPointerClick", null);
        ShopFixture.Until(() => GameObject.Find("SShop/PopupShopGatya/_lv/Content/c0") != null);
        Program.Send("SShop/PopupShopGatya/_lv/Content/c0", "OnPointerClick", null);
        // Counted after the level is picked, so only the Yes tap's request is measured.
        int iBuys = Count(shop.Log, "ShopItemBuyReq");
        Program.Send("SShop/PopupShopGatya", "OnClickYes", null);
        ShopFixture.Until(() => Count(shop.Log, "ShopItemBuyReq") == iBuys + 1 && GameObject.Find("SShop/PopupBoard") != null);
    }
    [Fact]
    public void ABirthdayEnteredForTheAgeCheckGoesToTheServer()
    {
        // The popup is built directly under the open shop rather than reached through a purchase.
        PopupAgeVerification popup = PopupAgeVerification.InstantiatePopup(GameObject.Find("Canvas/scene/SShop"), null, null, Defines.E_SHOP_TAB.TAMAHAGANE);
        // The birthday is typed as eight digits, year, month, day.
        popup._ipfBirth.text = "20000101";
        Program.Send("SShop/PopupAgeVerification", "OnClickYes", null);
        ShopFixture.Until(() => shop.Log.Contains("BillingBirthReq") && GameObject.Find("SShop/PopupAgeVerification") == null);
    }
}
