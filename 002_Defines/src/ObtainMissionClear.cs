using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Defines;

/// <summary>
/// Clear state of a mission (its difficulty rows NORMAL, HARD, HELL, the rows of CellMission3) and
/// of a chapter, as an index into SharedData's mission state sprites (BaseMissionState).
/// </summary>
public class ObtainMissionClear
{
	/// <summary>
	/// NEW when no row is cleared, PLAYED when some are, COMPLETE when every row the episode has is,
	/// PERFECT when every one is cleared with rank S.
	/// </summary>
	BaseMissionState GetMissionState(STBaseMission stMission)
	{
		if (null == stMission.listClearState)
			return BaseMissionState.NEW;

		EpisodeData.Param param = EpisodeManager.instance.GetEpisodeData(stMission.iEpisodeId);
		int[] aiLevel = (null != param) ? new int[] { param.iMissionLevel_Normal, param.iMissionLevel_Hard, param.iMissionLevel_VeryHard } : new int[] { 1, 1, 1 };

		int iRows = 0;
		int iCleared = 0;
		int iSRank = 0;
		for (int i = 0; i < aiLevel.Length && i < stMission.listClearState.Count; i++)
		{
			if (0 >= aiLevel[i])
				continue;

			iRows++;
			if (stMission.listClearState[i])
			{
				iCleared++;
				if (null != stMission.listRanks && i < stMission.listRanks.Count && (int)BaseMissionRank.S == stMission.listRanks[i])
					iSRank++;
			}
		}

		if (0 == iCleared) return BaseMissionState.NEW;
		if (iCleared < iRows) return BaseMissionState.PLAYED;
		if (iSRank == iRows) return BaseMissionState.PERFECT;
		return BaseMissionState.COMPLETE;
	}

	/// <summary>
	/// A chapter is NEW when none of its missions is cleared, NEW_UPDATE when some are and a new one
	/// waits, else the lowest state of its missions.
	/// </summary>
	public int GetChapterClearState(STChapter stChapter)
	{
		if (null == stChapter.listMission || 0 == stChapter.listMission.Count)
			return (int)BaseMissionState.TRANSPARENCE;

		int iNew = 0;
		bool bAllPerfect = true;
		bool bAllComplete = true;
		foreach (STBaseMission stMission in stChapter.listMission)
		{
			BaseMissionState eState = GetMissionState(stMission);
			if (BaseMissionState.NEW == eState) iNew++;
			if (BaseMissionState.PERFECT != eState) bAllPerfect = false;
			if (BaseMissionState.PERFECT != eState && BaseMissionState.COMPLETE != eState) bAllComplete = false;
		}

		if (iNew == stChapter.listMission.Count) return (int)BaseMissionState.NEW;
		if (0 < iNew) return (int)BaseMissionState.NEW_UPDATE;
		if (bAllPerfect) return (int)BaseMissionState.PERFECT;
		if (bAllComplete) return (int)BaseMissionState.COMPLETE;
		return (int)BaseMissionState.PLAYED;
	}

	/// <summary>
	/// Puts the mission's state sprite on imgState. With bShowClear false only the NEW mark shows,
	/// a cleared mission gets the transparent sprite.
	/// </summary>
	public void GetMissionClearState(STBaseMission stMission, Image imgState, bool bShowClear = true)
	{
		BaseMissionState eState = GetMissionState(stMission);
		if (false == bShowClear && BaseMissionState.NEW != eState)
			eState = BaseMissionState.TRANSPARENCE;

		AppUI.SetImage(imgState, SharedData.GetMissionState((int)eState));
	}
}
