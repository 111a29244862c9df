/*
 * Purchase confirmation popup for one shop entry. ShowPopup passes the entry into PreStart, which
 * publishes the popup in _this and calls Init. Yes either starts an in-app billing check for cash
 * items, or compares the player's balance in the price currency with the total cost before sending
 * the buy request. Minus and Plus step the quantity and hand bounds to GetCount.
 */
using System;
using System.IO;	// FileStream 관련

using UnityEngine;
using UnityEngine.UI;
using Defines;

	public partial class PopupShop : NUIPopupScene
	{
		public static PopupShop _this				= null;
		public Button			_btnYes				= null;
		public Button			_btnNo				= null;
		public Button			_btnMinus			= null;
		public Button			_btnPlus			= null;

		public Text				_text10				= null;
		public Text				_text21				= null;
		public Text				_text22				= null;
		public Text				_text31				= null;
		public Text				_text32				= null;
		public Text				_text40				= null;
		public Text				_text51				= null;
		public Text				_text52				= null;
		public Text				_text61				= null;
		public Text				_text62				= null;
		public Text				_txtWarning			= null;

		public GameObject		_goRemainCnt		= null;
		public Text				_textRemainCnt		= null;

		public Image			_imgItem			= null;
		public Image			_imgMoney			= null;


		ShopByteData.Param		_stShopData			= null;	
		
		/// <summary>
		/// Quantity to buy. It starts at 1 and is changed only by the minus and plus buttons.
		/// </summary>
		int						_iBuyCount			= 1;


		public static PopupShop ShowPopup(GameObject goParent, ShopByteData.Param stShopData, bool bIgnoreBackbutton = false){
			GameObject go = App.sceneManager.AddPopup(goParent, "PopupShop", null, bIgnoreBackbutton, new object[] { stShopData }).gameObject;
			return go.GetComponent<PopupShop>();
		}
		public static void ClosePopup(){
			App.sceneManager.BackScene();
		}

		public override bool OnPreDestroy() {
			// Destroys the popup immediately and returns true instead of using the base handling.
			DestroyImmediate(this.gameObject);
			return true;
		}

		public override void PreStart(System.Object[] aoParam) {
			base.PreStart(aoParam);

			PopupShop._this = this;

			ShopByteData.Param stShopData = (ShopByteData.Param)aoParam[0];


			
			Init(stShopData);
		}

		public virtual void OnClickYes() {

			int iMoney = 0;

			// Cash purchases skip the balance check and go straight to the billing check with the
			// market id and price. Every other price type reads the matching balance into iMoney.
			switch(_stShopData.ePriceType)
			{
			case Defines.E_OBJECT_KIND.CASH :
					Loading.ShowSpin(false);
					Debug.Log("OnClickCell E_OBJECT_KIND.CASH " + _stShopData.strMarketId + "  " + _stShopData.fPrice);
					ProtoHandler._this.ReqBillingCheck(_stShopData.strMarketId, _stShopData.fPrice);
				return;

			case Defines.E_OBJECT_KIND.TAMAHAGANE :
				iMoney = SharedData.stProperty.iTamahagane;
				break;

			case Defines.E_OBJECT_KIND.TAMAHAGANE_PAID:
				iMoney = SharedData.stProperty.iTamahaganePaid;
				break;

			case Defines.E_OBJECT_KIND.FP:
				iMoney = SharedData.stProperty.iFp;
				break;
				
			case Defines.E_OBJECT_KIND.FAME:
				iMoney = SharedData.stProperty.iFame;
				break;
			
			case Defines.E_OBJECT_KIND.EVENT_POINT:
				iMoney = SharedData.stProperty.iEventPoint;
				break;
	
			case Defines.E_OBJECT_KIND.MATERIAL:
				iMoney = SharedData.stProperty.iMaterial;
				break;
			
			case Defines.E_OBJECT_KIND.GATYA_TICKET:
				iMoney = SharedData.stProperty.iGachaTicket;
				break;	
				
			case Defines.E_OBJECT_KIND.SSR_GATYA_TICKET:
					iMoney = SharedData.stProperty.iSSRGachaTicket;
				break;		
					
				case Defines.E_OBJECT_KIND.UNVERIFIED_GOODS:
					// An unverified goods balance comes from its table entry. A missing entry
					// leaves the balance at 0.
					Defines.STUnverifiedGoodsData FindUnverifiedGoodsData = SharedData.tableUnverifiedGoods.Find(_stShopData.iPriceItemID);
					if( null != FindUnverifiedGoodsData)
					{
						iMoney = FindUnverifiedGoodsData.iGoodsCount;
					}
				break;	
		
			default:
				// Any other price type is paid with an inventory item whose id equals
				// iPriceItemID. If the player has none, the balance stays 0.
				Defines.STInventory stItem = SharedData.stInventoryList.tableInven.GetList().Find((id) => {
					return id.iItemId == _stShopData.iPriceItemID;
				});
				if(null != stItem) {
					iMoney = stItem.iItemCount;
				}

				break;
			}

			// Total cost is the unit price times the quantity. A price of 300 with a quantity of 3
			// needs 900, so a balance of 800 fails. The popup then closes at once, returning {
			// false, entry } to the caller.
			if(iMoney < (_stShopData.fPrice * _iBuyCount))
			{
				// 구매실패 : 재화
				App.sceneManager.BackSceneImmediate(false, new object[] { false, _stShopData });
				
				return;
			}

			// The spinner shown here stays up until the buy response is handled elsewhere.
			Loading.ShowSpin(false);

			Debug.LogCyan("ReqShopItemBuy  " + _stShopData.strMarketId + "  " + _iBuyCount);
			ProtoHandler._this.ReqShopItemBuy(_stShopData.strMarketId, _iBuyCount, 0, 0);
		}

		public virtual void OnClickNo() {
			App.sceneManager.BackScene(new object[] { false });
		}

		public void OnClickMinus() {
			
			// Moving down always leaves room to go up again, so Plus is re-enabled before the
			// count changes.
			_btnPlus.interactable = true;
			_iBuyCount--;
			
			// GetCount receives the entry with bounds starting at 0 and the entry's object count.
			int iMinCount = 0;
			int iMaxCount = _stShopData.iObjectCount;
			GetCount(_stShopData, ref iMinCount, ref iMaxCount );
		}

		public void OnClickPlus() {

			_btnMinus.interactable = true;
			_iBuyCount++;

			int iMinCount = 0;
			int iMaxCount = _stShopData.iObjectCount;
			GetCount(_stShopData, ref iMinCount, ref iMaxCount );
		}
	}
