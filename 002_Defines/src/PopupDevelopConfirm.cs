/*
 * Confirm popup for a tamahagane payment: PreStart takes the price from its first parameter, shows
 * current holding and what would remain, and chooses a message by whether that is negative. Yes
 * closes with result 1 when affordable and 2 when not; No closes with false.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupDevelopConfirm : NUIPopupScene
{	
	public static PopupDevelopConfirm _this;
	
	public Button		_btnYes;
	public Button		_btnNo;
	
	public Text			_text10;
	public Text			_text21;
	public Text			_text22;
	public Text			_text31;
	public Text			_text32;
	public Text			_text33;
	public Text			_text40;
	
	int					_iCountSum;
	public Image		_imgItem;
	
	public static PopupDevelopConfirm ShowPopup(GameObject goParent, bool bIgnoreBackbutton = false, params object[] aoParam)
	{
		return App.sceneManager.AddSubScene(goParent, "SDevelop/PopupDevelopConfirm", true, bIgnoreBackbutton, aoParam).GetComponent<PopupDevelopConfirm>();
	}
	
	public override bool OnPreDestroy()
	{
		DestroyImmediate(gameObject);
		return true;
	}

	public override void PreStart(object[] aoParam)
	{
		_this = this;

		base.PreStart(aoParam);
		
		// aoParam[0] must be a ShopByteData.Param or the cast throws; the float price is
		// truncated, e.g. 150.7 becomes 150.
		ShopByteData.Param param = (ShopByteData.Param)aoParam[0];
		
		Defines.E_OBJECT_KIND eObj = Defines.E_OBJECT_KIND.TAMAHAGANE;
		int iCurrent = SharedData.stProperty.iTamahagane;
		int iPriceObj = (int)param.fPrice;
		
		// Example: holding 100 with price 150 gives -50, which selects message 15022 and makes Yes
		// return 2.
		_iCountSum = SharedData.stProperty.iTamahagane - iPriceObj;
		
		// The format gets the current parts slot count and that count plus 5.
		AppUI.SetText(_text10, string.Format(TextManager.Get(15020, TextManager.E_TYPE.TEXT).strText, SharedData.stPlayer.iPartsSlot, 5 + SharedData.stPlayer.iPartsSlot));
		
		// The item name's text id is 20 plus the enum value.
		string strItem = TextManager.Get(20 + (int)eObj, TextManager.E_TYPE.TEXT).strText;
		
		AppUI.SetText(_text21, string.Format(TextManager.Get(13201, TextManager.E_TYPE.TEXT).strText, strItem));
		AppUI.SetText(_text22, iPriceObj.ToString());
		
		AppUI.SetText(_text31, TextManager.Get(13202, TextManager.E_TYPE.TEXT));
		
		AppUI.SetText(_text32, iCurrent.ToString());
		AppUI.SetText(_text33, _iCountSum.ToString());
		
		if(0 <= _iCountSum)
		{
			AppUI.SetText(_text40, TextManager.Get(15021, TextManager.E_TYPE.TEXT).strText);
			// Only the affordable case sets the text colour to white.
			AppUI.SetColor(_text40, Color.white);
		}
		else
		{
			AppUI.SetText(_text40, TextManager.Get(15022, TextManager.E_TYPE.TEXT).strText);
		}
		
		TextManager.Data td2 = TextManager.Get(2, TextManager.E_TYPE.TEXT_IN_GAME);
		AppUI.SetText(_btnYes.transform.GetChild(0).GetComponent<Text>(), td2);
		
		TextManager.Data td3 = TextManager.Get(3, TextManager.E_TYPE.TEXT_IN_GAME);
		AppUI.SetText(_btnNo.transform.GetChild(0).GetComponent<Text>(), td3);
		
		AppUI.SetItemImage(_imgItem, eObj, ((int)eObj).ToString());
	}

	public virtual void OnClickYes()
	{
		if(0 <= _iCountSum)
		{
			App.sceneManager.BackScene(true, 1);
		}
		else
		{
			App.sceneManager.BackScene(true, 2);
		}
	}
	
	public virtual void OnClickNo()
	{
		App.sceneManager.BackScene(false);
	}
}
