/*
 * Loads gacha unit rows from a byte blob and groups them by gacha id, putting each row into one of
 * three lists chosen by its category; rows that share a gacha id share one Param.
 * GatyaUnitByteManager holds a single static instance that Init creates, and Find and GetDic
 * dereference it directly, so Init must run before either.
 */
using System;
using System.Collections.Generic;


public class GatyaUnitByteManager
{
	public static GatyaUnitByteData _stData = null;

	public static void Init()
	{
		// Creates the data only once; later calls keep the already loaded table.
		if (_stData == null)
			_stData = new GatyaUnitByteData();
	}

	public static GatyaUnitByteData.Param Find(int iId)
	{
		// Returns null for an id that has no rows.
		return _stData.param.Find(iId);
	}

	public static Dictionary<int, GatyaUnitByteData.Param> GetDic()
	{
		return _stData.param.GetDictionary();
	}
}


public class GatyaUnitByteData
{
	[Serializable]
	public class Param
	{
		public List<Datas> listOnlyIcon = new List<Datas>();
		public List<Datas> listPickup = new List<Datas>();
		public List<Datas> listNew = new List<Datas>();
	}

	[Serializable]
	public class Datas
	{
		public int	iGatyaId;
		public int iRank;
		public int	iUnitId;
		public Defines.E_GATYA_UNIT_CATEGORY eCategory;//!< 1 : list1(배너에 있는 아이콘만 있으면 되는 부류), 2 : Pickup, 3 : 신규
	}

	public Table<int, Param> param = new Table<int, Param>();

	public GatyaUnitByteData()
	{
		int i = 0;
		try
		{
			string strFileName = "DataTamahaganeGatyaUnit";
			if (SharedData.dicDatas.ContainsKey(strFileName) == false)
			{
				string strErrMsg = strFileName + ".bytes is null";
				PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), strErrMsg, PopupError.E_ACTION.NONE); 
			}
			else
			{
				byte[]	bytes = SharedData.dicDatas[strFileName];
				CIn cin = new CIn(bytes);

				int rowCnt = cin.ReadInt();
				int colCnt = cin.ReadInt();
				cin.ReadBytes(colCnt * sizeof(ushort));	//!< 컬럼 크기 만큼 건너 뛰는것. 컬럼 정보만 주고 빠진다.

				// Five columns match the five reads per row below, including the discarded one.
				if (colCnt != 5)
				{
					string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 5);
					PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), strTmp, PopupError.E_ACTION.NONE);
					return;
				}
				for (i = 0 ; i < rowCnt ; ++i)
				{
					Datas data = new Datas();

					data.iGatyaId = cin.ReadInt();
					data.iRank = cin.ReadShort();
					data.iUnitId = cin.ReadInt();
					// The fourth column is read and discarded to keep the stream aligned.
					cin.ReadInt();

					// The first row for a gacha id creates its Param, and later rows with the same
					// id append to it.
					Param p = param.Find(data.iGatyaId);
					if (p == null)
					{
						p = new Param();
						param.Add(data.iGatyaId, p);
					}

					data.eCategory = (Defines.E_GATYA_UNIT_CATEGORY)cin.ReadShort();
					// A category outside the three cases is dropped, though its Param has already
					// been created and added.
					switch (data.eCategory)
					{
					case Defines.E_GATYA_UNIT_CATEGORY.ONLY_ICON:
						p.listOnlyIcon.Add(data);
						break;
					case Defines.E_GATYA_UNIT_CATEGORY.PICKUP:
						p.listPickup.Add(data);
						break;
					case Defines.E_GATYA_UNIT_CATEGORY.NEW:
						p.listNew.Add(data);
						break;
					}
				}
			}
		}
		catch (Exception e)
		{
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE); 
		}
	}
}
