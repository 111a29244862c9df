using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Missions and sortie as a player walks them from home: the sortie button, the story tab, a chapter, an
/// episode, a difficulty, the sortie screen and its start. The game server stand-in answers with the shipped
/// data (chapter 1 holding episode 1001, nothing cleared yet). Each test runs in a process of its own (tests/run)
/// and starts at home.
/// </summary>
public sealed class MissionTests : IClassFixture<HomeFixture>
{
    const string M3 = "SMission/SMission2/SMission3";
    readonly HomeFixture home;

    public MissionTests(HomeFixture home) { this.home = home; }

    static string Text(string strPath) => HomeFixture.Text(strPath);
    static void Until(System.Func<bool> done) => HomeFixture.Until(done);
    static bool Shown(string strPath) => GameObject.Find("Canvas/scene/" + strPath) != null;
    int Count(string strReq) => Regex.Matches(home.Log, "POST " + strReq + " ").Count;

    // The bottom tabs' toggles are wired to OnToggleBottom by the prefab: the player taps the story tab.
    void OpenDifficultiesOfTheFirstEpisode()
    {
        Program.Send("SBase", "OnClickSortie", null);
        Until(() => Shown("SMission/_goRight/sortframe/Text") && Text("SMission/_goRight/sortframe/Text") == "All missions");
        Program.Send("SMission", "OnToggleBottom", "Canvas/scene/SMission/_goRight/List/BG/ToggleGroup/Toggle0");
        Until(() => Shown("SMission/_listView/Content/c0/_txtAct"));
        Assert.Equal("Chapter 1", Text("SMission/_listView/Content/c0/_txtAct"));

        Program.Send("SMission/_listView/Content/c0", "OnSubmit", null);
        Until(() => Shown("SMission/SMission2/_goLeft/imgPanel/Text") && Text("SMission/SMission2/_goLeft/imgPanel/Text") == "Chapter 1");
        Program.Send("SMission2", "OnToggleBottom", "Canvas/scene/SMission/SMission2/_goRight/List/BG/ToggleGroup/Toggle0");
        Until(() => Shown("SMission/SMission2/_listView/Content/c0/_txtAct"));
        Assert.Equal("Episode 1", Text("SMission/SMission2/_listView/Content/c0/_txtAct"));

        Program.Send("SMission2/_listView/Content/c0", "OnSubmit", null);
        Until(() => Shown(M3 + "/_listView/Content/c3/_txtDifficult"));
        Host.Wait(0.5f);
    }

    [Fact]
    public void AStoryMissionChosenFromHomeIsStartedOnTheServerWithTheFirstTeam()
    {
        OpenDifficultiesOfTheFirstEpisode();
        Assert.Equal("Easy", Text(M3 + "/_listView/Content/c0/_txtDifficult"));
        Assert.Equal("10", Text(M3 + "/_listView/Content/c0/_txtFuel"));   // the episode's fuel for Easy
        Assert.Equal("Very Hard", Text(M3 + "/_listView/Content/c3/_txtDifficult"));

        Program.Send(M3 + "/_listView/Content/c0", "OnSubmit", null);
        Until(() => Shown(M3 + "/SSortie/_goLeft/BlackBoard/txtMap") && Text(M3 + "/SSortie/_goLeft/BlackBoard/txtMap") == "Easy");
        Assert.Equal("Episode 1", Text(M3 + "/SSortie/_goLeft/BlackBoard/txtStory2"));
        Assert.Equal("Destroy every enemy tank.", Text(M3 + "/SSortie/_goLeft/BlackBoard/txtDescribe"));
        Assert.Equal("Team 1", Text(M3 + "/SSortie/_teamList/_rtWheel/c0/_txtTeamNum"));

        Program.Send("SSortie", "OnClickStart", null);
        Until(() => Count("StartStoryMissionReq") == 1 && !Shown("SMission"));
        Assert.Equal(1, Count("DropObjectReq"));
        Assert.Equal(1001, SharedData.iEpisodeId);
        Assert.Equal(0, SharedData.iDifficultyCurrentmission);
    }

    [Fact]
    public void HardStaysLockedUntilNormalIsCleared()
    {
        OpenDifficultiesOfTheFirstEpisode();
        int iDrops = Count("DropObjectReq");

        Program.Send(M3 + "/_listView/Content/c2", "OnSubmit", null);
        Until(() => Shown(M3 + "/PopupBoard/_text"));
        Assert.Equal("Clear Normal first.", Text(M3 + "/PopupBoard/_text"));
        Host.Wait(1);
        Assert.False(Shown(M3 + "/SSortie"));
        Assert.Equal(iDrops, Count("DropObjectReq"));
    }
}
