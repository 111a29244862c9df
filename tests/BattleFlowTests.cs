using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The battle as a player reaches it from home: sortie, the story tab, chapter 1, episode 1, Normal, the
/// sortie's start, the episode's drama skipped; then the battle built from the episode's sequence script
/// (data-src/datassequence/seq1001_1.seq: the first team and one enemy set out, the mission is won after 5
/// seconds of battle time) and its result; at Easy (seq1001_0.seq) the mission is lost after 2 seconds. The
/// tests share one way home: each starts at home and ends there.
/// </summary>
public sealed class BattleFlowTests : IClassFixture<HomeFixture>
{
    const string M3 = "SMission/SMission2/SMission3";
    readonly HomeFixture home;

    public BattleFlowTests(HomeFixture home) { this.home = home; }

    static string Text(string strPath) => HomeFixture.Text(strPath);
    static void Until(System.Func<bool> done) => HomeFixture.Until(done);
    static bool Shown(string strPath) => GameObject.Find("Canvas/scene/" + strPath) != null;
    int Count(string strReq) => Regex.Matches(home.Log, "POST " + strReq + " ").Count;

    void StartTheBattleOfEpisode1At(int iDifficulty)
    {
        Until(() => Shown("SBase") && !Loading.IsActive());   // home, its loading screen gone
        Program.Send("SBase", "OnClickSortie", null);
        Until(() => Shown("SMission/_goRight/sortframe/Text") && Text("SMission/_goRight/sortframe/Text") == "All missions");
        Program.Send("SMission", "OnToggleBottom", "Canvas/scene/SMission/_goRight/List/BG/ToggleGroup/Toggle0");
        Until(() => Shown("SMission/_listView/Content/c0/_txtAct"));
        Program.Send("SMission/_listView/Content/c0", "OnSubmit", null);
        Until(() => Shown("SMission/SMission2/_goLeft/imgPanel/Text") && Text("SMission/SMission2/_goLeft/imgPanel/Text") == "Chapter 1");
        Program.Send("SMission2", "OnToggleBottom", "Canvas/scene/SMission/SMission2/_goRight/List/BG/ToggleGroup/Toggle0");
        Until(() => Shown("SMission/SMission2/_listView/Content/c0/_txtAct"));
        Program.Send("SMission2/_listView/Content/c0", "OnSubmit", null);
        Until(() => Shown(M3 + "/_listView/Content/c3/_txtDifficult"));
        Host.Wait(0.5f);
        Program.Send(M3 + "/_listView/Content/c" + iDifficulty, "OnSubmit", null);
        Until(() => Shown(M3 + "/SSortie/_goLeft/BlackBoard/txtMap"));
        Host.Wait(0.5f);

        Program.Send("SSortie", "OnClickStart", null);
        Until(() => Shown("SDrama"));
        Host.Wait(1);
        Program.Send("SDrama", "OnClickSkipYes", null);
        Until(() => SBattle._this != null && Shown("SBattle/Tanks/TankP1"));
    }

    [Fact]
    public void AWonStoryBattleIsReportedAndItsResultShowsTheGainsThenLeadsHome()
    {
        int iWon = Count("UpdateStoryMissionReq");
        StartTheBattleOfEpisode1At(1);
        Until(() => Count("UpdateStoryMissionReq") == iWon + 1);
        Until(() => Shown("SBattleResult/_txtClearTime2") && Text("SBattleResult/_txtClearTime2") != "");
        Assert.Equal("00 : 05", Text("SBattleResult/_txtClearTime2"));                   // the sequence's 5 seconds
        Assert.Equal("Clear time", Text("SBattleResult/_txtClearTime"));                 // its label, from eng.tsv

        // The player taps the screen: the gains slide in, the first-clear reward, then home.
        const string Gains = "SBattleResult/_goLeft/Maskslider/handle1/slider/";
        Host.Wait(1);
        Program.Send("SBattleResult/_btnTransBG", "OnPointerClick", null);
        Until(() => Shown(Gains + "txtAddExp_RealCount"));
        Assert.Equal("50", Text(Gains + "txtAddExp_RealCount"));                          // the server's player exp 420 -> 470
        Assert.Equal("120", Text(Gains + "txtAddMaterial_RealCount"));
        LeaveTheResultForHome();
    }

    // Taps on the result screen (and on the first-clear reward's popup) until home shows.
    void LeaveTheResultForHome()
    {
        for (int i = 0; i < 20 && !Shown("SBase"); ++i)
        {
            Host.Wait(1);
            if (Shown("SBattleResult/PopupReward"))
                Program.Send("SBattleResult/PopupReward", "OnClickYes", null);
            else if (Shown("SBattleResult"))
                Program.Send("SBattleResult/_btnTransBG", "OnPointerClick", null);
        }
        Until(() => Shown("SBase"));
    }

    [Fact]
    public void ALostStoryBattleIsReportedAsFailed()
    {
        int iWon = Count("UpdateStoryMissionReq"), iLost = Count("UpdateMissionFailedReq");
        StartTheBattleOfEpisode1At(0);
        Until(() => Count("UpdateMissionFailedReq") == iLost + 1);
        Assert.Equal(iWon, Count("UpdateStoryMissionReq"));
        LeaveTheResultForHome();
    }
}
