/*
 * Loads the field object rows of the FieldObjectData bytes in SharedData.dicDatas into a table
 * keyed by id, eleven columns a row. A missing file, a wrong column count or a failed read raise
 * an error popup. Each Param can scale a value by mission level with the enemy level coefficient
 * from CoefficientDataMgr.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The field object table (FieldObjectData), keyed by id.
/// </summary>
public class FieldObjectData
{
	public class Param
	{
		public int iId;
		public string strModelName;
		public int iHP;
		public bool bShowHP;
		public bool bCollisionDamage;	// an obstacle that hurts what runs into it
		public bool bIsBallisticThrough;	// cover that shots pass
		public string strIdleEffect;
		public int iIdleSoundID;
		public string strDeadEffect;
		public int iDeadSoundID;
		public float fEffectSize;

		/// <summary>
		/// Scales a value by the mission level, as enemies are: 1 + (level - 1) * Enemy_param_levelup.
		/// </summary>
		public int CalcValue_By_MissionLevel(int iValue, int iMissionLevel)
		{
			// E.g. value 1000 at level 3 with a coefficient of 0.1 gives 1000 * 1.2 = 1200. Level
			// 1 multiplies by 1, and the cast truncates the float result toward zero.
			return (int)((float)iValue * (1f + (float)(iMissionLevel - 1) * ga.util.Singleton<CoefficientDataMgr>.instance.Enemy_param_levelup));
		}
	}

	public Table<int, Param> param = new Table<int, Param>();

	public FieldObjectData()
	{
		string strFileName = "FieldObjectData";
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

			// Eleven columns, one per read below.
			if (colCnt != 11)
			{
				string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 11);
				PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), strTmp, PopupError.E_ACTION.NONE);
				return;
			}

			for (i = 0; i < rowCnt; ++i)
			{
				Param p = new Param();
				p.iId = cin.ReadInt();
				p.strModelName = cin.ReadString();
				p.iHP = cin.ReadInt();
				// The three flags are read with ReadBool in the order of the fields.
				p.bShowHP = cin.ReadBool();
				p.bCollisionDamage = cin.ReadBool();
				p.bIsBallisticThrough = cin.ReadBool();
				p.strIdleEffect = cin.ReadString();
				p.iIdleSoundID = cin.ReadInt();
				p.strDeadEffect = cin.ReadString();
				p.iDeadSoundID = cin.ReadInt();
				p.fEffectSize = cin.ReadFloat();
				param.Add(p.iId, p);
			}
		}
		catch (Exception e)
		{
			// i is the zero-based row that failed; earlier rows stay.
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
		}
	}
}
