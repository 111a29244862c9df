/*
 * Shows a confirmation popup before a recruit draw, comparing the player's balance of the currency
 * that a gatya setting charges against its cost. PreStart picks the balance and the object kind
 * from the payment type, keeps the remainder in _iCountSum, and fills the labels, the item icon
 * and the button captions. The Yes and No handlers close the popup through BackScene. No hands
 * back only a false flag. Yes hands back a true flag and the setting, plus an extra kind when the
 * balance falls short. PreStart needs a SUnitRecruit.STGatyaSetting as its first parameter.
 */
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;

public class PopupRecruitConfirm : NUIPopupScene
{
	/// <summary>
	/// Static reference to the most recently started instance, assigned at the top of PreStart.
	/// </summary>
	static public PopupRecruitConfirm _this;
	public Button _btnYes;
	public Button _btnNo;
	public Text _text10;
	public Text _text21;
	public Text _text22;
	public Text _text31;
	public Text _text32;
	public Text _text33;
	public Text _text40;
	public Image _imgItem;

	static public PopupRecruitConfirm ShowPopup(GameObject goParent, bool bIgnoreBackbutton = false, params object[] aoParam)
	{
		// Loads the prefab at this path as a sub scene under goParent and forwards aoParam, which
		// later reaches PreStart.
		return App.sceneManager.AddSubScene(goParent, "SUnitRecruit/PopupRecruitConfirm", true, bIgnoreBackbutton, aoParam).GetComponent<PopupRecruitConfirm>();
	}

	public override bool OnPreDestroy()
	{
		DestroyImmediate(gameObject);

		return true;
	}

	SUnitRecruit.STGatyaSetting _stGatyaSetting;
	/// <summary>
	/// Balance minus cost; a negative value means the player is short. It stays 0 for payment types
	/// that the switch does not list, and OnClickYes reads it again.
	/// </summary>
	int _iCountSum;

	public override void PreStart(object[] aoParam)
	{
		_this = this;

		base.PreStart(aoParam);

		_stGatyaSetting = (SUnitRecruit.STGatyaSetting)aoParam[0];

		// The setting's own kind is kept only when no case matches; in that case iHave and iNeed
		// also stay 0.
		Defines.E_OBJECT_KIND eObjectKind = _stGatyaSetting.eObjectKind;
		int iHave = 0;
		int iNeed = 0;

		switch(_stGatyaSetting.ePaymentType)
		{
		case PaymentType.PT_TAMAHAGANE:
		case PaymentType.PT_TAMAHAGANE_HOSEI:
			// Both tamahagane payment types use bRealMoneyTH to choose between the paid balance
			// and the regular balance.
			if(_stGatyaSetting.bRealMoneyTH)
			{
				eObjectKind = Defines.E_OBJECT_KIND.TAMAHAGANE_PAID;
				iHave = SharedData.stProperty.iTamahaganePaid;
				iNeed = _stGatyaSetting.iCost;
				// For example, a paid balance of 300 and a cost of 500 give -200.
				_iCountSum = SharedData.stProperty.iTamahaganePaid - iNeed;
			}
			else
			{
				eObjectKind = Defines.E_OBJECT_KIND.TAMAHAGANE;
				iHave = SharedData.stProperty.iTamahagane;
				iNeed = _stGatyaSetting.iCost;
				_iCountSum = SharedData.stProperty.iTamahagane - iNeed;
			}
			break;
		case PaymentType.PT_GATYA_TICKET:
			eObjectKind = Defines.E_OBJECT_KIND.GATYA_TICKET;
			iHave = SharedData.stProperty.iGachaTicket;
			iNeed = _stGatyaSetting.iCost;
			_iCountSum = SharedData.stProperty.iGachaTicket - iNeed;
			break;
		case PaymentType.PT_SSR_GATYA_TICKET:
			eObjectKind = Defines.E_OBJECT_KIND.SSR_GATYA_TICKET;
			iHave = SharedData.stProperty.iSSRGachaTicket;
			iNeed = _stGatyaSetting.iCost;
			_iCountSum = SharedData.stProperty.iSSRGachaTicket - iNeed;
			break;
		case PaymentType.PT_FP:
			eObjectKind = Defines.E_OBJECT_KIND.FP;
			iHave = SharedData.stProperty.iFp;
			iNeed = _stGatyaSetting.iCost;
			_iCountSum = SharedData.stProperty.iFp - iNeed;
			break;
		}

		// The name text id is 20 plus the kind's enum value. The switch below replaces it with
		// text 37 for the paid tamahagane case.
		string strName = TextManager.Get(20 + (int)eObjectKind, TextManager.E_TYPE.TEXT).strText;
		switch(_stGatyaSetting.ePaymentType)
		{
		case PaymentType.PT_TAMAHAGANE:
		case PaymentType.PT_TAMAHAGANE_HOSEI:
			if(_stGatyaSetting.bRealMoneyTH)
			{
				strName = TextManager.Get(37, TextManager.E_TYPE.TEXT).strText;
			}
			break;
		}
		// When the player is short, tamahagane types only show message 13203 and leave Yes
		// enabled. Ticket and FP types show 13216 and disable Yes, so they cannot be confirmed.
		if(0 > _iCountSum)
		{
			switch(_stGatyaSetting.ePaymentType)
			{
			case PaymentType.PT_TAMAHAGANE:
			case PaymentType.PT_TAMAHAGANE_HOSEI:
				AppUI.SetText(_text40, string.Format(TextManager.Get(13203, TextManager.E_TYPE.TEXT).strText, strName));
				break;
			case PaymentType.PT_GATYA_TICKET:
			case PaymentType.PT_FP:
			case PaymentType.PT_SSR_GATYA_TICKET:
				AppUI.SetText(_text40, string.Format(TextManager.Get(13216, TextManager.E_TYPE.TEXT).strText, strName));
				_btnYes.interactable = false;
				break;
			}
		}
		TextManager.Data td10 = TextManager.Get(13200, TextManager.E_TYPE.TEXT);
		// Format arguments are name, cost and iRound, in that order.
		AppUI.SetText(_text10, string.Format(td10.strText, strName, _stGatyaSetting.iCost, _stGatyaSetting.iRound));
		AppUI.SetText(_text21, string.Format(TextManager.Get(13201, TextManager.E_TYPE.TEXT).strText, strName));
		AppUI.SetText(_text22, iNeed.ToString());
		AppUI.SetText(_text31, TextManager.Get(13202, TextManager.E_TYPE.TEXT));
		AppUI.SetText(_text32, iHave.ToString());
		AppUI.SetText(_text33, _iCountSum.ToString());

		TextManager.Data td0 = TextManager.Get(2, TextManager.E_TYPE.TEXT_IN_GAME);
		// Each button's caption is the Text on its first child; texts 2 and 3 come from the
		// in-game table.
		AppUI.SetText(_btnYes.transform.GetChild(0).GetComponent<Text>(), td0);
		TextManager.Data td1 = TextManager.Get(3, TextManager.E_TYPE.TEXT_IN_GAME);
		AppUI.SetText(_btnNo.transform.GetChild(0).GetComponent<Text>(), td1);

		// The icon is chosen by kind, with the kind's numeric value passed as a string key.
		AppUI.SetItemImage(_imgItem, eObjectKind, ((int)eObjectKind).ToString(), false);
	}

	public virtual void OnClickYes()
	{
		// Only tamahagane payments can get here with a negative sum. The appended kind is always
		// TAMAHAGANE, even when the paid balance was the one checked.
		if(0 > _iCountSum)
		{
			App.sceneManager.BackScene(new object[] { true, _stGatyaSetting, Defines.E_OBJECT_KIND.TAMAHAGANE });
		}
		else
		{
			App.sceneManager.BackScene(new object[] { true, _stGatyaSetting });
		}
	}

	public virtual void OnClickNo()
	{
		// A refusal returns only the false flag, without the setting.
		App.sceneManager.BackScene(new object[] { false });
	}
}
