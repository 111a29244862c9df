/*
 * Loads login bonus rows from "DataLoginBonus" into both a list in file order and a dictionary
 * keyed by id. A missing buffer or a column count other than 7 shows a popup and loads nothing.
 * Each row is an id, a category, a day, a signed-byte object kind and three object ints. Repeated
 * ids are reported with a popup and skipped while loading goes on, so the list and the dictionary
 * hold the same rows.
 */
using System;
using System.Collections.Generic;
using Stream = System.IO.Stream;
using File = System.IO.File;
using Path = System.IO.Path;
using FileStream = System.IO.FileStream;
using UnityEngine;
using System.IO;

public class LoginBonusData
{
	// The login category of a row (iLoginCategory).
	public enum E_CATEGORY
	{
		/// <summary>
		/// As ints, eSpecial is 0 and eDaily is 1.
		/// </summary>
		eSpecial,
		eDaily,
	}

	public LoginBonusData()
	{
		string key = "DataLoginBonus";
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
				if (num2 != 7)
				{
					string message2 = key + "\nnumber of columns is wrong\n" + string.Format("old:{0} != new:{1}", num2, 7);
					PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), message2, PopupError.E_ACTION.NONE);
				}
				else
				{
					for (i = 0; i < num; i++)
					{
						LoginBonusData.Param param = new LoginBonusData.Param();
						param.iId = t_ByteToStringArray.ReadInt();
						param.iLoginCategory = t_ByteToStringArray.ReadInt();
						param.iDay = t_ByteToStringArray.ReadInt();
						// Read with ReadSByte, so the kind keeps its sign.
						param.iObjectKind = (int)t_ByteToStringArray.ReadSByte();
						param.iObjectId = t_ByteToStringArray.ReadInt();
						param.iObjectParam = t_ByteToStringArray.ReadInt();
						param.iObjectCount = t_ByteToStringArray.ReadInt();
						// The dictionary is checked before adding to either collection, which
						// keeps the two in step.
						if (!this.dic.ContainsKey(param.iId))
						{
							this.param.Add(param);
							this.dic.Add(param.iId, param);
						}
						else
						{
							PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), "Have Same " + param.iId, PopupError.E_ACTION.NONE);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// i is the zero-based row that was being read.
				PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", ex) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
			}
		}
	}

	public List<LoginBonusData.Param> param = new List<LoginBonusData.Param>();

	public Dictionary<int, LoginBonusData.Param> dic = new Dictionary<int, LoginBonusData.Param>();

	public class Param
	{
		public Param()
		{
		}

		public int iId;

		public int iLoginCategory;

		public int iDay;

		public int iObjectKind;

		public int iObjectId;

		public int iObjectParam;

		public int iObjectCount;
	}
}
