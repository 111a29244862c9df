/*
 * Shows a notice with one button whose action depends on the type: it opens the OS update link,
 * opens the twitter link, or quits the application. After a link has been opened,
 * OnApplicationPause quits the application as soon as it resumes. The _bClicked flag set by
 * OnClickYes arms that quit.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupNoticeUpdate : NUIPopupScene
{
	////////////////////////////////////////////////////////////////////////
	// definition

	public enum E_TYPE
	{
		UPDATE,
		TWITTER,
		NEW_PATCH,
	}
	
	
	////////////////////////////////////////////////////////////////////////
	// attribute

	public static PopupNoticeUpdate	_this;

	public RectTransform			_rtPopup;
	public Button					_btnConfirm;

	public Text						_text;

	/// <summary>
	/// Set from the first PreStart parameter and read by OnClickYes to choose the action.
	/// </summary>
	public E_TYPE					_eType;

	public bool						_bPopupTimeOut = false;		// パッチデータ読み込みのタイムアウト

	/// <summary>
	/// Set on the first yes click; it turns the next resume into a quit.
	/// </summary>
	private bool					_bClicked = false;



	////////////////////////////////////////////////////////////////////////
	// get, set

	public static PopupBoard InstantiatePopup( GameObject goParent, string strText,
												string strGoName = null, E_TYPE eType = E_TYPE.UPDATE, params object[] aoParam )
	{
		return App.sceneManager.AddPopup( goParent, "PopupNoticeUpdate", strGoName, true, eType, strText, aoParam ).GetComponent<PopupBoard>();
	}



	////////////////////////////////////////////////////////////////////////
	// operator

	private void OnApplicationPause( bool bPause )
	{
		// This runs on resume, such as returning from the browser opened by OnClickYes, and only
		// after a click.
		if( ! bPause && _bClicked )
		{
			Application.Quit();
		}
	}

	public override bool OnPreDestroy()
	{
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

		// The type, the text and then the caller's parameter array are read in the order
		// InstantiatePopup passes them.
		_eType = (E_TYPE)((int)aoParam[ 0 ]);
		string str = (string)aoParam[ 1 ];

		if( 0 < aoParam.Length )
		{
			this._aoParam = (object[])aoParam[ 2 ]; 
		}
		Init( _eType, str );
	}

	public virtual void Init( E_TYPE eType, string str )
	{
		TextManager.Data dataData = null;
		// Every defined E_TYPE value has a case, so dataData is set before it reaches the button
		// label.
		switch( eType )
		{
		case E_TYPE.UPDATE:
			dataData = TextManager.Get( 7, TextManager.E_TYPE.TEXT_IN_GAME );
			break;

		case E_TYPE.TWITTER:
			dataData = TextManager.Get( 8, TextManager.E_TYPE.TEXT_IN_GAME );
			break;

		case E_TYPE.NEW_PATCH:
			dataData = TextManager.Get( 2, TextManager.E_TYPE.TEXT_IN_GAME );
			break;
		}
		AppUI.SetText( _btnConfirm.transform.GetChild( 0 ).GetComponent<Text>(), dataData );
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
		// The flag is set before any action, so even a link that fails to open leaves the next
		// resume armed to quit.
		_bClicked = true;
		Debug.Log( "OnClickYes  " + this._eType );
		switch( _eType )
		{
		case E_TYPE.UPDATE:
			// The config key is "url_" plus App.GetOS(), so each OS reads its own link entry.
			string str = App.gameConfig.GetString( "url_" + App.GetOS() );
			Application.OpenURL( str );
			break;

		case E_TYPE.TWITTER:
			string str2 = App.gameConfig.GetString( "url_twitter" );
			Application.OpenURL( str2 );
			break;

		case E_TYPE.NEW_PATCH:
			Application.Quit();
			break;
		}
	}

}
