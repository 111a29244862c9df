/*
 * Fills the bonus recruit table, keyed by bonus id, from the GatyaBonusData bytes when
 * constructed. The file carries only the id. bOpen, bNew and stShop keep their defaults until
 * other code sets them.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The bonus recruit table (GatyaBonusData).
/// </summary>
public class GatyaBonusByteData
{
	public class Param
	{
		public int iGatyaBonusId;
		// set from the server's bonus list and the shop item that opened it
		public bool bOpen;
		public bool bNew;
		public ShopByteData.Param stShop;
	}

	public Table<int, Param> param = new Table<int, Param>();

	public GatyaBonusByteData()
	{
		string strFileName = "GatyaBonusData";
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

			// Only the single id column is accepted. Any other count shows a popup and leaves the
			// table empty.
			if (colCnt != 1)
			{
				string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 1);
				PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), strTmp, PopupError.E_ACTION.NONE);
				return;
			}

			for (i = 0; i < rowCnt; ++i)
			{
				Param p = new Param();
				p.iGatyaBonusId = cin.ReadInt();
				param.Add(p.iGatyaBonusId, p);
			}
		}
		catch (Exception e)
		{
			// The popup names the row index that failed. Ids read before it remain in param.
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
		}
	}
}
