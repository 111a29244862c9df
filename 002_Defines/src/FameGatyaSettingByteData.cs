/*
 * Loads the fame recruit settings of the FameGatyaSettingData bytes in SharedData.dicDatas into a
 * table keyed by recruit id. Each row has thirteen columns, including a start and an end time read
 * with ReadDateTime. A missing file, a wrong column count or a failed read raise an error popup;
 * rows read before a failure stay.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The fame recruit table (FameGatyaSettingData).
/// </summary>
public class FameGatyaSettingByteData
{
	public class Param
	{
		public int iGatyaId;
		public int iOrderId;
		public Defines.E_OBJECT_KIND eObjectKind;	// what pays for it
		public int iObjectId;
		public int iCostA;				// cost of a round, single draw
		public int iCostARound;			// rounds of the single draw
		public int iCostB;
		public int iCostBRound;			// rounds of the multi draw
		public int iRank1;				// rates of the ranks
		public int iRank2;
		public int iRank3;
		public DateTime dtStart;
		public DateTime dtEnd;
		/// <summary>
		/// Not read from the file, so it is 0 after loading.
		/// </summary>
		public int iSelRound;			// the rounds the player chose
	}

	public Table<int, Param> param = new Table<int, Param>();

	public FameGatyaSettingByteData()
	{
		string strFileName = "FameGatyaSettingData";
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

			// Thirteen columns, one per read below; iSelRound has none.
			if (colCnt != 13)
			{
				string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 13);
				PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), strTmp, PopupError.E_ACTION.NONE);
				return;
			}

			for (i = 0; i < rowCnt; ++i)
			{
				Param p = new Param();
				p.iGatyaId = cin.ReadInt();
				p.iOrderId = cin.ReadInt();
				// Read with ReadByte and cast to E_OBJECT_KIND.
				p.eObjectKind = (Defines.E_OBJECT_KIND)cin.ReadByte();
				p.iObjectId = cin.ReadInt();
				p.iCostA = cin.ReadInt();
				p.iCostARound = cin.ReadInt();
				p.iCostB = cin.ReadInt();
				p.iCostBRound = cin.ReadInt();
				p.iRank1 = cin.ReadInt();
				p.iRank2 = cin.ReadInt();
				p.iRank3 = cin.ReadInt();
				p.dtStart = cin.ReadDateTime();
				p.dtEnd = cin.ReadDateTime();
				// Keyed by iGatyaId; iOrderId is stored but does not affect the key.
				param.Add(p.iGatyaId, p);
			}
		}
		catch (Exception e)
		{
			// i is the zero-based row that failed.
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
		}
	}
}
