/*
 * A yes/no confirmation popup. InstantiatePopup asks the scene manager for the popup and passes
 * the popup type, body text and height. PreStart unpacks those three values in that order and
 * hands them to Init, which labels and places the buttons and sets the body text. The Yes and No
 * handlers close the popup by passing true or false to BackScene under the "popup" key.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupShop2 : NUIBaseScene {
	/// <summary>
	/// Static handle to the most recently started instance. It is assigned in PreStart and never
	/// reset in this class.
	/// </summary>
	public static PopupShop2 _this = null;

	public RawImage	_rimgFrame;
	public Button _btnYes;
	public Button _btnNo;
	public Text _text;

	public static Popup InstantiatePopup(GameObject goParent, string str, int iHeight, bool bIgnoreBackbutton = false, Defines.E_POPUP ePopup = Defines.E_POPUP.YES_NO)
	{
		return App.sceneManager.AddPopup (goParent, "PopupShop", null
			, bIgnoreBackbutton
			, ePopup, str, iHeight).GetComponent<Popup>();
	}

	public override void PreStart(object[] aoParam)
	{
		base.PreStart (aoParam);
		_this = this;
		// The casts assume aoParam holds the type, text and height in that order. Fewer than three
		// entries, or a different order, throws here.
		Defines.E_POPUP ePopup = (Defines.E_POPUP)aoParam[0];
		string str = (string)aoParam[1];
		int iHeight = (int)aoParam[2];
		Init(ePopup, str, iHeight);
	}

	public virtual void Init(Defines.E_POPUP ePopup, string str, int iHeight = 0)
	{
		TextManager.Data textData = TextManager.Get (
			                            2, TextManager.E_TYPE.TEXT_IN_GAME);
		AppUI.SetText (_btnYes.transform.GetChild (0).GetComponent<Text> (), textData);

		TextManager.Data textData2 = TextManager.Get (
			                            3, TextManager.E_TYPE.TEXT_IN_GAME);
		AppUI.SetText (_btnNo.transform.GetChild (0).GetComponent<Text> (), textData2);

		// 버튼 위치 재조정
		Vector3 vec = _btnYes.transform.localPosition;
		// Integer division lowers both buttons by half the height, then raises them 40 units. For
		// example, iHeight 300 gives -150 + 40 = -110, iHeight 301 also gives -110, and 0 gives
		// +40.
		vec.y += -iHeight / 2 + 40;
		_btnYes.transform.localPosition = vec;

		vec = _btnNo.transform.localPosition;
		vec.y += -iHeight / 2 + 40;
		_btnNo.transform.localPosition = vec;

		// YES(1개 버튼)
		if (ePopup == Defines.E_POPUP.YES)
		{
			// In single-button mode No is hidden and Yes is centred on x, keeping the vertical
			// shift applied above.
			_btnNo.gameObject.SetActive (false);
			vec = _btnYes.transform.localPosition;
			vec.x = 0;
			_btnYes.transform.localPosition = vec;
		}

		SetText (str);	//! 본문 설정
	}

	/**
	 * @brief 본문을 설정한다.
	 */
	public virtual void SetText( string strText )
	{
		AppUI.SetText (_text, strText, -1);
	}

	/**
	 * @brief '예' 버튼
	 */
	public virtual void OnClickYes()
	{
		App.sceneManager.BackScene(
			"popup", true );
	}

	/**
	 * @brief '아니오' 버튼
	 */
	public virtual void OnClickNo()
	{
		App.sceneManager.BackScene(
			"popup", false );
	}
};
