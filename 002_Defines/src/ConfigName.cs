/*
 * Runs the name and account tab. It shows the player's id once, sends a rename request when the
 * typed name fits the length rule, and opens two web pages in a web view. OnClickEdit shows a
 * spinner and calls ProtoHandler. ResChangePlayerName handles the reply: it saves the name
 * locally, shows it in a toast and hides that spinner.
 */
using UnityEngine;
using ga.util;
using UnityEngine.UI;

public class ConfigName : MonoBehaviour
{
	public static ConfigName			_this					= null;
	public InputField                   _ipfName;
	public Button                       _btnEdit;
	public Text                         _textUserId1;
	public Text                         _textUserId;
	public Text                         _textUserId2;

	private bool						_bInit = false;

	private void Start ()
	{
		_this								= this;
		gameObject.SetActive(false);
	}

	public void Show()
	{
		// Labels and id are filled only on the first Show; later calls return at once.
		if ( _bInit )
		{
			return;
		}
		_bInit = true;
		
		AppUI.SetText( _textUserId1, TextManager.Get( 9052, TextManager.E_TYPE.TEXT ) );
		AppUI.SetText( _textUserId2, TextManager.Get( 9053, TextManager.E_TYPE.TEXT ) );
		AppUI.SetText( _textUserId, SharedData.stPlayer.lSuid.ToString() );
	}

	public void OnClickEdit()
	{
        SoundOutputManager.PlaySE(SoundOutputManager.E_SOUND.se_tap_fix);
        string strName          = _ipfName.text;

        // Names of 1 to 10 characters are sent, e.g. "Ace"; an empty name or one of 11 characters
        // shows text 9108 instead.
        if ( 1<=strName.Length && 10>=strName.Length )
        {
			Loading.ShowSpin( false );
	        ProtoHandler._this.ReqChangePlayerName( strName );
        }
        else
        {
            AppUI.ToastHideAll();
            AppUI.Toast( TextManager.Get(9108, TextManager.E_TYPE.TEXT).strText, 3 );
        }
	}

	public void OnClickClipboardCopy()
	{
	}

	public void OnClickOpera()
	{
		string strUrl = App.gameConfig.GetString("Url_Opera");
		UniWebView uni = SWebview._this.OpenWebView(SWebview.E_TYPE.DEFAULT, TextManager.GetNewAddText(10037).strText );
		if ( null != uni )
		{
			string strLang = "Eng";
   			// The page path takes a language segment: Korean picks Kor and any other language Eng,
   			// e.g. a base B becomes BKor/12345678.
   			if ( Language.E_LANGUAGE.KOR == App.language.Get() )
   			{
   				strLang = "Kor";
   			}
   			else
   			{
   				strLang = "Eng";
   			}
			
			uni.Load( string.Format( "{0}{1}/12345678", strUrl, strLang ), false );
			uni.Show( false, UniWebViewTransitionEdge.None, 0.4f, null );
		}
	}

	public void OnClickPersonal()
	{
		string strUrl = App.gameConfig.GetString("Url_Personal");
		UniWebView uni = SWebview._this.OpenWebView(SWebview.E_TYPE.DEFAULT, TextManager.GetNewAddText(10038).strText );
		if ( null != uni )
		{
			string strLang = "Eng";
			if ( Language.E_LANGUAGE.KOR == App.language.Get() )
			{
				strLang = "Kor";
			}
			else
			{
				strLang = "Eng";
			}
			uni.Load( string.Format( "{0}{1}/12345678", strUrl, strLang ), false );
			uni.Show( false, UniWebViewTransitionEdge.None, 0.4f, null );
		}
	}

	public void OnInputValueChange( string strInput )						// 문자 추가할때마다 커서도 뒤로 가게.
	{
		_ipfName.caretPosition		= _ipfName.text.Length;
	}


	public void ResChangePlayerName( ChangePlayerNameRes res )
	{
		string strName			= TextManager.Get( 9050, TextManager.E_TYPE.TEXT ).strText;
		// Saves whatever the input field holds when the reply arrives, not a value read from res.
		SharedData.stPlayer.strName				= _ipfName.text;
		// Text 9050 serves as a format string filled with the new name.
		string strFull			= string.Format( strName, SharedData.stPlayer.strName );
		AppUI.Toast( strFull, 3 );

		// Closes the spinner opened in OnClickEdit.
		Loading.HideSpin( false );
	}
}
