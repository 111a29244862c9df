/*
 * Shows a general message popup with either a single confirm button or a yes/no pair, opened
 * through the scene manager's popup stack. InstantiatePopup hands the popup kind, the text and the
 * caller's parameters to AddPopup. PreStart unpacks them, and Init chooses which buttons are
 * visible and labels them. A yes or no click closes the popup through BackScene, passing true or
 * false along with the caller's parameters, so the opener can tell both the answer and its
 * context.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupBoard : NUIPopupScene
{
	////////////////////////////////////////////////////////////////////////
	// attribute

	public static PopupBoard _this;

	public RectTransform	_rtPopup;
	public Button				_btnYes;
	public Button				_btnNo;
	public Button				_btnConfirm;
	public Text					_text;
	public Image				_imgReserve1;
	public Image				_imgReserve2;

	public bool _bPopupTimeOut = false;		// パッチデータ読み込みのタイムアウト
	/// <summary>
	/// While this is true, both click handlers return at once and the popup stays open.
	/// </summary>
	public bool _bBtnSkip = false;



	////////////////////////////////////////////////////////////////////////
	// get, set

	public static PopupBoard InstantiatePopup( GameObject goParent, string strText,
																 string strGoName = null, bool bIgnoreBackbutton = false,
																 Defines.E_POPUP ePopup = Defines.E_POPUP.YES_NO, params object[] aoParam )
	{
		Debug.Log( "PopupBoard InstantiatePopup" );
		return App.sceneManager.AddPopup( goParent, "PopupBoard", strGoName, bIgnoreBackbutton, ePopup, strText, aoParam ).GetComponent<PopupBoard>();
	}



	////////////////////////////////////////////////////////////////////////
	// operator

	public override bool OnPreDestroy()
	{
		// Removes the whole game object at once and returns true, which hands the destruction
		// result back to the base popup flow.
		DestroyImmediate( gameObject );
		return true;
	}

	public override void PreStart( params object[] aoParam )
	{
		_this = this;

		if( this.name.CompareTo( "PopupTimeOut" ) == 0 )
		{
			this._bPopupTimeOut = true;
		}


		_imgReserve1.enabled = false;
		_imgReserve2.enabled = false;

		// PreStart reads the popup kind, the text and the caller's extra parameter array in the
		// same order InstantiatePopup hands them to AddPopup.
		Defines.E_POPUP ePopup = (Defines.E_POPUP)((int)aoParam[ 0 ]);
		string str = (string)aoParam[ 1 ];
		if( 0 < aoParam.Length )
		{
			this._aoParam = (object[])aoParam[ 2 ]; 
		}
		Init( ePopup, str );

		
	}

	public virtual void Init( Defines.E_POPUP ePopup, string str )
	{
		// Kinds other than YES and YES_NO match no case, so every button keeps its prefab state
		// and only the message text is set.
		switch( ePopup )
		{
		case Defines.E_POPUP.YES:
			// YES keeps only the confirm button, which gets the same text entry that YES_NO puts
			// on the yes button.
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
	// callback

	public virtual void OnClickYes()
	{
		if( _bBtnSkip )
		{
			return;
		}


		// The caller's parameter array goes back with the answer, so one handler can serve several
		// popups.
		App.sceneManager.BackScene( true, _aoParam );
	}

	public virtual void OnClickNo()
	{
		if( _bBtnSkip )
		{
			return;
		}

		App.sceneManager.BackScene( false, _aoParam );
	}
}
