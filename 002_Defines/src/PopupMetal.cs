/*
 * Shows a message popup with either one confirm button or a yes/no pair, laid out by the same
 * rules as the board popup and placed at the world origin. InstantiatePopup passes the kind, the
 * text and the caller's parameters to AddPopup. PreStart unpacks them, and Init sets the buttons
 * and text. Clicks close the popup through BackScene with true or false plus the caller's
 * parameters, but they are ignored while SDrama._this is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupMetal : NUIPopupScene
{
	////////////////////////////////////////////////////////////////////////
	// attribute

	public static PopupMetal _this;

	public RectTransform	_rtPopup;
	public Button			_btnYes;
	public Button			_btnNo;
	public Button			_btnConfirm;

	public Text				_text;



	////////////////////////////////////////////////////////////////////////
	// get, set

	public static PopupMetal InstantiatePopup( GameObject goParent, string strText,
																 string strGoName = null, bool bIgnoreBackbutton = false,
																 Defines.E_POPUP ePopup = Defines.E_POPUP.YES_NO, params object[] aoParam )
	{
		return App.sceneManager.AddPopup( goParent, "PopupMetal", strGoName, bIgnoreBackbutton, ePopup, strText, aoParam ).GetComponent<PopupMetal>();
	}



	////////////////////////////////////////////////////////////////////////
	// operator

	public override bool OnPreDestroy()
	{
		DestroyImmediate( gameObject );
		return true;
	}

	public override void PreStart( params object[] aoParam )
	{
		base.PreStart( aoParam );
		_this = this;
		// The position is reset to the world origin after the base PreStart has run.
		transform.position = Vector3.zero;

		Defines.E_POPUP ePopup = (Defines.E_POPUP)((int)aoParam[ 0 ]);
		string str = (string)aoParam[ 1 ];
		// The caller's parameters are read only when something follows the kind and the text.
		if( 2 < aoParam.Length )
		{
			this._aoParam = (object[])aoParam[ 2 ]; 
		}
		Init( ePopup, str );
	}

	public virtual void Init( Defines.E_POPUP ePopup, string str )
	{
		// Kinds other than YES and YES_NO leave the buttons in their prefab state.
		switch( ePopup )
		{
		case Defines.E_POPUP.YES:
			_btnYes.gameObject.SetActive( false );
			_btnNo.gameObject.SetActive( false );

			TextManager.Data dataConfirm = TextManager.Get( 2, TextManager.E_TYPE.TEXT_IN_GAME );
			AppUI.SetText( _btnConfirm.transform.GetChild( 0 ).GetComponent<Text>(), dataConfirm );
			break;
			
		case Defines.E_POPUP.YES_NO:
			_btnConfirm.gameObject.SetActive( false );

			TextManager.Data dataYes = TextManager.Get( 2, TextManager.E_TYPE.TEXT_IN_GAME );
			AppUI.SetText( _btnYes.transform.GetChild( 0 ).GetComponent<Text>(), dataYes );

			TextManager.Data dataNo = TextManager.Get( 3, TextManager.E_TYPE.TEXT_IN_GAME );
			AppUI.SetText( _btnNo.transform.GetChild( 0 ).GetComponent<Text>(), dataNo );
			break;
		}		
		SetText( str );
	}

	public virtual void SetText( string strText )
	{
		AppUI.SetText( _text, strText );
	}



	////////////////////////////////////////////////////////////////////////
	// operator

	public virtual void OnClickYes()
	{
		// While a drama scene instance exists, clicks do nothing and the popup stays open.
		if( null == SDrama._this )
		{
			App.sceneManager.BackScene( true, _aoParam );
		}
	}

	public virtual void OnClickNo()
	{
		if( null == SDrama._this )
		{
			App.sceneManager.BackScene( false, _aoParam );
		}
	}
}
