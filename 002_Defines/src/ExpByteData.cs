/*
 * Loads the level rows of the DataExp bytes in SharedData.dicDatas (level, start exp and max exp)
 * into a table keyed by level. A missing file, a wrong column count or a failed read raise an
 * error popup.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The unit experience table (DataExp), keyed by level.
/// </summary>
public class ExpByteData
{
	public class Param
	{
		public int iLevel;
		public int iMinExp;				// exp at which the level starts
		public int iMaxExp;
	}

	public Table<int, Param> param = new Table<int, Param>();

	public ExpByteData()
	{
		string strFileName = "DataExp";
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

			// Three columns, one per read below.
			if (colCnt != 3)
			{
				string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 3);
				PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), strTmp, PopupError.E_ACTION.NONE);
				return;
			}

			for (i = 0; i < rowCnt; ++i)
			{
				Param p = new Param();
				p.iLevel = cin.ReadInt();
				p.iMinExp = cin.ReadInt();
				p.iMaxExp = cin.ReadInt();
				// Keyed by level, so lookups take a level rather than a row index.
				param.Add(p.iLevel, p);
			}
		}
		catch (Exception e)
		{
			// Levels read before row i stay in the table.
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
		}
	}
}
