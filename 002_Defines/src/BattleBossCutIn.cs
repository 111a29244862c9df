/*
 * Plays a boss-entry cut-in. It pauses 3D objects and shows a warning prefab with a skip button.
 * It then moves the 3D camera onto the boss tank while the other tanks are hidden, waits for the
 * warning animation and restores the battle. ChangeBossCutInState swaps three delegates per state
 * and runs the start one, Update runs the update one each frame, and some start handlers chain
 * straight into the next state. StartBossCutIn begins from eNone, and EndBossCutIn, reached from
 * eEnd or the skip button, undoes the setup and returns to eNone.
 */
using UnityEngine;
using UnityEngine.UI;


public class BattleBossCutIn : MonoBehaviour
{
	protected GameObject _goMain;
	protected GameObject _goCutInCameraPos;     // ボス用カットインカメラ座標格納用
	protected GameObject _goSkipButtonGroup;    // ボスの台詞のスキップボタンがHUDの下に隠れないようにフォアグラウンドのHUD上に配置するのでボタンイベント取得用
	/// <summary>
	/// Tank shown during the cut-in. It gets ALWAYS_VISIBLE, stays the one active tank, and
	/// EndBossCutIn clears the flag.
	/// </summary>
	protected Tank _curBossTank;

	protected Animator _bossCutInAnimator;

	/// <summary>
	/// Seconds elapsed in eFadeOut, reset by __startFadeOut.
	/// </summary>
	protected float _fTempTime;

	public enum BossCutInState
	{
		eNone,
		eStart,

		eFadeOut,
		eFadeIn,

		ePlaying,
		eEnd,
	}

	/// <summary>
	/// Only the update delegate runs every frame; the start and end delegates each run once from
	/// ChangeBossCutInState.
	/// </summary>
	protected BossCutInState		_curBossCutInState;
	protected StartBossCutInState	_startBossCutIn;
	protected UpdateBossCutInState	_updateBossCutIn;
	protected EndBossCutInState		_endBossCutIn;

	protected delegate void StartBossCutInState();
	protected delegate void UpdateBossCutInState( float fDeltaTime );
	protected delegate void EndBossCutInState();

	/// <summary>
	/// Captured in __startBossCutInStart before anything moves and written back by EndBossCutIn, so
	/// a skip at any point after eStart returns the view to where it was.
	/// </summary>
	protected Vector3 _vCameraPosBackup = new Vector3();
	protected Quaternion _vCameraRotBackup = new Quaternion();
	protected Quaternion _vTankTopRotBackup = new Quaternion();

	/// <summary>
	/// Runs the old state's end delegate, switches state, installs the new delegates and runs the
	/// new start delegate. Start handlers call this again, so eStart falls through to eFadeOut, and
	/// eFadeIn to ePlaying, inside one outer call. Start must have run first, because the end
	/// delegate is invoked before anything new is installed.
	/// </summary>
	public void ChangeBossCutInState( BossCutInState newState )
	{
		//同じなら何もしない
		if ( _curBossCutInState == newState )
		{
			// Returning here also skips the start delegate, so re-requesting the current state
			// does not reset its timer.
			return ;
		}

		//end呼び出し
		_endBossCutIn();

		//状態遷移
		_curBossCutInState = newState;

		switch ( newState )
		{
			case BossCutInState.eNone:
				_startBossCutIn     = __startDefault;
				_updateBossCutIn    = __updateDefault;
				_endBossCutIn       = __endDefault;
				break;
			case BossCutInState.eStart:
				_startBossCutIn     = __startBossCutInStart;
				_updateBossCutIn    = __updateDefault;
				_endBossCutIn       = __endDefault;
				break;

			case BossCutInState.eFadeOut:
				_startBossCutIn     = __startFadeOut;
				_updateBossCutIn    = __updateFadeOut;
				_endBossCutIn       = __endDefault;
				break;
			case BossCutInState.eFadeIn:
				_startBossCutIn     = __startFadeIn;
				_updateBossCutIn    = __updateDefault;
				_endBossCutIn       = __endDefault;
				break;

			case BossCutInState.ePlaying:
				_startBossCutIn     = __startPlaying;
				_updateBossCutIn    = __updatePlaying;
				_endBossCutIn       = __endDefault;
				break;

			// eEnd installs only no-ops; Update sees this state after running the update delegate
			// and calls EndBossCutIn.
			case BossCutInState.eEnd:
				_startBossCutIn     = __startDefault;
				_updateBossCutIn    = __updateDefault;
				_endBossCutIn       = __endDefault;
				break;
		}

		//start呼び出し
		_startBossCutIn();
	}

	//初期用
	protected void __startDefault() { }
	protected void __updateDefault( float fDeltaTime ) { }
	protected void __endDefault() { }



	// ボスカットイン開始
	protected void __startBossCutInStart()
	{
		//pause
		ga.util.Singleton< PauseManager >.instance.SetPause( PauseManager.E_PAUSE.OBJECT_3D, true );

		// The prefab must hold a child named bosscutincampos, a Button and an Animator, or the
		// following lines throw.
		UnityEngine.Object object2 = Resources.Load("Prefab/Scene/SBattle/Boss_Warning/Boss_Warning");
		_goMain = Instantiate(object2) as GameObject;
		_goMain.transform.SetParent(gameObject.transform);

		_goCutInCameraPos = _goMain.transform.Find( "bosscutincampos" ).gameObject;

		//イベント設定
		Button btn = _goMain.GetComponentInChildren< Button >();
		// Clearing first leaves OnClickSkip as the only listener.
		btn.onClick.RemoveAllListeners();
		btn.onClick.AddListener( OnClickSkip );

		// ForeLayerHUD用スキップボタン
		_goSkipButtonGroup = btn.gameObject.transform.parent.gameObject;
		// Moving the group to the root canvas takes it out of _goMain, so destroying _goMain no
		// longer removes it; EndBossCutIn destroys it separately.
		_goSkipButtonGroup.transform.SetParent(SBattle._this.RootCanvas.transform);

		_bossCutInAnimator = _goMain.GetComponentInChildren< Animator >();

		// BossCutInに使用する演出アニメーションをセット
		_bossCutInAnimator.Play( "Boss_Warning_ani");

		// 変更した値をバックアップしておく
		_vCameraPosBackup = SBattle._this._camera3D.transform.position;
		_vCameraRotBackup = SBattle._this._camera3D.transform.rotation;
		// Falls back to the tank's own local rotation when the tank has no turret node.
		_vTankTopRotBackup = (_curBossTank._goNodeTopRotate != null) ? _curBossTank._goNodeTopRotate.transform.localRotation : _curBossTank.transform.localRotation;

		//フェードアウト状態へ
		ChangeBossCutInState( BossCutInState.eFadeOut );
	}


	protected void __startFadeOut()
	{
		_fTempTime = 0.0f;
	}
	protected void __updateFadeOut( float fDeltaTime )
	{
		// 経過時間を算出
		_fTempTime += fDeltaTime;
		// Summing Time.deltaTime makes this a one-second wait at any frame rate, e.g. about 60
		// frames at 60 fps.
		if ( _fTempTime >= 1.0f )
		{
			//フェードイン状態へ
			ChangeBossCutInState( BossCutInState.eFadeIn );
		}
	}


	protected void __startFadeIn()
	{

		// プレイヤーの指の表示を消去
		SBattle._this.StartBattleUISlideAni( 0.01f, true );

		// ボス以外非表示に
		RouteInputManager routeInputManager = SBattle._this._uiCommand.GetRouteInputManager();
		routeInputManager.SetVisibleWayPointRoute( SBattle._this._SelectTank._iTankId , false );

		ga.util.SingletonMono<BattleTankManager>.instance.SetActive_AllTank( false, _curBossTank );

		// 演出カメラの位置調整
		_goCutInCameraPos.transform.SetParent(_curBossTank._goLegObject.transform, false);
		SBattle._this._camera3D.transform.position = _goCutInCameraPos.transform.position;
		SBattle._this._camera3D.transform.rotation = _goCutInCameraPos.transform.rotation;

		if(_curBossTank._goNodeTopRotate != null)
		{
			_curBossTank._goNodeTopRotate.transform.localRotation = Quaternion.identity;
		}

		// フェードイン処理に使用する経過時間はDeltaTimeを使用していないので、その代わりと0.5秒で調整
		_fTempTime = 0.5f;


		// カットイン中は、BGMのフェードをキャンセル
		SBattle._this.StopBattleBGM();
		ga.util.SingletonMono<SoundManager>.instance.PauseAll_Except_Voice();

		// カットイン対応BGM演出を再生
		int iBossCutInSoundId = SoundData.GetBattleBossCutInSound( SharedData.iEpisodeId );
		ga.util.SingletonMono<SoundManager>.instance.Play( iBossCutInSoundId, null, false, -1 );

		// Detaching with worldPositionStays false turns the marker's local values into world
		// values. It is now outside _goMain, so EndBossCutIn destroys it on its own.
		_goCutInCameraPos.transform.SetParent(null, false);
		//再生状態へ
		ChangeBossCutInState( BossCutInState.ePlaying );

	}

	protected void __startPlaying()
	{
	}
	protected void __updatePlaying( float fDeltaTime )
	{
		AnimatorStateInfo animatorStateInfo = _bossCutInAnimator.GetCurrentAnimatorStateInfo( 0 );

		// Boss_Warning_aniに設定しているを再生が終了した場合
		if ( animatorStateInfo.IsName( "Boss_Warning_ani" ) )
		{
			// normalizedTime reaches 1.0 once the clip has played through; while the layer reports
			// another state, nothing changes.
			if ( animatorStateInfo.normalizedTime >= 1.0f )
			{
				//終了状態へ
				ChangeBossCutInState( BossCutInState.eEnd );
			}
		}
	}


	public void StartBossCutIn( Tank tank)
	{
		//再生中ならリターン
		if ( _curBossCutInState != BossCutInState.eNone  )
		{
			return;
		}
		//Boss出現時にスキップした場合、SharedData上書き
		if (tank == null)
		{
			return;
		}
		//ゲーム内再生速度を上書き
		SharedData.ResetGameSpeed();

		_curBossTank = tank;
		_curBossTank.OnFlag( Tank.E_TANK_FLAG.ALWAYS_VISIBLE );

		//吹出し非表示
		SBattle._this._uiCanvasHPMgr.SetActiveCanvasHP( false );

		//開始
		ChangeBossCutInState( BossCutInState.eStart );
	}

	/// <summary>
	/// Undoes the setup: speed, route and tank visibility, camera and turret pose, pause, spawned
	/// objects, HP display, sound and BGM. It is reached from Update in eEnd or from the skip
	/// button at any state after eStart. The state is set to eNone directly rather than through
	/// ChangeBossCutInState, so no end delegate runs and the last state's delegates stay installed.
	/// </summary>
	public void EndBossCutIn()
	{
		// ゲーム内再生速度の再設定
		SharedData.ChangeBattleSpeedLevel(SBattle._iBattleSpeed, bReflectToGameSpeed:true);


		//カットイン終了なのでプレイヤーの指の表示/4人の戦闘AIの表示可
		RouteInputManager routeInputManager = SBattle._this._uiCommand.GetRouteInputManager();
		routeInputManager.SetVisibleWayPointRoute( SBattle._this._SelectTank._iTankId , true );
		ga.util.SingletonMono<BattleTankManager>.instance.SetActive_AllTank( true, _curBossTank );

		// カメラの位置を元に戻す
		SBattle._this._camera3D.transform.position = _vCameraPosBackup;
		SBattle._this._camera3D.transform.rotation = _vCameraRotBackup;

		if(_curBossTank._goNodeTopRotate != null)
		{
			_curBossTank._goNodeTopRotate.transform.localRotation = _vTankTopRotBackup;
		}


		SBattle._this.StartBattleUISlideAni( 0.01f, false );

		//pause
		ga.util.Singleton< PauseManager >.instance.SetPause( PauseManager.E_PAUSE.OBJECT_3D, false );

		//破棄
		if ( _goMain != null )
		{
			Destroy( _goMain );
			_goMain = null;
		}

		// スキップ用ボタンも破棄
		if ( _goSkipButtonGroup != null)
		{
			Destroy( _goSkipButtonGroup );
			_goSkipButtonGroup = null;
		}

		if ( _goCutInCameraPos != null)
		{
			Destroy( _goCutInCameraPos );
			_goCutInCameraPos = null;
		}

		// Deactivating this object stops its Update until it is re-enabled.
		gameObject.SetActive( false );
		_curBossTank.OffFlag( Tank.E_TANK_FLAG.ALWAYS_VISIBLE );

		// バトルボスカットインが終了したなら表示を戻す
		SBattle._this._uiCanvasHPMgr.SetActiveCanvasHP( true );

		//サウンドをポーズから再生再開へと戻す
		ga.util.SingletonMono<SoundManager>.instance.ResumeAll();

		int iBossBGMSoundId = SoundData.GetBattleBossBGM( SharedData.iEpisodeId );
		SBattle._this.PlayBattleBGM( iBossBGMSoundId, SBattle.eBattleBGMPlayType.Boss_BGM );

		// eNone lets StartBossCutIn accept a new request and makes IsPlayBossCutIn return false.
		_curBossCutInState = BossCutInState.eNone;
	}

	/// <summary>
	/// スキップ
	/// </summary>
	public void OnClickSkip()
	{
		//終了
		EndBossCutIn();
	}

	/// <summary>
	/// BossCutIn演出中フラグ取得関数
	/// </summary>
	public bool IsPlayBossCutIn()
	{
		//演出中か
		if( _curBossCutInState == BossCutInState.eNone )
		{
			return false;
		}
		else
		{
			return true;
		}
	}

	#region Unity Events
	/// <summary>
	/// Start
	/// </summary>
	private void Start()
	{
		//状態を初期化
		_curBossCutInState    = BossCutInState.eNone;

		// No-op delegates give the first ChangeBossCutInState an end delegate to call.
		_startBossCutIn     = __startDefault;
		_updateBossCutIn    = __updateDefault;
		_endBossCutIn       = __endDefault;
	}

	/// <summary>
	/// 更新
	/// </summary>
	private void Update()
	{
		if ( _curBossCutInState != BossCutInState.eNone )
		{
			//現在の状態を更新
			_updateBossCutIn( Time.deltaTime );

			// eEndのように時間で遷移しない場合はUpdate処理時に終了処理を実行しないと処理残りありえる為修正
			if( _curBossCutInState == BossCutInState.eEnd )
			{
				EndBossCutIn();
			}
		}
	}
	#endregion
}
