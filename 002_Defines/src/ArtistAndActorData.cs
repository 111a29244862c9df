/*
 * Loads artist and actor names from "ArtistAndActorData" into a table keyed by id. After the row
 * and column counts and the two skipped bytes per column, each row is an int id and a string name.
 * A column count other than 2 stops loading, and exceptions show an error popup with the row
 * index.
 */
using System;
using Stream = System.IO.Stream;
using File = System.IO.File;
using Path = System.IO.Path;
using FileStream = System.IO.FileStream;
using UnityEngine;
using System.IO;

public class ArtistAndActorData
{
	public ArtistAndActorData()
	{
		string key = "ArtistAndActorData";
		int num = 0;
		try
		{
			byte[] dataBuffer = SharedData.dicDatas[key];
			CIn t_ByteToStringArray = new CIn(dataBuffer);
			int num2 = t_ByteToStringArray.ReadInt();
			int num3 = t_ByteToStringArray.ReadInt();
			t_ByteToStringArray.ReadBytes(2 * num3);
			if (num3 != 2)
			{
				string message = key + "\nnumber of columns is wrong\n" + string.Format("old:{0} != new:{1}", num3, 2);
				PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), message, PopupError.E_ACTION.NONE);
			}
			else
			{
				num = 0;
				for (; num < num2; num++)
				{
					ArtistAndActorData.Param param = new ArtistAndActorData.Param();
					param.iArtistAndActorId = t_ByteToStringArray.ReadInt();
					param.strName = t_ByteToStringArray.ReadString();
					// The result of Add is ignored here, so what happens on a repeated id depends
					// on Table.
					this.param.Add(param.iArtistAndActorId, param);
				}
			}
		}
		catch (Exception ex)
		{
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", ex) + string.Format("\n<color=#ffff00>Line Is {0}</color>", num), PopupError.E_ACTION.NONE);
		}
	}

	public Table<int, ArtistAndActorData.Param> param = new Table<int, ArtistAndActorData.Param>();

	public class Param
	{
		public Param()
		{
		}

		public int iArtistAndActorId;

		public string strName;
	}
}
