using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The battle as a player reaches it: the sortie screen opened with the game's own call (as SBase does for
/// the tutorial's mission), the start tapped, the episode's drama skipped, then the battle built from the
/// episode's sequence script (data-src/datassequence/seq1001_1.seq: the first team sets out, the mission
/// is won after 5 seconds of battle time).
/// </summary>
public sealed class BattleFlowTests : IDisposable
{
    readonly string strDir = Path.Combine(Path.GetTempPath(), "battle-" + Guid.NewGuid().ToString("N"));
    readonly StringWriter serverLog = new StringWriter();
    readonly TextWriter log;
    GameServer.Server server;

    public BattleFlowTests()
    {
        log = TextWriter.Synchronized(serverLog);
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

    static void Until(Func<bool> done, int iTenths = 300)
    {
        for (int i = 0; i < iTenths && !done(); ++i)
            Host.Wait(0.1f);
        Assert.True(done());
    }

    string Received()
    {
        lock (log)
            return serverLog.ToString();
    }

    void Sortie()
    {
        server = GameServer.Server.Start(World.FreePort(), Path.Combine(strDir, "data"), World.DataSrc, log);
        World.Setup(Path.Combine(strDir, "persistent"), server.Port);
        Until(() => GameObject.Find("PopLanguage") != null);
        Program.Send("PopLanguage", "OnClick_Eng", null);
        Until(() => GameObject.Find("selectLogin") != null);
        Program.Send("selectLogin", "OnClick_LoginGuest", null);
        Until(() => GameObject.Find("STitle/_movie/titlemovie") != null);
        Program.Send("STitle", "OnClickTouch", null);
        Until(() => GameObject.Find("SBase/LoginBonus") != null);

        EpisodeData.Param episode = EpisodeManager.instance.GetEpisodeData(1001);
        Defines.STStoryMission stMission = new Defines.STStoryMission
        {
            iEpisodeId = 1001, iChapter = 1,
            listClearState = new List<bool> { false, false, false, false },
            listRanks = new List<byte> { 0, 0, 0, 0 },
            listConsumeFuel = new List<short> { (short)episode.iConsumeFuel0, (short)episode.iConsumeFuel, (short)episode.iConsumeFuel2, (short)episode.iConsumeFuel3 },
        };
        SMission._eMission = Defines.E_MISSION.STORY;
        SharedData.iDifficultyCurrentmission = (int)Defines.E_DIFFICULTY.NORMAL;
        App.sceneManager.ChangeScene("SSortie", false, 0, stMission, Defines.E_MISSION.STORY);
        Until(() => GameObject.Find("SSortie/_goLeft/btnStart") != null);
    }

    [Fact]
    public void TheSortiesStartBuildsTheTeamsTankFromItsOwnPartsInTheBattle()
    {
        Sortie();
        Program.Send("SSortie", "OnClickStart", null);
        Until(() => GameObject.Find("SDrama") != null);
        Program.Send("SDrama", "OnClickSkipYes", null);
        Until(() => SBattle._this != null && GameObject.Find("SBattle/Tanks/TankP1") != null);

        Assert.Contains("StartStoryMissionReq", Received());
        Tank tank = GameObject.Find("SBattle/Tanks/TankP1").GetComponent<Tank>();
        Until(() => tank._stWeaponData != null);
        Assert.Equal(100000001, tank._stWeaponData.iId);
        Assert.Equal(200000001, tank._stTopData.iId);
        Assert.Equal(400000001, tank._stLegData.iId);
    }
}
