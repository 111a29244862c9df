/*
 * Loads the drama table from the DramaData bytes in SharedData.dicDatas through a CIn reader. The
 * data starts with a header of row count, column count and column types, followed by one Param per
 * row, added to the table under its episode id. A missing file, a wrong column count or a failed
 * read each raise an error popup. The table then keeps only the rows read before the failure.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The drama table (DramaData), keyed by episode id.
/// </summary>
public class DramaByteData
{
	/// <summary>
	/// The dramas of an episode: the first one and, for some, a second one (e.g. an ending).
	/// </summary>
	public class Param
	{
		public int iEpisodeId;
		public int iWhat;				// 1: story drama, 2: end drama
		public string strName1;
		public string strSoundName1;
		public int iDigestCnt1;
		public int iChapter1;
		public string strName2;
		public string strSoundName2;
		public int iDigestCnt2;
		public int iChapter2;
	}

	public Table<int, Param> param = new Table<int, Param>();

	public DramaByteData()
	{
		string strFileName = "DramaData";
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
			// Skips two bytes per column, e.g. 20 bytes for the 10 columns here.
			cin.ReadBytes(colCnt * sizeof(ushort));	// column types

			// Ten matches the ten reads per row below; a file of another shape is rejected before
			// any row is read.
			if (colCnt != 10)
			{
				string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 10);
				PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), strTmp, PopupError.E_ACTION.NONE);
				return;
			}

			for (i = 0; i < rowCnt; ++i)
			{
				Param p = new Param();
				p.iEpisodeId = cin.ReadInt();
				p.iWhat = cin.ReadInt();
				p.strName1 = cin.ReadString();
				p.strSoundName1 = cin.ReadString();
				p.iDigestCnt1 = cin.ReadInt();
				p.iChapter1 = cin.ReadInt();
				p.strName2 = cin.ReadString();
				p.strSoundName2 = cin.ReadString();
				p.iDigestCnt2 = cin.ReadInt();
				p.iChapter2 = cin.ReadInt();
				param.Add(p.iEpisodeId, p);
			}
		}
		catch (Exception e)
		{
			// i is the zero-based row that failed.
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
		}
	}
}
