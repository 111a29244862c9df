/*
 * Groups the chat stamp rows of the EventStampData bytes by event id when Init runs, keeping each
 * group in file order, and hands out a group per event. GetStampDataList returns the stored list
 * itself, so changes a caller makes to it persist.
 */
using System;
using System.Collections.Generic;
using ga.util;

/// <summary>
/// The chat stamps of the events (EventStampData): each row belongs to an event id, -1 for the
/// stamps every event shows.
/// </summary>
public class EventStampDataMgr : Singleton<EventStampDataMgr>
{
	public class StampData
	{
		public int _iEventId;
		public int _iSortID;
		public string _strImgName;
	}

	/// <summary>
	/// Maps each event id to its stamps; a list exists only for ids that had at least one row.
	/// </summary>
	private Dictionary<int, List<StampData>> _dicStamp = new Dictionary<int, List<StampData>>();

	public override void Init()
	{
		// A fresh dictionary on each Init, so a repeated Init drops stamps of an earlier load, and
		// a missing file leaves none.
		_dicStamp = new Dictionary<int, List<StampData>>();

		string strFileName = "EventStampData";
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

			if (colCnt != 3)
			{
				string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 3);
				PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), strTmp, PopupError.E_ACTION.NONE);
				return;
			}

			for (i = 0; i < rowCnt; ++i)
			{
				StampData p = new StampData();
				p._iEventId = cin.ReadInt();
				p._iSortID = cin.ReadInt();
				p._strImgName = cin.ReadString();

				// The first row of an event creates its list; later rows with the same id are
				// appended.
				if (false == _dicStamp.ContainsKey(p._iEventId))
					_dicStamp.Add(p._iEventId, new List<StampData>());
				_dicStamp[p._iEventId].Add(p);
			}
		}
		catch (Exception e)
		{
			// Stamps read before row i stay in the dictionary.
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
		}
	}

	/// <summary>
	/// Returns null when the event has no stamps.
	/// </summary>
	public List<StampData> GetStampDataList(int iEventId)
	{
		List<StampData> list = null;
		_dicStamp.TryGetValue(iEventId, out list);
		return list;
	}
}
