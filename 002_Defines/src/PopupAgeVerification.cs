/*
 * Asks the user for a birth date before a shop purchase. PreStart receives the shop tab from
 * InstantiatePopup's parameter array and fills every label from the text table. Yes validates the
 * date and returns it to the previous scene. No returns false with the original shop tab.
 */
using System;
using System.IO;	// FileStream 관련

using UnityEngine;
using UnityEngine.UI;
using Defines;

	/** 생년월일 입력 나이 확인 팝업 */
	public class PopupAgeVerification : NUIPopupScene
	{

		public Text        _txtEnterExplain;
		public Text        _txtEnterExplain2;

		public Text        _txtBirth;
		public Text        _txtYes;
		public Text        _txtNo;
		public Text        _txt16;
		public Text        _txt19;
		public Text        _txt20;
		
		public Text        _txt16_1;
		public Text        _txt19_1;
		public Text        _txt20_1;
		
		
		public InputField  _ipfBirth;
		
		E_SHOP_TAB			_eShopToggle;
		
		public static PopupAgeVerification InstantiatePopup(GameObject goParent, string strText, string strGoName, E_SHOP_TAB eShopToggle, bool bIgnoreBackbutton = false, E_POPUP ePopup = E_POPUP.YES_NO)
		{
			// The shop tab travels as aoParam[0] and is read back in PreStart.
			GameObject goPopup = App.sceneManager.AddPopup(goParent, "PopupAgeVerification", strGoName, bIgnoreBackbutton, new object[] { eShopToggle }).gameObject;

			PopupAgeVerification popup = goPopup.GetComponent<PopupAgeVerification>();
			return popup;
		}

		public override bool OnPreDestroy()
		{
			return base.OnPreDestroy();
		}

		protected override void Awake()
		{
			base.Awake();
		}

		public override void PreStart(System.Object[] aoParam)
		{
			base.PreStart(aoParam);		// this 에 Contents 의 스크립트를 추가.

			_eShopToggle = (E_SHOP_TAB)aoParam[0];

			AppUI.SetText(_txtEnterExplain, TextManager.Get(8027, TextManager.E_TYPE.TEXT));
			AppUI.SetText(_txtEnterExplain2, TextManager.Get(8028, TextManager.E_TYPE.TEXT));
			AppUI.SetText(_txtBirth, TextManager.Get(8029, TextManager.E_TYPE.TEXT));
			AppUI.SetText(_txtYes, TextManager.Get(8030, TextManager.E_TYPE.TEXT));
			AppUI.SetText(_txtNo, TextManager.Get(8031, TextManager.E_TYPE.TEXT));
			
			
			AppUI.SetText(_txt16, TextManager.Get(8032, TextManager.E_TYPE.TEXT));
			AppUI.SetText(_txt16_1, TextManager.Get(8033, TextManager.E_TYPE.TEXT));
			AppUI.SetText(_txt19, TextManager.Get(8034, TextManager.E_TYPE.TEXT));
			AppUI.SetText(_txt19_1, TextManager.Get(8035, TextManager.E_TYPE.TEXT));
			AppUI.SetText(_txt20, TextManager.Get(8036, TextManager.E_TYPE.TEXT));
			AppUI.SetText(_txt20_1, TextManager.Get(8037, TextManager.E_TYPE.TEXT));

		}

		public void OnClickYes()
		{
			string strLocalBirth = _ipfBirth.text;
	
			DateTime dtResultFormatYYMMDD;
			// Only exactly eight digits in year-month-day order are accepted. "19990131" parses to
			// 31 January 1999. "1999131" or an impossible date like "19990231" shows a
			// three-second toast and keeps the popup open.
			bool bFormat = DateTime.TryParseExact(strLocalBirth, "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out dtResultFormatYYMMDD);
			if(bFormat == false || strLocalBirth.Length != 8)
			{
				AppUI.Toast(TextManager.Get(8038, TextManager.E_TYPE.TEXT).strText, 3f);
				return;
			}
			
			
			// The previous scene receives { true, birth date } on success.
			App.sceneManager.BackScene(new object[] { true, dtResultFormatYYMMDD });
		}
		
		public void OnClickNo()
		{
			// The shop tab is returned so the caller can restore it.
			App.sceneManager.BackScene(new object[] { false, _eShopToggle });
		}
		
	}
