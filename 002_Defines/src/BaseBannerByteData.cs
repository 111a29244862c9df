/*
 * Loads banner rows from "BannerData" into a list kept in file order. After the header, each row
 * holds an id, a one-byte type, an episode id, two strings, start and end times, and a new flag.
 * The column count must be 8, or nothing is read. Repeated ids are not checked, and any exception
 * shows a popup naming the row being read.
 */
using System;
using System.Collections.Generic;
using Stream = System.IO.Stream;
using File = System.IO.File;
using Path = System.IO.Path;
using FileStream = System.IO.FileStream;
using UnityEngine;
using System.IO;

public class BaseBannerByteData
{
	public BaseBannerByteData()
	{
		int num = 0;
		try
		{
			string key = "BannerData";
			byte[] dataBuffer = SharedData.dicDatas[key];
			CIn t_ByteToStringArray = new CIn(dataBuffer);
			int num2 = t_ByteToStringArray.ReadInt();
			int num3 = t_ByteToStringArray.ReadInt();
			t_ByteToStringArray.ReadBytes(2 * num3);
			if (num3 != 8)
			{
				string message = key + "\nnumber of columns is wrong\n" + string.Format("old:{0} != new:{1}", num3, 8);
				PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), message, PopupError.E_ACTION.NONE);
			}
			else
			{
				num = 0;
				for (; num < num2; num++)
				{
					BaseBannerByteData.Param param = new BaseBannerByteData.Param();
					param.iId = t_ByteToStringArray.ReadInt();
					// The type is stored in one byte in the data and widened to int.
					param.iType = (int)t_ByteToStringArray.ReadByte();
					param.iEpisodeId = t_ByteToStringArray.ReadInt();
					param.strBannerUrl = t_ByteToStringArray.ReadString();
					param.strImageUrl = t_ByteToStringArray.ReadString();
					param.dtStart = t_ByteToStringArray.ReadDateTime();
					param.dtEnd = t_ByteToStringArray.ReadDateTime();
					param.bNewState = t_ByteToStringArray.ReadBool();
					// Rows are only appended, so a lookup by id gets the first row with that id.
					this.param.Add(param);
				}
			}
		}
		catch (Exception ex)
		{
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", ex) + string.Format("\n<color=#ffff00>Line Is {0}</color>", num), PopupError.E_ACTION.NONE);
		}
	}

	public List<BaseBannerByteData.Param> param = new List<BaseBannerByteData.Param>();

	public class Param
	{
		public Param()
		{
		}

		public int iId;

		public int iType;

		public int iEpisodeId;

		public string strBannerUrl;

		public string strImageUrl;

		public DateTime dtStart;

		public DateTime dtEnd;

		public bool bNewState;
	}
}
