using UnityEngine;
using UnityEngine.UI;
using Defines;
using System;
using System.Text;

/// <summary>
/// 타이틀 초기화면
/// </summary>
public class TitleMovie : NUIBaseScene
{
    private const float CLOUD_SPEED = 0.009f;
    private const float CLOUD2_SPEED = 0.005f;

	public	Image		_imgBlack;							// 블랙
	public	Image		_imgGameName;						// 게임설명
	public	Text		_textCopyRight;						// 저작권
	public	Image		_imgStartTouch;						// 스타트버튼
	
	private Sprite[]	_asprDust = null;							// 먼지 이미지
	private int			_iTankType;
	private float		_fTimeChar3 = 0.0f;
	private float		_fTimeShowStartButton = 0.0f;		// 시작버튼 표시 시간
	
	public override void PreStart(object[] aoParam)
	{
        base.PreStart(aoParam);

		_asprDust 	  = new Sprite[2];
		_asprDust[0]  = AppUI.LoadSprite("img/title/dust1");
		_asprDust[1]  = AppUI.LoadSprite("img/title/dust2");
		
		// TitleSelectLogin writes the same "usertype" key after a successful platform login.
		SharedData.authData.eUserType = (UserType)PlayerPrefs.GetInt("usertype", (int)UserType.GUEST);

		gameObject.SetActive(false);

		//타이틀 이미지들을 국가별로 표시한다
		if (App.language.Get() != Language.E_LANGUAGE.JPN) {
			string strLanguage = App.language.GetLowerText();
			AppUI.SetImage(_imgStartTouch	, string.Format("img/title/start_{0}", strLanguage), false);
			AppUI.SetImage(_imgGameName		, string.Format("img/title/gamename_{0}", strLanguage), false);
		}
		_imgStartTouch.enabled		= false;

		AppUI.SetText(_textCopyRight	, TextManager.Get(6, TextManager.E_TYPE.TEXT_IN_GAME).strText);

	}
	
	public override void Update()
	{
		if(_imgGameName.gameObject.activeSelf){
			// The game-name image is marked dirty every frame while it is active, which forces it
			// to be rebuilt each frame.
			_imgGameName.SetAllDirty();
		}

		_fTimeShowStartButton	+= Time.deltaTime;
		// The timer keeps counting after three seconds, so from then on the prompt stays on and
		// pulses every frame.
		if(3 < _fTimeShowStartButton)
		{
			_imgStartTouch.enabled	= true;
			
			// Scale is 0.6 + |sin(t)| * 0.4, which stays between 0.6 and 1.0; e.g. |sin(t)| = 0.5
			// gives 0.8 on both axes.
			float fScale 	= Mathf.Abs(Mathf.Sin(Time.time)) * 0.4f; 
			Vector3 vecScale= _imgStartTouch.transform.localScale;
			vecScale.x	 	= 0.6f + fScale;
			vecScale.y	 	= vecScale.x;
			_imgStartTouch.transform.localScale = vecScale;
		}

	}

	public void StartMovie () {
		// Invoke finds the method by its name string, so renaming Version breaks this call without
		// a compile error.
		Invoke("Version", 1.5f);
	}

	private void Version() 
	{
		string gameVersion		= App.gameConfig.GetGameVersion();
		int patchRevision		= IniManager.Instance.GetInt("PatchRevision", 0);
		// The patch version stays "0" unless a "ver.txt" entry is in SharedData.dicDatas; its
		// bytes are decoded with the platform default encoding.
		string patchVersion		= "0";

		if(SharedData.dicDatas.ContainsKey ("ver.txt"))
		{
			byte[] ver			= SharedData.dicDatas["ver.txt"];
			patchVersion		= Encoding.Default.GetString(ver);
		}

		// Produces "gameVersion (revision) patch", e.g. "1.2.0 (15) 3".
		string strVersion		= gameVersion + " ("+ patchRevision + ") " + patchVersion;
		AppUI.SetText(STitle._this._textVer, strVersion);
	}
}
