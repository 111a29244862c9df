using System.Collections.Generic;
using System.IO;
using Defines;
using Xunit;

public class ScreensTests
{
	static STStoryMission Mission(bool[] abClear, byte[] abyRank)
	{
		return new STStoryMission { iEpisodeId = 1001, listClearState = new List<bool>(abClear), listRanks = new List<byte>(abyRank) };
	}

	// The mission map marks a chapter: NEW while nothing in it is cleared, NEW_UPDATE while a new
	// mission waits beside cleared ones, PERFECT when every row of every mission is cleared at S.
	[Fact]
	public void ChapterStateFollowsItsMissionsClearStates()
	{
		// The episode table as the patch leaves it (episode 1001 has all three difficulty rows).
		(SharedData.dicDatas ??= new Dictionary<string, byte[]>())["EpisodeData"] =
			GameServer.DataPacker.PackTable(Path.Combine(World.DataSrc, "datas", "EpisodeData.tsv"));
		EpisodeManager.instance.Init();
		ObtainMissionClear obtain = new ObtainMissionClear();
		STStoryMission stNew = Mission(new[] { false, false, false }, new byte[] { 0, 0, 0 });
		STStoryMission stPlayed = Mission(new[] { true, false, false }, new byte[] { 5, 0, 0 });
		STStoryMission stPerfect = Mission(new[] { true, true, true }, new byte[] { 5, 5, 5 });
		STStoryMission stComplete = Mission(new[] { true, true, true }, new byte[] { 5, 3, 5 });

		STChapter stChapter = new STChapter { listMission = new List<STBaseMission> { stNew, stNew } };
		Assert.Equal((int)BaseMissionState.NEW, obtain.GetChapterClearState(stChapter));

		stChapter.listMission = new List<STBaseMission> { stPlayed, stNew };
		Assert.Equal((int)BaseMissionState.NEW_UPDATE, obtain.GetChapterClearState(stChapter));

		stChapter.listMission = new List<STBaseMission> { stPerfect, stComplete };
		Assert.Equal((int)BaseMissionState.COMPLETE, obtain.GetChapterClearState(stChapter));

		stChapter.listMission = new List<STBaseMission> { stPerfect, stPerfect };
		Assert.Equal((int)BaseMissionState.PERFECT, obtain.GetChapterClearState(stChapter));
	}
}
