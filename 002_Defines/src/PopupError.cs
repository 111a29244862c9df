/*
 * Shows error messages one at a time and holds on to texts that arrive while one is already open.
 * The static _list queues pending texts in arrival order, and _dicCheck holds each text that is
 * queued or about to be shown, so an identical text is not queued twice. PreStart clears the shown
 * text from _dicCheck. Init rewrites host resolution errors and picks the button label from the
 * action. The click handlers then step to the next queued text, quit the application, or hand off
 * to the title scene's repatch.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PopupError : NUIPopupScene
{
	////////////////////////////////////////////////////////////////////////
	// definition

	public enum E_ACTION
	{
		NONE,
		QUIT,
		REPATCH,
	}


	////////////////////////////////////////////////////////////////////////
	// attribute

	public static PopupError _this;

	public RectTransform	_rtPopup;
	public Button			_btnYes;

	public Text				_text;

	public NUIListViewVertical _lv;
	public Scrollbar		_scrollbar;

	/// <summary>
	/// Set in Init; it decides both the button label and what a yes click does.
	/// </summary>
	public E_ACTION		_eAction;

	/// <summary>
	/// These are static and shared by every instance, so queued texts outlive a destroyed popup and
	/// are still there for the next one.
	/// </summary>
	private static List<string>				_list				= new List<string>();
	private static Dictionary<string, int>	_dicCheck			= new Dictionary<string, int>();



	////////////////////////////////////////////////////////////////////////
	// operator

	public static PopupError InstantiatePopupWithLog( GameObject goParent, string str, E_ACTION eAction = E_ACTION.NONE )
	{
		Debug.LogError( str );
		return InstantiatePopup( goParent, str, eAction );
	}

	public static PopupError InstantiatePopup( GameObject goParent, string str, E_ACTION eAction = E_ACTION.NONE )
	{
		// An open popup is found by a scene object named "PopupError". In that case the text is
		// queued instead, and the caller gets null rather than a component.
		GameObject go = GameObject.Find( "PopupError" );
		if( null != go )
		{
			if( ! _dicCheck.ContainsKey( str ) )
			{
				_list.Add( str );	
				_dicCheck.Add( str, 0 );
			}
			return null;
		}

		if( ! _dicCheck.ContainsKey( str ) )
		{
			// The shown text is recorded too, so a repeat of it is dropped until the popup
			// starts showing it.
			_dicCheck.Add( str, 0 );
		}
		return App.sceneManager.AddPopup( goParent, "PopupError", null, true, str, eAction ).GetComponent<PopupError>();
	}


	public override bool OnPreDestroy()
	{
		DestroyImmediate( gameObject );
		return true;
	}

	public override void PreStart( params object[] aoParam )
	{
		_this = this;

		string str = (string)aoParam[ 0 ]; 
		// Once the text is on screen, an identical later error may be queued again.
		_dicCheck.Remove( str );
		E_ACTION eAction = E_ACTION.NONE;
		// A call that carries only the text leaves the action at NONE.
		if( 2 <= aoParam.Length )
		{
			eAction = (E_ACTION)((int)aoParam[ 1 ]); 
		}


		Init( str, eAction );
	}

	public virtual void Init( string str, E_ACTION eAction )
	{
		// "resolve host"エラーの場合は特別な処理をする
		if( str.Contains( "resolve host" ) )
		{
			// With no connection, the text is prefixed and _eAction keeps whatever value it
			// already held, because the passed eAction is applied only in the else branch.
			bool bInstConnect = false;
			bool bConnect = App.IsInternetConnection( ref bInstConnect );
			if( ! bConnect )
			{
				str = TextManager.Get( 15, TextManager.E_TYPE.TEXT_IN_GAME ).strText + "\n\n" + str;
			}
			else
			{
				_eAction	= E_ACTION.QUIT;
				str = TextManager.Get( 9, TextManager.E_TYPE.TEXT_IN_GAME ).strText + "\n\n" + str;
			}
		}
		else
		{
			_eAction = eAction;
		}


		switch( _eAction )
		{
		default:
			AppUI.SetText( _btnYes.transform.GetChild( 0 ).GetComponent<Text>(), TextManager.Get( 11, TextManager.E_TYPE.TEXT_IN_GAME ).strText );
			break;

		case E_ACTION.QUIT:
			AppUI.SetText( _btnYes.transform.GetChild( 0 ).GetComponent<Text>(), TextManager.Get( 10, TextManager.E_TYPE.TEXT_IN_GAME ).strText );
			break;

		case E_ACTION.REPATCH:
			// Without a title scene the button gets the QUIT label, which matches OnClickYes
			// quitting in that same case.
			if( STitle._this )
			{
				AppUI.SetText( _btnYes.transform.GetChild( 0 ).GetComponent<Text>(), TextManager.Get( 14, TextManager.E_TYPE.TEXT_IN_GAME ).strText );
			}
			else
			{
				AppUI.SetText( _btnYes.transform.GetChild( 0 ).GetComponent<Text>(), TextManager.Get( 10, TextManager.E_TYPE.TEXT_IN_GAME ).strText );
			}
			break;
		}
		SetText( str );



		//削除
		if( 0 < _list.Count )
		{
			// Init drops the oldest queued text and its dedupe entry without writing it to the
			// screen.
			string strText = _list[ 0 ];
			_list.RemoveAt( 0 );
			if( _dicCheck.ContainsKey( strText ) )
			{
				_dicCheck.Remove( strText ); 
			}
		}
	}

	public virtual void SetText( string strText )
	{
		AppUI.SetText( _text, strText );

		ResetScroll();
	}

	private void ResetScroll()
	{
		// Texts measured under 200 high are centred at size 40 and leave the content height alone.
		// Longer ones set both the text and the content to the measured height; for example, 500
		// makes both 500 high.
		float fPrefferdHeight = _text.preferredHeight;
		if( 200.0f > fPrefferdHeight )
		{
			_text.alignment		= TextAnchor.MiddleCenter;
			_text.fontSize		= 40;
		}
		else
		{
			Vector2 v2ScrollView	= _lv._rtContent.sizeDelta;
			// The content is moved by half of its height as it was before the resize.
			float	fPosY			= v2ScrollView.y * 0.5f;
			AppUI.SetSizeDelta( _text.rectTransform, float.NaN, fPrefferdHeight );
			AppUI.SetAnchoredPos( _lv._rtContent, float.NaN, fPosY );
			AppUI.SetSizeDelta( _lv._rtContent, float.NaN, fPrefferdHeight );
		}

		//スクロールバーON,OFF
		if( _lv._rtContent.sizeDelta.y < fPrefferdHeight )
		{
			// The bar hides only when the content is shorter than the text, so once the content
			// has been resized to the text height it stays visible.
			_scrollbar.gameObject.SetActive( false );
		}
		else
		{
			_scrollbar.gameObject.SetActive( true );
		}
	}



	////////////////////////////////////////////////////////////////////////
	// callback

	public virtual void OnClickYes()
	{
		switch( _eAction )
		{
		default:
			//キューにまだ何か残っていたら次のエラーを表示する
			if( _list.Count == 0 )
			{
				App.sceneManager.BackScene( true );
			}
			else
			{
				// Each yes click advances by one queued text, and the popup closes only when the
				// queue is empty.
				AppUI.SetText( _text, _list[ 0 ] );
				string strText = _list[ 0 ];
				_list.RemoveAt( 0 );
				if( _dicCheck.ContainsKey( strText ) )
				{
					_dicCheck.Remove( strText );
				}
			}
			break;

		case E_ACTION.QUIT:
			Application.Quit();
			break;

		case E_ACTION.REPATCH:
			if( STitle._this )
			{
				STitle._this.RePatch();
				// This removes only this component; the game object stays in the scene.
				Destroy( this );
			}
			else
			{
				Application.Quit();
			}
			break;
		}
	}
	/// <summary>
	/// This steps through the queue the same way as the default yes branch, whatever _eAction
	/// holds.
	/// </summary>
	public void OnClickNo()
	{
		//キューにまだ何か残っていたら次のエラーを表示する
		if( _list.Count == 0 )
		{
			App.sceneManager.BackScene( true );
		}
		else
		{
			AppUI.SetText( _text, _list[ 0 ] );
			string strText = _list[ 0 ];
			_list.RemoveAt( 0 );
			if( _dicCheck.ContainsKey( strText ) )
			{
				_dicCheck.Remove( strText );
			}
		}
	}
}
