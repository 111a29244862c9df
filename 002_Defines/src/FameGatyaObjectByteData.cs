/*
 * Loads the fame recruit reward rows of the FameGatyaObjectData bytes in SharedData.dicDatas into
 * a table keyed by the row's gatya index, eight columns a row. A missing file, a wrong column
 * count or a failed read raise an error popup, and the table keeps only the rows read so far.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// What the fame recruits give (FameGatyaObjectData), keyed by index.
/// </summary>
public class FameGatyaObjectByteData
{
	public class Param
	{
		public int iGatyaIndex;
		/// <summary>
		/// Not the key, so rows sharing a recruit id are all kept.
		/// </summary>
		public int iGatyaId;
		public int iRank;				// FameGatya.E_LUKIES
		public Defines.E_OBJECT_KIND eObjectKind;
		public int iObjectId;
		public int iObjectCount;
		public int iObjectParam;
		public string strIcon;
	}

	public Table<int, Param> param = new Table<int, Param>();

	public FameGatyaObjectByteData()
	{
		string strFileName = "FameGatyaObjectData";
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

			// Eight columns, one per read in the row loop.
			if (colCnt != 8)
			{
				string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 8);
				PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), strTmp, PopupError.E_ACTION.NONE);
				return;
			}

			for (i = 0; i < rowCnt; ++i)
			{
				Param p = new Param();
				p.iGatyaIndex = cin.ReadInt();
				p.iGatyaId = cin.ReadInt();
				p.iRank = cin.ReadInt();
				// The object kind is read with ReadByte and cast to E_OBJECT_KIND.
				p.eObjectKind = (Defines.E_OBJECT_KIND)cin.ReadByte();
				p.iObjectId = cin.ReadInt();
				p.iObjectCount = cin.ReadInt();
				p.iObjectParam = cin.ReadInt();
				p.strIcon = cin.ReadString();
				param.Add(p.iGatyaIndex, p);
			}
		}
		catch (Exception e)
		{
			// i is the zero-based row that failed.
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
		}
	}
}
