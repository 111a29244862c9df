/*
 * Loads the achievement table from the byte buffer stored under "DataAchievement" in
 * SharedData.dicDatas and keys each row by its achievement id. The buffer starts with a row count
 * and a column count, followed by two skipped bytes per column. The rows come after that, and
 * their fields are read through CIn in a fixed order. A column count other than 13, a repeated id,
 * or any exception shows an error popup on the "overlay" object. Whatever rows were read before
 * that point stay in the table.
 */
using System;
using System.Collections.Generic;
using Stream = System.IO.Stream;
using File = System.IO.File;
using Path = System.IO.Path;
using FileStream = System.IO.FileStream;
using UnityEngine;
using System.IO;

public class AchievementByteData
{
	public AchievementByteData()
	{
		// Created before the try, so the table exists, possibly empty, even when loading fails.
		this.param = new Table<int, AchievementByteData.Param>();
		int num = 0;
		try
		{
			string key = "DataAchievement";
			byte[] dataBuffer = SharedData.dicDatas[key];
			CIn t_ByteToStringArray = new CIn(dataBuffer);
			int num2 = t_ByteToStringArray.ReadInt();
			int num3 = t_ByteToStringArray.ReadInt();
			t_ByteToStringArray.ReadBytes(2 * num3);
			// 13 matches the number of fields read per row below. On a mismatch no row is read at
			// all.
			if (num3 != 13)
			{
				string message = key + "\nnumber of columns is wrong\n" + string.Format("old:{0} != new:{1}", num3, 13);
				PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), message, PopupError.E_ACTION.NONE);
			}
			else
			{
				num = 0;
				for (; num < num2; num++)
				{
					AchievementByteData.Param param = new AchievementByteData.Param();
					param.iAchievementId = t_ByteToStringArray.ReadInt();
					param.eAchievementCategory = (AchievementCategory)t_ByteToStringArray.ReadShort();
					param.iAchievementTarget = t_ByteToStringArray.ReadInt();
					param.iAchieveCount = t_ByteToStringArray.ReadInt();
					param.strIconId = t_ByteToStringArray.ReadString();
					ObjectData objectData = new ObjectData();
					objectData.ObjectKind = (sbyte)t_ByteToStringArray.ReadByte();
					objectData.ObjectId = t_ByteToStringArray.ReadInt();
					objectData.ObjectParam = t_ByteToStringArray.ReadInt();
					objectData.ObjectCount = t_ByteToStringArray.ReadInt();
					// Each row carries exactly one reward, read inline from the same record.
					param.listReward.Add(objectData);
					param.iTitleId = t_ByteToStringArray.ReadInt();
					param.iStrMessageId = t_ByteToStringArray.ReadInt();
					param.dtStartDate = t_ByteToStringArray.ReadDateTime();
					param.dtEndDate = t_ByteToStringArray.ReadDateTime();
					// A false return from Add is treated as a repeated id. The popup names the row
					// index, and the loop stops, so later rows are not loaded.
					if (!this.param.Add(param.iAchievementId, param))
					{
						string message2 = ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", "Same Id") + string.Format("\n<color=#ffff00>Array Is {0}</color>", num);
						PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), message2, PopupError.E_ACTION.NONE);
						break;
					}
				}
			}
		}
		catch (Exception ex)
		{
			// num is the zero-based row that was being read when the exception hit.
			string message3 = ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", ex) + string.Format("\n<color=#ffff00>Line Is {0}</color>", num);
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), message3, PopupError.E_ACTION.NONE);
		}
	}

	public Table<int, AchievementByteData.Param> param;

	public class Param
	{
		public Param()
		{
		}

		public int iAchievementId;

		public AchievementCategory eAchievementCategory;

		public int iAchievementTarget;

		public int iAchieveCount;

		public string strIconId;

		public List<ObjectData> listReward = new List<ObjectData>();

		public int iTitleId;

		public int iStrMessageId;

		public DateTime dtStartDate;

		public DateTime dtEndDate;

		/// <summary>
		/// This field and iRequireCount are not read from the buffer, so they start at their
		/// defaults.
		/// </summary>
		public AchievementState eAchievementState;

		public int iRequireCount;
	}
}
