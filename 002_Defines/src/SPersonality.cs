/*
 * Scene controller for the personality question flow. After patching and the SkitQuestion sound
 * preload finish, CoLoad creates PersonalityMain, whose results come back through SetState:
 * CARD_GACHA sets up the gacha production and loads its bundle, CARD_DETAIL registers the new unit
 * in a single team and party and opens the unit detail sub-scene, and RETURN_DRAMA shows the slate
 * and resumes the drama. The back button and returning from SUnitDetail both lead to RETURN_DRAMA.
 * Clicking the slate stops the movie and asks whether to skip.
 */
using System.Collections;
using System.Collections.Generic;
using ga.util;
using UnityEngine;
using UnityEngine.UI;
public class SPersonality : NUIGameScene 
{
	/// <summary>
	/// Set in Awake; PersonalityMain reads _camera and _goSlate through this handle.
	/// </summary>
	public static SPersonality _this;
	[HideInInspector]
	public PersonalityMain 		_mainPersonality;
	[HideInInspector]
	public Camera 				_camera;
	public WWW 					_www ;

	public enum E_STATE			{MAIN, CARD_GACHA, CARD_DETAIL, RETURN_DRAMA}
	/// <summary>
	/// Current step of the flow; OnClickBack and OnClickSkipYes choose their action from it.
	/// </summary>
	E_STATE 					_eState = E_STATE.MAIN;

	public GameObject 			_goSlate;
	public List<Defines.STUnitData> _listUnit;

	/// <summary>
	/// Besides stopping the BGM, both sound bundles this scene preloads are unloaded, but only when
	/// the sound manager still exists.
	/// </summary>
	public override bool OnPreDestroy()
	{
		SoundOutputManager.StopBGM();


		bool bResult = base.OnPreDestroy();

		if(SoundManager.instance != null)
		{
			SoundManager.instance.UnLoad_PreLoadAssetBundle("Gatya");
			SoundManager.instance.UnLoad_PreLoadAssetBundle("SkitQuestion");
		}
		return bResult;
	}
	protected override void Awake()
	{
		_this = this;
	    base.Awake();
	}
	/// <summary>
	/// Only a return from SUnitDetail is handled: the leftover production canvas is destroyed, the
	/// production lock released and the drama resumed.
	/// </summary>
	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		switch (strLastScene)
		{
		case "SUnitDetail":
			if (null != GameObject.Find("ProductionCanvas"))
			{
				Destroy(GameObject.Find("ProductionCanvas"));
			}
			GameObject goBlock = base.transform.FindChild("ProductionLock").gameObject;
			goBlock.SetActive(false);

			_this.SetState(E_STATE.RETURN_DRAMA);
			Loading.HideSpin(false);
			break;
		// 디테일 떳다가 넘어옴
		}
	}
	public override void PreStart(params object[] aoParam)
	{
		base.PreStart(aoParam);

		TutorialManager.ReqTutorialSeq(Defines.E_TUTORIAL_SEQ.S4_PERSONALITY);

		StartCoroutine(CoLoad());
	}
	IEnumerator CoLoad()
	{
		// Polls every TWEEN_DELAY seconds until patching is complete.
		while(!GamePatchManager._bComplete)
		{
			yield return new WaitForSeconds(TWEEN_DELAY);
		}

		SoundManager.instance.PreLoadList("SkitQuestion");
		while(!SoundManager.instance.IsPreLoaded())
		{
			yield return new WaitForEndOfFrame();
		}
		// Created only now, so PersonalityMain starts after the question sounds are ready.
		_mainPersonality 	= PersonalityMain.InstantiatePrefab(gameObject);
	}

	/// <summary>
	/// Loads the gacha_scene prefab from the effect bundle, instantiates it and sets a font on its
	/// balloon text; if the prefab is missing, it hides the spinner and stops.
	/// </summary>
	IEnumerator coLoadAssetBundleGacha()
	{
		string 				strPath = string.Format("file:///{0}/{1}/{2}.{3}", 
		                                            Application.persistentDataPath, "effect",
		                                            "gacha_scene", App.GetOS());
		WWW 				www 	= new WWW(strPath);
		
		while (!www.isDone)
		{			
			yield return null;
		}
		
		GameObject 				goPrefab = (GameObject)www.assetBundle.LoadAsset("gacha_scene", typeof(GameObject));

		if(null == goPrefab)
		{
			Loading.HideSpin();
			Debug.LogError("Gacha_scene 이 없습니다");
			yield break;
		}
		www.assetBundle.Unload(false);
		www.Dispose();
		www = null;
		
		GameObject go = Instantiate(goPrefab);

		Text txtToisei = go.transform.FindChild("root/gacha_scene_0_ani/70/balloon__gacha/tousei_text").GetComponent<Text>();
		txtToisei.font = (Font)Resources.Load("Font/custom");

		// Turning the object off and on again runs its components' OnDisable and OnEnable after
		// the font change.
		go.SetActive(false);
		go.SetActive(true);
		
		yield return null;
	}


	/// <summary>
	/// The state is recorded before any work; MAIN only records it. aoParam[0] must be a UnitData
	/// for CARD_GACHA and an STUnitData for CARD_DETAIL, or the cast throws.
	/// </summary>
	public void SetState(E_STATE eState, params object[] aoParam)
	{
		UnitData							scUnitData = null;

		_eState = eState;
		switch (eState)
		{
		case E_STATE.CARD_GACHA:
			// 골든슬레이트
			{
				_goSlate.SetActive(false);

				// 유닛 디테일로 넘김
				scUnitData = (UnitData)aoParam[0];
				_mainPersonality.gameObject.SetActive(false);

				// 파라미터 유닛디테일에 전송할 데이터
				_listUnit = new List<Defines.STUnitData>();

				Defines.STUnitData stUnitData = new Defines.STUnitData(scUnitData);

				_listUnit.Add(stUnitData);

				// 파라미터 유닛디테일 끝

				// ProductionCanvas 세팅
				GameObject 		goLoadCanvas;
				GameObject 		goCanvas;
				// The canvas gets a fixed name so CARD_DETAIL and ReturnStart can find and destroy
				// it by name.
				goLoadCanvas = (GameObject)Resources.Load("Prefab/Scene/SDevelop/Production/ProductionCanvas");
				goCanvas = Instantiate(goLoadCanvas);
				goCanvas.name = "ProductionCanvas";

				// ProductionLock is enabled here and disabled again in ReturnStart.
				GameObject goBlock = base.transform.FindChild("ProductionLock").gameObject;
				goBlock.SetActive(true);
				SoundManager.instance.PreLoadList("Gatya");
				StartCoroutine(coLoadAssetBundleGacha());
				TutorialManager.ReqTutorialSeq(Defines.E_TUTORIAL_SEQ.S5_GOTCHA);

			}
			break;

		case E_STATE.CARD_DETAIL:

			// 가차 끝나고 유닛 디테일 출
			_mainPersonality.gameObject.SetActive(false);
			if (null != GameObject.Find("GachaCloseButton"))
			{
				Destroy(GameObject.Find("GachaCloseButton"));
			}
			GameObject		goGacha = GameObject.Find("ProductionCanvas");
			if (null != goGacha)
			{
				Destroy(GameObject.Find("ProductionCanvas"));
			}

			Defines.STUnitData newUnitData = (Defines.STUnitData)aoParam[0];

			// The new unit fills all three team roles, and that team becomes the first entry of
			// party 0.
			SharedData.tableMyUnit.Add(newUnitData.lUnitSn, newUnitData);
			Defines.STTeamData myTeam = new Defines.STTeamData();
			myTeam.lUnitCommanderSn = newUnitData.lUnitSn;
			myTeam.lUnitAttackerSn = newUnitData.lUnitSn;
			myTeam.lUnitDriverSn = newUnitData.lUnitSn;
			SharedData.listMyTeam.Add(myTeam);

			Defines.STPartyData myParty = new Defines.STPartyData();
			myParty.iPartyNo = 0;
			myParty.alTeamSn[0] = myTeam.lTeamSn;
			SharedData.listMyParty.Add(myParty);


			App.sceneManager.AddSubScene(gameObject, "UnitDetail/SUnitDetail", true, true, newUnitData); // 팝업식으로
			break;

		case E_STATE.RETURN_DRAMA:

			// PersonalityMain is switched off and on before its movie is resumed from the exit
			// label.
			_goSlate.SetActive(true);
			_mainPersonality.gameObject.SetActive(false);
			_mainPersonality.gameObject.SetActive(true);
			_mainPersonality.ResumeQuestion(); // 다시 드라마 재생

			break;
		}
	}

	/// <summary>
	/// Fast mode runs the movie at 90 frames per second, otherwise at 18; PersonalityMain must have
	/// finished loading.
	/// </summary>
	public void SetSpeed(bool bFast)
	{
		if(bFast)
		{
			PersonalityMain._this._lwfQuestion.lwf.SetFrameRate(90);
		}
		else
		{
			PersonalityMain._this._lwfQuestion.lwf.SetFrameRate(18);
		}
	}
	public void Play()
	{
		PersonalityMain._this._lwfQuestion.rootMovie.Play();
	}
	public void Stop()
	{
		PersonalityMain._this._lwfQuestion.rootMovie.Stop();
	}


	/// <summary>
	/// Back only acts in CARD_DETAIL; in other states the back button does nothing.
	/// </summary>
	public override void OnClickBack(bool bHardwareBackButton = false)
	{
		switch (_eState)
		{
		case E_STATE.CARD_DETAIL:
			// 리뷰모드 취소
			_this.SetState(E_STATE.RETURN_DRAMA);
			break;
		}
	}

	// #0018267
	public void OnClickSlate()
	{
		// The drama stays stopped while the Yes/No board is open; both answers call Play again.
		Stop();

		TextManager.Data 			stText = TextManager.Get(9107, TextManager.E_TYPE.TEXT);
		PopupBoard 					scBoard = PopupBoard.InstantiatePopup(gameObject, stText.strText, null, false, Defines.E_POPUP.YES_NO);
		scBoard._btnYes.onClick.AddListener(delegate(){ OnClickSkipYes(); });
		scBoard._btnNo.onClick.AddListener(delegate(){ OnClickSkipNo(); });
	}

	public void OnClickSkipYes()
	{
		Play();

		_goSlate.SetActive(false);
		// In RETURN_DRAMA the unit has already been shown, so skipping leaves for the SDrama
		// story; in any other state the movie jumps to its Hurry label.
		switch (_eState)
		{
		case E_STATE.RETURN_DRAMA:

			Loading.ShowTip(false);
			App.sceneManager.ChangeScene("SDrama", true, 0, Defines.E_EPISODE_TYPE.STORY);
			break;
		default:
			PersonalityMain._this._lwfQuestion.rootMovie.GotoAndPlay("Hurry");
			break;
		}
	}
	public void OnClickSkipNo()
	{
		Play();
	}
}
