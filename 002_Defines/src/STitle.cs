/*
 * Title scene controller that walks a start-up state machine. The steps are: language choice when
 * none is saved, a PV view, login selection, server login through a TitleLogin component, patching
 * through GamePatchManager, then loading the title movie and waiting for a touch. SetTitleState is
 * the entry point for every state. Some states chain straight to the next (S100 to S140, S300 to
 * S400), while others wait for callbacks such as ResAuth, ResGetTutorial or the end of patching.
 * On touch, OnClickTouch picks the next scene from the tutorial sequence number the server
 * returned.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class STitle : NUIGameScene
{
	static public bool _bDebugMode;

	public enum E_TITLE_STATE
	{
		S010_LANGUGE,
		S100_NOTICE,
		S140_PV_Embedview,
		S150_PV_Webview,
		S199_LOGIN_Select,
		S200_LOGIN,
		S201_LOGIN_OPENID,
		S300_CHECK_VERSION,
		S400_PATCH,
		S500_TITLE_WAITTING_TOUCH,
		S510_CLAUSE,
	}
	
	/// <summary>
	/// Holds the most recent state passed to SetTitleState. No other method in this class reads it.
	/// </summary>
	[HideInInspector]
	private E_TITLE_STATE _eState = E_TITLE_STATE.S100_NOTICE;
	
	public Text _textVer;
    public Text _txtLive;
    public Text _txtPatchLive;
	public Text _textState;
	public GameObject _goTitlePatch = null;
	public TitleMovie _movie;
	public GameObject _goBG ;

    public static STitle _this = null;
    public TitleSelectLogin selectLogin;
	public TitleWebView titleWeb;
	public TitlePVEmbedView titlePV;

	private static Dictionary<string,  int> apm;

	/// <summary>
	/// Stops the BGM and blanks the version text, then destroys this scene object itself and
	/// returns true.
	/// </summary>
	public override bool OnPreDestroy()
	{
		SoundOutputManager.StopBGM();

		if (null != _textVer)
			AppUI.SetText(_textVer, string.Empty);

		UnityEngine.Object.Destroy (gameObject);
		return true;
	}
		
	/// <summary>
	/// Reacts to the popup or scene that just closed. An error popup quits the app. The language
	/// popup restarts the flow at S100_NOTICE. A generic "Popup" whose third parameter starts with
	/// "NewVersion" opens the store URL from config key "url_aos" and quits.
	/// </summary>
	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		switch (strLastScene)
		{
		case "PopupError":
                Application.Quit ();
			break;
		case "PopupNoticeUpdate":
			break;
		case "PopLanguage":
			SetTitleState (E_TITLE_STATE.S100_NOTICE);
			break;
		case "Popup":
			// Only a three-element parameter list is inspected. aParam[2] must be an object array
			// whose first entry is a string, or the casts throw.
			if( null != aParam && 3 == aParam.Length )
			{
				object[] oParam = (object[])aParam[2];
				if ("NewVersion" == (string)oParam[0] )
				{
					string strFilePath = App.gameConfig.GetString("url_aos");
					Application.OpenURL(strFilePath);
					
					Application.Quit (); 
				}
			}
			break;
		}
	}

	protected override void Awake()
	{
		_this = this;
		base.Awake ();

		// Live builds hide both the live and patch-live labels; other builds show them.
		if (Defines.Define.bIsLive1)
		{
			_txtLive.gameObject.SetActive (false);
            _txtPatchLive.gameObject.SetActive(false);
		}
		else
		{
			_txtLive.gameObject.SetActive (true);
            _txtPatchLive.gameObject.SetActive(true);
		}

		App.ScreenSleep(-1);
		_bDebugMode = false;
	}

	public override void PreStart(object[] aoParam)
	{
		base.PreStart (aoParam);

        _goTitlePatch.SetActive(false);
		titlePV.gameObject.SetActive(false);
		titleWeb.gameObject.SetActive(false);

		Language.E_LANGUAGE eLang = (Language.E_LANGUAGE)IniManager.Instance.GetInt("LANG", 0);
		// Without a saved language, any state the caller requested is ignored and the language
		// popup comes first.
		if (eLang == Language.E_LANGUAGE.NONE)
		{
            SetTitleState(E_TITLE_STATE.S010_LANGUGE);
		}
		else
		{
            if (null != aoParam && 0 < aoParam.Length)
            {
                // aoParam[0] must unbox to int. GotoTitleWithClear requests S300_CHECK_VERSION,
                // which goes straight to patching.
                E_TITLE_STATE eParam = (E_TITLE_STATE)(int)aoParam[0];
                SetTitleState(eParam);
            }
            else
            {
                SetTitleState(E_TITLE_STATE.S100_NOTICE);
            }
		}
		StartCoroutine(CoStart());
	}

	/// <summary>
	/// Polls GamePatchManager._bComplete every TWEEN_DELAY seconds. Once patching and data loading
	/// are done, it plays the BGM named after this GameObject.
	/// </summary>
	IEnumerator CoStart()
	{
		byte[] aby = new byte[30000000];
		aby [0] = 1;
		aby = null;

		while (false == GamePatchManager._bComplete) { yield return new WaitForSeconds(TWEEN_DELAY); }

		SoundOutputManager.PlayBGM (name);
	}

	/// <summary>
	/// Reloads the title scene with the clear flag and asks for S300_CHECK_VERSION, which
	/// SetTitleState turns into S400_PATCH, skipping notice, PV and login.
	/// </summary>
	static public void GotoTitleWithClear()
	{
		App.sceneManager.ChangeScene("STitle", true, E_TITLE_STATE.S300_CHECK_VERSION);
	}
	
	/// <summary>
	/// Assigns the state, then dispatches on it. Chained states call back in recursively, so
	/// entering S300 leaves _eState at S400.
	/// </summary>
	public void SetTitleState(E_TITLE_STATE eState)
	{
		_eState =  eState;
		
		switch( _eState )
		{
		case E_TITLE_STATE.S010_LANGUGE:
				// Back button ignored and not closable, so the first language choice must be made.
				PopLanguage.InstantiatePopup(this.gameObject, true, false);
			break;
		case E_TITLE_STATE.S100_NOTICE:
			_this.SetTitleState(E_TITLE_STATE.S140_PV_Embedview);
			break;
        case E_TITLE_STATE.S140_PV_Embedview:
			selectLogin.gameObject.SetActive(false);
			titlePV.openPV();
			break;
		case E_TITLE_STATE.S150_PV_Webview:
			selectLogin.gameObject.SetActive(false);
			titleWeb.openPV();
			break;
        case E_TITLE_STATE.S199_LOGIN_Select:
			selectLogin.gameObject.SetActive(true);
			DestroyImmediate(titlePV.gameObject);
			// The saved usertype, default 1, selects an automatic Google or Game Center login. Any
			// other type only refreshes the login buttons.
			SharedData.authData.eUserType = (UserType)PlayerPrefs.GetInt("usertype", 1);
			if (SharedData.authData.eUserType == UserType.GOOGLE) {
				selectLogin.processGoogleLogin();

			} else if (SharedData.authData.eUserType == UserType.IOS) {
				selectLogin.processGameCenterLogin();

			} else {
				selectLogin.refreshBtnUIs ();	
			}
			break;
		case E_TITLE_STATE.S200_LOGIN:
			Loading.ShowSpin(false);
			// Adding TitleLogin starts the handshake from its Start. TitleRestart, NewAccount and
			// RePatch remove the old component before they re-enter states.
			gameObject.AddComponent<TitleLogin>();
			break;
		case E_TITLE_STATE.S201_LOGIN_OPENID:
			_this._goTitlePatch.SetActive(true);
			_this._movie.gameObject.SetActive(false);
			break;
		case E_TITLE_STATE.S300_CHECK_VERSION:
			SetTitleState(E_TITLE_STATE.S400_PATCH);
			break;
		case E_TITLE_STATE.S400_PATCH:
            AppUI.SetText(_textState, string.Empty);
			GamePatchManager.StartPatch();
			break;
		case E_TITLE_STATE.S500_TITLE_WAITTING_TOUCH:
            AppUI.SetText(_textState, string.Empty);
			// Entered from PatchDecompress and from TitleClausal once data loading is finished.
			StartCoroutine(CoLoadTItle());
			break;
		case E_TITLE_STATE.S510_CLAUSE:
			// Requires a child named "TitleClausal" that carries a TitleClausal component.
			transform.FindChild("TitleClausal").GetComponent<TitleClausal>().Visible();
			break;

		}
	}

	/// <summary>
	/// Loads the TitleMovieBG effect bundle for the current OS, e.g. ".../effect/TitleMovieBG." +
	/// App.GetOS(). On a request error it shows an error popup and stops, leaving the patch panel
	/// as it was. On success it instantiates the prefab as the first child of the movie object,
	/// hides the patch panel and starts the movie.
	/// </summary>
	System.Collections.IEnumerator CoLoadTItle()
	{
		string strEffectName = "TitleMovieBG";
		string strPath = string.Format("file:///{0}/effect/{1}.{2}", Application.persistentDataPath, strEffectName, App.GetOS());
		WWW www = new WWW(strPath);
		while (false == www.isDone) yield return null;

		GameObject pfTitle = null;
		if (string.IsNullOrEmpty(www.error))
		{
			pfTitle = www.assetBundle.LoadAsset<GameObject>(strEffectName);
		}
		else
		{
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), "Error : CoLoadTItle\n" +  string.Format("<color=#ff0000>{0}</color>", www.error));
			
			yield break;
		}
		
		GameObject goTitleMovie = (GameObject)Instantiate(pfTitle);
		goTitleMovie.name = "titlemovie";
		goTitleMovie.transform.SetParent (_movie.gameObject.transform);
		goTitleMovie.transform.SetSiblingIndex (0);
		goTitleMovie.SetActive (true);

		_goTitlePatch.SetActive(false);
		_movie.gameObject.SetActive (true);
		_movie.StartMovie ();

		// Unload(false) releases the bundle but keeps the instantiated movie object and its loaded
		// assets.
		www.assetBundle.Unload (false);
		www.Dispose();		www = null;

		yield return null;
	}
	
	/// <summary>
	/// Saves usertype, token and id to PlayerPrefs, so S199 can reuse the login type on the next
	/// launch. It then stores the server time and birth value and requests tutorial progress and
	/// push registration. ResGetTutorial continues the flow.
	/// </summary>
	public void ResAuth(AuthRes res)
    {
        PlayerPrefs.SetInt("usertype", (int)SharedData.authData.eUserType);
        PlayerPrefs.SetString("token", SharedData.authData.strUserToken);
        PlayerPrefs.SetString("id", SharedData.authData.strUserId);
        
        SharedData.ServerDate = res.ServerDate;
        SharedData.lServerTimeTick = SharedData.ServerDate.Ticks;
		SharedData.iBirth = res.Birth;
        ProtoHandler._this.ReqGetTutorial();
        ProtoHandler._this.ReqPushRegister();
        
        // The suid is stored after both requests have already been sent.
        SharedData.stPlayer.lSuid = res.Suid;
        LocalIAPMgr._this.initStartIAP();
    }

    /// <summary>
    /// Copies each bit of the server's Battle, Ui and SawDrama byte arrays into the player's
    /// BitArrays. For example, 3 bytes give bit indices 0 to 23. BitArray.Set throws past the
    /// target's length, so the player's arrays must be at least that long.
    /// </summary>
    public void ResGetTutorial(GetTutorialRes res)
    {
        BitArray ba = new BitArray(res.Battle);
        int size = ba.Length;

        for (int i = 0; i < size; i++) { SharedData.stPlayer.abitTutorialLimitFunction.Set(i, ba[i]); }

        ba = new BitArray(res.Ui);
        size = ba.Length;

        for (int i = 0; i < size; i++) { SharedData.stPlayer.abitTutorialBitCheck.Set(i, ba[i]); }

        if (res.SawDrama != null)
        {
            ba = new BitArray(res.SawDrama);
            size = ba.Length;

            for (int i = 0; i < size; i++) { SharedData.stPlayer.abitSawDrama.Set(i, ba[i]); }

            // An empty SawDrama array replaces the player's array with a new SAW_DRAMA_COUNT-bit
            // array, all false.
            if (size == 0)
                SharedData.stPlayer.abitSawDrama = new BitArray(Defines.Define.SAW_DRAMA_COUNT);

        }
        else
        {
            Debug.LogError("res.SawDrama is null");
        }

        SharedData.iTutorialSequence = res.Sequence;
        SharedData.eServerTemp = (Defines.E_SERVER_TEMP)res.Temp;

        // Continues to S300, which chains into patching.
        SetTitleState (E_TITLE_STATE.S300_CHECK_VERSION);
    }

	public override void OnClickBack(bool bHardwareBackButton = false){ }
	/// <summary>
	/// Routes by tutorial sequence: 0 or 1 opens drama 101; 2 sets episode 101, requests mission
	/// teams if that episode is prepared, then requests drop objects with empty team and friend
	/// lists; 3 or 4 opens SPersonality; 5 to 7 opens drama 0; 8 requests the base list; 9 opens
	/// drama 3; anything else goes to SBase.
	/// </summary>
	public void OnClickTouch()
	{
		Loading.ShowTip (false);
		switch(SharedData.iTutorialSequence)
		{
		case 0:
		case 1:
            App.sceneManager.ChangeScene("SDrama", true, 101, Defines.E_EPISODE_TYPE.STORY);
			break;
		case 2:
			SharedData.iEpisodeId = 101;
            ga.util.Singleton<GameManager>.instance.ResetDropItemData();
            ga.util.Singleton<GameManager>.instance.ResetBonusEnemyDataList();

            bool isPrepared = EpisodeManager.instance.GetEpisodeData(SharedData.iEpisodeId).bPrepared;

            if (isPrepared == true)
            {
                ProtoHandler._this.ReqGetMissionTeams(SharedData.iEpisodeId);
            }

            List<TeamData> listDatas = new List<TeamData>();
            List<BattleFriendDetailData> bfDetailData = new List<BattleFriendDetailData>();
            ProtoHandler._this.ReqDropObject(SharedData.iEpisodeId, (short)SharedData.iDifficultyCurrentmission, listDatas, bfDetailData);
			break;
		case 3:
		case 4:
            App.sceneManager.ChangeScene("SPersonality", true);
			break;
		case 5:
		case 6:
		case 7:
            App.sceneManager.ChangeScene("SDrama", true, 0, Defines.E_EPISODE_TYPE.STORY);
			break;
        case 8:
            ProtoHandler._this.ReqBaseList();
            break;
		case 9:
			App.sceneManager.ChangeScene("SDrama", true, 3, Defines.E_EPISODE_TYPE.STORY);
			break;
		default:
            App.sceneManager.ChangeScene("SBase", true);
			break;
		}
	}

	public void OnClickRemove(){ PlayerPrefs.SetString("token", string.Empty); }

	public void TitleRestart()
	{
		// Object destruction is deferred to the end of the frame, so the new TitleLogin added by
		// S200_LOGIN briefly coexists with the old one. TitleLogin._this points at the new one
		// after its Awake.
		GameObject.DestroyObject(GetComponent<TitleLogin>());
		SetTitleState (E_TITLE_STATE.S200_LOGIN);
	}

	/// <summary>
	/// Wipes the local login and tutorial state: login bonus setting, sequence 0, fresh all-false
	/// tutorial bit arrays, empty id and token, and GUEST usertype. Then it restarts login from the
	/// handshake.
	/// </summary>
	public void NewAccount()
	{
        Debug.LogError("NewAccount");
		AppUI.Toast(TextManager.Get(-11, TextManager.E_TYPE.ERROR_PROTOCOL).strText);
		IniManager.Instance.DeleteSetting("SAV", "loginbonus");
		SharedData.iTutorialSequence = 0;
		SharedData.stPlayer.abitTutorialLimitFunction = new BitArray(Defines.Define.TUTORIAL_LIMITFUNCTION_COUNT, false);
		SharedData.stPlayer.abitTutorialBitCheck = new BitArray(Defines.Define.TUTORIAL_BITCHECK_COUNT, false);
		PlayerPrefs.SetString("id", string.Empty); 
		PlayerPrefs.SetString("token", string.Empty);
		PlayerPrefs.SetInt("usertype", (int)UserType.GUEST);

		GameObject.DestroyObject(GetComponent<TitleLogin>());
		SetTitleState (E_TITLE_STATE.S200_LOGIN);
	}

	public void LoginedOtherDevice()
	{
		Loading.HideSpin(false);
		// The QUIT action is passed to the error popup, so dismissing it leaves the app rather
		// than returning to login.
		PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), TextManager.Get(-5, TextManager.E_TYPE.ERROR_PROTOCOL).strText, PopupError.E_ACTION.QUIT);
	}
	
	/// <summary>
	/// Hides the movie, removes TitleLogin and re-enters S400_PATCH. StartPatch then reads back the
	/// revision of 0 written here.
	/// </summary>
	public void RePatch()
	{
        Debug.LogError("RePatch");
		_movie.gameObject.SetActive (false);
		IniManager.Instance.SetInt ("PatchRevision", 0);	//동일한 revision에 같은 파일이 삭제 될 때 에러 방지를 위해 초기화
		GameObject.DestroyObject(GetComponent<TitleLogin>());
		SetTitleState(E_TITLE_STATE.S400_PATCH);
	}

	public void OnClick_Logout () {
		GooglePlayGames.PlayGamesPlatform.Instance.SignOut ();
	}
}

public class TitleClausal : MonoBehaviour
{
	/// <summary>
	/// Records in PlayerPrefs "CLAUSAL" that it was shown once. Both paths then move the title to
	/// S500 and hide the spinner shown at the start.
	/// </summary>
	public void Visible()
	{
		Loading.ShowSpin(false);
		int data = PlayerPrefs.GetInt ("CLAUSAL", 0);
		Debug.Log ("TitleClausal " + data);

		if (data == 0) {
			PlayerPrefs.SetInt ("CLAUSAL", 1);

			STitle._this.SetTitleState (STitle.E_TITLE_STATE.S500_TITLE_WAITTING_TOUCH);
			Loading.HideSpin (false);
		} else {
			STitle._this.SetTitleState (STitle.E_TITLE_STATE.S500_TITLE_WAITTING_TOUCH);
			Loading.HideSpin(false);
		}
	}
}
