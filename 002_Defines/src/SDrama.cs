using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using LWF;
using LWF.UnityRenderer;

public class SDrama : NUIGameScene {

	public static SDrama _this;

	public Camera _camera;
	public GameObject	_goSlateMenu;
	public GameObject	_goSlateSkip;
	public GameObject	_goNoise;

	[HideInInspector] public bool _bDigest;

	protected LWFDrama _lwfDrama;

	private Vector3  btnSlateMenuOrgPos		= Vector3.zero;
	private Vector3  btnSlateSkipOrgPos		= Vector3.zero;

	private Defines.STStoryMission _stMission;
	private Defines.STRaidMission _stMissionRaid;
	private Defines.STEventMission _stMissionEvent;

	private List<BattleFriendDetailData> _listBattleFriendDetailData;
	private Defines.E_MISSION _eType;
	private int	  _iPartyNum;
	private int	  _iChapterCnt;
	private int	  _iDigestCnt;
	private int   _iDigestSeq;

	
	private bool  _bFast					= false;

	private int   _iCheckName				= 0;
	private string _strDramaName;
	private string _strSoundName;

	private long _lAnnounceSn				= 0;

	private bool _bOnlySkip					= false;

    private static Dictionary<string, int> amz;
    private static Dictionary<string, int> ana;
    
    private Dictionary<string, string> checkListEx_kor = new Dictionary<string, string>();
	private Dictionary<string, string> checkListEx_eng = new Dictionary<string, string>();
	
	public override bool OnPreDestroy()
	{
		SoundManager.instance.StopAll();
		Destroy(this.gameObject);
		Resources.UnloadUnusedAssets();
		Debug.LogRed("드라마 Dispose()");

		return true;
	}

	protected override void Awake () 
	{
		_this = this;

		base.Awake();

		App.ScreenSleep(-1);

		_bDigest = false;
		this.btnSlateMenuOrgPos	= _goSlateMenu.transform.localPosition;
		this.btnSlateSkipOrgPos	= _goSlateSkip.transform.localPosition;

		_goSlateMenu.SetActive(false);
		_goSlateSkip.SetActive(false);

		initCheckList();
	}
	private void initCheckList()
	{
		TextAsset data = (TextAsset)Resources.Load("dramachecklist");
		string alltext = data.text;
		string[] newlineStrArr = { "\r\n", "\n", "\r" };
		string[] lines = alltext.Split(newlineStrArr, System.StringSplitOptions.None);

		foreach (var line in lines)
		{
			if (line.Length == 0)
				continue;

			string[] listDetailEx = line.Split(new char[] { ',' });

			if(listDetailEx.Length != 3)
				continue;

			if(listDetailEx[1].Length != 0)
				checkListEx_kor.Add(listDetailEx[0], listDetailEx[1]);

			if (listDetailEx[2].Length != 0)
				checkListEx_eng.Add(listDetailEx[0], listDetailEx[2]);
		}
	}
	public override void ReturnStart(string strLastScene, object[] aParam) 
	{
		Debug.Log("ReturnStart   " + strLastScene);
		if (0 < aParam.Length)
		{
			switch(strLastScene)
			{
			case "PopupBoard":
				bool bRet = (bool)aParam[0];
				if(bRet)
				{
					if(null != SGallery._this)
						App.sceneManager.BackScene();
					else
						WorkEnd();

				}
				else
				{
					SoundManager.instance.ResumeAll();
					_goNoise.GetComponent<DramaNoise>().SetPause(false);
                    Play();
				}
				break;

			default:
				string strParam = (string)aParam[0];
				switch(strParam)
				{	
				case "dramamenu_digest":
					_goNoise.SetActive(true);
					_goNoise.GetComponent<DramaNoise>().SetPause(false);
					break;
				case "dramamenu":
					_bFast = (bool)aParam[1];
					break;

				case "PopupInputName":
					if(1 == _iCheckName)
					{
						Play();
					}
					else
						ProtoHandler._this.ReqBaseList();
					break;
				}
				break;
			}
		}
	}

	public override void PreStart(object[] aoParam) 
	{ 
		base.PreStart(aoParam);
		StartCoroutine(CoLoad(aoParam));
	}

	private IEnumerator CoLoad(object[] aoParam) 
	{
		yield return new WaitForEndOfFrame();

		_iDigestSeq = 1;
		SharedData.iEpisodeId = (int)aoParam[0];
		SharedData.eEpisodeType = (Defines.E_EPISODE_TYPE)((int)aoParam[1]);

		switch (SharedData.eEpisodeType)
		{
		case Defines.E_EPISODE_TYPE.BASE_ANNOUNCE:
			if (3 <= aoParam.Length)
			{
				_lAnnounceSn = (long)aoParam[2];
			}
			break;
		}

		DramaByteData.Param stDrama = DramaManager.Get(SharedData.iEpisodeId);

		switch(SharedData.eEpisodeType)
		{
		case Defines.E_EPISODE_TYPE.END_DRAMA:
			_strDramaName = stDrama.strName2;
			_iChapterCnt = stDrama.iChapter2;
			_iDigestCnt = stDrama.iDigestCnt2;
			_strSoundName = stDrama.strSoundName2;
			stDrama.iWhat = 2;
			break;
			
		default:
			if (string.IsNullOrEmpty(stDrama.strName1) &&  !string.IsNullOrEmpty(stDrama.strName2))
			{
				_strDramaName = stDrama.strName2;
				_iChapterCnt = stDrama.iChapter2;
				_iDigestCnt = stDrama.iDigestCnt2;
				_strSoundName = stDrama.strSoundName2;
				stDrama.iWhat = 2;
			}
			else
			{
				_strDramaName = stDrama.strName1;
				_iChapterCnt = stDrama.iChapter1;
				_iDigestCnt = stDrama.iDigestCnt1;
				_strSoundName = stDrama.strSoundName1;
				stDrama.iWhat = 1;
			}
			break;
		}
		
		if (_iDigestCnt == -1)
		{
			_bOnlySkip = true;
			_iDigestCnt = 0;
		}

		if(3 < aoParam.Length)
		{
			_iPartyNum = (int)aoParam[3]; 
			_eType = (Defines.E_MISSION)((int)aoParam[4]);
			switch(_eType)
			{
			case Defines.E_MISSION.STORY:
				_stMission = (Defines.STStoryMission)aoParam[5];	
				break;
			case Defines.E_MISSION.EMERGENCY:
				_stMissionRaid = (Defines.STRaidMission)aoParam[5];
				break;
			case Defines.E_MISSION.EVENT:
			case Defines.E_MISSION.CHARACTER_STORY:
				_stMissionEvent = (Defines.STEventMission)aoParam[5];	
				break;
			}
			_listBattleFriendDetailData = (List<BattleFriendDetailData>)aoParam[6];
		}

        SoundOutputManager.StopBGM();

		if (_strDramaName.Length != 0	)
		{	
			float fTimeDelay = Time.realtimeSinceStartup;

			SoundManager.instance.LoadList(_strSoundName);
			while (!SoundManager.instance.IsPreLoaded())
				yield return new WaitForEndOfFrame();

			Dictionary<string, Texture2D> dicRes = new Dictionary<string, Texture2D>();

			byte[] abyDrama 	= null;
			string strPath 		= string.Format("file:///{0}/drama/{1}.{2}", Application.persistentDataPath, _strDramaName, App.GetOS());
			WWW www = new WWW(strPath);
			while (!www.isDone)
				yield return null;

            try
            {
                TextAsset taDrama	= (TextAsset)www.assetBundle.LoadAsset(_strDramaName, typeof(TextAsset));
                abyDrama 			= taDrama.bytes;
            }
            catch
            {
                PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), _strDramaName + " is not", PopupError.E_ACTION.NONE);
                yield break;
            }

			www.assetBundle.Unload(false);
			www.Dispose();
			www = null;


			if (App.language.Get() != Language.E_LANGUAGE.JPN)
				TextManager.LoadDrama(_strDramaName);

			Data dataDrama 	= ResourceCache.SharedInstance().LoadLWFData(abyDrama);
			int iSize 		= dataDrama.textures.Length;


			for (int i = 0; i < iSize; i++)
			{
				string strTextName = dataDrama.textures[i].filename;
				Debug.Log(Time.realtimeSinceStartup + " : " + strTextName);

				string strLoadFileName = strTextName;
				
				if (Language.E_LANGUAGE.KOR == App.language.Get())
				{
					if (checkListEx_kor.ContainsKey(strTextName))
						strLoadFileName = checkListEx_kor[strTextName];

				}
				else if (Language.E_LANGUAGE.ENG == App.language.Get())
				{
					if (checkListEx_eng.ContainsKey(strTextName))
						strLoadFileName = checkListEx_eng[strTextName];
				}

				strPath 		= string.Format("file:///{0}/drama/{1}.{2}", Application.persistentDataPath, strLoadFileName, App.GetOS());

				WWW www_res = new WWW(strPath);
				while (!www_res.isDone)
					yield return null;

				if (!dicRes.ContainsKey(strTextName))
				{
					if (null != www_res.assetBundle)
					{
						Texture2D texture = (Texture2D)www_res.assetBundle.LoadAsset(strLoadFileName);
						dicRes.Add(dataDrama.textures[i].filename, texture);
					}
					else
					{
						PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), www_res.error, PopupError.E_ACTION.NONE);
						yield break;
					}
				}

				www_res.assetBundle.Unload(false);
				www_res.Dispose();
				www_res = null;
			}

			while (2.0f > Time.realtimeSinceStartup - fTimeDelay)
				yield return null;


			if (_bOnlySkip)
			{
				_goSlateSkip.transform.localPosition	= this.btnSlateMenuOrgPos;	
				_goSlateMenu.SetActive(false);
				_goSlateSkip.SetActive(true);
			}
			else
			{
				_goSlateMenu.transform.localPosition	= this.btnSlateMenuOrgPos;
				_goSlateSkip.transform.localPosition	= this.btnSlateSkipOrgPos;

				_goSlateMenu.SetActive(true);
				_goSlateSkip.SetActive(true);
			}

			_lwfDrama = LWFDrama.AddComponentEx(
				gameObject, 
				"LwfFull",
				Defines.PATHS.PATH_DRAMA_LWF + _strDramaName,
				Defines.PATHS.PATH_DRAMA_IMAGE,
				_camera,
				true,
				ga.lwfEx.LWFObjectEx.E_OPTION.USE_MULTI_TEXTUE,
				abyDrama,
				dicRes,
				dataDrama);
			_lwfDrama._delegateState += CallbackDramaState;
			_lwfDrama._delegateDigestEnd += CallbackDigestEnd;

            Debug.Log(string.Format("EpisodeManager.E_EPISODE_ID = {0}", (EpisodeManager.E_EPISODE_ID)SharedData.iEpisodeId));
            switch (SharedData.iEpisodeId) 
			{	
			case 101:
				TutorialManager.ReqTutorialSeq(Defines.E_TUTORIAL_SEQ.S1_PROLOGUE_A);
				break;

			case 2:
				TutorialManager.ReqTutorialSeq(Defines.E_TUTORIAL_SEQ.S3_CREDIT);
				break;//credit

			case 0:
				TutorialManager.ReqTutorialSeq(Defines.E_TUTORIAL_SEQ.S7_PROLOGUE_B);
				break;

			case 3:
				TutorialManager.ReqTutorialSeq(Defines.E_TUTORIAL_SEQ.S9_DRAMA_VOICEROID);
				break;

			case 104: 
				int iBitPos = 28;
				if (!SharedData.stPlayer.abitTutorialBitCheck.Get(iBitPos))
				{
					Loading.HideTip();
					_goSlateMenu.SetActive(false);
					_goSlateSkip.SetActive(false);

					while (true)
					{
                        if (_lwfDrama != null && _lwfDrama.lwf != null && _lwfDrama.rootMovie.currentFrame > 10)
                            break;
						yield return new WaitForSeconds(TWEEN_DELAY);
					}

					Stop();
					if (TutorialManager.ReqTutorialBitCheck(iBitPos))
					{
						while (TutorialManager._this == null)
							yield return null;
					}
				}
				_goSlateMenu.transform.localPosition = this.btnSlateMenuOrgPos;
				_goSlateSkip.transform.localPosition = this.btnSlateSkipOrgPos;
				_goSlateMenu.SetActive(true);
				_goSlateSkip.SetActive(true);
				break;
			case 102:
				break;
			case 103:
				break;
			}
            
		}
		else
		{
			Loading.HideAbsolute();
			PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"), "Drama name is null\nEpisodeId " + SharedData.iEpisodeId + ", eEpisodeType :" + SharedData.eEpisodeType, PopupError.E_ACTION.NONE);
			yield break;
		}

		if (SBase._this)
		{
			SBase._this._goAdjutant.SetActive(false);
			AppUI.SetLocalPosition(SBase._this._goBG.transform, float.NaN, 2000.0f, float.NaN);
		}

		Loading.HideAbsolute();

		yield return null;
	}

	private void Tutorial()
	{		
	}
	
	private void CallbackDramaState(LWFDrama.E_DRAMA_STATE eDramaState)
	{
		Debug.LogWarning("CallbackDramaState   " + eDramaState);
		switch (eDramaState) 
		{
		case LWFDrama.E_DRAMA_STATE.BLACK_BLUR:
			if (_bDigest)
				DramaNoise._this.SetBlackBlur(true);
			break;
		case LWFDrama.E_DRAMA_STATE.FADE_BLACK:
			if (_bDigest)
			{
				GameObject gameObj = GameObject.Find("fade");
				AppUI.SetColor(gameObj.GetComponent<Image>(), 0.0f, 0.0f, 0.0f, 0.0f);
				iTween.ColorTo(gameObj, iTween.Hash(
					"alpha", 	1.0f,
					"time",		0.5f
					)); 
			}
			break;
		case LWFDrama.E_DRAMA_STATE.FADE_WHITE:
			if (_bDigest)
			{
				GameObject gameObj = GameObject.Find("fade");
				AppUI.SetColor(gameObj.GetComponent<Image>(), 1.0f, 1.0f, 1.0f, 0.0f);
				iTween.ColorTo(gameObj, iTween.Hash(
					"alpha", 	1.0f,
					"time",		0.5f
					)); 
			}
			break;
		case LWFDrama.E_DRAMA_STATE.END:
			SoundManager.instance.StopAll();

			if(null != SGallery._this)
			{
				Debug.LogGreen("LWFDrama.E_DRAMA_STATE.END backscene");
				App.sceneManager.BackScene();
			}						
			else
			{
				_lwfDrama.gameObject.SetActive(false);
				_lwfDrama = null;
				WorkEnd();
			}

			break;

		case LWFDrama.E_DRAMA_STATE.GOTO_NAMEIN:	
			if(null == SGallery._this)
			{
				_iCheckName = 1;
				Stop();
				Invoke("OnAfterPopup", 0.5f);
			}
			break;

		case LWFDrama.E_DRAMA_STATE.RETURN_NAMEIN:
			Play();
			break;
		}
	}

	private void OnAfterPopup()
	{
		PopupInputName.ShowPopup(gameObject, true);
	}

	private void WorkEnd()
	{
		Debug.LogBlue("WorkEnd  " + SharedData.iEpisodeId);
		SoundManager.instance.StopAll();

		Stop();

		if (SBase._this)
		{
            GotoBaseOrBattle();
		}
		else if(SGallery._this)
		{
			GotoBaseOrBattle();
		}
		else
		{
			switch (SharedData.iEpisodeId)
			{
			case 101:
				Loading.ShowTip(false);
                TutorialManager.ReqTutorialSeq(Defines.E_TUTORIAL_SEQ.S2_BATTLE_EP101);
                SharedData.iEpisodeId = 101;
                bool bPrepared = EpisodeManager.instance.GetEpisodeData(SharedData.iEpisodeId).bPrepared;
			    if (bPrepared)
				    ProtoHandler._this.ReqGetMissionTeams(SharedData.iEpisodeId);
                
                List<TeamData> teamdatalist = new List<TeamData>();

                ProtoHandler._this.ReqDropObject(SharedData.iEpisodeId, (short)SharedData.iDifficultyCurrentmission, teamdatalist, _listBattleFriendDetailData);
                break;
            case 2:
                Loading.ShowTip(false);
                App.sceneManager.ChangeScene("SPersonality", true);
                break;

			case 0:
				if (0 == _iCheckName && null == SGallery._this)
				{
					_iCheckName = 2;
					PopupInputName.ShowPopup(gameObject, true);
				}
				else
					ProtoHandler._this.ReqBaseList();
				break;

			case 3:
				Loading.ShowTip(false);
                TutorialManager.ReqTutorialSeq(Defines.E_TUTORIAL_SEQ.S10_BASE_1_PREFAB2003);
                App.sceneManager.ChangeScene("SBase", true);
				break;

			default:
				GotoBaseOrBattle();
				break;
			}
		}
	}
	
	private void CallbackDigestEnd(int iSeq)
	{
		if (null == _lwfDrama) return;
		Debug.LogCyan("CallbackDigestEnd  " + iSeq + "   " + _iDigestCnt);
		_iDigestSeq = iSeq;
		if (_bDigest && _iDigestSeq <= _iDigestCnt)
		{
			if (iSeq == 1)
			{
				_lwfDrama.rootMovie.GotoAndPlay(string.Format("dgst{0}_end", iSeq));
			}
			else
			{
				if (iSeq == _iDigestCnt)
					Invoke("BlackEnd", 0.01f);
				else
					Invoke("BlackEnd", 0.01f);
				_lwfDrama.rootMovie.GotoAndPause(string.Format("dgst{0}_end", iSeq));
			}
		}
	}
	private void BlackEnd()
	{
		_lwfDrama.rootMovie.Play();
	}

	public void GotoDigest()
	{
		SoundManager.instance.StopAll();

		_bDigest = true;
		_lwfDrama._iChapter = 0;
		SetSpeed(false);
		_lwfDrama.rootMovie.GotoAndPlay(string.Format("dgst{0}_start", _iDigestSeq));

		_goSlateSkip.transform.localPosition	= this.btnSlateMenuOrgPos;	
		_goSlateMenu.SetActive(false);
		_goSlateSkip.SetActive(true);
	}

	private void GotoBaseOrBattle()
	{
		SoundManager.instance.StopAll();

#if UNITY_ANDROID && !UNITY_EDITOR
		SoundOutputManager.SetStopByOutput(Defines.E_BUS.MASTER.ToString());
#endif

		if (SBase._this)
		{
			Loading.ShowSpin();

			ProtoHandler._this.ReqSetLastEventAnnounce(_lAnnounceSn);
			Debug.LogGreen("ReqSetLastEventAnnounce " + _lAnnounceSn);
			if (_bDigest)
				App.sceneManager.BackScene();
			else
			{
				Debug.LogRed("gallery backscene");
				App.sceneManager.BackSceneImmediate(false);
				App.sceneManager.BackScene();
			}

			SBase._this._goAdjutant.SetActive(true);
			AppUI.SetLocalPosition(SBase._this._goBG.transform, float.NaN, 0.0f, float.NaN);
		}
		else if (SGallery._this)
		{
			if (_bOnlySkip)
			{
				App.sceneManager.BackSceneImmediate(false);
				App.sceneManager.BackScene();
			}
			else
			{
				if (_bDigest)
					App.sceneManager.BackScene();
				else
				{
					App.sceneManager.BackSceneImmediate(false);
					App.sceneManager.BackScene();
				}
			}
		}
		else
		{
			Loading.ShowTip(false);
            
			if (_strDramaName.Contains("End"))
            {
                App.sceneManager.ChangeScene("SBase", true);
			}
            else
            {
				switch (_eType)
                {
				case Defines.E_MISSION.STORY:
					App.sceneManager.ChangeScene("SBattle", true, _iPartyNum, _stMission, _listBattleFriendDetailData);
					break;
				case Defines.E_MISSION.EVENT:
				case Defines.E_MISSION.CHARACTER_STORY:
					App.sceneManager.ChangeScene("SBattle", true, _iPartyNum, _stMissionEvent, _listBattleFriendDetailData);
					break;
				case Defines.E_MISSION.EMERGENCY:
					App.sceneManager.ChangeScene("SBattle", true, _iPartyNum, _stMissionRaid, _listBattleFriendDetailData);
					break;
				}
			}
		}

		Debug.Log("GotoBaseOrBattle    " + _strDramaName + "   " + SharedData.iEpisodeId);
	}

	public void GotoChapter(int iChapter)
	{
		SoundManager.instance.StopAll();
		_lwfDrama.rootMovie.GotoAndPause("Chapter" + iChapter);
		_lwfDrama._iChapter++;
	}

	public void SetSpeed(bool bFast)
	{
		if (bFast)
			_lwfDrama.lwf.SetFrameRate(90);
		else
			_lwfDrama.lwf.SetFrameRate(18);
	}

	public void Play()
	{
        if (null == _lwfDrama || _lwfDrama.rootMovie == null) return;

		_lwfDrama.rootMovie.Play();
	}

	public void Stop()
	{
        if (null == _lwfDrama || _lwfDrama.rootMovie == null) return;

		_lwfDrama.rootMovie.Stop();
	}

	public override void OnClickBack(bool bHardwareBackButton = false) { }

	public void OnClickSlateMenu()
	{
		SoundManager.instance.PauseAll();
		_this.Stop();

		if (!_bDigest && null == DramaMenu._this)
		{
			App.sceneManager.AddSubScene(gameObject, "SDrama/DramaMenu", true, false, _iChapterCnt, _bFast, _iDigestCnt);
		}
		else
		{
			App.sceneManager.BackScene();
			_lwfDrama.setInteractive(true);
			SoundManager.instance.ResumeAll();
            Play();
		}
	}

	public void OnClickSlateSkip()
	{
		if(DramaMenu._this)
			App.sceneManager.BackSceneImmediate(false);

		SoundManager.instance.PauseAll();
		_this.Stop();

		TextManager.Data stData = TextManager.Get(9107, TextManager.E_TYPE.TEXT);

		_lwfDrama.setInteractive(false);

		PopupBoard popup = PopupBoard.InstantiatePopup(
			gameObject, 
			stData.strText,
			null,
			false,
			Defines.E_POPUP.YES_NO);
		popup._bBtnSkip = true;
		popup._btnYes.onClick.AddListener(() => OnClickSkipYes());
		popup._btnNo.onClick.AddListener(() => OnClickSkipNo( ));
	}
	
	public void OnClickSkipYes()
	{
		if (_bDigest)
			App.sceneManager.BackSceneImmediate(false);

		 
		Play();
		_goSlateMenu.SetActive(false);
		_goSlateSkip.SetActive(false);

		WorkEnd();
	}
	 
	public void OnClickSkipNo()
	{
		App.sceneManager.BackScene();
		_lwfDrama.setInteractive(true);
		SoundManager.instance.ResumeAll();
        Play();
	}
}
