using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The start's path as a player runs it: the root as the host builds it, the game server stand-in on loopback
/// with the shipped answers and tables, the player's taps sent to the handlers the prefabs would have wired.
/// </summary>
public sealed class StartTests : IDisposable
{
    readonly string strDir = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
    readonly StringWriter writer = new StringWriter();
    readonly TextWriter log;   // the server writes from its own threads; the synchronized writer locks on itself
    GameServer.Server server;

    string Data(string strFile) => Path.Combine(strDir, "data", strFile);
    string Log { get { lock (log) return writer.ToString(); } }

    void Start()
    {
        server = GameServer.Server.Start(World.FreePort(), Path.Combine(strDir, "data"), World.DataSrc, log);
        World.Setup(Path.Combine(strDir, "persistent"), server.Port);
    }

    public StartTests()
    {
        log = TextWriter.Synchronized(writer);
        Directory.CreateDirectory(Path.Combine(strDir, "data"));
        foreach (string strFile in Directory.GetFiles(Path.Combine(World.FindUp("stubs"), "GameServer", "data"), "*.json"))
            File.Copy(strFile, Data(Path.GetFileName(strFile)));
    }

    public void Dispose()
    {
        World.Clear();
        server?.Dispose();
        Directory.Delete(strDir, true);
    }

    static void Until(Func<bool> done)
    {
        for (int i = 0; i < 300 && !done(); ++i)
            Host.Wait(0.1f);
        Assert.True(done());
    }

    static string Text(string strPath) => GameObject.Find("Canvas/scene/" + strPath).GetComponent<Text>().text;

    void ChooseEnglishAndLogInAsGuest()
    {
        Until(() => GameObject.Find("PopLanguage") != null);
        Program.Send("PopLanguage", "OnClick_Eng", null);
        Until(() => GameObject.Find("selectLogin") != null);
        Program.Send("selectLogin", "OnClick_LoginGuest", null);
    }

    static void TouchToStart()
    {
        Until(() => GameObject.Find("STitle/_movie/titlemovie") != null);   // patched, tables loaded: touch to start
        Program.Send("STitle", "OnClickTouch", null);
        Until(() => GameObject.Find("SBase/LoginBonus/Today/Text") != null && Text("SBase/LoginBonus/Today/Text") != "");   // the popup started
    }

    [Fact]
    public void AGuestReachesHomeWithTheServersPlayerAndTheDaysLoginBonus()
    {
        Start();
        ChooseEnglishAndLogInAsGuest();
        TouchToStart();

        JsonElement start = JsonDocument.Parse(File.ReadAllText(Data("StartGameRes.json"))).RootElement;
        JsonElement player = start.GetProperty("Player"), property = start.GetProperty("Property");
        JsonElement fuel = JsonDocument.Parse(File.ReadAllText(Data("GetFuelRes.json"))).RootElement;
        JsonElement bonus = JsonDocument.Parse(File.ReadAllText(Data("GetLoginBonusRes.json"))).RootElement;
        Assert.Equal(player.GetProperty("Name").GetString(), Text("SBase/BoxName/_textName"));
        Assert.Equal(player.GetProperty("Level").GetInt32().ToString(), Text("SBase/BoxName/_textLV"));
        Assert.Equal(fuel.GetProperty("RestFuel").GetInt32().ToString(), Text("SBase/BoxFuel/_textFuelCount"));
        Assert.Equal(fuel.GetProperty("MaxFuel").GetInt32().ToString(), Text("SBase/BoxFuel/_textFuelMax"));
        Assert.Equal(property.GetProperty("Material").GetInt32().ToString("n0"), Text("SBase/_topBar/_textMaterial"));
        Assert.Equal(property.GetProperty("Fame").GetInt32().ToString("n0"), Text("SBase/_topBar/_textFame"));
        Assert.Equal(property.GetProperty("Fp").GetInt32().ToString("n0"), Text("SBase/_topBar/_textFP"));
        JsonElement today = bonus.GetProperty("TodayRewards")[0];
        string strKind = TextManager.Get(20 + today.GetProperty("ObjectKind").GetInt32(), TextManager.E_TYPE.TEXT).strText;
        string strTimes = TextManager.Get(20, TextManager.E_TYPE.TEXT).strText;
        Assert.Equal(strKind + " " + strTimes + " " + today.GetProperty("ObjectCount").GetInt32(), Text("SBase/LoginBonus/Today/Text"));
    }

    [Fact]
    public void AnOutdatedVersionIsToldToUpdateInsteadOfLoggingIn()
    {
        File.WriteAllText(Data("HandShakeRes.json"), "{ \"VersionOK\": false }");
        Start();
        ChooseEnglishAndLogInAsGuest();
        Until(() => GameObject.Find("STitle/Popup") != null && Text("STitle/Popup/_text") != "");

        Assert.Equal(TextManager.Get(-10, TextManager.E_TYPE.ERROR_PROTOCOL).strText, Text("STitle/Popup/_text"));
        Host.Wait(1);
        Assert.DoesNotContain("AuthReq", Log);
    }

    /// <summary>
    /// The program in a process of its own, as a player starts it, driven by typed lines. A run needs a fresh
    /// process: the game keeps its state in statics for the life of a process (SBase._bInit, GamePatchManager's
    /// tables, SharedData), so a second world in one process takes the game's way back to home (no StartGame, the
    /// day's login bonus taken as seen), not a new start.
    /// </summary>
    sealed class Run : IDisposable
    {
        readonly Process process;

        public Run(string strPersistent, string strResources)
        {
            ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
            foreach (string strArg in new[] { Path.Combine(AppContext.BaseDirectory, "Start.dll"), strPersistent, strResources })
                info.ArgumentList.Add(strArg);
            process = Process.Start(info);
        }

        /// <summary>Types a line, lets the loop run a few frames, and returns what the line printed.</summary>
        public string Type(string strLine)
        {
            process.StandardInput.WriteLine(strLine);
            process.StandardInput.WriteLine("wait 0.1");
            StringBuilder sb = new StringBuilder();
            for (string s = process.StandardOutput.ReadLine(); s != null && s != "> wait 0.1"; s = process.StandardOutput.ReadLine())
                if (sb.Length > 0 || s == "> " + strLine)
                    sb.AppendLine(s);
            return sb.ToString();
        }

        /// <summary>Runs until the tree under the path is there and shows the given text.</summary>
        public void Until(string strPath, string strSeen = "")
        {
            string strTree = "";
            for (int i = 0; i < 300 && (strTree == "" || !strTree.Contains(strSeen)); ++i)
                strTree = Type("tree " + strPath).Substring(("> tree " + strPath).Length).Trim('\n', '\r');
            Assert.NotEqual("", strTree);
            Assert.Contains(strSeen, strTree);
        }

        /// <summary>The guest login, the patch, touch to start: home with the day's login bonus.</summary>
        public void LogInAsGuestToHome()
        {
            Until("selectLogin");
            Type("send selectLogin OnClick_LoginGuest");
            Until("STitle/_movie/titlemovie");
            Type("send STitle OnClickTouch");
            Until("SBase/LoginBonus");
        }

        public void Dispose()
        {
            process.StandardInput.Close();
            if (!process.WaitForExit(10000))
                process.Kill();
            process.Dispose();
        }
    }

    [Fact]
    public void ASecondRunKeepsTheLanguageAndReachesHome()
    {
        server = GameServer.Server.Start(World.FreePort(), Path.Combine(strDir, "data"), World.DataSrc, log);
        string strPersistent = Path.Combine(strDir, "persistent"), strResources = World.CopyResources(server.Port);
        string strName = JsonDocument.Parse(File.ReadAllText(Data("StartGameRes.json"))).RootElement.GetProperty("Player").GetProperty("Name").GetString();
        try
        {
            using (Run run = new Run(strPersistent, strResources))
            {
                run.Until("PopLanguage");
                run.Type("send PopLanguage OnClick_Eng");
                run.LogInAsGuestToHome();
            }
            using (Run run = new Run(strPersistent, strResources))   // the same persistent folder: a second run
            {
                run.Until("selectLogin");
                Assert.Equal("> tree PopLanguage", run.Type("tree PopLanguage").Trim());
                run.LogInAsGuestToHome();
                run.Until("SBase/BoxName", "_textName text=\"" + strName + "\"");
            }
        }
        finally
        {
            Directory.Delete(strResources, true);
        }
    }
}
