/*
 * Loads the event buff rows from the EventBuffData bytes in SharedData.dicDatas, two int columns
 * each, into a table keyed by buff id. A missing file, a wrong column count or a failed read raise
 * an error popup.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The event buff table (EventBuffData), keyed by buff id.
/// </summary>
public class EventBuffByteData
{
	public class Param
	{
		public int iId;
		public int iSkillID;

		/// <summary>
		/// Filled by GetName on first use.
		/// </summary>
		string strName;

		/// <summary>
		/// Looks up the name text under this buff's id with TextManager's EVENT_BUFF type and
		/// caches it; an empty result is fetched again on the next call.
		/// </summary>
		public string GetName()
		{
			if (string.IsNullOrEmpty(strName))
				strName = TextManager.Get(iId, TextManager.E_TYPE.EVENT_BUFF).strText;
			return strName;
		}
	}

	public Table<int, Param> param = new Table<int, Param>();

	public EventBuffByteData()
	{
		string strFileName = "EventBuffData";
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

			// Two columns, matching the two reads per row.
			if (colCnt != 2)
			{
				string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 2);
				PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), strTmp, PopupError.E_ACTION.NONE);
				return;
			}

			for (i = 0; i < rowCnt; ++i)
			{
				Param p = new Param();
				p.iId = cin.ReadInt();
				p.iSkillID = cin.ReadInt();
				param.Add(p.iId, p);
			}
		}
		catch (Exception e)
		{
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
		}
	}
}
