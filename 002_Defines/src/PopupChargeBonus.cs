/*
 * Shows a bonus item the player can collect. Awake shrinks the popup to zero scale and PreStart
 * grows it to full size over TWEEN_TIME after filling the texts and icon from the STInventory
 * passed at creation. Confirm closes it only while the shop scene exists.
 */
using System;
using System.IO;	// FileStream 관련

using UnityEngine;
using UnityEngine.UI;
using Defines;

	/** 생일 보너스 수령 팝업 */
	public class PopupChargeBonus : NUIPopupScene
	{
		public Text        _txtExplain;
		
		public Text        _txtNameAndCount;
		public Text        _txtConfirm;
		public Image       _imgItemIcon;
		
		public static PopupChargeBonus InstantiatePopup(GameObject goParent, string strText, string strGoName, STInventory stItem, bool bIgnoreBackbutton = false, E_POPUP ePopup = E_POPUP.YES_NO)
		{
			GameObject goPopup = App.sceneManager.AddPopup(goParent, "PopupChargeBonus", strGoName, bIgnoreBackbutton, new object[]{ stItem } ).gameObject;

			PopupChargeBonus popup = goPopup.GetComponent<PopupChargeBonus>();
			return popup;
		}

		public override bool OnPreDestroy()
		{
			return base.OnPreDestroy();
		}

		protected override void Awake()
		{
			base.Awake();
			AppUI.SetLocalScale(this.transform, 0, 0, 0);
		}
		
		public override void PreStart(System.Object[] aoParam)
		{
			base.PreStart(aoParam);		// this 에 Contents 의 스크립트를 추가.
			
			STInventory stItem = (STInventory)aoParam[0];

			// "• '탄생석의정'의 생일 보너스가 있습니다. "
			AppUI.SetText(_txtExplain, TextManager.Get(8039, TextManager.E_TYPE.TEXT));      
			
			// 탄생석의정 x 3개
			AppUI.SetItemText(_txtNameAndCount, (E_OBJECT_KIND)stItem.iObjectKind, stItem.iItemId, string.Empty);
			// Appends " {text20}{count}" to the item name from SetItemText. A count of 3 ends the
			// line with "3".
			_txtNameAndCount.text = _txtNameAndCount.text + " " + TextManager.Get(20, TextManager.E_TYPE.TEXT).strText + stItem.iItemCount;
			
			// 받기
			AppUI.SetText(_txtConfirm, TextManager.Get(4, TextManager.E_TYPE.TEXT));      
			
			AppUI.SetItemImage(_imgItemIcon, (E_OBJECT_KIND)stItem.iObjectKind, stItem.iItemId, false);
			
			iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", TWEEN_TIME));
		}
		public void OnClickConfirm()
		{
			// When no shop scene exists, the button does nothing and the popup stays open.
			if(null != SShop._this)
			{
				SShop._this._goBirthdayVerificationLock.SetActive(false);
				App.sceneManager.BackScene();
			}
		}
	}
