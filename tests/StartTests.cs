using System;
using System.IO;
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
    readonly TextWriter log = TextWriter.Synchronized(new StringWriter());
    GameServer.Server server;

    string Data(string strFile) => Path.Combine(strDir, "data", strFile);

    void Start()
    {
        server = GameServer.Server.Start(World.FreePort(), Path.Combine(strDir, "data"), World.DataSrc, log);
        World.Setup(Path.Combine(strDir, "persistent"), server.Port);
    }

    public StartTests()
    {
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

    [Fact]
    public void AGuestReachesHomeWithTheServersPlayerAndTheDaysLoginBonus()
    {
        Start();
        ChooseEnglishAndLogInAsGuest();
        Until(() => GameObject.Find("STitle/_movie/titlemovie") != null);   // patched, tables loaded: touch to start
        Program.Send("STitle", "OnClickTouch", null);
        Until(() => GameObject.Find("SBase/LoginBonus") != null);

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
        Until(() => GameObject.Find("STitle/Popup") != null);

        Assert.Equal(TextManager.Get(-10, TextManager.E_TYPE.ERROR_PROTOCOL).strText, Text("STitle/Popup/_text"));
        Host.Wait(1);
        Assert.DoesNotContain("AuthReq", log.ToString());
    }
}
