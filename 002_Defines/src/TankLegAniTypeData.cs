/*
 * Loads the leg animation footstep table once into param, keyed by id, from the bytes already held
 * in SharedData.dicDatas. Each row is ten integers read in a fixed order. A missing file, a wrong
 * column count or a read failure shows an error popup instead of throwing.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Footstep timing of the leg animation types (DataTankLegAniType).
/// </summary>
public class TankLegAniTypeData
{
	public class Param
	{
		public int iId;
		public int iUsedCount;				// footsteps in a cycle (up to 4)
		public int[] iFrame = new int[4];		// frame of each footstep
		public int[] iEffectNodeID = new int[4];	// leg node of each footstep effect
	}

	public Table<int, Param> param = new Table<int, Param>();

	public TankLegAniTypeData()
	{
		string strFileName = "DataTankLegAniType";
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
			// Two bytes per column are skipped unread, so with colCnt 10 the first row starts 20
			// bytes after the two counts.
			cin.ReadBytes(colCnt * sizeof(ushort));	// column types

			if (colCnt != 10)
			{
				string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 10);
				PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), strTmp, PopupError.E_ACTION.NONE);
				return;
			}

			for (i = 0; i < rowCnt; ++i)
			{
				Param p = new Param();
				// All four frame slots and all four node slots are read whatever iUsedCount says,
				// so every row takes exactly ten values. If a read fails, the rows added before it
				// stay in param.
				p.iId = cin.ReadInt();
				p.iUsedCount = cin.ReadInt();
				p.iFrame[0] = cin.ReadInt();
				p.iFrame[1] = cin.ReadInt();
				p.iFrame[2] = cin.ReadInt();
				p.iFrame[3] = cin.ReadInt();
				p.iEffectNodeID[0] = cin.ReadInt();
				p.iEffectNodeID[1] = cin.ReadInt();
				p.iEffectNodeID[2] = cin.ReadInt();
				p.iEffectNodeID[3] = cin.ReadInt();
				param.Add(p.iId, p);
			}
		}
		catch (Exception e)
		{
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
		}
	}
}
