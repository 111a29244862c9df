/*
 * Lets the player pick how many of one fuel item to use, previews the resulting fuel and sends the
 * use request. PreStart takes the inventory entry that PopupFuelList opened this popup with. The
 * plus and minus handlers move _iUseCnt and call Redraw, which recomputes _iIncFuel from the
 * item's effect. OnClickYes posts the request with that count. ResFuelTankUse closes the popup,
 * notifies SBase or SMission, and toasts the last computed _iIncFuel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

// Custom UI
public class PopupFuel : NUIPopupScene
{	
	/// <summary>
	/// Static handle, set in PreStart to the most recently started instance.
	/// </summary>
	public static PopupFuel _this;

	public Image _imgItem;
	public Text _text1;
	public Text _text2;
	public Text _text2_2;
	public Text _text3;
	public Text _text3_2;
	public Text _text4;
	public Text _text4_2;
	public Text _text5;
	public Button _btnYes;
	public Button _btnNo;
	public Button _btnPlus;
	public Button _btnMinus;

	/// <summary>
	/// Number of items chosen. The plus and minus handlers keep it between 0 and the held count.
	/// </summary>
	private int _iUseCnt = 0;
	private Defines.STInventory _stInven;
	/// <summary>
	/// Fuel that the chosen count would add. Redraw recomputes it, and the success toast reuses it.
	/// </summary>
	private int _iIncFuel = 0;

	public override bool OnPreDestroy()
	{
		DestroyImmediate(gameObject);
		return true;
	}

	/// <summary>
	/// 씬 호출 전. 더미 생성 전에 정해줄 요소는 이곳에서 배치한다.
	/// </summary>
	public override void PreStart(object[] aoParam)
	{
		_this = this;

		// With no parameters the method stops before any setup and leaves _stInven unset.
		if(aoParam == null)
		{
			return;
		}

		// The first parameter is the inventory entry that PopupFuelList.OnClickCell passes in.
		_stInven = (Defines.STInventory)aoParam[0];

		AppUI.SetItemImage(_imgItem, (Defines.E_OBJECT_KIND)_stInven.iObjectKind, _stInven.iItemId);
		AppUI.SetText(_btnYes.transform.FindChild("Text").GetComponent<Text>(), TextManager.Get(9, TextManager.E_TYPE.TEXT));
		AppUI.SetText(_btnNo.transform.FindChild("Text").GetComponent<Text>(), TextManager.Get(10, TextManager.E_TYPE.TEXT));
		
		AppUI.SetText(_text1, TextManager.Get(1224, TextManager.E_TYPE.TEXT));
		AppUI.SetText(_text2, _stInven.GetItem().GetName(), -1);
		AppUI.SetText(_text2_2, TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + _stInven.iItemCount, -1);

		Redraw();

		// The count starts at zero, so minus and confirm begin disabled. Plus is also disabled
		// when the entry holds no items.
		_btnMinus.interactable = false;
		if (_stInven.iItemCount == 0)
		{
			_btnPlus.interactable = false;

		}
		_btnYes.interactable = false;

		StartCoroutine(CoStart2());
	}

	IEnumerator CoStart2()
	{
		// The spinner shown before this popup opened is hidden here, before the first yield.
		Loading.HideSpin();

		yield return null;
	}

	public void Redraw()
	{
		AppUI.SetText(_text3, TextManager.Get(1201, TextManager.E_TYPE.TEXT));
		AppUI.SetText(_text3_2, SharedData.stFuel.iRestFuel.ToString(), -1);

		ItemByteData.Param stItemParam = _stInven.GetItem();

		// Example: a VALUE item with effect 50 and three uses adds 150. A PERCENT item with effect
		// 20 and a maximum of 1000 adds 200 per use, so two uses add 400. The percentage is
		// truncated per item before multiplying. Any other effect type leaves the previous
		// _iIncFuel in place.
		switch(stItemParam.eEffectType)
		{
			case Defines.E_ITEM_EFFECT_TYPE.VALUE:
				{
					_iIncFuel = stItemParam.iEffectValue * _iUseCnt;
				}
			break;

			case Defines.E_ITEM_EFFECT_TYPE.PERCENT:
				{
					_iIncFuel = (SharedData.stFuel.iMaxFuel * stItemParam.iEffectValue / 100) * _iUseCnt;
				}
			break;
		}

		AppUI.SetText(_text4, TextManager.Get(1202, TextManager.E_TYPE.TEXT));
		// Shows the projected total, which is current fuel plus the increase.
		AppUI.SetText(_text4_2, (SharedData.stFuel.iRestFuel + _iIncFuel).ToString(), -1);
		AppUI.SetText(_text5, _iUseCnt.ToString(), -1);
	}

	public void OnClickYes()
	{
		Loading.ShowSpin();
		Debug.LogCyan(_stInven.lInventorySn + "   " + _iUseCnt);
		// Sends the inventory serial and the chosen count. The spinner stays up until
		// ResFuelTankUse hides it.
		ProtoHandler._this.ReqFuelTankUse(_stInven.lInventorySn, _iUseCnt);
	}

	public void OnClickNo()
	{
		Loading.ShowSpin();
		// Closes this popup and reactivates PopupFuelList, which OnClickCell had hidden.
		App.sceneManager.BackScene(false);

		if(null != PopupFuelList._this)
		{
			PopupFuelList._this.gameObject.SetActive(true);
		}
	}

	public void OnClickMinus()
	{
		Debug.LogCyan("OnClickMinus");
		_iUseCnt--;
		// Any decrement leaves room below the cap, so plus is enabled again.
		_btnPlus.interactable = true;

		if(_iUseCnt <= 0)
		{
			_iUseCnt = 0;
			_btnMinus.interactable = false;
			_btnYes.interactable = false;
		}
		Redraw();
	}

	public void OnClickPlus()
	{
		Debug.LogCyan("OnClickPlus");
		_iUseCnt++;
		_btnMinus.interactable = true;
		_btnYes.interactable = true;

		// An item with id 1 is capped at one use. Other items are capped at the held count; for
		// example, when holding 3, a fourth press keeps the count at 3 and disables plus.
		if(_stInven.iItemId == 1)
		{
			_iUseCnt = 1;
			_btnPlus.interactable = false;
		}
		else if (_iUseCnt >= _stInven.iItemCount)
		{
			_iUseCnt = _stInven.iItemCount;
			_btnPlus.interactable = false;
		}
		Redraw();
	}

	public void ResFuelTankUse(short result, FuelTankUseRes res)
	{
		// A result of -1805 closes the popup and returns to the list without notifying a scene or
		// showing a toast.
		if (result == -1805)
		{
			Loading.HideSpin();
			App.sceneManager.BackScene(true);

			if(null != PopupFuelList._this)
			{
				PopupFuelList._this.gameObject.SetActive(true);
			}
		}
		else
		{
			// Only one scene is notified, and SBase takes precedence over SMission.
			if(null != SBase._this)
			{
				SBase._this.ResFuelTankUse();
			}
			else if(null != SMission._this)
			{
				SMission._this.ResFuelTankUse();
			}
			
			Loading.HideSpin();
			App.sceneManager.BackScene(true);

			if(null != PopupFuelList._this)
			{
				PopupFuelList._this.gameObject.SetActive(true);
				// The second BackScene also closes the list that was just reactivated, so a
				// successful use returns past both popups.
				App.sceneManager.BackScene(false);
			}

			AppUI.Toast(string.Format(TextManager.Get(1225, TextManager.E_TYPE.TEXT).strText, _iIncFuel), 3.0f, E_TOAST_TYPE.DARK);
		}
	}

}
