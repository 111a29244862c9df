/*
 * Popup for entering the player name: PreStart fills its labels with localized text and brings it
 * to the front, OnClickYes checks the input and sends a rename request, and ResChangePlayerName
 * stores the name and closes the popup once the server answers.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupInputName : NUIPopupScene 
{
	public static PopupInputName 	_this;
	public Button 					_btnYes;
	public Text						_text1;
	public Text						_text2;
	public InputField 				_inputField;

	public static void ShowPopup(GameObject goParent, bool bIgnoreBackbutton = false ) 
	{	
		App.sceneManager.AddSubScene(goParent, "SDrama/PopupInputName", true, bIgnoreBackbutton);
	}
	
	public override bool OnPreDestroy()
	{
		return base.OnPreDestroy();
	}
	
	public override void PreStart(params object[] aoParam)
	{ 
		_this = this;

		Debug.Log("PopupInputName");
		gameObject.SetActive(true);
		// childCount is one past the last index, so the popup becomes the last sibling and draws
		// above the others.
		transform.SetSiblingIndex(transform.parent.transform.childCount);
		
		Text text = transform.Find("btnYes/Text").GetComponent <Text>();
		AppUI.SetText(text,TextManager.Get(9, TextManager.E_TYPE.TEXT));

		Text placeholder = transform.Find("InputField/Placeholder").GetComponent <Text>();
		AppUI.SetText(placeholder,TextManager.Get(9108, TextManager.E_TYPE.TEXT));

		// #0019136
		AppUI.SetText(_text1,TextManager.Get(9106, TextManager.E_TYPE.TEXT));
		AppUI.SetText(_text2,TextManager.Get(9107, TextManager.E_TYPE.TEXT));
	}
	
	public virtual void OnClickYes()
	{
		string strInput = _inputField.text ;

		// Only names of 1 to 10 characters are sent; an empty or 11-character name shows a toast
		// for 3 seconds instead.
		if (1 <= strInput.Length && 10 >= strInput.Length)
		{
			Loading.ShowSpin();
			ProtoHandler._this.ReqChangePlayerName(strInput);
		}
		else
		{
			AppUI.ToastHideAll();
			AppUI.Toast(TextManager.Get(9108, TextManager.E_TYPE.TEXT).strText, 3);
		}
	}

	public void OnInputValueChange(string strInput)
	{
	}


	public void ResChangePlayerName(ChangePlayerNameRes res)
	{
		Loading.HideSpin();
		// The name is read from the input field again when the response arrives, not kept from the
		// request.
		SharedData.stPlayer.strName = _inputField.text;
		App.sceneManager.BackScene(new object[] { "PopupInputName", true });
	}
}
