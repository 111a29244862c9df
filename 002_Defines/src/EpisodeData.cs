/*
 * Loads the episode table from the EpisodeData bytes in SharedData.dicDatas through a CIn reader
 * and keeps each row twice: in param, in file order, and in dic, by episode id. Both collections
 * hold the same Param objects. After a header of row count, column count and column types, each
 * row is read field by field in a fixed order that must match the file's columns. A missing file,
 * a wrong column count or a failed read raise an error popup, with the failing row index in the
 * last case.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The episode (mission) table, as a list in file order and by episode id.
/// </summary>
public class EpisodeData
{
	/// <summary>
	/// One reward: an object kind, id, count and extra parameter, filled from four columns.
	/// </summary>
	public class STReward
	{
		public int iKind;				// Defines.E_OBJECT_KIND
		public int iId;
		public int iCount;
		public int iObjectParam;

		/// <summary>
		/// Copies the four values of src into this reward; the two stay separate objects.
		/// </summary>
		public void Copy(STReward src)
		{
			iKind = src.iKind;
			iId = src.iId;
			iCount = src.iCount;
			iObjectParam = src.iObjectParam;
		}
	}

	public class Param
	{
		public int iEpisodeId;
		public Defines.E_EPISODE_TYPE eEpisodeType;
		public int iEpisodeChapter;
		public int iEventID;
		public bool bContinue;
		public bool bPrepared;				// sortie with a prepared team
		public int iPreparedHagane1;		// 0: the player's own team goes with it
		public int iMapId;
		public int iMapType;
		public int iFilterID;
		public Defines.E_STAGE_TIME_ZONE timeLocation;
		public string strSequencename;
		public string strIconName;
		public int iConsumeFuel0;
		public int iConsumeFuel;
		public int iConsumeFuel2;
		public int iConsumeFuel3;
		public int iMissionLevel_Easy;
		public int iMissionLevel_Normal;
		public int iMissionLevel_Hard;
		public int iMissionLevel_VeryHard;
		public int iDevelopLevel_Easy;
		public int iDevelopLevel_Normal;
		public int iDevelopLevel_Hard;
		public int iDevelopLevel_VeryHard;
		public int iBasicTime_Easy;
		public int iBasicTime_Normal;
		public int iBasicTime_Hard;
		public int iBasicTime_VeryHard;
		public int iStartCutIn_Battle;
		public int iBossCutIn_Battle;
		public int iBossBGM_Battle;
		/// <summary>
		/// Holds only the positive ones of the three normal battle BGM columns, in column order.
		/// </summary>
		public List<int> normalBGMList_Battle = new List<int>();
		public int iMaterialFeverBossID;
		public int iMaterialFeverItemMax_Normal;
		public int iMaterialFeverItemMax_Hard;
		public int iMaterialFeverItemMax_VerdHard;
		/// <summary>
		/// These three vectors and fMinScaleCM come from seven float columns, x before y.
		/// </summary>
		public UnityEngine.Vector2 vOriginPosCM;	// command map camera
		public UnityEngine.Vector2 vMinOffCM;
		public UnityEngine.Vector2 vMaxOffCM;
		public float fMinScaleCM;
		public STReward[] aReward = new STReward[4];	// first clear reward by difficulty
		public STReward[] aSReward = new STReward[4];	// first S-rank reward by difficulty
	}

	/// <summary>
	/// param and dic share Param objects, so a change made through one shows in the other.
	/// </summary>
	public List<Param> param = new List<Param>();
	public Dictionary<int, Param> dic = new Dictionary<int, Param>();

	public EpisodeData()
	{
		string strFileName = "EpisodeData";
		if (SharedData.dicDatas.ContainsKey(strFileName) == false)
		{
			string strErrMsg = strFileName + ".bytes is null";
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), string.Format("<color=#ff0000>{0}</color>", strErrMsg), PopupError.E_ACTION.NONE);
			return;
		}

		int i = 0;
		try
		{
			CIn cin = new CIn(SharedData.dicDatas[strFileName]);

			int rowCnt = cin.ReadInt();
			int colCnt = cin.ReadInt();
			cin.ReadBytes(colCnt * sizeof(ushort));	// column types

			// 78 is the column count of the reads below: 46 single values plus eight rewards of
			// four columns each.
			if (colCnt != 78)
			{
				string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 78);
				PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), strTmp, PopupError.E_ACTION.NONE);
				return;
			}

			for (i = 0; i < rowCnt; ++i)
			{
				Param p = new Param();
				// Scratch for the three BGM columns, filtered into normalBGMList_Battle once the
				// row is read.
				int[] aiBGM = new int[3];
				// The reward arrays start out holding nulls, so each slot needs its own STReward
				// before the reward columns are written into it.
				p.aReward[0] = new STReward(); p.aSReward[0] = new STReward();
				p.aReward[1] = new STReward(); p.aSReward[1] = new STReward();
				p.aReward[2] = new STReward(); p.aSReward[2] = new STReward();
				p.aReward[3] = new STReward(); p.aSReward[3] = new STReward();
				p.iEpisodeId = cin.ReadInt();
				// Read with ReadByte and cast to the enum type.
				p.eEpisodeType = (Defines.E_EPISODE_TYPE)cin.ReadByte();
				p.iEpisodeChapter = cin.ReadInt();
				p.iEventID = cin.ReadInt();
				p.bContinue = cin.ReadBool();
				p.bPrepared = cin.ReadBool();
				p.iPreparedHagane1 = cin.ReadInt();
				p.iMapId = cin.ReadInt();
				p.iMapType = cin.ReadInt();
				p.iFilterID = cin.ReadInt();
				p.timeLocation = (Defines.E_STAGE_TIME_ZONE)cin.ReadByte();
				p.strSequencename = cin.ReadString();
				p.strIconName = cin.ReadString();
				// Fuel costs are read with ReadShort and widened to int.
				p.iConsumeFuel0 = cin.ReadShort();
				p.iConsumeFuel = cin.ReadShort();
				p.iConsumeFuel2 = cin.ReadShort();
				p.iConsumeFuel3 = cin.ReadShort();
				p.iMissionLevel_Easy = cin.ReadInt();
				p.iMissionLevel_Normal = cin.ReadInt();
				p.iMissionLevel_Hard = cin.ReadInt();
				p.iMissionLevel_VeryHard = cin.ReadInt();
				p.iDevelopLevel_Easy = cin.ReadInt();
				p.iDevelopLevel_Normal = cin.ReadInt();
				p.iDevelopLevel_Hard = cin.ReadInt();
				p.iDevelopLevel_VeryHard = cin.ReadInt();
				p.iBasicTime_Easy = cin.ReadInt();
				p.iBasicTime_Normal = cin.ReadInt();
				p.iBasicTime_Hard = cin.ReadInt();
				p.iBasicTime_VeryHard = cin.ReadInt();
				p.iStartCutIn_Battle = cin.ReadInt();
				p.iBossCutIn_Battle = cin.ReadInt();
				p.iBossBGM_Battle = cin.ReadInt();
				aiBGM[0] = cin.ReadInt();
				aiBGM[1] = cin.ReadInt();
				aiBGM[2] = cin.ReadInt();
				p.iMaterialFeverBossID = cin.ReadInt();
				p.iMaterialFeverItemMax_Normal = cin.ReadInt();
				p.iMaterialFeverItemMax_Hard = cin.ReadInt();
				p.iMaterialFeverItemMax_VerdHard = cin.ReadInt();
				// The vectors are fields, so their x and y can be set in place here.
				p.vOriginPosCM.x = cin.ReadFloat();
				p.vOriginPosCM.y = cin.ReadFloat();
				p.vMinOffCM.x = cin.ReadFloat();
				p.vMinOffCM.y = cin.ReadFloat();
				p.vMaxOffCM.x = cin.ReadFloat();
				p.vMaxOffCM.y = cin.ReadFloat();
				p.fMinScaleCM = cin.ReadFloat();
				// Clear rewards for slots 0 to 3 come first, then the S-rank rewards in the same
				// order, each as kind, id, count, parameter.
				p.aReward[0].iKind = cin.ReadByte();
				p.aReward[0].iId = cin.ReadInt();
				p.aReward[0].iCount = cin.ReadInt();
				p.aReward[0].iObjectParam = cin.ReadInt();
				p.aReward[1].iKind = cin.ReadByte();
				p.aReward[1].iId = cin.ReadInt();
				p.aReward[1].iCount = cin.ReadInt();
				p.aReward[1].iObjectParam = cin.ReadInt();
				p.aReward[2].iKind = cin.ReadByte();
				p.aReward[2].iId = cin.ReadInt();
				p.aReward[2].iCount = cin.ReadInt();
				p.aReward[2].iObjectParam = cin.ReadInt();
				p.aReward[3].iKind = cin.ReadByte();
				p.aReward[3].iId = cin.ReadInt();
				p.aReward[3].iCount = cin.ReadInt();
				p.aReward[3].iObjectParam = cin.ReadInt();
				p.aSReward[0].iKind = cin.ReadByte();
				p.aSReward[0].iId = cin.ReadInt();
				p.aSReward[0].iCount = cin.ReadInt();
				p.aSReward[0].iObjectParam = cin.ReadInt();
				p.aSReward[1].iKind = cin.ReadByte();
				p.aSReward[1].iId = cin.ReadInt();
				p.aSReward[1].iCount = cin.ReadInt();
				p.aSReward[1].iObjectParam = cin.ReadInt();
				p.aSReward[2].iKind = cin.ReadByte();
				p.aSReward[2].iId = cin.ReadInt();
				p.aSReward[2].iCount = cin.ReadInt();
				p.aSReward[2].iObjectParam = cin.ReadInt();
				p.aSReward[3].iKind = cin.ReadByte();
				p.aSReward[3].iId = cin.ReadInt();
				p.aSReward[3].iCount = cin.ReadInt();
				p.aSReward[3].iObjectParam = cin.ReadInt();
				// Zero or negative BGM ids are dropped, e.g. columns 12, 0, 7 give the list 12, 7.
				for (int j = 0; j < aiBGM.Length; ++j)
					if (0 < aiBGM[j]) p.normalBGMList_Battle.Add(aiBGM[j]);
				// The row enters param before dic, and Dictionary.Add throws on a repeated episode
				// id. Such a row stays in param but not in dic, and loading stops there.
				param.Add(p);
				dic.Add(p.iEpisodeId, p);
			}
		}
		catch (Exception e)
		{
			// Rows read before row i stay loaded.
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
		}
	}
}
