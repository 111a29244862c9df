/*
 * Drives the game from its start screen to home, then through home's panels, while a local game
 * server answers from JSON files copied into a temporary folder. HomeFixture copies those files
 * and lets a subclass edit them. It then starts the server on a free port, sets up the world
 * against it, and taps through language, guest login and title until home's menu guide text is
 * filled in. Each test class gets one fixture instance, so its tests share one running game and
 * must leave it back at home. Tests send UI messages by object path with Program.Send, poll with
 * Until, and count requests in the server's log.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Home and its panels as a player reaches them: the start's path to home, then the taps on the menu wheel,
/// the long-tap menu, the player box, the fuel box. The game server stand-in answers with the shipped data.
/// Each test starts and ends at home.
/// </summary>
public class HomeFixture : IDisposable
{
    /// <summary>
    /// A new Guid per fixture gives each one its own folder, so the copied answers and persistent
    /// saves of two fixtures never mix.
    /// </summary>
    public readonly string strDir = Path.Combine(Path.GetTempPath(), "home-" + Guid.NewGuid().ToString("N"));
    readonly StringWriter writer = new StringWriter();
    readonly TextWriter log;   // the server writes from its own threads; the synchronized writer locks on itself
    readonly GameServer.Server server;

    public HomeFixture() : this(null) { }

    /// <summary>A player of its own: answers edits the server's answers folder before the start.</summary>
    protected HomeFixture(Action<string> answers)
    {
        Directory.CreateDirectory(Path.Combine(strDir, "data"));
        // The shipped answers are copied rather than used in place, so a test can rewrite one file
        // without touching the shipped copy.
        foreach (string strFile in Directory.GetFiles(Path.Combine(World.FindUp("stubs"), "GameServer", "data"), "*.json"))
            File.Copy(strFile, Path.Combine(strDir, "data", Path.GetFileName(strFile)));
        // Runs before the server starts, so the edits are seen from the first request. It is null
        // for the plain fixture.
        answers?.Invoke(Path.Combine(strDir, "data"));
        // log is assigned inline so the same synchronized writer goes to the server and is later
        // locked by Log.
        server = GameServer.Server.Start(World.FreePort(), Path.Combine(strDir, "data"), World.DataSrc, log = TextWriter.Synchronized(writer));
        World.Setup(Path.Combine(strDir, "persistent"), server.Port);

        // Each step waits for its screen's object before sending the tap that screen expects; a
        // message sent earlier would find no object to reach.
        Until(() => GameObject.Find("PopLanguage") != null);
        Program.Send("PopLanguage", "OnClick_Eng", null);
        Until(() => GameObject.Find("selectLogin") != null);
        Program.Send("selectLogin", "OnClick_LoginGuest", null);
        Until(() => GameObject.Find("STitle/_movie/titlemovie") != null);
        Program.Send("STitle", "OnClickTouch", null);
        // Home only counts as ready once the guide text is filled in, not when its object merely
        // exists.
        Until(() => GameObject.Find("SBase/_goRight/Menu/menu41/guide/Text") != null && Text("SBase/_goRight/Menu/menu41/guide/Text") != "");
        Host.Wait(1);
    }

    /// <summary>
    /// Locks the synchronized writer, which is the lock its own writes take, so reading the text
    /// can't interleave with a server write.
    /// </summary>
    public string Log { get { lock (log) return writer.ToString(); } }

    public static void Until(Func<bool> done)
    {
        // Polls at most 300 times, 0.1 s apart, so about 30 s of game time. The final assert makes
        // a timeout fail the test instead of passing silently.
        for (int i = 0; i < 300 && !done(); ++i)
            Host.Wait(0.1f);
        Assert.True(done());
    }

    /// <summary>
    /// Paths are relative to Canvas/scene. If the object is missing, Find returns null and the
    /// GetComponent call throws.
    /// </summary>
    public static string Text(string strPath) => GameObject.Find("Canvas/scene/" + strPath).GetComponent<Text>().text;

    public void Dispose()
    {
        // The world is cleared before the server stops. The folder, which also holds the
        // persistent saves, is deleted last.
        World.Clear();
        server.Dispose();
        Directory.Delete(strDir, true);
    }
}

public sealed class HomeTests : IClassFixture<HomeFixture>
{
    readonly HomeFixture home;

    public HomeTests(HomeFixture home) { this.home = home; }

    static string Text(string strPath) => HomeFixture.Text(strPath);
    static void Until(Func<bool> done) => HomeFixture.Until(done);
    /// <summary>
    /// The trailing space in the pattern stops a request name from also matching longer names that
    /// start with it.
    /// </summary>
    int Count(string strReq) => Regex.Matches(home.Log, "POST " + strReq + " ").Count;

    /// <summary>The toast's text on screen.</summary>
    static string[] Toasts()
    {
        // Only direct children of overlay named "toast" are read, and several can be on screen at
        // once.
        Transform overlay = GameObject.Find("overlay").transform;
        return Enumerable.Range(0, overlay.childCount).Select(i => overlay.GetChild(i)).Where(t => t.name == "toast")
            .Select(t => t.Find("_text").GetComponent<Text>().text).ToArray();
    }

    [Fact]
    public void TheWheelOpensItsScreenAndTheLongTapMenuOpensOnlyItsScreensAndLeadsBackHome()
    {
        Program.Send("SRoot", "OnClickDown", null);   // a long tap on home is ignored
        Host.Wait(1.5f);
        Assert.Null(GameObject.Find("WheelMenu"));

        // menu41 on home's wheel opens the config screen, and home is unloaded.
        Program.Send("SBase/_goRight", "OnClickMenu", "SBase/_goRight/Menu/menu41");
        Until(() => GameObject.Find("Canvas/scene/SConfig") != null && GameObject.Find("Canvas/scene/SBase") == null);

        Program.Send("SRoot", "OnClickDown", null);
        Until(() => GameObject.Find("SConfig/WheelMenu/tween/Menu/menu42/guide/Text") != null);
        Assert.Equal("Gallery", Text("SConfig/WheelMenu/tween/Menu/menu42/guide/Text"));
        Host.Wait(1);
        Program.Send("SConfig/WheelMenu/tween/Menu/menu33/btn33", "OnPointerClick", null);   // no screen for fame recruit here
        Host.Wait(1);
        // The wheel stays open after an entry that has no screen here.
        Assert.NotNull(GameObject.Find("SConfig/WheelMenu"));
        Program.Send("SConfig/WheelMenu/tween/Menu/menu12/btn12", "OnPointerClick", null);
        Until(() => GameObject.Find("Canvas/scene/SQuest") != null && GameObject.Find("Canvas/scene/SConfig") == null);

        Program.Send("SRoot", "OnClickDown", null);
        Until(() => GameObject.Find("SQuest/WheelMenu/tween/Menu/menu42/guide/Text") != null);
        // OnClickBase on the long-tap wheel goes home. Home counts as back once the player box's
        // name text exists and the quest screen is gone.
        Program.Send("SQuest/WheelMenu", "OnClickBase", null);
        Until(() => GameObject.Find("Canvas/scene/SBase/BoxName/_textName") != null && GameObject.Find("Canvas/scene/SQuest") == null);
        Host.Wait(1);
    }

    // The prefab wires the guide toggle to OnToggleGuide: a tap hides each menu's guide and keeps the choice.
    [Fact]
    public void TheGuideToggleHidesTheMenusGuidesAndKeepsTheChoice()
    {
        Assert.NotNull(GameObject.Find("SBase/_goRight/Menu/menu11/guide"));
        Program.Send("SBase/_goRight/_toggleGuide", "OnPointerClick", null);
        Host.Wait(1);
        Assert.Null(GameObject.Find("SBase/_goRight/Menu/menu11/guide"));
        // The choice is stored in the ini settings under "menuguide".
        Assert.False(IniManager.Instance.GetBool("menuguide", true));
    }

    [Fact]
    public void TheWheelsCommunityEntryOnlyToasts()
    {
        Program.Send("SBase/_goRight", "OnClickMenu", "SBase/_goRight/Menu/menu13");
        Until(() => Toasts().Contains("Coming soon."));   // toasts queue: an earlier one shows out its time first
        // Home stays loaded, because this entry opens no screen.
        Assert.NotNull(GameObject.Find("Canvas/scene/SBase"));
    }

    [Fact]
    public void TheBannerStripShowsEveryBannerRowWithItsPageDots()
    {
        // Only banner rows of type 1 count. Each gets one child on the wheel, and the last page
        // dot is named "cur" plus the last index.
        int iBanners = BaseBannerManager.stData.param.Count(p => p.iType == 1);
        Assert.Equal(iBanners, GameObject.Find("SBase/_baseLeft/_bannerList/_rtWheel").transform.childCount);
        Assert.NotNull(GameObject.Find("SBase/_baseLeft/_bannerList/cur" + (iBanners - 1)));
    }

    [Fact]
    public void APickedTitleIsSentOnLeavingThePlayerInfoAndShownInThePlayerBox()
    {
        const string P = "SBase/SPlayerinfo";
        Program.Send("SBase/BoxName", "OnClickPlayerInfo", null);
        Until(() => GameObject.Find(P + "/_goInfo/TextL1") != null);
        Assert.Equal("Tamahagane", Text(P + "/_goInfo/TextL1"));
        Program.Send(P + "/Group/tgTitle", "OnPointerClick", null);
        // A tab switch needs both the pointer click on the toggle and OnToggle sent to the panel
        // with the tab's path.
        Program.Send(P, "OnToggle", P + "/Group/tgTitle");
        Until(() => GameObject.Find(P + "/_goTitle/_listView/Content/c1/_text") != null);
        Assert.Equal("Veteran", Text(P + "/_goTitle/_listView/Content/c1/_text"));

        // Picking a title sends nothing yet. Leaving the player info sends exactly one
        // TitleChangeReq, and the player box then shows the new title.
        Program.Send(P + "/_goTitle", "OnClickCell", P + "/_goTitle/_listView/Content/c1");
        Program.Send(P, "OnClickBack", null);
        Until(() => GameObject.Find("Canvas/scene/" + P) == null);
        Assert.Equal(1, Count("TitleChangeReq"));
        Assert.Equal("Veteran", Text("SBase/BoxName/_textTitle"));
    }

    [Fact]
    public void AnEventBuffItemAsksToUseItThenToExtendTheActiveBuff()
    {
        const string P = "SBase/SPlayerinfo";
        Program.Send("SBase/BoxName", "OnClickPlayerInfo", null);
        Until(() => GameObject.Find(P + "/Group/tgItem") != null);
        Program.Send(P + "/Group/tgItem", "OnPointerClick", null);
        Program.Send(P, "OnToggle", P + "/Group/tgItem");
        Until(() => GameObject.Find(P + "/_goItem/_listView/Content/c3") != null);

        // c3 in the item list is the event buff item. Its first use asks for confirmation in
        // PopupPlayerInfoEventBuff1.
        Program.Send(P, "OnClickUse", P + "/_goItem/_listView/Content/c3");
        Until(() => GameObject.Find(P + "/PopupPlayerInfoEventBuff1") != null);
        Assert.Equal("Attack boost", Text(P + "/PopupPlayerInfoEventBuff1/_text21"));
        Assert.Equal("2->1", Text(P + "/PopupPlayerInfoEventBuff1/_text32"));
        Program.Send(P + "/PopupPlayerInfoEventBuff1", "OnClickYes", null);
        // The wait covers both the single UseItemReq and the popup closing, since either can come
        // first.
        Until(() => Count("UseItemReq") == 1 && GameObject.Find(P + "/PopupPlayerInfoEventBuff1") == null);
        Host.Wait(0.5f);

        Program.Send(P, "OnClickUse", P + "/_goItem/_listView/Content/c3");   // the buff is active now
        Until(() => GameObject.Find(P + "/PopupPlayerInfoEventBuff2") != null);
        Assert.Equal("Attack boost is active.", Text(P + "/PopupPlayerInfoEventBuff2/_text40"));
        // Declining the extension only closes the popup; the panel is then left by its back
        // button.
        Program.Send(P + "/PopupPlayerInfoEventBuff2", "OnClickNo", null);
        Until(() => GameObject.Find(P + "/PopupPlayerInfoEventBuff2") == null);
        Program.Send(P, "OnClickBack", null);
        Until(() => GameObject.Find("Canvas/scene/" + P) == null);
    }

    [Fact]
    public void AFuelTankPickedFromTheFuelBoxRefuels()
    {
        const string B = "SBase";
        // Below full fuel, the fuel box opens the list of fuel items rather than a toast.
        Program.Send(B + "/BoxFuel", "OnClickFuelCharge", null);
        Until(() => GameObject.Find(B + "/PopupFuelList/_listView/Content/c0/_txtItemName") != null);
        Assert.Equal("Fuel item", Text(B + "/PopupFuelList/_listView/Content/c0/_txtItemName"));
        Program.Send(B + "/PopupFuelList", "OnClickCell", B + "/PopupFuelList/_listView/Content/c0");
        Until(() => GameObject.Find(B + "/PopupFuel/_text4_2") != null);
        Program.Send(B + "/PopupFuel", "OnClickPlus", null);
        Assert.Equal("80", Text(B + "/PopupFuel/_text4_2"));   // 50 now + one 30-fuel tank

        Program.Send(B + "/PopupFuel", "OnClickYes", null);
        Until(() => GameObject.Find("Canvas/scene/" + B + "/PopupFuel") == null && GameObject.Find("Canvas/scene/" + B + "/PopupFuelList") == null);
        // One FuelTankUseReq is sent. The box shows the new total, and a toast gives the amount
        // added.
        Assert.Equal(1, Count("FuelTankUseReq"));
        Assert.Equal("80", Text(B + "/BoxFuel/_textFuelCount"));
        Assert.Contains("Refuelled 30.", Toasts());

        Program.Send(B + "/BoxFuel", "OnClickFuelCharge", null);   // 80 of 60: full, no list
        Until(() => Toasts().Contains("Your fuel is already full."));
    }
    /// <summary>A tap on the adjutant opens the notice board (its rows from the announce table and the server's counts).</summary>
    static void OpenNoticeBoard()
    {
        Program.Send("SBase/_goAdjutant/_motion", "OnClickCharacter", null);
        // The board counts as open once its first row's text exists.
        Until(() => GameObject.Find("SBase/PopupNotice/_lvNotice/Content/c0/_cell3/textMain") != null);
    }

    static void CloseNoticeBoard()
    {
        // A short pause before the background tap and a longer one after the board closes leave
        // home idle for the next step.
        Host.Wait(0.5f);
        Program.Send("SBase/PopupNotice", "OnClickBG", null);
        Until(() => GameObject.Find("Canvas/scene/SBase/PopupNotice") == null);
        Host.Wait(1);
    }

    [Fact]
    public void TheAdjutantSaysItsLineOnTheNoticeBoard()
    {
        OpenNoticeBoard();
        const string L = "SBase/PopupNotice/_lvNotice";
        // MoveToVertical takes the row index as a string and scrolls until that row is laid out.
        Program.Send(L, "MoveToVertical", (AdjutantAnnounceManager.stData.param.Count - 1).ToString());   // its row is the table's last
        string strLine = null;
        // List cells are reused, so the row can sit under any of c0 to c8. The first _cell1 text
        // found is kept in strLine by the assignment inside the lambda.
        Until(() => (strLine = Enumerable.Range(0, 9).Select(i => L + "/Content/c" + i + "/_cell1/textMain").FirstOrDefault(s => GameObject.Find(s) != null)) != null);
        // The line can be any one of these four, so each is accepted.
        Assert.Contains(Text(strLine),
            new[] { "Commander, what are your orders?", "Is something the matter?", "I'm ready when you are.", "Let's do our best today." });
        Assert.Null(GameObject.Find("overlay/PopupError"));
        CloseNoticeBoard();
    }

    [Fact]
    public void TheNoticeBoardsMailRowOpensTheMailBoxAndReceiveAllCreditsItsMail()
    {
        const string M = "SBase/SMailBox";
        OpenNoticeBoard();
        Assert.Equal("Mail box", Text("SBase/PopupNotice/_lvNotice/Content/c0/_cell3/textMain"));
        // The mail row's count comes from the server's answers, and the two mails are listed in
        // the mail box below.
        Assert.Equal("x2", Text("SBase/PopupNotice/_lvNotice/Content/c0/_cell3/textCnt"));
        Program.Send("SBase/PopupNotice/_lvNotice/Content/c0/_cell3/btnCell", "OnPointerClick", null);
        Until(() => GameObject.Find(M + "/Right/ListView/Content/c0/_textDesc") != null);
        Assert.Equal("Login gift", Text(M + "/Right/ListView/Content/c0/_textDesc"));
        Assert.Equal("Event reward", Text(M + "/Right/ListView/Content/c1/_textDesc"));
        // FP is read before receiving, so the gain is checked against whatever the player had.
        int iFp = SharedData.stProperty.iFp;

        Program.Send(M, "OnClickGetAll", null);
        Until(() => GameObject.Find(M + "/PopupBoard/_text") != null && Text(M + "/PopupBoard/_text") != "");
        Assert.Equal(1, Count("MailBoxReceiveAllReq"));
        Assert.Equal("Received 2 mail(s).", Text(M + "/PopupBoard/_text"));
        // The two mails add 50 FP in all, shown with group separators by the "n0" format.
        Assert.Equal((iFp + 50).ToString("n0"), Text(M + "/_topbar/_textFP"));
        Assert.Equal("The mail box is empty.", Text(M + "/Right/ListView/Text"));
        Program.Send(M + "/PopupBoard", "OnClickYes", null);
        Program.Send(M, "OnClickBack", null);
        Until(() => GameObject.Find("Canvas/scene/" + M) == null);
        CloseNoticeBoard();
    }

    [Fact]
    public void AnAdjutantPickedOnTheNoticeBoardIsSentAndStandsAtHome()
    {
        const string L = "SBase/AdjutantList";
        OpenNoticeBoard();
        Program.Send("SBase/PopupNotice", "OnClickAdjutant", null);
        Until(() => GameObject.Find(L + "/_listView/Content/c1") != null);
        Host.Wait(1.5f);   // the list slides in before a tap
        Program.Send(L + "/_listView/Content/c1", "OnPointerClick", null);
        // The picked unit is read from the cell's component. It must differ from the current
        // adjutant, or the change could not be seen.
        Defines.STUnitData stPicked = GameObject.Find(L + "/_listView/Content/c1").GetComponent<CellAdjutant>()._stUnit;
        Assert.NotEqual(stPicked.lUnitSn, SharedData.stPlayer.lAdjutantUnitSn);

        Program.Send(L, "OnClickChange", null);
        // Exactly one ChangeAdjutantReq is sent, and the list closes.
        Until(() => Count("ChangeAdjutantReq") == 1 && GameObject.Find("Canvas/scene/" + L) == null);
        Assert.Equal(stPicked.lUnitSn, SharedData.stPlayer.lAdjutantUnitSn);
        // Home's adjutant picture switches to the sprite named from the picked unit's image id.
        Until(() => GameObject.Find("SBase/_goAdjutant/_motion/_imgCharacter").GetComponent<Image>().sprite.name == "u" + stPicked.iImgId + "s.png");
        // The notice board comes back once the list has closed, so it is closed as usual.
        Until(() => GameObject.Find("SBase/PopupNotice") != null);
        CloseNoticeBoard();
    }

    [Fact]
    public void TheWorldMapsBaseIsSentAndHomeOpensAgainWithItsAdjutant()
    {
        OpenNoticeBoard();
        Program.Send("SBase/PopupNotice", "OnClickWorldMap", null);
        // The world map replaces home and names the current base.
        Until(() => GameObject.Find("SWorldMap/_txtBaseName") != null && GameObject.Find("Canvas/scene/SBase") == null);
        Assert.Equal("Headquarters", Text("SWorldMap/_txtBaseName"));

        // Tapping base2 sends one BaseUpdateReq, and home loads again.
        Program.Send("SWorldMap", "OnClickBase", "SWorldMap/base2");
        Until(() => Count("BaseUpdateReq") == 1 && GameObject.Find("Canvas/scene/SBase/BoxName/_textName") != null);
        Until(() => BaseAdjutant._this != null && BaseAdjutant._this._bLoadComplete);   // the adjutant's picture came after its button was ready
        Until(() => GameObject.Find("SBase/BG/baseeffect/Base2_root") != null);   // base 2's own bundle
        Host.Wait(1);
    }

    /// <summary>Taps the notice board's progress notice that names the episode.</summary>
    static void TapProgressNotice(string strEpisode)
    {
        const string L = "SBase/PopupNotice/_lvNotice";
        OpenNoticeBoard();
        // Row 5 is scrolled to. The progress notice is then looked for among c0 to c6 by its text,
        // because reused cells don't keep row order.
        Program.Send(L, "MoveToVertical", "5");
        string strCell = null;
        Until(() => (strCell = Enumerable.Range(0, 7).Select(i => L + "/Content/c" + i + "/_cell2")
            .FirstOrDefault(s => GameObject.Find(s + "/_textMain") != null && Text(s + "/_textMain") == "Cleared " + strEpisode + ".")) != null);
        Until(() => !Loading.IsActive());   // home's tip closed: the notice's own spinner can show
        Program.Send(strCell + "/_btnCell", "OnPointerClick", null);
    }

    [Fact]
    public void ANoticeAboutADailyEpisodeOpensItsSortieAndOnesAboutAnEventOrEmergencyEpisodeCloseTheSpinner()
    {
        // Overwrites the notice list answer with three progress notices, one for each episode kind
        // tapped below. Their param3 holds the episode ids 2001, 4001 and 3001.
        File.WriteAllText(Path.Combine(home.strDir, "data", "NoticeListRes.json"), @"{ ""Hash"": 2, ""PlayNoticeList"": [
            { ""NoticeSn"": 21, ""Contents"": ""{\""messageId\"":2,\""param\"":\""2001\""}"", ""NoticeType"": 2, ""messageId"": 2, ""param3"": 2001 },
            { ""NoticeSn"": 22, ""Contents"": ""{\""messageId\"":2,\""param\"":\""4001\""}"", ""NoticeType"": 2, ""messageId"": 2, ""param3"": 4001 },
            { ""NoticeSn"": 23, ""Contents"": ""{\""messageId\"":2,\""param\"":\""3001\""}"", ""NoticeType"": 2, ""messageId"": 2, ""param3"": 3001 } ] }");
        TapProgressNotice("The Spring Offensive");   // event episode 4001
        // An event episode's notice asks for event missions and only closes the spinner. Home
        // stays, so the board is closed again.
        Until(() => Count("GetEventMissionsReq") == 1 && !Loading.IsActive());
        CloseNoticeBoard();
        TapProgressNotice("The Iron Fortress");   // emergency episode 3001
        // An emergency episode's notice asks for raid missions the same way.
        Until(() => Count("GetRaidMissionsReq") == 1 && !Loading.IsActive());
        CloseNoticeBoard();

        TapProgressNotice("Supply Line Defense");   // daily episode 2001
        // A daily episode's notice leaves home for the sortie screen, which names the episode.
        Until(() => GameObject.Find("SSortie/_goLeft/BlackBoard/txtStory2") != null && GameObject.Find("Canvas/scene/SBase") == null);
        Assert.Equal("Supply Line Defense", Text("SSortie/_goLeft/BlackBoard/txtStory2"));
        Host.Wait(1);
        // Returns home, so the next test starts from there.
        LongTapHome("SSortie");
    }

    /// <summary>Back home from another screen by the long-tap menu.</summary>
    static void LongTapHome(string strScene)
    {
        Program.Send("SRoot", "OnClickDown", null);
        // The wheel is looked for under the given scene, since each screen carries its own.
        Until(() => GameObject.Find(strScene + "/WheelMenu") != null);
        Program.Send(strScene + "/WheelMenu", "OnClickBase", null);
        Until(() => GameObject.Find("Canvas/scene/SBase/BoxName/_textName") != null && GameObject.Find("Canvas/scene/" + strScene) == null);
        Host.Wait(1);
    }

    /// <summary>The web view's address (the stand-in loads nothing and shows it).</summary>
    static string WebView()
    {
        // The web view shows its address in the error text. It is read there, and the view is
        // closed before returning.
        Until(() => GameObject.Find("overlay/webview/_textError") != null);
        string strUrl = GameObject.Find("overlay/webview/_textError").GetComponent<Text>().text;
        Program.Send("overlay/webview", "OnClickClose", null);
        Until(() => GameObject.Find("overlay/webview") == null);
        // The host and port are replaced by "/", because the port is picked free for each run and
        // would vary.
        return Regex.Replace(strUrl, @"^http://127\.0\.0\.1:\d+/", "/");
    }

    [Fact]
    public void ABannerTapOpensTheScreenItNames()
    {
        Program.Send("SBase/_baseLeft/_bannerList/_rtWheel/c0/_btnBanner", "OnPointerClick", null);   // scene://SUnitRecruit
        Until(() => GameObject.Find("Canvas/scene/SUnitRecruit") != null && GameObject.Find("Canvas/scene/SBase") == null);
        Host.Wait(1);
        LongTapHome("SUnitRecruit");
    }

    [Fact]
    public void TheNoticeBoardOpensTheRankingAWebNoticeAndHelp()
    {
        const string L = "SBase/PopupNotice/_lvNotice", H = "SBase/SHelp";
        OpenNoticeBoard();
        // Row c2 is the ranking and c3 is help. Scrolling to 2 lays both out, so the wait is on
        // c3.
        Program.Send(L, "MoveToVertical", "2");
        Until(() => GameObject.Find(L + "/Content/c3/_cell3/textMain") != null);
        Assert.Equal("Ranking", Text(L + "/Content/c2/_cell3/textMain"));
        Program.Send(L + "/Content/c2/_cell3/btnCell", "OnPointerClick", null);
        Assert.Equal("/ranking/EngIndex?suid=10001", WebView());
        // Row 6 holds the web notice, which opens by its notice number.
        Program.Send(L, "MoveToVertical", "6");
        Until(() => GameObject.Find(L + "/Content/c6/_cell2/_btnCell") != null);
        Program.Send(L + "/Content/c6/_cell2/_btnCell", "OnPointerClick", null);   // the shipped "web" notice 12
        Assert.Equal("/notice/12", WebView());

        Program.Send(L, "MoveToVertical", "2");
        Until(() => GameObject.Find(L + "/Content/c3/_cell3/btnCell") != null);
        Program.Send(L + "/Content/c3/_cell3/btnCell", "OnPointerClick", null);
        Until(() => GameObject.Find(H + "/_lvRight/Content/c1/_textHelp") != null);
        // The help page opens on its first topic's text. Tapping c1 changes the left title to that
        // topic.
        Assert.Equal("These pages explain the base.", Text(H + "/_textContentLeft"));
        Program.Send(H + "/_lvRight/Content/c1", "OnPointerClick", null);
        Assert.Equal("Units", Text(H + "/_textLeft"));
        Program.Send(H, "OnClickBack", null);
        Until(() => GameObject.Find("Canvas/scene/" + H) == null);
        CloseNoticeBoard();
    }

    // Two help topics with pictures, the second tapped in the frame the first's picture loads: the page shows the
    // second topic's picture between its texts.
    [Fact]
    public void AHelpTopicTappedWhileTheLastOnesPictureLoadsShowsItsOwnPicture()
    {
        const string L = "SBase/PopupNotice/_lvNotice", H = "SBase/SHelp";
        // The help texts are edited in memory before the page opens. Topics 1 and 2 each get a
        // picture tag between two texts.
        System.Collections.Generic.List<TextManager.Data> help = TextManager.GetHelp();
        help[1].strText2 = "Fuel gauge<img src=\"bi01.png\">Refills.";
        help[2].strText2 = "Unit card<img src=\"bi11.png\">Grows.";
        OpenNoticeBoard();
        Program.Send(L, "MoveToVertical", "2");
        Until(() => GameObject.Find(L + "/Content/c3/_cell3/btnCell") != null);
        Program.Send(L + "/Content/c3/_cell3/btnCell", "OnPointerClick", null);
        Until(() => GameObject.Find(H + "/_lvRight/Content/c1/_textHelp") != null);
        // c0 gets its tap through SendMessage on its own object, and c1 gets one straight after
        // with no wait between them.
        GameObject.Find(H + "/_lvRight/Content/c0").SendMessage("OnPointerClick", null);
        Program.Send(H + "/_lvRight/Content/c1", "OnPointerClick", null);
        Host.Wait(1);
        // The left page's children are text, picture, text. The picture is the second topic's, not
        // the first's.
        Assert.Equal("bi11", GameObject.Find(H + "/_rtContentLeft/c1").GetComponent<Image>().sprite.name);
        Assert.Equal("Grows.", Text(H + "/_rtContentLeft/c2"));
    }

    [Fact]
    public void TheConfigsWebPagesOpenOnTheConfiguredAddresses()
    {
        Program.Send("SBase/_goRight", "OnClickMenu", "SBase/_goRight/Menu/menu41");
        Until(() => GameObject.Find("Canvas/scene/SConfig") != null && GameObject.Find("Canvas/scene/SBase") == null);
        Host.Wait(1);
        Program.Send("SConfig/main/tabs/name", "OnPointerClick", null);
        // The name tab needs both the toggle's click and OnToggle on the config screen. The two
        // pages then open with the language and a number in their paths.
        Program.Send("SConfig", "OnToggle", "SConfig/main/tabs/name");
        Program.Send("SConfig/main/types/name", "OnClickOpera", null);
        Assert.Equal("/opera/Eng/12345678", WebView());
        Program.Send("SConfig/main/types/name", "OnClickPersonal", null);
        Assert.Equal("/personal/Eng/12345678", WebView());
        // Back home by the long-tap menu, so the next test starts there.
        LongTapHome("SConfig");
    }
}

/// <summary>A player whose last login was the day before the server's date (AuthRes.json), on the second day of a streak.</summary>
public sealed class YesterdayFixture : HomeFixture
{
    public YesterdayFixture() : base(strData =>
    {
        // setting.ini is written into the persistent folder next to the data folder, the same
        // folder World.Setup is given, before the game starts and reads it.
        string strPersistent = Path.Combine(Path.GetDirectoryName(strData), "persistent");
        Directory.CreateDirectory(strPersistent);
        // logintime holds the last login as DateTime ticks, and login7 holds the streak count, in
        // the [SAV] section.
        File.WriteAllText(Path.Combine(strPersistent, "setting.ini"),
            "[SAV]\nlogintime=" + new DateTime(2024, 3, 31, 9, 0, 0).Ticks + "\nlogin7=2\n");
    }) { }
}

public sealed class YesterdayTests : IClassFixture<YesterdayFixture>
{
    public YesterdayTests(YesterdayFixture home) { }

    [Fact]
    public void ALoginTheDayAfterTheLastOneRaisesTheStreak()
    {
        Host.Wait(3);   // the loading tip's hide, which reads the last login
        // The streak rises from the seeded 2 to 3.
        Assert.Equal(3, IniManager.Instance.GetInt("login7", 0));
    }
}
