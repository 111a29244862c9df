/*
 * Loads the adjutant announcement rows from "AdjutantAnnounceData" into a list, in file order,
 * with no id or duplicate check. The header is a row count and a column count, which must be 4,
 * followed by two skipped bytes per column. Errors show a popup and leave the list with the rows
 * read so far. Each row's text is resolved on demand through TextManager.
 */
using System;
using System.Collections.Generic;
using Stream = System.IO.Stream;
using File = System.IO.File;
using Path = System.IO.Path;
using FileStream = System.IO.FileStream;
using UnityEngine;
using System.IO;

public class AdjutantAnnounceByteData
{
	public AdjutantAnnounceByteData()
	{
		int num = 0;
		try
		{
			string key = "AdjutantAnnounceData";
			byte[] dataBuffer = SharedData.dicDatas[key];
			CIn t_ByteToStringArray = new CIn(dataBuffer);
			int num2 = t_ByteToStringArray.ReadInt();
			int num3 = t_ByteToStringArray.ReadInt();
			t_ByteToStringArray.ReadBytes(2 * num3);
			if (num3 != 4)
			{
				string message = key + "\nnumber of columns is wrong\n" + string.Format("old:{0} != new:{1}", num3, 4);
				PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), message, PopupError.E_ACTION.NONE);
			}
			else
			{
				num = 0;
				for (; num < num2; num++)
				{
					AdjutantAnnounceByteData.Param param = new AdjutantAnnounceByteData.Param();
					param.eType = (PopupNotice.E_ADJUTANT_ANNOUNCE)t_ByteToStringArray.ReadByte();
					param.iTextId = t_ByteToStringArray.ReadInt();
					param.strSceneUrl = t_ByteToStringArray.ReadString();
					param.bVisibleCheck = t_ByteToStringArray.ReadBool();
					this.param.Add(param);
				}
			}
		}
		catch (Exception ex)
		{
			// num names the zero-based row that was being read.
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", ex) + string.Format("\n<color=#ffff00>Line Is {0}</color>", num), PopupError.E_ACTION.NONE);
		}
	}

	public List<AdjutantAnnounceByteData.Param> param = new List<AdjutantAnnounceByteData.Param>();

	public class Param
	{
		public Param()
		{
		}

		/// <summary>
		/// The getter is protected, so only Param itself, as in Set, can read the id. Other code
		/// can only set it.
		/// </summary>
		public int iTextId
		{
			protected get;
			set;
		}

		/// <summary>
		/// Resolves the text on every call. Youtube rows use TextManager.GetNewAddText, and all
		/// other types use the regular TEXT entries. The result is also stored in strText.
		/// </summary>
		public string GetText()
		{
			if (this.eType == PopupNotice.E_ADJUTANT_ANNOUNCE.Youtube)
			{
				this.strText = TextManager.GetNewAddText(this.iTextId).strText;
			}
			else
			{
				this.strText = TextManager.Get(this.iTextId, TextManager.E_TYPE.TEXT).strText;
			}
			return this.strText;
		}

		/// <summary>
		/// Copies from another row, including its text id, and resolves the text right away, so this
		/// row keeps the source's text string as well as its id.
		/// </summary>
		public void Set(AdjutantAnnounceByteData.Param param)
		{
			this.eType = param.eType;
			this.iTextId = param.iTextId;
			this.strText = param.GetText();
			this.strSceneUrl = param.strSceneUrl;
			this.bVisibleCheck = param.bVisibleCheck;
		}

		public PopupNotice.E_ADJUTANT_ANNOUNCE eType;

		protected string strText;

		public string strSceneUrl;

		public bool bVisibleCheck;
	}
}
