using System;

using UnityEngine;
using UnityEngine.UI;
using Defines;

	/// <summary>
	/// The buy popup's drawing: the item, the quantity between its bounds, the total price and
	/// what the player holds of the price's currency before and after the purchase.
	/// </summary>
	public partial class PopupShop
	{
		public virtual void Init(ShopByteData.Param stShopData)
		{
			_stShopData = stShopData;
			_iBuyCount = 1;

			AppUI.SetText(_text10, stShopData.GetTextName());
			AppUI.SetText(_text21, stShopData.GetTextName());
			AppUI.SetText(_text40, stShopData.GetTextDetail());
			AppUI.SetText(_text51, TextManager.Get(8021, TextManager.E_TYPE.TEXT).strText);
			AppUI.SetText(_text61, TextManager.Get(8022, TextManager.E_TYPE.TEXT).strText);
			AppUI.SetImageByLocal_Ex(_imgItem.gameObject, string.Format("img/{0}_{1}.png", stShopData.strImgId, App.language.GetLowerText()), string.Format("img/{0}.png", stShopData.strImgId));

			// Only an item with a purchase limit shows how many purchases remain.
			_goRemainCnt.SetActive(0 < stShopData.iBuyCnt);
			if (0 < stShopData.iBuyCnt)
				AppUI.SetText(_textRemainCnt, stShopData.iRemainCnt.ToString());

			AppUI.SetText(_btnYes.transform.GetChild(0).GetComponent<Text>(), TextManager.Get(2, TextManager.E_TYPE.TEXT_IN_GAME));
			AppUI.SetText(_btnNo.transform.GetChild(0).GetComponent<Text>(), TextManager.Get(3, TextManager.E_TYPE.TEXT_IN_GAME));

			int iMinCount = 0;
			int iMaxCount = stShopData.iObjectCount;
			GetCount(stShopData, ref iMinCount, ref iMaxCount);
		}

		/// <summary>
		/// Gives the bounds of the quantity (1 up to the purchases left and what the balance pays
		/// for; a store purchase is one at a time), keeps the quantity inside them and redraws.
		/// </summary>
		void GetCount(ShopByteData.Param stShopData, ref int iMinCount, ref int iMaxCount)
		{
			int iMoney = GetMoney(stShopData);

			iMinCount = 1;
			iMaxCount = (0 < stShopData.iBuyCnt) ? stShopData.iRemainCnt : int.MaxValue;
			if (E_OBJECT_KIND.CASH == stShopData.ePriceType)
				iMaxCount = 1;
			else if (0 < stShopData.fPrice)
				iMaxCount = Math.Min(iMaxCount, (int)(iMoney / stShopData.fPrice));
			iMaxCount = Math.Max(iMinCount, iMaxCount);

			_iBuyCount = Math.Min(Math.Max(_iBuyCount, iMinCount), iMaxCount);
			_btnMinus.interactable = _iBuyCount > iMinCount;
			_btnPlus.interactable = _iBuyCount < iMaxCount;

			string strUnit = TextManager.Get(7, TextManager.E_TYPE.TEXT).strText;
			AppUI.SetText(_text22, TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + " " + ((stShopData.iObjectCount + stShopData.iCountBonus) * _iBuyCount) + strUnit);

			if (E_OBJECT_KIND.CASH == stShopData.ePriceType)
			{
				AppUI.SetText(_text52, LocalIAPMgr._this.getGoodsCost(stShopData.strMarketId));
				AppUI.SetText(_text62, string.Empty);
				_txtWarning.gameObject.SetActive(false);
			}
			else
			{
				int iTotal = (int)(stShopData.fPrice * _iBuyCount);
				AppUI.SetText(_text52, iTotal.ToString("n0"));
				AppUI.SetText(_text62, iMoney.ToString("n0") + "->" + (iMoney - iTotal).ToString("n0"));
				_txtWarning.gameObject.SetActive(iMoney < iTotal);
			}
		}

		/// <summary>
		/// What the player holds of the item's price currency, as OnClickYes counts it; 0 for a
		/// store purchase.
		/// </summary>
		public static int GetMoney(ShopByteData.Param stShopData)
		{
			switch (stShopData.ePriceType)
			{
			case E_OBJECT_KIND.CASH: return 0;
			case E_OBJECT_KIND.TAMAHAGANE: return SharedData.stProperty.iTamahagane;
			case E_OBJECT_KIND.TAMAHAGANE_PAID: return SharedData.stProperty.iTamahaganePaid;
			case E_OBJECT_KIND.FP: return SharedData.stProperty.iFp;
			case E_OBJECT_KIND.FAME: return SharedData.stProperty.iFame;
			case E_OBJECT_KIND.EVENT_POINT: return SharedData.stProperty.iEventPoint;
			case E_OBJECT_KIND.MATERIAL: return SharedData.stProperty.iMaterial;
			case E_OBJECT_KIND.GATYA_TICKET: return SharedData.stProperty.iGachaTicket;
			case E_OBJECT_KIND.SSR_GATYA_TICKET: return SharedData.stProperty.iSSRGachaTicket;
			case E_OBJECT_KIND.UNVERIFIED_GOODS:
				{
					STUnverifiedGoodsData stGoods = SharedData.tableUnverifiedGoods.Find(stShopData.iPriceItemID);
					return (null != stGoods) ? stGoods.iGoodsCount : 0;
				}
			default:
				{
					STInventory stItem = SharedData.stInventoryList.tableInven.GetList().Find((id) => id.iItemId == stShopData.iPriceItemID);
					return (null != stItem) ? stItem.iItemCount : 0;
				}
			}
		}
	}
