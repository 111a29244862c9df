/*
 * Loads the level-to-experience table from "DataBaseExp", keyed by level. A missing buffer shows a
 * popup and leaves the table empty. Otherwise the column count must be 3, and each row is a level
 * read as a short plus two ints: that level's exp and its total exp.
 */
using System;
using Stream = System.IO.Stream;
using File = System.IO.File;
using Path = System.IO.Path;
using FileStream = System.IO.FileStream;
using UnityEngine;
using System.IO;

public class BaseExpByteData
{
	public BaseExpByteData()
	{
		string key = "DataBaseExp";
		// Checked first, so a missing buffer gets its own message instead of reaching the catch.
		if (!SharedData.dicDatas.ContainsKey(key))
		{
			string message = key + ".bytes is null";
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), string.Format("<color=#ff0000>{0}</color>", message), PopupError.E_ACTION.NONE);
		}
		else
		{
			int i = 0;
			try
			{
				byte[] dataBuffer = SharedData.dicDatas[key];
				CIn t_ByteToStringArray = new CIn(dataBuffer);
				int num = t_ByteToStringArray.ReadInt();
				int num2 = t_ByteToStringArray.ReadInt();
				t_ByteToStringArray.ReadBytes(2 * num2);
				if (num2 != 3)
				{
					string message2 = key + "\nnumber of columns is wrong\n" + string.Format("old:{0} != new:{1}", num2, 3);
					PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), message2, PopupError.E_ACTION.NONE);
				}
				else
				{
					for (i = 0; i < num; i++)
					{
						BaseExpByteData.Param param = new BaseExpByteData.Param();
						param.iLevel = (int)t_ByteToStringArray.ReadShort();
						param.iExp = t_ByteToStringArray.ReadInt();
						param.iTotalExp = t_ByteToStringArray.ReadInt();
						// Keyed by level, so BaseExpByteManager can fetch a level and the one
						// after it directly.
						this.param.Add(param.iLevel, param);
					}
				}
			}
			catch (Exception ex)
			{
				// i is the zero-based row that was being read when the exception hit.
				PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", ex) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
			}
		}
	}

	public Table<int, BaseExpByteData.Param> param = new Table<int, BaseExpByteData.Param>();

	public class Param
	{
		public Param()
		{
		}

		public int iLevel;

		public int iExp;

		public int iTotalExp;
	}
}
