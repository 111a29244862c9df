/*
 * Builds the base table from the bundled "BaseData" bytes in SharedData.dicDatas when constructed.
 * The data is a row count, a column count and one two-byte type per column, then one fixed-layout
 * row per base. Each row becomes a Param with four STFacility entries in read order, stored in
 * param under its id. A missing file, a wrong column count or a read error shows a PopupError
 * under "overlay" and stops loading.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The base table (DataBase), keyed by base id; each base has four facilities.
/// </summary>
public class BaseByteData
{
	/// <summary>
	/// A facility of a base. iLevel and iExp are the player's, filled from the server.
	/// </summary>
	public class STFacility
	{
		public int iId;
		public int iUnverifiedGoodsId;
		public int iGetExp;				// exp one goods gives
		public int iLevel;
		public int iExp;
	}

	public class Param
	{
		public int iId;
		public int iImgId;
		public int iLevelCap;
		public int iBasicPartsLv;
		public int iOutBase;				// the episode whose clear opens this base
		public UnityEngine.Vector2 v2Pos;	// position on the world map
		public List<STFacility> listFacility = new List<STFacility>();
		public bool _bReq;				// the facilities were asked from the server

		string strName;

		/// <summary>
		/// Asks TextManager only while the cached name is null or empty, so a base with no text
		/// asks again on every call.
		/// </summary>
		public string GetName()
		{
			if (string.IsNullOrEmpty(strName))
				strName = TextManager.Get(iId, TextManager.E_TYPE.BASEMENT).strText;
			return strName;
		}
	}

	public Table<int, Param> param = new Table<int, Param>();

	public BaseByteData()
	{
		string strFileName = "BaseData";
		if (SharedData.dicDatas.ContainsKey(strFileName) == false)
		{
			string strErrMsg = strFileName + ".bytes is null";
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), string.Format("<color=#ff0000>{0}</color>", strErrMsg), PopupError.E_ACTION.NONE);
			return;
		}

		// Declared outside the try so the catch can report the row index where reading failed.
		int i = 0;
		try
		{
			CIn cin = new CIn(SharedData.dicDatas[strFileName]);

			int rowCnt = cin.ReadInt();
			int colCnt = cin.ReadInt();
			// Column types are skipped: the row layout below is fixed, so only the count is
			// checked.
			cin.ReadBytes(colCnt * sizeof(ushort));	// column types

			// 19 columns: 5 ints, 2 floats for the map position, then 4 facilities of 3 ints each
			// (5 + 2 + 12), matching the reads per row.
			if (colCnt != 19)
			{
				string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 19);
				PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), strTmp, PopupError.E_ACTION.NONE);
				return;
			}

			// Rows read before an exception stay in param, so a failed load can leave the table
			// partly filled.
			for (i = 0; i < rowCnt; ++i)
			{
				Param p = new Param();
				STFacility f1 = new STFacility();
				STFacility f2 = new STFacility();
				STFacility f3 = new STFacility();
				STFacility f4 = new STFacility();
				p.iId = cin.ReadInt();
				p.iImgId = cin.ReadInt();
				p.iLevelCap = cin.ReadInt();
				p.iBasicPartsLv = cin.ReadInt();
				p.iOutBase = cin.ReadInt();
				p.v2Pos.x = cin.ReadFloat();
				p.v2Pos.y = cin.ReadFloat();
				f1.iId = cin.ReadInt();
				f1.iUnverifiedGoodsId = cin.ReadInt();
				f1.iGetExp = cin.ReadInt();
				f2.iId = cin.ReadInt();
				f2.iUnverifiedGoodsId = cin.ReadInt();
				f2.iGetExp = cin.ReadInt();
				f3.iId = cin.ReadInt();
				f3.iUnverifiedGoodsId = cin.ReadInt();
				f3.iGetExp = cin.ReadInt();
				f4.iId = cin.ReadInt();
				f4.iUnverifiedGoodsId = cin.ReadInt();
				f4.iGetExp = cin.ReadInt();
				p.listFacility.Add(f1);
				p.listFacility.Add(f2);
				p.listFacility.Add(f3);
				p.listFacility.Add(f4);
				param.Add(p.iId, p);
			}
		}
		catch (Exception e)
		{
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
		}
	}
}
