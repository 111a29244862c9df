/*
 * Builds the shop catalogue from the "ShopData" byte table in SharedData.dicDatas. The constructor
 * reads a header holding the row count, the column count and two bytes per column, checks for
 * exactly 22 columns, then decodes each row field by field in a fixed order. Rows are stored by
 * market id, but only when their store type is the app's market or None. A second map groups the
 * ids of linked items under the item they link to. Display text is pulled lazily from TextManager.
 * Failures open an error popup under the "overlay" object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShopByteData
{
	[Serializable]
	public class Param
	{
		public int iId;

		public string strMarketId;

		public Market eStoreType;

		public string strImgId;

		public Defines.E_OBJECT_KIND eObjectKind;

		public int iObjectId;

		public int iObjectCount;

		public int iCountBonus;

		public Defines.E_OBJECT_KIND ePriceType;

		public int iPriceItemID;

		public float fPrice;

		public float fDiscount;

		public bool bOnSale;

		public int iImgEventId;

		public DateTime dtStart;

		public DateTime dtEnd;

		public int iBuyCnt;

		public int iAgeLimit;

		public Defines.E_SHOP_TAB eTabType;

		public int iTabType;

		public int iLinkShopItemId;

		public Defines.STEventBuffData stEventBuff;

		private string strName;

		private string strList;

		private string strDetail;

		public bool IsSoldOut;

		public int iPlayerBuyCnt;

		public bool IsUsingPremium;

		public bool bOpen;

		public bool bNew;

		public bool bShow = true;

		/// <summary>
		/// Purchases left: the limit minus the player's count, e.g. iBuyCnt 3 and iPlayerBuyCnt 1
		/// give 2. It reads the iPlayerBuyCnt field, not the PlayerBuyCnt property.
		/// </summary>
		public int iRemainCnt
		{
			get
			{
				return iBuyCnt - iPlayerBuyCnt;
			}
		}

		public int PlayerBuyCnt
		{
			get;
			set;
		}

		/// <summary>
		/// Any getter that finds its own text empty loads all three texts from one shop entry and
		/// caches them. A text that is empty in that entry is looked up again on every call.
		/// </summary>
		public string GetTextName()
		{
			if (string.IsNullOrEmpty(strName))
			{
				TextManager.Data data = TextManager.Get(iId, TextManager.E_TYPE.SHOP);
				strName = data.strText;
				strList = data.strText2;
				strDetail = data.strText3;
			}
			return strName;
		}

		/// <summary>
		/// Same shared lazy load as GetTextName, triggered by an empty list text.
		/// </summary>
		public string GetTextList()
		{
			if (string.IsNullOrEmpty(strList))
			{
				TextManager.Data data = TextManager.Get(iId, TextManager.E_TYPE.SHOP);
				strName = data.strText;
				strList = data.strText2;
				strDetail = data.strText3;
			}
			return strList;
		}

		public string GetTextDetail()
		{
			if (string.IsNullOrEmpty(strDetail))
			{
				TextManager.Data data = TextManager.Get(iId, TextManager.E_TYPE.SHOP);
				strName = data.strText;
				strList = data.strText2;
				strDetail = data.strText3;
			}
			return strDetail;
		}
	}

	public class ParamLink
	{
		public List<int> listLink = new List<int>();
	}

	public Table<string, Param> param;

	public Dictionary<int, ParamLink> paramLink;

	public ShopByteData()
	{
		param = new Table<string, Param>();
		paramLink = new Dictionary<int, ParamLink>();
		int num = 0;
		try
		{
			string text = "ShopData";
			// The loop body runs at most once: a missing table returns, a column mismatch reaches
			// the return below, and success breaks out.
			while (true)
			{
				if (!SharedData.dicDatas.ContainsKey(text))
				{
					string tErrorText = text + ".bytes is null";
					PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), tErrorText, PopupError.E_ACTION.NONE);
					return;
				}
				byte[] buf = SharedData.dicDatas[text];
				CIn cIn = new CIn(buf);
				int num2 = cIn.ReadInt();
				int num3 = cIn.ReadInt();
				// Skips the per-column header of two bytes per column so that reading starts at
				// the first row.
				cIn.ReadBytes(2 * num3);
				// On a mismatch no rows are parsed and both maps stay empty; only the popup
				// reports it.
				if (num3 != 22)
				{
					string tErrorText2 = text + "\nnumber of columns is wrong\n" + string.Format("old:{0} != new:{1}", num3, 22);
					PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), tErrorText2, PopupError.E_ACTION.NONE);
				}
				else
				{
					num = 0;
					while (num < num2)
					{
						Param param = new Param();
						param.iId = cIn.ReadInt();
						param.eStoreType = (Market)cIn.ReadByte();
						param.strMarketId = cIn.ReadString();
						// An empty market id falls back to the numeric id, so item 105 is keyed as
						// "105".
						if (param.strMarketId.Length == 0)
						{
							param.strMarketId = param.iId.ToString();
						}
						// One fixed market-id prefix is rewritten to another before the id is used
						// as the key.
						if (param.strMarketId.Contains("com.hue.hagane.and.tamahagane"))
						{
							param.strMarketId = param.strMarketId.Replace("com.hue.hagane.and.tamahagane", "com.solvivex.hagane.and.cash");
						}
						param.strImgId = cIn.ReadString();
						param.eObjectKind = (Defines.E_OBJECT_KIND)cIn.ReadByte();
						param.iObjectId = cIn.ReadInt();
						// This int column is read and dropped so that later fields stay aligned.
						cIn.ReadInt();
						param.iObjectCount = cIn.ReadInt();
						param.iCountBonus = cIn.ReadInt();
						param.ePriceType = (Defines.E_OBJECT_KIND)cIn.ReadByte();
						param.iPriceItemID = cIn.ReadInt();
						param.fPrice = cIn.ReadFloat();
						param.fDiscount = cIn.ReadFloat();
						param.bOnSale = cIn.ReadBool();
						param.iImgEventId = cIn.ReadShort();
						param.dtStart = cIn.ReadDateTime();
						param.dtEnd = cIn.ReadDateTime();
						param.iBuyCnt = cIn.ReadInt();
						param.iAgeLimit = cIn.ReadByte();
						param.eTabType = (Defines.E_SHOP_TAB)cIn.ReadByte();
						param.iTabType = cIn.ReadInt();
						param.iLinkShopItemId = cIn.ReadInt();
						// A positive link hides the item and appends its id to the linked item's
						// list. This runs before the store filter, so a list can hold ids of rows
						// that are never stored in param.
						if (0 < param.iLinkShopItemId)
						{
							param.bShow = false;
							ParamLink value = null;
							if (!paramLink.ContainsKey(param.iLinkShopItemId))
							{
								value = new ParamLink();
								paramLink.Add(param.iLinkShopItemId, value);
							}
							else
							{
								value = paramLink[param.iLinkShopItemId];
							}
							value.listLink.Add(param.iId);
						}
						if (App.Market == param.eStoreType || param.eStoreType == Market.None)
						{
							this.param.Add(param.strMarketId, param);
						}
						num++;
					}
					break;
				}
				return;
			}
		}
		catch (Exception tError)
		{
			// num gives the row index that was being read when the exception was thrown.
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", tError) + string.Format("\n<color=#ffff00>Line Is {0}</color>", num), PopupError.E_ACTION.NONE);
		}
	}
}
