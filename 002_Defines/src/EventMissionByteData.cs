/*
 * Loads event mission rows from "EventMissionData" into a list in file order. Each row is an
 * episode id, three one-byte open settings, a one-byte object kind, an item id, and an object
 * count read as a short. The column count must be 7, or no row is read. Errors show a popup with
 * the row index, and rows read before the error stay in the list.
 */
using System;
using System.Collections.Generic;
using Stream = System.IO.Stream;
using File = System.IO.File;
using Path = System.IO.Path;
using FileStream = System.IO.FileStream;
using UnityEngine;
using System.IO;

public class EventMissionByteData
{
	public EventMissionByteData()
	{
		int num = 0;
		try
		{
			string key = "EventMissionData";
			byte[] dataBuffer = SharedData.dicDatas[key];
			CIn t_ByteToStringArray = new CIn(dataBuffer);
			int num2 = t_ByteToStringArray.ReadInt();
			int num3 = t_ByteToStringArray.ReadInt();
			t_ByteToStringArray.ReadBytes(2 * num3);
			if (num3 != 7)
			{
				string message = key + "\nnumber of columns is wrong\n" + string.Format("old:{0} != new:{1}", num3, 7);
				PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), message, PopupError.E_ACTION.NONE);
			}
			else
			{
				num = 0;
				for (; num < num2; num++)
				{
					EventMissionByteData.Param param = new EventMissionByteData.Param();
					param.iEpisodeId = t_ByteToStringArray.ReadInt();
					param.iOpenMission = (int)t_ByteToStringArray.ReadByte();
					param.iOpenDiff = (int)t_ByteToStringArray.ReadByte();
					param.iOpenType = (int)t_ByteToStringArray.ReadByte();
					param.iObjectKind = (int)t_ByteToStringArray.ReadByte();
					param.iItemId = t_ByteToStringArray.ReadInt();
					param.iObjectCount = (int)t_ByteToStringArray.ReadShort();
					// There is no duplicate check here. A second row for the same episode stays in
					// the list, but EventMissionDataManager's lookup returns the first one.
					this.param.Add(param);
				}
			}
		}
		catch (Exception ex)
		{
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", ex) + string.Format("\n<color=#ffff00>Line Is {0}</color>", num), PopupError.E_ACTION.NONE);
		}
	}

	public List<EventMissionByteData.Param> param = new List<EventMissionByteData.Param>();

	public class Param
	{
		public Param()
		{
		}

		public int iEpisodeId;

		public int iOpenMission;

		public int iOpenDiff;

		public int iOpenType;

		public int iObjectKind;

		public int iItemId;

		public int iObjectCount;
	}
}
