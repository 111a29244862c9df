/*
 * Loads the set rows from DataTankSet into param, and into TeamDatabase.tableParts alongside the
 * weapon, top and leg rows. A set has no model or stats here; it names one part of each kind by
 * id. Tank.__getPrtsID takes all three part ids from an owned set before looking at single parts.
 * Load failures show an error popup, and rows read before the failure are kept.
 */
using System;
using System.Collections.Generic;
using Defines;

/// <summary>
/// The set (hagane) table (DataTankSet): a weapon, a top and a leg that go together.
/// </summary>
public class TankSetData
{
	public class Param : TankParts
	{
		public int iGroupId;		// sets of one group are upgrades of each other
		public int iUpLevel;
		public int iWeaponID;
		public int iTopID;
		public int iLegID;

		public Param()
		{
			ePartsType = E_PARTS_TYPE.SET;
		}

		/// <summary>
		/// The name and reading come from TextManager's set texts on first use and are cached. An
		/// empty name is fetched again on each call.
		/// </summary>
		public override string GetName()
		{
			if (string.IsNullOrEmpty(strName))
			{
				TextManager.Data stData = TextManager.Get(iId, TextManager.E_TYPE.SET_HAGANE);
				strName = stData.strText;
				strReading = stData.strText2;
			}
			return strName;
		}
	}

	public Table<int, Param> param = new Table<int, Param>();

	public TankSetData()
	{
		string strFileName = "DataTankSet";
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

			// Eleven values are read per row, matching this check; a mismatch stops the load with
			// nothing added.
			if (colCnt != 11)
			{
				string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 11);
				PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), strTmp, PopupError.E_ACTION.NONE);
				return;
			}

			for (i = 0; i < rowCnt; ++i)
			{
				Param p = new Param();
				p.iId = cin.ReadInt();
				p.iLibId = cin.ReadInt();
				p.strIconId = cin.ReadString();
				p.iGroupId = cin.ReadInt();
				p.iUpLevel = cin.ReadInt();
				// The three part ids of the set are stored as read; they are not checked here
				// against the weapon, top and leg tables.
				p.iWeaponID = cin.ReadInt();
				p.iTopID = cin.ReadInt();
				p.iLegID = cin.ReadInt();
				p.iDevelopLevel = cin.ReadInt();
				p.eRarity = (Defines.E_PARTS_RARITY)cin.ReadByte();
				p.iGrade = cin.ReadInt();
				param.Add(p.iId, p);
				TeamDatabase.tableParts.Add(p.iId, p);	// every part by id, for the screens that list or find parts of any kind
			}
		}
		catch (Exception e)
		{
			PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
		}
	}
}
