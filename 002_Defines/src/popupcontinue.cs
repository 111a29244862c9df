/*
 * Fills and drives the battle continue popup. Awake sets both button labels and binds No to ending
 * the mission. SetContinueCount, FreeContinue or PayContinue, and ExistContinueCount or
 * HaveNotRevengeCall fill in the text, and the last two also rebind Yes. Yes either asks SBattle
 * to continue or, after HaveNotRevengeCall, buys the shop item first. When the player's
 * iTamahagane is below the price, that purchase offers the shop instead.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Defines;

public class popupcontinue : MonoBehaviour
{
	public GameObject		_goPopupContinue;
	public Text				_continueTitleText;
	public Text				_continueSubText1;
	public Text				_continueSubText2;
	public Text				_continueCurCountText;
	public Text				_continueNextCountText;
	public Text				_freeInfoText;
	public Text				_continueArrowText;
	public Image			_continueRevangeCallImg;
	public Button			_btnContinueYes;
	public Button			_btnContinueNo;
	public Button			_btnLobiView;

	public static GameObject InstantiatePrefab( GameObject goPrefab, GameObject goParent )
	{
		GameObject go = Instantiate( goPrefab );
		go.name = "popupcontinue";
		go.transform.SetParent( goParent.transform );
		return go;
	}

	void Awake()
	{
		TextManager.Data textData = TextManager.Get(2, TextManager.E_TYPE.TEXT_IN_GAME);
		AppUI.SetText(_btnContinueYes.transform.GetChild(0).GetComponent<Text>(), textData);
		TextManager.Data textData3 = TextManager.Get(3, TextManager.E_TYPE.TEXT_IN_GAME);
		AppUI.SetText(_btnContinueNo.transform.GetChild(0).GetComponent<Text>(), textData3);
		_btnContinueNo.onClick.RemoveAllListeners( );
		_btnContinueNo.onClick.AddListener(delegate( )
		{
			OnClickContinueNo();
		});
	}

	public void SetContinueCount(int iContinueCount)
	{
		_continueTitleText.text = TextManager.Get(5014, TextManager.E_TYPE.TEXT).strText;
		_continueSubText1.text = TextManager.Get(5015, TextManager.E_TYPE.TEXT).strText;
		_continueCurCountText.text = iContinueCount.ToString();
	}

	public void FreeContinue()
	{
		_continueSubText2.text = TextManager.Get(5022, TextManager.E_TYPE.TEXT).strText;
		_freeInfoText.gameObject.SetActive(true);
		_continueRevangeCallImg.gameObject.SetActive(false);
		_freeInfoText.text = TextManager.Get(5023, TextManager.E_TYPE.TEXT).strText;
	}

	public void PayContinue()
	{
		_continueSubText2.text = TextManager.Get(5021, TextManager.E_TYPE.TEXT).strText;
		_freeInfoText.gameObject.SetActive(false);
		_continueRevangeCallImg.gameObject.SetActive(true);
		AppUI.SetItemImage(_continueRevangeCallImg, Defines.E_OBJECT_KIND.ITEM, 2, false, 0);
	}

	public void ExistContinueCount(int iContinueCount)
	{
		_continueArrowText.gameObject.SetActive(true);
		_continueNextCountText.gameObject.SetActive(true);
		// Shows the count left after this continue, e.g. 3 shows 2; a count of 0 would show -1.
		_continueNextCountText.text = (iContinueCount-1).ToString();
		TextManager.Data textData = TextManager.Get(2, TextManager.E_TYPE.TEXT_IN_GAME);
		AppUI.SetText(_btnContinueYes.transform.GetChild(0).GetComponent<Text>(), textData);
		// Replaces the runtime Yes handler, so from now on Yes continues the game even if
		// HaveNotRevengeCall bound the buy flow before.
		_btnContinueYes.onClick.RemoveAllListeners( );
		_btnContinueYes.onClick.AddListener(delegate( )
		{
			OnClickContinueYes();
		});
	}

	public void HaveNotRevengeCall()
	{
		_continueArrowText.gameObject.SetActive(false);
		_continueNextCountText.gameObject.SetActive(false);
		TextManager.Data textData = TextManager.Get(5025, TextManager.E_TYPE.TEXT);
		AppUI.SetText(_btnContinueYes.transform.GetChild(0).GetComponent<Text>(), textData);
		// Replaces the runtime Yes handler with the buy flow; ExistContinueCount swaps it back the
		// same way.
		_btnContinueYes.onClick.RemoveAllListeners();
		_btnContinueYes.onClick.AddListener(delegate ()
		{
			OnClickContinueYes_noRevangecall();
		});
	}

	public void OnClickContinueYes()
	{
		_goPopupContinue.SetActive( false );
		Loading.ShowSpin( false );
		SBattle._this.ReqGameContinue();
	}

	public void OnClickContinueNo()
	{
		_goPopupContinue.SetActive( false );
		SBattle._this.ReqMissionEnd(1);
	}

	public void OnClickContinueYes_noRevangecall()
	{
		_goPopupContinue.SetActive(false);
		ShopByteData.Param stShopData = ShopManager.Get(Defines.Define.SHOP_REVENGE_CALL);
		// The float price is compared with the int balance: with a price of 50, holding 30 opens
		// the shop prompt, while holding 50 buys at once.
		if (stShopData.fPrice > SharedData.stProperty.iTamahagane)
		{
			Debug.Log("옥강이 없어서 마켓 호출");
			string strText = TextManager.Get(5024, TextManager.E_TYPE.TEXT).strText;
			// Added under the battle scene object; this popup is already hidden at this point.
			PopupMetal pop = App.sceneManager.AddPopup(SBattle._this.gameObject, "PopupMetal", null, false, Defines.E_POPUP.YES_NO, strText).GetComponent<PopupMetal>();
			pop._btnYes.onClick.AddListener(delegate ()
			{
				OnClickGoToShopYes();
			});
			pop._btnNo.onClick.AddListener(delegate ()
			{
				// Declining the shop ends the mission the same way as No.
				OnClickContinueNo();
			});
		}
		else
		{
			Debug.Log("옥강은 있으니 아이템만 구입");
			Loading.ShowSpin(false);
			// Buys one unit of the SHOP_REVENGE_CALL entry with the spinner showing.
			ProtoHandler._this.ReqShopItemBuy(Defines.Define.SHOP_REVENGE_CALL, 1, 0, 0);
		}
	}

	public void OnClickGoToShopYes()
	{
		Loading.ShowSpin(false);
		ShopByteData.Param stShopData = ShopManager.Get(Defines.Define.SHOP_TAMAHAGANE);
		// Starts billing for the SHOP_TAMAHAGANE entry using its market id and price.
		ProtoHandler._this.ReqBillingCheck(stShopData.strMarketId, stShopData.fPrice);
	}

	public void OnClickLobiView()
	{
		Debug.Log("OnClickLobiView");
	}


}
