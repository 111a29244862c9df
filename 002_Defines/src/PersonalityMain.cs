/*
 * Loads a drama's LWF data and its textures from asset bundles under the persistent data path,
 * then attaches an LWFPersonality player that runs the personality question sequence. SPersonality
 * creates this object only after its sound preload, and PreStart reads SPersonality's camera, so
 * SPersonality._this must already be set. When the player reports a result, the movie is paused,
 * hidden and a personality request is sent; ResPersonality later hands the returned unit to
 * SPersonality's CARD_GACHA state. ResumeQuestion restarts the movie once the unit detail closes,
 * and the finish handler moves to the SDrama scene.
 */
using System.Collections;
using System.Collections.Generic;
using LWF;
using UnityEngine;
using ga.lwfEx;

public class PersonalityMain : NUIGameScene 
{
	 
	/// <summary>
	/// Set in Awake; SPersonality reaches the question player through this handle, so it refers to
	/// the most recently awakened instance.
	/// </summary>
	public static PersonalityMain 	_this;

	/// <summary>
	/// Stays null until CoLoad has finished every download, so ResumeQuestion and SPersonality's
	/// Play, Stop and SetSpeed need the load to be complete.
	/// </summary>
	[HideInInspector] 
	public LWFPersonality 			_lwfQuestion;
	/// <summary>
	/// Borrowed from SPersonality in PreStart and handed to the LWF player for rendering.
	/// </summary>
	private Camera 						_camera;

	/// <summary>
	/// SetParent keeps the world position by default, so the prefab's own local position is read
	/// first and written back after parenting.
	/// </summary>
	public static PersonalityMain InstantiatePrefab(GameObject goParent)
	{
		GameObject 			goPrefab;
		GameObject 			go;

		goPrefab = (GameObject)Resources.Load("Prefab/Scene/SPersonality/PersonalityMain");

		Vector3 v3LocalPos = goPrefab.transform.localPosition;
		go = (GameObject)Instantiate(goPrefab);
		go.transform.SetParent(goParent.transform);
		go.transform.localPosition = v3LocalPos;

		go.name = "PersonalityMain";
		return go.GetComponent<PersonalityMain>();
	}
	public override bool OnPreDestroy()
	{
		return base.OnPreDestroy();
	}

	protected override  void Awake()
	{
		_this = this;
		base.Awake();
	}

	public override void PreStart(params object[] aoParam)
	{
		base.PreStart(aoParam);

		_camera = SPersonality._this._camera;

		// Loading spans several frames because each asset bundle request is polled until it is
		// done.
		StartCoroutine(CoLoad());
	}

	IEnumerator CoLoad()
	{
		DramaByteData.Param 			stDrama;
		Dictionary<string, Texture2D> 	dicRes = new Dictionary<string, Texture2D>();
		TextAsset 						taDrama = null;
		byte[]							abyDrama = null;

		string 							strPath;
		WWW 							www;

		// Drama
		{
			// Drama entry 1 decides what is loaded: its strName1 names both the bundle file and
			// the TextAsset inside it.
			stDrama = DramaManager.Get (1);
			///////////////////////////////
			Debug.Log("*****************  " + stDrama.strName1 + "   " + stDrama.iDigestCnt1);
			///////////////////////////////
			
			strPath = string.Format("file:///{0}/drama/{1}.{2}", 
			                        Application.persistentDataPath,
			                        stDrama.strName1, App.GetOS());
			www = new WWW(strPath);
			while (!www.isDone)
			{
				yield return null;
			}
			taDrama = (TextAsset)www.assetBundle.LoadAsset(stDrama.strName1, typeof(TextAsset));
			abyDrama = taDrama.bytes;
			// The bytes are taken out before Unload(false), which releases the bundle but leaves
			// already loaded assets usable.
			www.assetBundle.Unload(false);
			www.Dispose();
			www = null;
	
			// Only non-Japanese languages load separate drama text here.
			if (App.language.Get() != Language.E_LANGUAGE.JPN)
			{
				TextManager.LoadDrama(stDrama.strName1);
			}
		}

		// Parsing the bytes first makes the texture list known, so every texture can be fetched
		// before the player exists.
		LWF.Data dataDrama = LWF.UnityRenderer.ResourceCache.SharedInstance().LoadLWFData(abyDrama);
		// Each texture has its own bundle named after its filename, and dicRes is keyed by that
		// filename; a repeated filename makes Dictionary.Add throw.
		for (int i = 0; i < dataDrama.textures.Length; i++)
		{
			strPath = string.Format("file:///{0}/drama/{1}.{2}", 
			                        Application.persistentDataPath,
			                        dataDrama.textures[i].filename, App.GetOS());
			WWW wwwRes = new WWW(strPath);
			while (!wwwRes.isDone)
			{
				yield return null;
			}
			Texture2D texture = (Texture2D)wwwRes.assetBundle.LoadAsset(dataDrama.textures[i].filename);
			dicRes.Add(dataDrama.textures[i].filename, texture);
			wwwRes.assetBundle.Unload(false);
			wwwRes.Dispose();
			wwwRes = null;
		}




		// The player is built from the preloaded bytes, texture dictionary and parsed data instead
		// of loading them itself.
		_lwfQuestion = (LWFPersonality)LWFObjectEx.AddComponentEx<LWFPersonality>(gameObject, "LwfMain", new object[]{
			stDrama.strName1,
			Defines.PATHS.PATH_DRAMA_IMAGE, _camera, true,
			LWFObjectEx.E_OPTION.USE_MULTI_TEXTUE, 
			abyDrama, dicRes, dataDrama
		});
		_lwfQuestion.depth = 10;

		// These handlers link the movie back to this scene: a result goes to the server, finish
		// leaves for SDrama, hurry hides SPersonality's _goSlate.
		_lwfQuestion.QuestionResultHandler += OnPersonalityResult;
		_lwfQuestion.QuestionFinishHandler += OnPersonalityFinish;
		_lwfQuestion._delegateHurry += OnHurry;

		Loading.HideTip(false,2);
		yield return null;
	}

	/// <summary>
	/// Undoes what OnPersonalityResult did: the movie is shown again and plays from the same exit
	/// label it was paused on.
	/// </summary>
	public void ResumeQuestion()
	{
		_lwfQuestion.rootMovie.SetVisible(true);
		_lwfQuestion.rootMovie.GotoAndPlay("exit");
	}

	


	
	/// <summary>
	/// uiResult is narrowed to a byte before the Personality cast, so only its low 8 bits remain;
	/// for example 258 becomes 2.
	/// </summary>
	void OnPersonalityResult(LWF.Movie movie, LWF.Button button, uint uiResult)
	{
		Debug.LogRed("OnPersonalityResult " + uiResult);

		// The movie is held at exit and hidden while the request is pending.
		_lwfQuestion.rootMovie.GotoAndPause("exit");
		_lwfQuestion.rootMovie.SetVisible(false);

		
		// The spinner stays up until ResPersonality hides it.
		Loading.ShowSpin(false);
		ProtoHandler._this.ReqPersonality((Personality)((byte)uiResult));
	}



	void OnPersonalityFinish(LWF.Movie movie, LWF.Button button)
	{
		Debug.LogWarning("OnPersonalityFinish");
		_lwfQuestion.rootMovie.Stop();
		
		Loading.ShowTip(false);

		App.sceneManager.ChangeScene("SDrama", true, 0, Defines.E_EPISODE_TYPE.STORY);
	}

	void OnHurry()
	{
		Debug.LogWarning("OnHurry");

		SPersonality._this._goSlate.SetActive(false);
	}

	/// <summary>
	/// Server reply to ReqPersonality; moves the flow on to the gacha production.
	/// </summary>
	public void ResPersonality(PersonalityRes res)
	{
		Debug.Log("ResPersonality " + res.UnitSn + "   " + res.Unit);
		res.Unit.UnitSn = res.UnitSn; //UnitSn중복 방지 때문에 오버라이드 해줌.
		// CARD_GACHA hides this object and expects a UnitData as its first parameter.
		SPersonality._this.SetState(SPersonality.E_STATE.CARD_GACHA, res.Unit);

		Loading.HideSpin(false);
	}
}
