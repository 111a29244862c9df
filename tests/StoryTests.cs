/*
 * Runs the story screens, gallery and config end to end against GameServer.Server over copied JSON
 * answers, with a fresh folder, server and world for each test, since xUnit builds a new instance
 * per test. TouchTheTitle writes the wanted tutorial step into GetTutorialRes.json before starting
 * the server, then drives language, guest login and the title touch. Home uses step 25 to reach
 * the base screen. The new-player test overlays the data-newplayer files and starts at step 0. It
 * chains the helpers: Mission is Chapter then Pick, and Battle is the sortie, Mission and Start,
 * where Start ends in Results. Progress is checked through SharedData.iTutorialSequence and counts
 * of UpdateTutorialSequenceReq in the server's log.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The story screens, the gallery and the config as a player reaches them: the first run's screen by the
/// tutorial step the server gives, the movie's events sent as the LWF movie would fire them, taps sent to the
/// handlers the prefabs would have wired.
/// </summary>
public sealed class StoryTests : IDisposable
{
    /// <summary>
    /// A GUID-named folder per test instance, holding the copied answers and the game's persistent
    /// storage.
    /// </summary>
    readonly string strDir = Path.Combine(Path.GetTempPath(), "story-" + Guid.NewGuid().ToString("N"));
    readonly StringWriter serverLog = new StringWriter();
    readonly TextWriter log;
    /// <summary>
    /// Set only by TouchTheTitle, so tests can rewrite answer files before the server exists.
    /// </summary>
    GameServer.Server server;

    string Data(string strFile) => Path.Combine(strDir, "data", strFile);

    public StoryTests()
    {
        log = TextWriter.Synchronized(serverLog);
        Directory.CreateDirectory(Path.Combine(strDir, "data"));
        // Every test starts from the same answers; tests then overwrite single files as they need.
        foreach (string strFile in Directory.GetFiles(Path.Combine(World.FindUp("stubs"), "GameServer", "data"), "*.json"))
            File.Copy(strFile, Data(Path.GetFileName(strFile)));
    }

    public void Dispose()
    {
        World.Clear();
        // Null-conditional because a test can fail before TouchTheTitle starts the server.
        server?.Dispose();
        Directory.Delete(strDir, true);
    }

    static void Until(Func<bool> done)
    {
        // About 30 s of game time at most, then a final check that fails the test on timeout.
        for (int i = 0; i < 300 && !done(); ++i)
            Host.Wait(0.1f);
        Assert.True(done());
    }

    /// <summary>
    /// Unlike the shop fixture's Text, the path goes to GameObject.Find as given, so callers write
    /// it from the scene name down.
    /// </summary>
    static string Text(string strPath) => GameObject.Find(strPath).GetComponent<Text>().text;

    /// <summary>What the server was sent so far (its log; the synchronized writer locks on itself).</summary>
    string Received()
    {
        lock (log)
            return serverLog.ToString();
    }

    /// <summary>
    /// Expected texts come from the loaded TEXT table by id, so assertions follow whatever language
    /// table is loaded.
    /// </summary>
    static string Say(int iId) => TextManager.Get(iId, TextManager.E_TYPE.TEXT).strText;

    /// <summary>A player's tap on a toggle, then the handler its onValueChanged was wired to.</summary>
    static void Tap(string strToggle, string strScene)
    {
        Program.Send(strToggle, "OnPointerClick", null);
        Program.Send(strScene, "OnToggle", strToggle);
    }

    /// <summary>A first run (English, guest) up to the title's touch, the server at the given tutorial step.</summary>
    void TouchTheTitle(int iTutorialStep)
    {
        // Written before the server starts; Sequence is the step the login reads, and the three
        // four-zero arrays are the file's other fields.
        File.WriteAllText(Data("GetTutorialRes.json"),
            "{ \"Sequence\": " + iTutorialStep + ", \"Ui\": [0,0,0,0], \"Battle\": [0,0,0,0], \"SawDrama\": [0,0,0,0] }");
        server = GameServer.Server.Start(World.FreePort(), Path.Combine(strDir, "data"), World.DataSrc, log);
        World.Setup(Path.Combine(strDir, "persistent"), server.Port);
        Until(() => GameObject.Find("PopLanguage") != null);
        Program.Send("PopLanguage", "OnClick_Eng", null);
        Until(() => GameObject.Find("selectLogin") != null);
        Program.Send("selectLogin", "OnClick_LoginGuest", null);
        Until(() => GameObject.Find("STitle/_movie/titlemovie") != null);
        Program.Send("STitle", "OnClickTouch", null);
    }

    void Home()
    {
        // 25 is the step the new-player test ends on.
        TouchTheTitle(25);
        Until(() => GameObject.Find("SBase/_goRight/Menu/menu41") != null);
        // A second of frames on home before a test taps the menu.
        Host.Wait(1);
    }

    [Fact]
    public void ThePrologueAsksTheNewPlayersNameRefusingOneTooLong()
    {
        TouchTheTitle(5);   // steps 5-7: the second prologue
        Until(() => GameObject.Find("SDrama/LwfFull") != null);
        // The movie's name-entry event, sent as the movie would dispatch it.
        Program.Send("SDrama/LwfFull", "DispatchEvent", "GOTO_NAMEIN");
        Until(() => GameObject.Find("SDrama/PopupInputName/_text1") != null && Text("SDrama/PopupInputName/_text1") == Say(9106));
        Program.Send("SDrama/PopupInputName/InputField", "Append", "Commander Ta");   // 12 characters: refused
        Program.Send("SDrama/PopupInputName", "OnClickYes", null);
        Until(() => GameObject.Find("overlay/toast/_text") != null && Text("overlay/toast/_text") == Say(9108));
        // The refusal happens on the client: no name change reaches the server.
        Assert.DoesNotContain("ChangePlayerNameReq", Received());

        // Append adds to the field's text, so the refused name is cleared before the valid one is
        // typed.
        GameObject.Find("SDrama/PopupInputName/InputField").GetComponent<InputField>().text = "";
        Program.Send("SDrama/PopupInputName/InputField", "Append", "Tanaka");
        Program.Send("SDrama/PopupInputName", "OnClickYes", null);
        Until(() => GameObject.Find("SDrama/PopupInputName") == null);
        Assert.Contains("ChangePlayerNameReq", Received());
        // The accepted name is stored in SharedData as well as sent.
        Assert.Equal("Tanaka", SharedData.stPlayer.strName);

        Program.Send("SDrama/LwfFull", "DispatchEvent", "STOP_FLASH");   // the movie's end: on to the base choice
        Until(() => Received().Contains("BaseListReq"));
    }

    [Fact]
    public void TheGalleryListsClearedDramasAndReplaysOne()
    {
        Home();
        Program.Send("SBase/_goRight", "OnClickMenu", "SBase/_goRight/Menu/menu42");
        Until(() => GameObject.Find("SGallery/_lv/Content/c0") != null);
        // The third tab is labelled with text 40004.
        Assert.Equal(Say(40004), Text("SGallery/List/TG/T3/Text"));

        Tap("SGallery/List/TG/T3", "SGallery");
        Until(() => GameObject.Find("SGallery/_lv/Content/c0/_textScene") != null);
        // The one listed cell's scene text must match entry 2 of the gallery table.
        GalleryByteData.Param drama = GalleryManager.galleryData.param.Find(2);
        Assert.Equal(drama.GetScene(), Text("SGallery/_lv/Content/c0/_textScene"));
        Assert.Equal("1", Text("SGallery/_textCount"));

        Program.Send("SGallery", "OnClickCell", "SGallery/_lv/Content/c0");
        Until(() => GameObject.Find("SGallery/PopupBoard") != null);
        // Confirming the replay popup starts the drama inside the gallery.
        Program.Send("SGallery/PopupBoard", "OnClickYes", null);
        Until(() => GameObject.Find("SGallery/SDrama/LwfFull") != null);
        Program.Send("SGallery/SDrama/LwfFull", "DispatchEvent", "STOP_FLASH");
        // Ending the replay returns to the gallery list, not to home.
        Until(() => GameObject.Find("SGallery/SDrama") == null && GameObject.Find("SGallery/List") != null);
    }

    [Fact]
    public void TheGalleryHidesDramasPastThePlayersStory()
    {
        // The gallery answer reports no story progress, so the tab should list no dramas.
        File.WriteAllText(Data("GetGalleryListRes.json"), "{ \"StoryId\": 0, \"DentanId\": 0 }");
        Home();
        Program.Send("SBase/_goRight", "OnClickMenu", "SBase/_goRight/Menu/menu42");
        Until(() => GameObject.Find("SGallery/_lv/Content/c0") != null);
        Tap("SGallery/List/TG/T3", "SGallery");
        // Waits a fixed second, since the check is for nothing appearing and there is nothing to
        // poll for.
        Host.Wait(1);
        Assert.Equal("0", Text("SGallery/_textCount"));
    }

    [Fact]
    public void ConfigSavesAGameOptionAndChangesTheName()
    {
        Home();
        Program.Send("SBase/_goRight", "OnClickMenu", "SBase/_goRight/Menu/menu41");
        Until(() => GameObject.Find("SConfig/main/tabs/game") != null);
        // The option's current value, so the test works whichever way it starts.
        bool bDeadEffect = SBattle._bShowDeadEffect;
        Tap("SConfig/main/tabs/game", "SConfig");
        Until(() => GameObject.Find("SConfig/main/types/game/_lv/Content/c3/_textName") != null
            && Text("SConfig/main/types/game/_lv/Content/c3/_textName") == Say(9010));
        // Row c3 is the one the Until above proved holds option 9010.
        Program.Send("SConfig/main/types/game", "OnClick", "SConfig/main/types/game/_lv/Content/c3");
        Assert.Equal(!bDeadEffect, SBattle._bShowDeadEffect);
        // The default passed is the old value, so the assertion only holds if the ini key was
        // actually written with the new one.
        Assert.Equal(!bDeadEffect, IniManager.Instance.GetBool("deadeffect", bDeadEffect));

        Tap("SConfig/main/tabs/name", "SConfig");
        Program.Send("SConfig/main/types/name/_ipfName", "Append", "Hanako");
        Program.Send("SConfig/main/types/name", "OnClickEdit", null);
        Until(() => Received().Contains("ChangePlayerNameReq"));
        // Text 9050 is a format string whose {0} gets the new name.
        Until(() => GameObject.Find("overlay/toast/_text") != null && Text("overlay/toast/_text") == string.Format(Say(9050), "Hanako"));
    }

    /// <summary>The tutorial guide's text (data-src/texteng/TutorialText_eng.tsv), once its page shows; then its tap on.</summary>
    static void Guide(int iPrefab, string strText)
    {
        string strPage = "overlay/Tutorial/" + iPrefab + "/page1";
        // Waits for the guide text, then checks it before tapping next, which ends that page.
        Until(() => GameObject.Find(strPage + "/guide") != null);
        Assert.Equal(strText, Text(strPage + "/guide"));
        Program.Send(strPage + "/next", "OnClick", null);
    }

    [Fact]
    public void ANewPlayerGoesFromThePrologueToTheTutorialsEndWithTheGuideAtEachStep()
    {
        // The new-player answers replace the defaults of the same name.
        foreach (string strFile in Directory.GetFiles(Path.Combine(World.FindUp("stubs"), "GameServer", "data-newplayer")))
            File.Copy(strFile, Data(Path.GetFileName(strFile)), true);
        TouchTheTitle(0);
        Until(() => GameObject.Find("SDrama/LwfFull") != null);
        Program.Send("SDrama/LwfFull", "DispatchEvent", "STOP_FLASH");   // the prologue's end: episode 101's battle, its forced team
        Until(() => GameObject.Find("SBattleResult/_btnTransBG") != null);
        // Up to 20 rounds, each closing a reward popup if one shows or else tapping the result
        // background, until the personality screen appears.
        for (int i = 0; i < 20 && GameObject.Find("SPersonality/PersonalityMain/LwfMain") == null; ++i)
        {
            Program.Send(GameObject.Find("SBattleResult/PopupReward") != null ? "SBattleResult/PopupReward" : "SBattleResult/_btnTransBG",
                GameObject.Find("SBattleResult/PopupReward") != null ? "OnClickYes" : "OnPointerClick", null);
            Host.Wait(1);
        }
        // The movie event sent as its result.
        Program.Send("SPersonality/PersonalityMain/LwfMain", "DispatchEvent", "RESULT_A");
        Until(() => GameObject.Find("ProductionCanvas/gacha_scene(Clone)/root/gacha_scene_0_ani") != null);
        Program.Send("ProductionCanvas/gacha_scene(Clone)/root/gacha_scene_0_ani", "BackScene", null);   // the first unit's reveal
        Guide(2001, "Your first unit has joined. Here you see its details; tap Back to go on.");
        Assert.Null(GameObject.Find("overlay/PopupError"));   // the preview tank's team without parts shows the dummy ones
        Program.Send("SPersonality/SUnitDetail", "OnClickBack", null);
        Until(() => GameObject.Find("SPersonality/PersonalityMain/LwfMain") != null);
        Program.Send("SPersonality/PersonalityMain/LwfMain", "DispatchEvent", "STOP_FLASH");
        Until(() => GameObject.Find("SDrama/LwfFull") != null);
        Program.Send("SDrama/LwfFull", "DispatchEvent", "GOTO_NAMEIN");
        Until(() => GameObject.Find("SDrama/PopupInputName/InputField") != null);
        Program.Send("SDrama/PopupInputName/InputField", "Append", "Tanaka");
        Program.Send("SDrama/PopupInputName", "OnClickYes", null);
        Until(() => GameObject.Find("SDrama/PopupInputName") == null);
        Program.Send("SDrama/LwfFull", "DispatchEvent", "STOP_FLASH");
        Until(() => GameObject.Find("SWorldMap/base1000") != null);
        Program.Send("SWorldMap", "OnClickBase", "SWorldMap/base1000");   // the base choice, then drama 3
        // Step 9 together with the drama showing marks the base choice as sent and drama 3 as
        // started.
        Until(() => SharedData.iTutorialSequence == 9 && GameObject.Find("SDrama/LwfFull") != null);
        Program.Send("SDrama/LwfFull", "DispatchEvent", "STOP_FLASH");
        Guide(2003, "This is your base. Tap Sortie to choose your first mission.");
        Program.Send("SBase", "OnClickSortie", null);
        Guide(2004, "Choose a chapter, then the mission to sortie on.");   // a guide's end moves the step on: 12
        Mission("c4");   // episode 104 (the list runs from the last: 124, 123, 122, 108, 104)
        Guide(2005, "This is the sortie screen. Check your team, then tap Start.");   // step 13
        // The guide overlay must be gone before the start button is tapped.
        Until(() => TutorialManager._this == null);
        Program.Send("SSortie", "OnClickStart", null);
        // The result is tapped through until home's guide 2007 page shows.
        Results("overlay/Tutorial/2007/page1/guide");   // cleared: step 14, home's guide
        Guide(2007, "Mission cleared. Your base has grown; keep going with the next missions.");
        Until(() => SharedData.iTutorialSequence == 16 && TutorialManager._this == null);   // no caller waits at 15
        Program.Send("SBase", "OnClickSortie", null);
        Mission("c3");   // episode 108
        Guide(2009, "This mission is a key one. Check your team, then tap Start.");
        Until(() => SharedData.iTutorialSequence == 17 && 14 == System.Text.RegularExpressions.Regex.Matches(Received(), "UpdateTutorialSequenceReq").Count);   // steps 1 2 4 5 6 7 9-14 16 17
        Until(() => TutorialManager._this == null);
        Program.Send("SSortie", "OnClickStart", null);
        Results("SBase");
        // Two more steps pass between 17 and here, through episode 108's battle and then 122's.
        Battle("c2");   // episode 122: its clear moves the tutorial to 18 and opens team position 2 (row 202)
        // 15 requests: the 14 counted before plus the one for 18.
        Until(() => SharedData.iTutorialSequence == 18 && 15 == System.Text.RegularExpressions.Regex.Matches(Received(), "UpdateTutorialSequenceReq").Count && GameObject.Find("SBase/PopupLF") != null);
        // Closes the popup for the opened team position before the sortie.
        Program.Send("SBase/PopupLF", "OnClickYes", null);
        Program.Send("SBase", "OnClickSortie", null);
        Chapter();   // holding episode 123, at step 18: guide 2010
        Guide(2010, "A new mission has opened in this chapter. Choose it to sortie.");
        // Guide 2010's end moves to 19, and the request count rises to 16.
        Until(() => SharedData.iTutorialSequence == 19 && 16 == System.Text.RegularExpressions.Regex.Matches(Received(), "UpdateTutorialSequenceReq").Count);
        Pick("c1");   // episode 123: its clear moves the tutorial to 20 and opens team position 3
        Start();
        Until(() => SharedData.iTutorialSequence == 20 && GameObject.Find("SBase/PopupLF/_text") != null);
        // The popup for 20 shows text 19203.
        Assert.Equal(Say(19203), Text("SBase/PopupLF/_text"));
        Program.Send("SBase/PopupLF", "OnClickYes", null);
        Organize(2011, "This is the team screen. Check the parts your team has on: weapon, top and legs.");   // 21
        Battle("c1");   // episode 123 again: 22
        Until(() => SharedData.iTutorialSequence == 22);
        Organize(2012, "Team position 3 is open now. Pick a team with the toggles at the top, then fill its slots.");   // 23
        Battle("c0");   // episode 124: row 105 opens base 2000 (24), and home on base 1000 plays the world map's guide
        Until(() => SharedData.iTutorialSequence == 24 && GameObject.Find("SBase/PopupLF/_text") != null);
        // Base 2000's opening shows text 19105 before the world map's guide.
        Assert.Equal(Say(19105), Text("SBase/PopupLF/_text"));
        Guide(2015, "A new base is open. Choose your base on the world map.");
        Until(() => SharedData.iTutorialSequence == 25 && 22 == System.Text.RegularExpressions.Regex.Matches(Received(), "UpdateTutorialSequenceReq").Count);   // and 18 to 25
    }

    /// <summary>From home, the new player's mission at strCell, its sortie and battle, the result tapped through.</summary>
    static void Battle(string strCell)
    {
        // Home must be built, menu21 present, and no tutorial guide open before the sortie tap.
        Until(() => GameObject.Find("SBase/_goRight/Menu/menu21") != null && TutorialManager._this == null);
        Host.Wait(1);
        Program.Send("SBase", "OnClickSortie", null);
        Mission(strCell);
        Start();
    }

    /// <summary>The sortie's start, its battle, the result tapped through to home.</summary>
    static void Start()
    {
        Until(() => GameObject.Find("SSortie") != null);
        Host.Wait(1);
        Program.Send("SSortie", "OnClickStart", null);
        // Taps the result through until home is back.
        Results("SBase");
    }

    /// <summary>From home, the organize screen with the step's guide, then back home.</summary>
    static void Organize(int iGuide, string strText)
    {
        Until(() => GameObject.Find("SBase/_goRight/Menu/menu21") != null);
        Host.Wait(1);
        Program.Send("SBase/_goRight", "OnClickMenu", "SBase/_goRight/Menu/menu21");
        Guide(iGuide, strText);
        Until(() => TutorialManager._this == null);
        // OnClickBack takes its argument as a string here, passed as "false".
        Program.Send("SOrganize", "OnClickBack", "false");
    }

    /// <summary>Taps the battle result through until strPath shows.</summary>
    static void Results(string strPath)
    {
        Until(() => GameObject.Find("SBattleResult/_btnTransBG") != null);
        // Each round taps whichever of the reward popup or the background is showing, then waits a
        // second; after 20 rounds it returns even if strPath never showed.
        for (int i = 0; i < 20 && GameObject.Find(strPath) == null; ++i)
        {
            if (GameObject.Find("SBattleResult/PopupReward") != null)
                Program.Send("SBattleResult/PopupReward", "OnClickYes", null);
            else if (GameObject.Find("SBattleResult/_btnTransBG") != null)
                Program.Send("SBattleResult/_btnTransBG", "OnPointerClick", null);
            Host.Wait(1);
        }
    }

    /// <summary>The new player's chapter 1 on the missions screen.</summary>
    static void Chapter()
    {
        Until(() => GameObject.Find("SMission/_goRight/List/BG/ToggleGroup/Toggle0") != null);
        // The toggle is passed with its full Canvas/scene path.
        Program.Send("SMission", "OnToggleBottom", "Canvas/scene/SMission/_goRight/List/BG/ToggleGroup/Toggle0");
        Until(() => GameObject.Find("SMission/_listView/Content/c0") != null);
        Program.Send("SMission/_listView/Content/c0", "OnSubmit", null);
    }

    /// <summary>The new player's chapter 1, its mission at strCell, the sortie.</summary>
    static void Mission(string strCell)
    {
        Chapter();
        Pick(strCell);
    }

    /// <summary>The chapter's mission at strCell, the sortie.</summary>
    static void Pick(string strCell)
    {
        Until(() => GameObject.Find("SMission2/_goRight/List/BG/ToggleGroup/Toggle0") != null);
        // SMission2 sits under SMission, so its toggle's full path runs through both.
        Program.Send("SMission2", "OnToggleBottom", "Canvas/scene/SMission/SMission2/_goRight/List/BG/ToggleGroup/Toggle0");
        Until(() => GameObject.Find("SMission2/_listView/Content/" + strCell) != null);
        Program.Send("SMission2/_listView/Content/" + strCell, "OnSubmit", null);
        Until(() => GameObject.Find("SMission3/_listView/Content/c1") != null);
        // Half a second for the third list before its cell c1 is submitted.
        Host.Wait(0.5f);
        Program.Send("SMission3/_listView/Content/c1", "OnSubmit", null);
    }
}
