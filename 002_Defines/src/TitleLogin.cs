/*
 * Login state machine that STitle adds to the title object in S200_LOGIN. Start sends the protocol
 * handshake. The S1 states check that an auth token is present before moving on to S2, and S2
 * sends the game-server auth request with the account, device and patch data. Each state writes a
 * short status to the title's state text.
 */
using UnityEngine;

public class TitleLogin : MonoBehaviour
{
	/// <summary>
	/// Each new component overwrites this in its Awake, so it follows the most recently added
	/// instance.
	/// </summary>
	static public TitleLogin _this;

	public enum E_LOGIN
	{
		S0_HANDSHAKE,
		S1_LOGIN_Guest,
		S1_LOGIN_Google,
		S1_LOGIN_Ios,
		S2_GAMESERVER_AUTH,
	}

	public E_LOGIN _eLogin;

	void Awake()
	{
		_this = this;
	}

	void Start () {
		SetLoginState(E_LOGIN.S0_HANDSHAKE);
	}

	public void SetLoginState(E_LOGIN eLogin)
	{
		_eLogin = eLogin;

		switch( eLogin )
		{
		case E_LOGIN.S0_HANDSHAKE:
			{
				string strPVersion = App.gameConfig.GetString ("proto_version");
                if (null == ProtoHandler._this)
                {
                	Debug.Log ("null == ProtoHandler._this");
                }
				ProtoHandler._this.ReqHandShake(strPVersion);
				AppUI.SetText (STitle._this._textState, "connecting");
				break;
			}
		case E_LOGIN.S1_LOGIN_Guest:
			// A missing token shows an error popup and stays in S1. "logining..." is written in
			// both cases, and in the success case it is written after S2 returns, so it replaces
			// S2's "auth..." text.
			if( string.IsNullOrEmpty(SharedData.authData.strUserToken) )
				PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), "NE Login Guest Device ID Fail");
			else
				SetLoginState(TitleLogin.E_LOGIN.S2_GAMESERVER_AUTH);
			AppUI.SetText (STitle._this._textState, "logining...");
			break;
		case E_LOGIN.S1_LOGIN_Google:
			if( string.IsNullOrEmpty(SharedData.authData.strUserToken) )
				PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), "NE Login Google authcode Fail");
			else
				SetLoginState(TitleLogin.E_LOGIN.S2_GAMESERVER_AUTH);
			AppUI.SetText (STitle._this._textState, "logining...");
			break;
		case E_LOGIN.S1_LOGIN_Ios:
			if( string.IsNullOrEmpty(SharedData.authData.strUserToken) )
				PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), "NE Login IOS authcode Fail");
			else
				SetLoginState(TitleLogin.E_LOGIN.S2_GAMESERVER_AUTH);
			AppUI.SetText (STitle._this._textState, "logining...");
			break;
		case E_LOGIN.S2_GAMESERVER_AUTH:
			long lSuid = 0;
			// The suid comes from ini key "suid", default "0". long.Parse throws on a non-numeric
			// value.
			string Suid = IniManager.Instance.GetString("suid","0");
			lSuid = long.Parse(Suid);
			
			string ver = App.gameConfig.GetGameVersion ();
			// The revision from "PATCHREVISION" is sent as a string, together with the game
			// version, device OS and market.
			int rev = IniManager.Instance.GetInt ("PATCHREVISION", 0);
			ProtoHandler._this.ReqAuth((int)SharedData.authData.eUserType
										, SharedData.authData.strUserId
										, SharedData.authData.strUserToken
										, App.DeviceOS
		                                , App.Market
			                              , ver
			                              , rev.ToString ()
										,lSuid);
			AppUI.SetText (STitle._this._textState, "auth...");

			break;

		}

	}
}
