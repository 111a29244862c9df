/*
 * Fills two lookup tables from the GalleryData bytes in SharedData.dicDatas when constructed,
 * which GalleryManager.Init does. CIn reads a header of row count, column count and column type
 * codes, then each row field by field. On any failure an error popup is shown on the overlay
 * object, and the tables keep whatever rows were read before it.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The gallery table (GalleryData), keyed by id and by episode.
/// </summary>
public class GalleryByteData
{
	public enum E_DRAMA_TYPE
	{
		END = 1,
	}

	public enum E_OPENTYPE
	{
		ABSOLUTE_SHOW = 1,		// shown whatever the player has cleared
	}

	public class Param
	{
		public int iId;
		public int eCategory;			// gallery tab - 1 (1: dentan, 2: drama, 3: illustrator)
		public E_DRAMA_TYPE eDramaType;
		public E_OPENTYPE eOpenType;
		public int iArticleId;
		public int iEpisodeId;
		public int iSortKind;
		public string strImg;
		public string strImgShort;

		/// <summary>
		/// Both texts come from the GALLERY text entry whose id equals iId: strText here, strText2
		/// in GetText.
		/// </summary>
		public string GetScene()
		{
			return TextManager.Get(iId, TextManager.E_TYPE.GALLERY).strText;
		}

		public string GetText()
		{
			return TextManager.Get(iId, TextManager.E_TYPE.GALLERY).strText2;
		}
	}

	public Table<int, Param> param = new Table<int, Param>();
	public Table<int, Param> paramEpisodeKey = new Table<int, Param>();	// the first entry of each episode

	public GalleryByteData()
	{
		string strFileName = "GalleryData";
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
			// The type codes are skipped because the row layout read below is fixed in code.
			cin.ReadBytes(colCnt * sizeof(ushort));	// column types

			// Nine is the number of fields read per row. A file with any other count is rejected
			// before any row is read, so both tables stay empty.
			if (colCnt != 9)
			{
				string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 9);
				PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), strTmp, PopupError.E_ACTION.NONE);
				return;
			}

			for (i = 0; i < rowCnt; ++i)
			{
				Param p = new Param();
				// Fields must be read in file order and at file widths: the ints are four bytes
				// each, the two enums one byte each, then the two strings.
				p.iId = cin.ReadInt();
				p.eCategory = cin.ReadInt();
				p.eDramaType = (E_DRAMA_TYPE)cin.ReadByte();
				p.eOpenType = (E_OPENTYPE)cin.ReadByte();
				p.iArticleId = cin.ReadInt();
				p.iEpisodeId = cin.ReadInt();
				p.iSortKind = cin.ReadInt();
				p.strImg = cin.ReadString();
				p.strImgShort = cin.ReadString();
				param.Add(p.iId, p);
				// For example, rows with ids 10 and 11 that both have episode 5 map episode 5 to
				// row 10. Row 11 can then be found only through param.
				if (null == paramEpisodeKey.Find(p.iEpisodeId))
					paramEpisodeKey.Add(p.iEpisodeId, p);
			}
		}
		catch (Exception e)
		{
			// i is the index of the row being read when the exception came. Rows added before it
			// stay in the tables.
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
		}
	}
}
