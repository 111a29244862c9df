using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The event announcement at home: after the login bonus and the friend point popups home asks the server for
/// announcements and shows the first; a drama one plays its story, a web one opens the web view. Each test gives
/// its own server folder an EventAnnounceRes.json (the shipped one is empty) and reaches home as HomeFixture does.
/// The other popups of the way home (event login bonus, friend points, tutorial limits) and the premium refresh
/// likewise change a shipped answer.
/// Run one test per process: a second world in one process does not start afresh (see StartTests.Run).
/// </summary>
public sealed class AnnounceTests : IDisposable
{
    const string DRAMA = "{ \"AnnounceSn\": 7, \"AnnounceType\": 0, \"AnnounceInfo\": \"101\", \"RedirectInfo\": \"\" }";
    const string WEB = "{ \"AnnounceSn\": 8, \"AnnounceType\": 82, \"AnnounceInfo\": \"http://127.0.0.1:9/notice\", \"RedirectInfo\": \"\" }";

    readonly string strDir = Path.Combine(Path.GetTempPath(), "announce-" + Guid.NewGuid().ToString("N"));
    readonly StringWriter writer = new StringWriter();
    readonly TextWriter log;
    GameServer.Server server;

    public AnnounceTests()
    {
        log = TextWriter.Synchronized(writer);
        Directory.CreateDirectory(Path.Combine(strDir, "data"));
        foreach (string strFile in Directory.GetFiles(Path.Combine(World.FindUp("stubs"), "GameServer", "data"), "*.json"))
            File.Copy(strFile, Path.Combine(strDir, "data", Path.GetFileName(strFile)));
    }

    public void Dispose()
    {
        World.Clear();
        server?.Dispose();
        Directory.Delete(strDir, true);
    }

    string Log { get { lock (log) return writer.ToString(); } }

    static void Until(Func<bool> done) => HomeFixture.Until(done);

    /// <summary>The server's announcements from now on (it reads the file on each request).</summary>
    void Announce(string strList) =>
        File.WriteAllText(Path.Combine(strDir, "data", "EventAnnounceRes.json"), "{ \"AnnounceList\": [" + strList + "] }");

    /// <summary>A first run to home, up to the login bonus.</summary>
    void LoginBonus()
    {
        server = GameServer.Server.Start(World.FreePort(), Path.Combine(strDir, "data"), World.DataSrc, log);
        World.Setup(Path.Combine(strDir, "persistent"), server.Port);
        Until(() => GameObject.Find("PopLanguage") != null);
        Program.Send("PopLanguage", "OnClick_Eng", null);
        Until(() => GameObject.Find("selectLogin") != null);
        Program.Send("selectLogin", "OnClick_LoginGuest", null);
        Until(() => GameObject.Find("STitle/_movie/titlemovie") != null);
        Program.Send("STitle", "OnClickTouch", null);
        Until(() => GameObject.Find("SBase/LoginBonus/Today/Text") != null && HomeFixture.Text("SBase/LoginBonus/Today/Text") != "");   // the server's answer is in
    }

    /// <summary>A first run to home, then the login bonus and the friend point popups closed.</summary>
    void Home()
    {
        LoginBonus();
        Program.Send("SBase/LoginBonus", "OnClickConfirm", null);
        Until(() => GameObject.Find("SBase/PopFriendPoint") != null);
        Program.Send("SBase/PopFriendPoint", "OnClickOk", null);
    }

    /// <summary>The drama ends, the server hears it was seen, and home comes back (the next ask finds none).</summary>
    void EndTheDrama()
    {
        Announce("");
        Program.Send("SDrama/LwfFull", "DispatchEvent", "STOP_FLASH");
        Until(() => Log.Contains("POST SetLastEventAnnounceReq "));
        Until(() => GameObject.Find("Canvas/scene/SBase/BoxName/_textName") != null && GameObject.Find("SDrama") == null);
    }

    [Fact]
    public void ADramaAnnouncementPlaysItsStoryAtHomeAndIsMarkedSeen()
    {
        Announce(DRAMA);
        Home();
        Until(() => GameObject.Find("Canvas/scene/SBase/SDrama/LwfFull") != null);
        Assert.Equal(101, SharedData.iEpisodeId);
        Assert.Equal(Defines.E_EPISODE_TYPE.BASE_ANNOUNCE, SharedData.eEpisodeType);
        EndTheDrama();
    }

    [Fact]
    public void AWebAnnouncementOpensTheWebViewAndClosingItShowsTheNextDramaOne()
    {
        Announce(WEB + "," + DRAMA);
        Home();
        Until(() => GameObject.Find("overlay/webview/WebViewObject") != null);
        Assert.Null(GameObject.Find("SDrama"));
        Program.Send("overlay/webview", "OnClickClose", null);
        Until(() => GameObject.Find("Canvas/scene/SBase/SDrama/LwfFull") != null);
        Assert.Null(GameObject.Find("overlay/webview"));
        EndTheDrama();
    }

    /// <summary>The server's file with one change (it reads the file on each request).</summary>
    void Answer(string strFile, string strFrom, string strTo)
    {
        string strPath = Path.Combine(strDir, "data", strFile);
        File.WriteAllText(strPath, File.ReadAllText(strPath).Replace(strFrom, strTo));
    }

    [Fact]
    public void AnEventLoginBonusListsItsDaysThenTheFriendPointsShow()
    {
        const string E = "SBase/LoginBonus/EventLoginBonus/_listView/Content/";
        Answer("GetLoginBonusRes.json", "\"CurrentDate\"", "\"EventRewardList\": [ { \"LoginCategory\": 1, \"GetDayFlag\": 6 } ], \"CurrentDate\"");
        LoginBonus();
        Program.Send("SBase/LoginBonus", "OnClickConfirm", null);
        Until(() => GameObject.Find(E + "c6/_txtDay") != null);
        Assert.Equal("Day 7", HomeFixture.Text(E + "c6/_txtDay"));
        Assert.Null(GameObject.Find(E + "c0/_goBlink"));   // days 1 and 2 claimed: day 2 blinks as today's
        Assert.Null(GameObject.Find(E + "c1/_goLastGet"));
        Assert.Null(GameObject.Find(E + "c2/_goLastGet") ?? GameObject.Find(E + "c2/_goBlink"));   // day 3 unclaimed: neither mark
        Program.Send("SBase/LoginBonus/EventLoginBonus", "OnClickConfirm", null);
        Until(() => GameObject.Find("SBase/PopFriendPoint/Text2") != null);
        Assert.Equal("You received 20 FP from friends.", HomeFixture.Text("SBase/PopFriendPoint/Text2"));
    }

    [Fact]
    public void AnExpiredPremiumAsksForBaseInfoUntilTheServerRenewsIt()
    {
        Answer("GetRepeatBaseInfoRes.json", "2030-01-01", "2024-04-01");   // the login bonus sets the server's time at 09:00 of that day
        Home();
        Until(() => Regex.Matches(Log, "POST GetRepeatBaseInfoReq ").Count > 2);
        Answer("GetRepeatBaseInfoRes.json", "2024-04-01", "2030-01-01");
        int iCount = 0;
        for (int i = 0; i < 30 && iCount != Regex.Matches(Log, "POST GetRepeatBaseInfoReq ").Count; ++i)   // the asks already queued are sent
        {
            iCount = Regex.Matches(Log, "POST GetRepeatBaseInfoReq ").Count;
            Host.Wait(1);
        }
        Host.Wait(2);
        Assert.Equal(iCount, Regex.Matches(Log, "POST GetRepeatBaseInfoReq ").Count);
    }

    [Fact]
    public void TutorialLimitPopupsTellOfEachNewUnlockBeforeTheAnnouncements()
    {
        Answer("GetTutorialRes.json", "\"Battle\":   [255, 255, 255", "\"Battle\":   [255, 255, 207");   // bits 20 and 21 not yet set
        Home();
        Until(() => GameObject.Find("SBase/PopupLF/_text") != null && HomeFixture.Text("SBase/PopupLF/_text") == "Team position 4 is now open.");
        Program.Send("SBase/PopupLF", "OnClickYes", null);
        Until(() => GameObject.Find("SBase/PopupLF/_text") != null && HomeFixture.Text("SBase/PopupLF/_text") == "Team position 5 is now open.");
        Program.Send("SBase/PopupLF", "OnClickYes", null);
        Until(() => Log.Contains("POST EventAnnounceReq "));
        Assert.Equal(2, Regex.Matches(Log, "POST UpdateTutorialReq ").Count);
    }
}
