/*
 * Bootstraps the app in its root scene and runs per-frame housekeeping. Awake sets up config, the
 * random seed, App, shared data, frame rate, drag threshold, overlay prefabs and a long-tap
 * indicator, and loads texts. It then connects to the game server through an added ProtoHandler.
 * Each Update advances the locally kept server clock, handles the back key and turns errors from
 * ProtoHandler into toasts, a time-out popup or a step back.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Obsanor;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SRoot : NUIGameScene
{
	/// <summary>
	/// Checked on pause; server requests are made there only once this is true.
	/// </summary>
	public static bool _bHandShaked = false;
	
	/// <summary>
	/// Seconds since the first back press; once it reaches 3 the press count resets.
	/// </summary>
	private float _fTimeQuit = 0;
	private int _iQuit = 0;
	
	public static SRoot _this
	{
		get;
		private set;
	}
	
	public Toast _toast;
	public Image _imgLongTapEffect;
	public GameObject _goOverlay;

	/// <summary>
	/// For PopupTimeOut, the first parameter is the popup's answer: true aborts the client, false
	/// resets it and quits the app.
	/// </summary>
	public override void ReturnStart(string strLastScene, params object[] aParam)
	{
		switch (strLastScene)
		{
		case "PopupTimeOut" :
			bool bRes = (bool)aParam[0];
			Debug.LogCyan("ReturnStart PopupTimeOut " + bRes);
			if (bRes)
			{
				ProtoHandler._this.client.Abort();
			}
			else
			{
				ProtoHandler._this.client.Reset();
				Application.Quit();
			}
			break;
		}
	}
	
    public override void OnDestroy()
    {
        base.OnDestroy();
    }
	
	void OnApplicationPause(bool bPause)
	{
		if (bPause == true)
		{
			if (_bHandShaked == true)
			{
				ProtoHandler._this.ReqServerTime();
				ProtoHandler._this.ReqGetFuel();
			}
		}
	}
	
	protected override void Awake()
	{
		_this = this;

		IniManager.Instance.Init();
		
		// The cast keeps only the low 32 bits of the tick count, which still varies from launch to
		// launch.
		UnityEngine.Random.seed = ((int)DateTime.Now.Ticks);
		
		GameObject goCanvas = GameObject.Find("Canvas");
		if (null != goCanvas)
		{
			App.Init(goCanvas.GetComponent<MonoBehaviour>());
		}
		
		base.Awake();
		
		SharedData.Init(this);
		
		Transform trScene = goCanvas.transform.Find("scene");
		trScene.gameObject.AddComponent<CanvasScene>();
		
		Application.targetFrameRate = 30;
		Input.multiTouchEnabled = true;
		
		GameObject goEventSystem = GameObject.Find("EventSystem");
		EventSystem eventSystem = goEventSystem.GetComponent<EventSystem>();
		eventSystem.pixelDragThreshold = 30;
		
		// Root 초기화
		_goOverlay = GameObject.Find("overlay");
		// Overlay prefabs are created only when no toast is assigned, so a scene with a toast
		// already set keeps its own set.
		if (null == _toast)
		{
			if (null == _goOverlay)
			{
				Debug.LogError("goOverlay is null");
			}
			RenderTextureManager.InstantiatePrefab(gameObject, "RenderTextureManager");
			LiveNotice.InstantiatePrefab(_goOverlay);
			SWebview.InstantiatePrefab(_goOverlay);
			Loading.InstantiatePrefab(_goOverlay, _canvas);
			_toast = Toast.InstantiatePrefab(_goOverlay);
		}
		
		// TapEffect 초기
		if (null == transform.FindChild("longeffect"))
		{
			GameObject go = new GameObject();
			go.transform.SetParent(_goOverlay.transform);
			go.name = "longeffect";
			_imgLongTapEffect = go.AddComponent<Image>();
			AppUI.SetImage(_imgLongTapEffect, "img/common/LongTapIndicator");
			_imgLongTapEffect.type = Image.Type.Filled;
			_imgLongTapEffect.fillMethod = Image.FillMethod.Radial360;
			_imgLongTapEffect.fillOrigin = (int)Image.Origin360.Top;
			_imgLongTapEffect.fillAmount = 0f;
			_imgLongTapEffect.SetNativeSize();

			CanvasGroup cg = go.AddComponent<CanvasGroup>();
			cg.interactable = false;
			cg.blocksRaycasts = false;

			go.layer = Defines.Define.LAYER_UI;
			go.SetActive(false);
		}
		TapEffect.InstantiateTap();
		
		
		// 언어 초기화
		TextManager.Init();
		
		// The connection opens last, after everything above is set up.
		Connect();
	}
	
	public override void Update()
	{
		base.Update();
		
		// 서버시간 업데이트
		if (SharedData.lServerTimeTick != 0)
		{
			// Converts unscaled delta to 100 ns ticks, e.g. 0.033 s gives 330,000; the clock
			// advances only after a nonzero server time has been set.
			long lTick = (long)(Time.unscaledDeltaTime * 10000000);	// 10,000,000 == 1초
			SharedData.lServerTimeTick += lTick;
		}
		
		UpdateKey();
		
		UpdateNetworkError();
	}
	
	public void StartNotice()
	{
		StartCoroutine(CoNotice());
	}

	public IEnumerator CoNotice(bool bTitle = false)
	{
		yield break;
	}

	private void Connect()
	{
		string strIP = App.gameConfig.GetString("urlgameserver");
		
		ProtoHandler ph = gameObject.AddComponent<ProtoHandler>();
		ph.Connect(strIP);
	}
	
	private void UpdateNetworkError()
	{
		if (null != ProtoHandler._this)
		{
			// At most one dispatched error is handled per frame.
			STError stError = ProtoHandler._this.DispatchError();
			if (null != stError)
			{
				switch (stError.eError)
				{
				case E_ERROR_TYPE.ERROR :
					Loading.HideSpin();
					Loading.HideTip(false, 2, null);
					
					Debug.LogError(stError.strError);
					AppUI.Toast(stError.strError, 5f, E_TOAST_TYPE.DEFAULT, true);
					break;
				case E_ERROR_TYPE.TIME_OUT :
					Loading.HideSpin();
					Loading.HideTip(false, 2, null);
					
					Debug.LogError("E_ERROR_TYPE.TIME_OUT");
					// The popup is named PopupTimeOut, matching the case in ReturnStart that
					// receives the answer, and is moved under the overlay.
					PopupBoard pb = PopupBoard.InstantiatePopup(gameObject, TextManager.Get(4, TextManager.E_TYPE.TEXT_IN_GAME).strText,
					                                            "PopupTimeOut", false, Defines.E_POPUP.YES_NO);
					pb.transform.SetParent(GameObject.Find("overlay").transform);
					break;
				case E_ERROR_TYPE.RETRYFAILED :
					Loading.HideSpin();
					Loading.HideTip(false, 2, null);

					// After a failed retry, a scene step back happens only while the title screen
					// instance exists.
					if (null != STitle._this)
					{
						App.sceneManager.BackScene();
					}
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// While no tutorial runs, a back press at the root scene shows a toast, and a second press
	/// within 3 seconds quits. E.g. presses at 0 s and 2 s quit, but at 0 s and 3.5 s the count has
	/// reset, so the toast shows again. Anywhere else the press steps back a scene and clears the
	/// count.
	/// </summary>
	void UpdateKey()
	{
		if (_iQuit == 1)
		{
			_fTimeQuit += Time.deltaTime;
			if (3f <= _fTimeQuit)
			{
				_iQuit = 0;
				_fTimeQuit = 0;
			}
		}
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (null == TutorialManager._this)
			{
				if (App.sceneManager.IsRoot() == true)
				{
					_iQuit++;
					if (_iQuit == 1)
					{
						AppUI.Toast(TextManager.Get(5, TextManager.E_TYPE.TEXT_IN_GAME).strText, 3f, E_TOAST_TYPE.DEFAULT, true);
						
						_fTimeQuit = 0;
					}
					else if (1 < _iQuit)
					{
						Application.Quit();
					}
				}
				else
				{
					_iQuit = 0;
					App.sceneManager.BackSceneForBackbutton();
				}
			}
		}
	}
}
