/*
 * Maps battle and adjutant voice events to sound clip IDs and picks the music and cut-in sounds
 * for a battle. Adjutant helpers add a time-based offset to a base enum value, so calls made at
 * different moments rotate among that event's variants. The battle getters read the current
 * episode's data from EpisodeManager through SharedData.iEpisodeId, and fall back to a fixed
 * E_SOUND_SYS ID whenever the configured ID is zero or negative.
 */
using ga.util;

using UnityEngine;

public class SoundData
{
	public enum E_BATTLE_VOICE
	{
		SORTIE_1 = 0,
		SORTIE_2 = 1,
		SORTIE_3 = 2,
		USE_SKILL_A_1 = 3,
		USE_SKILL_A_2 = 4,
		USE_SKILL_B_1 = 5,
		USE_SKILL_B_2 = 6,
		PLAYER_DEFEAT_1 = 7,
		PLAYER_DEFEAT_2 = 8,
		ENEMY_FOUND = 9,
		FIGHTING = 10,
		ENEMY_DEFEAT = 11,
		MOVE_COMPLETE = 12,
		PLAYER_PINCH = 13,
		ENEMY_REINFORCEMENT = 14,
		CommandMap_RouteEnd_1 = 15,
		CommandMap_RouteEnd_2 = 16,
		CommandMap_RouteEnd_3 = 17,
		MEMBER_VOICE_MAX = 100,
		NODATA = 100,
	}

	public class ADJUTANT
	{
		public enum E_ADJUTANT
		{
			MORNING_1 = 0,
			MORNING_2 = 1,
			MORNING_3 = 2,
			NOON_1 = 3,
			NOON_2 = 4,
			NOON_3 = 5,
			EVENING_1 = 6,
			EVENING_2 = 7,
			EVENING_3 = 8,
			NIGHT_1 = 9,
			NIGHT_2 = 10,
			NIGHT_3 = 11,
			BEFORE_7DAYS_1 = 12,
			BEFORE_7DAYS_2 = 13,
			BEFORE_7DAYS_3 = 14,
			EVERY_7DAYS_LOGIN_1 = 15,
			EVERY_7DAYS_LOGIN_2 = 16,
			EVERY_7DAYS_LOGIN_3 = 17,
			TOUCH_1 = 18,
			TOUCH_2 = 19,
			TOUCH_3 = 20,
			RESERVER1 = 21,
			SCRATCH_1 = 22,
			SCRATCH_2 = 23,
			SCRATCH_3 = 24,
			SCRATCH_4 = 25,
			CHANGE = 26,
			GACHA = 27,
			MAX = 28,
		}

		/// <summary>
		/// Adds realtimeSinceStartup modulo 3, truncated, to the first variant, choosing one of
		/// three consecutive entries; e.g. at 7.4 s, 7.4 % 3 = 1.4, truncated to 1, giving
		/// MORNING_2 (1).
		/// </summary>
		public static int MORNING => (int)E_ADJUTANT.MORNING_1 + (int)(Time.realtimeSinceStartup % 3f);
		public static int NOON => (int)E_ADJUTANT.NOON_1 + (int)(Time.realtimeSinceStartup % 3f);
		public static int EVENING => (int)E_ADJUTANT.EVENING_1 + (int)(Time.realtimeSinceStartup % 3f);
		public static int NIGHT => (int)E_ADJUTANT.NIGHT_1 + (int)(Time.realtimeSinceStartup % 3f);
		public static int AFTER_7DAYS => (int)E_ADJUTANT.BEFORE_7DAYS_1 + (int)(Time.realtimeSinceStartup % 3f);
		public static int EVERY_7DAYS => (int)E_ADJUTANT.EVERY_7DAYS_LOGIN_1 + (int)(Time.realtimeSinceStartup % 3f);
		public static int TOUCH => (int)E_ADJUTANT.TOUCH_1 + (int)(Time.realtimeSinceStartup % 4f);
		/// <summary>
		/// Modulo 4 yields offsets 0 to 3, covering SCRATCH_1 to SCRATCH_4 (22 to 25).
		/// </summary>
		public static int SCRATCH => (int)E_ADJUTANT.SCRATCH_1 + (int)(Time.realtimeSinceStartup % 4f);
		public static int CHANGE => (int)E_ADJUTANT.CHANGE;
		public static int GACHA => (int)E_ADJUTANT.GACHA;
	}

	public enum E_SOUND_SYS
	{
		Battle_Warnning_Sound = 76036,
		Battle_Critical_One = 76126,
		Battle_Critical_Three = 76127,
		Battle_CutIn = 76245,
		Battle_BGM = 67005,
		Battle_Tutorial_BGM = 67030,
		Battle_End_Fail_BGM = 67008,
		Battle_End_Sound = 76068,
		MaterialFever_BGM = 76233,
		Battle_Result_BGM = 67009,
		Battle_Result_Fail_BGM = 67008,
		Battle_Targetting_Sound = 76119,
		Battle_Targetting_On_Sound = 76062,
		Battle_Targetting_Off_Sound = 76063,
		Battle_Skill_Tap = 76154,
		Battle_Skill_Charge = 76160,
		Battle_Bag_Open = 76012,
		Battle_Bag_Close = 76013,
		Battle_BossCutIn_Sound = 67063,
		Battle_BossBGM_Sound = 67006,
		Battle_Item_Get_Sound = 76067,
	}

	public enum E_SOUND_TYPE
	{
		BATTLE = 90000,
		BASE = 120000,
	}

	public static int GetBattleBGM(int iEpisodeID)
	{
		// Episodes 114 to 121 always get the tutorial BGM, before any episode data is read.
		switch (iEpisodeID)
		{
			case 114:
			case 115:
			case 116:
			case 117:
			case 118:
			case 119:
			case 120:
			case 121:
				return (int)E_SOUND_SYS.Battle_Tutorial_BGM;
		}

		// Apart from the tutorial check, the argument is unused: the episode data is looked up by
		// SharedData.iEpisodeId.
		EpisodeData.Param param = Singleton<EpisodeManager>.instance.GetEpisodeData(SharedData.iEpisodeId);

		int iBGM = 0;
		if (param.normalBGMList_Battle.Count > 0)
		{
			// The int overload of Random.Range excludes its upper bound, so the index stays within
			// 0 to Count-1.
			int iRnd = Random.Range(0, param.normalBGMList_Battle.Count);
			iBGM = param.normalBGMList_Battle[iRnd];
		}

		// An empty list leaves iBGM at 0, and a listed ID of zero or below also falls back to the
		// default Battle_BGM.
		if (iBGM <= 0) return (int)E_SOUND_SYS.Battle_BGM;
		return iBGM;
	}

	public static int GetBattleBossBGM(int iEpisodeID)
	{
		EpisodeData.Param episodeData = Singleton<EpisodeManager>.instance.GetEpisodeData(SharedData.iEpisodeId);
		// Zero or a negative value means no boss BGM is configured for the episode, so the fixed
		// default is used.
		if (episodeData.iBossBGM_Battle <= 0)
			return (int)E_SOUND_SYS.Battle_BossBGM_Sound;
		return episodeData.iBossBGM_Battle;
	}

	public static int GetBattleStartCutInSound(int iEpisodeID)
	{
		EpisodeData.Param episodeData = Singleton<EpisodeManager>.instance.GetEpisodeData(SharedData.iEpisodeId);
		if (episodeData.iStartCutIn_Battle <= 0)
			return (int)E_SOUND_SYS.Battle_CutIn;
		return episodeData.iStartCutIn_Battle;
	}

	public static int GetBattleBossCutInSound(int iEpisodeID)
	{
		EpisodeData.Param episodeData = Singleton<EpisodeManager>.instance.GetEpisodeData(SharedData.iEpisodeId);
		if (episodeData.iBossCutIn_Battle <= 0)
			return (int)E_SOUND_SYS.Battle_BossCutIn_Sound;
		return episodeData.iBossCutIn_Battle;
	}
}
