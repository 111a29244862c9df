/*
 * Plays a battle cut-in loaded from an asset bundle, bracketed by a fade panel that covers and
 * uncovers the screen. StartBattlePrefabCutIn stores the prefab number, sound id and sound delay
 * and enters eStart. ChangeBattlePrefabCutInState swaps per-state start, update and end delegates,
 * and Update runs the update delegate each frame. The screen is covered while a coroutine loads
 * the prefab, then the 3D camera hands over to the prefab's camera and the screen uncovers. After
 * the animation the screen is covered again, EndBattlePrefabCutIn restores the battle, and the
 * panel uncovers before eNone. Load or animator failures and the skip button take the restore path
 * early.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BattlePrefabCutIn : MonoBehaviour
{
    /// <summary>
    /// A y scale of 0 leaves the screen uncovered and 1 covers it; the Image is re-enabled before
    /// each uncovering.
    /// </summary>
    public Image _imgFade;
    public RectTransform _rtFade;
    // ボスの台詞のスキップボタンがホイールの下に隠れないようにHUD上に配置するのでボタンイベント取得用
    public GameObject _goSkipButtonGroup;


    /// <summary>
    /// Bundle number, sound id, remaining sound delay in seconds, and the SoundManager slot
    /// returned when the sound starts, which OnClickSkip uses to stop it.
    /// </summary>
    protected int _iBattlePrefabNumber;
    protected int _iSoundID;
    protected float _fSoundDelayTime;
    protected int _iSoundSlotID;

    /// <summary>
    /// Set by the loader coroutine only after a successful load. Being non-null releases both delay
    /// states, and EndBattlePrefabCutIn destroys it.
    /// </summary>
    protected GameObject _goCurMain;

    /// <summary>
    /// Timer shared by the fade and delay states; each of their start handlers resets it.
    /// </summary>
    protected float _fTempTime;

    protected Animator _battlePrefabCutInAnimator;

    // エフェクト側のカメラ
    protected Camera _battlePrefabCutInCam;

    /// <summary>
    /// Declaration order matters: Update compares states with &gt;= eFadeIn to decide when the
    /// sound delay may count down, so every state from eFadeIn onward must stay after it.
    /// </summary>
    public enum BattlePrefabCutInState
    {
        eNone,
        eStart,

        eFadeOut,
        eFadeOut_Delay,
        eFadeIn,

        ePlaying,

        eFadeOut2,
        eFadeOut_Delay2,
        eFadeIn2,

        eEnd,
    }

    // 終了しているか
    protected bool _bIsEnd = true;
    /// <summary>
    /// False from StartBattlePrefabCutIn until eFadeOut_Delay2, EndBattlePrefabCutIn or a skip. It
    /// turns true before the final uncovering has finished.
    /// </summary>
    public bool IsEnd
    {
        get
        {
            return _bIsEnd;
        }
    }

    protected BattlePrefabCutInState        _curBattlePrefabCutInState;
    protected StartBattlePrefabCutInState   _startBattlePrefabCutIn;
    protected UpdateBattlePrefabCutInState  _updateBattlePrefabCutIn;
    protected EndBattlePrefabCutInState     _endBattlePrefabCutIn;

    protected delegate void StartBattlePrefabCutInState();
    protected delegate void UpdateBattlePrefabCutInState( float fDeltaTime );
    protected delegate void EndBattlePrefabCutInState();

    /// <summary>
    /// Ends the old state, installs the new delegates and starts the new state. Start handlers
    /// re-enter this method: eStart moves on to eFadeOut inside one call, __startEnd moves to
    /// eNone, and an abort inside __startFadeIn nests eEnd and eNone.
    /// </summary>
    public void ChangeBattlePrefabCutInState( BattlePrefabCutInState newState )
    {
        //同じなら何もしない
        if ( _curBattlePrefabCutInState == newState )
        {
            return ;
        }

        //end呼び出し
        _endBattlePrefabCutIn();

        //状態遷移
        _curBattlePrefabCutInState = newState;

        switch ( newState )
        {
            case BattlePrefabCutInState.eNone:
                _startBattlePrefabCutIn     = __startDefault;
                _updateBattlePrefabCutIn    = __updateDefault;
                _endBattlePrefabCutIn       = __endDefault;
                break;
            case BattlePrefabCutInState.eStart:
                _startBattlePrefabCutIn     = __startBattlePrefabCutInStart;
                _updateBattlePrefabCutIn    = __updateDefault;
                _endBattlePrefabCutIn       = __endDefault;
                break;

            case BattlePrefabCutInState.eFadeOut:
                _startBattlePrefabCutIn     = __startFadeOut;
                _updateBattlePrefabCutIn    = __updateFadeOut;
                _endBattlePrefabCutIn       = __endDefault;
                break;
            case BattlePrefabCutInState.eFadeOut_Delay:
                _startBattlePrefabCutIn     = __startFadeOutDelay;
                _updateBattlePrefabCutIn    = __updateFadeOutDelay;
                _endBattlePrefabCutIn       = __endDefault;
                break;
            case BattlePrefabCutInState.eFadeIn:
                _startBattlePrefabCutIn     = __startFadeIn;
                _updateBattlePrefabCutIn    = __updateFadeIn;
                _endBattlePrefabCutIn       = __endDefault;
                break;

            case BattlePrefabCutInState.ePlaying:
                _startBattlePrefabCutIn     = __startPlaying;
                _updateBattlePrefabCutIn    = __updatePlaying;
                _endBattlePrefabCutIn       = __endDefault;
                break;

            case BattlePrefabCutInState.eFadeOut2:
                _startBattlePrefabCutIn     = __startFadeOut2;
                _updateBattlePrefabCutIn    = __updateFadeOut2;
                _endBattlePrefabCutIn       = __endDefault;
                break;
            case BattlePrefabCutInState.eFadeOut_Delay2:
                _startBattlePrefabCutIn     = __startFadeOutDelay2;
                _updateBattlePrefabCutIn    = __updateFadeOutDelay2;
                _endBattlePrefabCutIn       = __endDefault;
                break;
            case BattlePrefabCutInState.eFadeIn2:
                _startBattlePrefabCutIn     = __startFadeIn2;
                _updateBattlePrefabCutIn    = __updateFadeIn2;
                _endBattlePrefabCutIn       = __endDefault;
                break;


            case BattlePrefabCutInState.eEnd:
                _startBattlePrefabCutIn     = __startEnd;
                _updateBattlePrefabCutIn    = __updateDefault;
                _endBattlePrefabCutIn       = __endDefault;
                break;
        }

        //start呼び出し
        _startBattlePrefabCutIn();
    }

    //初期用
    protected void __startDefault() { }
    protected void __updateDefault( float fDeltaTime ) { }
    protected void __endDefault() { }

    // Restores the battle and ends the cut-in when it cannot be played.
    private void AbortBattlePrefabCutIn()
    {
        ga.util.Singleton< PauseManager >.instance.SetPause( PauseManager.E_PAUSE.OBJECT_3D, false );
        EndBattlePrefabCutIn();
        ChangeBattlePrefabCutInState( BattlePrefabCutInState.eEnd );
    }


    protected void __startBattlePrefabCutInStart()
    {
        //pause
        ga.util.Singleton< PauseManager >.instance.SetPause( PauseManager.E_PAUSE.OBJECT_3D, true );
        _goSkipButtonGroup.SetActive( true ); // 事前に非アクティブにするとObjectが非表示になっている期間、スキップボタン取得できないので、ここでアクティブにする
        // The loader runs alongside the fade, and eFadeOut_Delay holds until it sets _goCurMain.
        StartCoroutine( this.LoadPrefabCurInObject( _iBattlePrefabNumber ) );

        _rtFade.gameObject.SetActive( true );
        // Pivot y 0 anchors the panel at its bottom edge, so growing the y scale from 0 covers the
        // screen upward.
        _rtFade.pivot = new Vector2(0.5f, 0.0f);
        _rtFade.localPosition = new Vector3(-290, -485, 0);
        _rtFade.localScale = new Vector3(1.0f, 0.0f, 1.0f);

        //フェードアウト状態へ
        ChangeBattlePrefabCutInState( BattlePrefabCutInState.eFadeOut );
    }

    protected void __startFadeOut()
    {

        _fTempTime = 0.0f;
    }
    protected void __updateFadeOut( float fDeltaTime )
    {

        _fTempTime += fDeltaTime;

        // Multiplying by 4 makes the cover take 0.25 s: at 0.1 s the scale is 0.4, and from 0.25 s
        // on it is clamped to 1.
        float fParam = _fTempTime * 4;
        if ( fParam > 1.0f )
        {
            fParam = 1.0f;
        }


        float fScale = 0.0f + fParam * 1.0f;

        _rtFade.localScale = new Vector3(1.0f, fScale, 1.0f);


        // The clamp makes fScale exactly 1.0 once covered, so this comparison is reached.
        if ( fScale >= 1.0f )
        {

            //フェードディレイへ
            ChangeBattlePrefabCutInState( BattlePrefabCutInState.eFadeOut_Delay );
        }
    }

    protected void __startFadeOutDelay()
    {
        _fTempTime = 0.0f;
    }
    protected void __updateFadeOutDelay( float fDeltaTime )
    {
        _fTempTime += fDeltaTime;

        //このタイミングではステージ情報がまだ残っているので、_goCurMainを呼び出さない
        if ( _fTempTime >= 0.25f && _goCurMain != null )
        {
            ChangeBattlePrefabCutInState( BattlePrefabCutInState.eFadeIn );
        }
    }

    protected void __startFadeIn()
    {

        _fTempTime = 0.0f;

        // Pivot y 1 makes the panel shrink toward its top edge as the y scale falls, so the bottom
        // is uncovered first.
        _rtFade.pivot = new Vector2(0.5f, 1.0f);
        _rtFade.localPosition = new Vector3(262.5f, 499.5f, 0);
        _rtFade.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        _imgFade.enabled = true;

        // バトルプレファブ再生時、吹き出しを消す
        SBattle._this._uiCanvasHPMgr.SetActiveCanvasHP( false );

        SBattle._this.StartBattleUISlideAni( 0.01f, true );


        RouteInputManager routeInputManager = SBattle._this._uiCommand.GetRouteInputManager();
        routeInputManager.SetVisibleWayPointRoute( SBattle._this._SelectTank._iTankId , false );

        //再生開始
        _goCurMain.SetActive( true );

        // 3dカメラ停止
        SBattle._this._camera3D.enabled = false;

        // スカイボックス設定
        UnityEngine.Skybox cameraSkybox = _battlePrefabCutInCam.GetComponent< UnityEngine.Skybox >();
        // Adds a Skybox when the prefab's camera lacks one, then copies the 3D camera's material
        // so the background matches. The 3D camera must carry a Skybox, or the material copy
        // throws.
        if ( cameraSkybox == null )
        {
            cameraSkybox = _battlePrefabCutInCam.gameObject.AddComponent< UnityEngine.Skybox >();
        }

        UnityEngine.Skybox skybox = SBattle._this._camera3D.GetComponent< UnityEngine.Skybox >();

        cameraSkybox.material = skybox.material;

        // リスナー停止
        AudioListener EffectAudio = SBattle._this._camera3D.gameObject.GetComponent< AudioListener >();
        EffectAudio.enabled = false;


        // Without an Animator ePlaying has nothing to time, so the cut-in aborts instead.
        _battlePrefabCutInAnimator = _goCurMain.GetComponentInChildren< Animator >();
        if ( _battlePrefabCutInAnimator != null )
        {
            _battlePrefabCutInAnimator.Play( "bani" );
        }
        else
        {
            AbortBattlePrefabCutIn();
        }


        // With no delay the sound starts at once; a positive delay is counted down in Update
        // instead. An id of 0 or below plays nothing.
        if ( _fSoundDelayTime <= 0 && _iSoundID > 0 )
        {
            _iSoundSlotID = ga.util.SingletonMono<SoundManager>.instance.Play( _iSoundID, null, false, -1 );
        }
    }

    protected void __updateFadeIn( float fDeltaTime )
    {

        _fTempTime += fDeltaTime;

        float fParam = _fTempTime * 4;

        if ( fParam > 1.0f )
        {
            fParam = 1.0f;
        }

        // The panel is fully uncovered after 0.25 s, but the state waits until 1.0 s before
        // ePlaying, leaving 0.75 s with the scale at 0.
        float fScale =  1.0f + fParam * -1.0f;

        _rtFade.localScale = new Vector3(1.0f, fScale, 1.0f);


        if ( _fTempTime >= 1.0f  )
        {
            ChangeBattlePrefabCutInState( BattlePrefabCutInState.ePlaying );
        }

    }

    protected void __startPlaying()
    {
    }
    protected void __updatePlaying( float fDeltaTime )
    {
        AnimatorStateInfo animatorStateInfo = _battlePrefabCutInAnimator.GetCurrentAnimatorStateInfo( 0 );
        if ( animatorStateInfo.IsName( "bani" ) )
        {
            // normalizedTime reaches 1.0 once "bani" has played through; while the layer is in
            // another state, the cut-in keeps playing.
            if ( animatorStateInfo.normalizedTime >= 1.0f )
            {
                //フェード状態へ
                ChangeBattlePrefabCutInState( BattlePrefabCutInState.eFadeOut2 );
            }
        }
    }


    protected void __startFadeOut2()
    {

        _fTempTime = 0.0f;

        // Repeats the cover setup from __startBattlePrefabCutInStart to hide the switch back to
        // the battle.
        _rtFade.gameObject.SetActive( true );
        _rtFade.pivot = new Vector2(0.5f, 0.0f);
        _rtFade.localPosition = new Vector3(-290, -485, 0);
        _rtFade.localScale = new Vector3(1.0f, 0.0f, 1.0f);

    }
    protected void __updateFadeOut2( float fDeltaTime )
    {

        _fTempTime += fDeltaTime;

        float fParam = _fTempTime * 4;
        if ( fParam > 1.0f )
        {
            fParam = 1.0f;
        }


        float fScale = 0.0f + fParam * 1.0f;

        _rtFade.localScale = new Vector3(1.0f, fScale, 1.0f);


        if ( fScale >= 1.0f )
        {

            //フェードディレイへ
            ChangeBattlePrefabCutInState( BattlePrefabCutInState.eFadeOut_Delay2 );
        }
    }

    protected void __startFadeOutDelay2()
    {
        // IsEnd turns true and 3D objects unpause here, while the screen is still covered.
        _bIsEnd= true;

        //pause
        ga.util.Singleton< PauseManager >.instance.SetPause( PauseManager.E_PAUSE.OBJECT_3D, false );
        _fTempTime = 0.0f;
    }
    protected void __updateFadeOutDelay2( float fDeltaTime )
    {
        _fTempTime += fDeltaTime;

        //このタイミングではステージ情報がまだ残っているので、_goCurMainを呼び出さない
        if ( _fTempTime >= 0.25f && _goCurMain != null )
        {
            ChangeBattlePrefabCutInState( BattlePrefabCutInState.eFadeIn2 );
        }
    }

    protected void __startFadeIn2()
    {

        _fTempTime = 0.0f;

        _rtFade.pivot = new Vector2(0.5f, 1.0f);
        _rtFade.localPosition = new Vector3(262.5f, 499.5f, 0);
        _rtFade.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        _imgFade.enabled = true;

        // Restores the battle view and destroys the prefab behind the full cover; __updateFadeIn2
        // then uncovers it.
        EndBattlePrefabCutIn();

    }
    protected void __updateFadeIn2( float fDeltaTime )
    {

        _fTempTime += fDeltaTime;

        float fParam = _fTempTime * 4;
        if ( fParam > 1.0f )
        {
            fParam = 1.0f;
        }

        float fScale =  1.0f + fParam * -1.0f;

        _rtFade.localScale = new Vector3(1.0f, fScale, 1.0f);


        // As in __updateFadeIn, the panel is gone after 0.25 s and eEnd follows at 1.0 s.
        if ( _fTempTime >= 1.0f  )
        {
            //End状態へ
            ChangeBattlePrefabCutInState( BattlePrefabCutInState.eEnd );
        }

    }

    protected void __startEnd()
    {
        _rtFade.gameObject.SetActive( false );
        gameObject.SetActive( false );
        // eEnd's end delegate is a no-op, so this nested change leaves the machine in eNone with
        // default delegates.
        ChangeBattlePrefabCutInState( BattlePrefabCutInState.eNone );
    }

    /// <summary>
    /// PrefabデータをAssetBundleから読み込む
    /// Atlasを読み込まない版
    /// </summary>
    IEnumerator LoadPrefabCurInObject( int iNumber )
    {
        // Loads bani_<number> from the bani folder under persistentDataPath, with the extension
        // from App.GetOS(); number 3 gives bani_3. A request error, a missing asset or a failed
        // instantiation each logs and aborts. On success the instance goes under the battle's
        // cut-in UI, its camera gets a ViewportScale, and it stays inactive until eFadeIn.
        GameObject preObject = null;

        string strPrefabName = string.Format( "bani_{0}", iNumber );
        string strPath = string.Format( "file:///{0}/bani/{1}.{2}", Application.persistentDataPath, strPrefabName, App.GetOS() );

        //WWWの実体生成
        WWW itemGetWWW = WWWManager.WWW( strPath );
        while ( !itemGetWWW.isDone ) yield return null;
        string errorMsg = itemGetWWW.error;


        if ( string.IsNullOrEmpty ( errorMsg ) )
        {
            //ロード
            preObject = WWWManager.AssetbundleLoad( itemGetWWW, strPrefabName, true );
        }
        else
        {
            Debug.Log( errorMsg );
            if ( preObject == null  )
            {
                AbortBattlePrefabCutIn();
                yield break;
            }
        }


        //プレファブがなかったらエラー
        if ( preObject == null )
        {
            Debug.LogWarning( "Battle Ani Object1 Prefab == null" );
            AbortBattlePrefabCutIn();
            yield break;
        }


        GameObject goObject = Instantiate( preObject ) as GameObject;


        if ( goObject == null )
        {
            Debug.LogWarning( "Battle Ani Object2 Prefab == null" );
            AbortBattlePrefabCutIn();
            yield break;
        }


        // With worldPositionStays false the instance keeps its prefab-local layout under the
        // cut-in UI.
        goObject.transform.SetParent( SBattle._this._uiBattlePrefabCutIn.transform, false );

        // エフェクト側のカメラ
        _battlePrefabCutInCam = goObject.GetComponentInChildren<Camera>();
        _battlePrefabCutInCam.gameObject.AddComponent<ViewportScale>();

        //非アクティブ状態に
        goObject.SetActive( false );


        // Assigning this last means the delay state only proceeds once the instance is fully set
        // up.
        _goCurMain = goObject;


        yield return null;



    }


    /// <summary>
    /// 開始処理
    /// </summary>
    public void StartBattlePrefabCutIn( int iNumber, int iSoundID, int iSoundDelayFrame )
    {
        //再生中ならリターン
        if ( _curBattlePrefabCutInState != BattlePrefabCutInState.eNone  )
        {
            // A cut-in already in progress ignores new requests.
            return;
        }

        // ゲーム内SpeedRateを上書きする処理
        SharedData.ResetGameSpeed();

        _iBattlePrefabNumber = iNumber;
        _iSoundID = iSoundID;
        // The delay arrives in frames and is converted at 30 per second: 15 frames gives 0.5 s,
        // and 0 frames plays the sound at fade-in start.
        _fSoundDelayTime = iSoundDelayFrame / 30.0f;

        _bIsEnd = false;

        ChangeBattlePrefabCutInState( BattlePrefabCutInState.eStart );
    }


    /// <summary>
    /// 終了処理
    /// </summary>
    public void EndBattlePrefabCutIn()
    {
        // Restores the battle view and destroys the prefab. It neither changes state nor unpauses,
        // so its callers do that: the abort path, __startFadeIn2 and OnClickSkip.
        _bIsEnd = true;

        // ゲーム内Speed再設定
        SharedData.ChangeBattleSpeedLevel(SBattle._iBattleSpeed, bReflectToGameSpeed:true);

        // Hidden here and shown again by the next eStart.
        _goSkipButtonGroup.SetActive( false );

        SBattle._this._uiCanvasHPMgr.SetActiveCanvasHP( true );

        RouteInputManager routeInputManager = SBattle._this._uiCommand.GetRouteInputManager();
        routeInputManager.SetVisibleWayPointRoute( SBattle._this._SelectTank._iTankId , true );

        // 3dカメラ再開
        SBattle._this._camera3D.enabled = true;

        // リスナー再開
        AudioListener EffectAudio = SBattle._this._camera3D.gameObject.GetComponent< AudioListener >();
        // The 3D camera must carry an AudioListener; it was disabled in __startFadeIn.
        EffectAudio.enabled = true;

        SBattle._this.StartBattleUISlideAni( 0.01f, false );


        //破棄
        if ( _goCurMain != null )
        {
            Destroy( _goCurMain );
            _goCurMain = null;
        }
    }


    /// <summary>
    /// スキップ
    /// </summary>
    public void OnClickSkip()
    {
        // pause
        ga.util.Singleton< PauseManager >.instance.SetPause( PauseManager.E_PAUSE.OBJECT_3D, false );

        //終了
        EndBattlePrefabCutIn();

        // Sets eNone directly, bypassing eEnd. The skipped state's delegates stay installed, but
        // Update does not run them in eNone.
        _rtFade.gameObject.SetActive( false );
        gameObject.SetActive( false );
        _curBattlePrefabCutInState = BattlePrefabCutInState.eNone;
        // Stops the cut-in sound if one was started.
        if ( _iSoundSlotID > 0 )
        {
            ga.util.SingletonMono<SoundManager>.instance.Stop( _iSoundSlotID, -1f );
        }
    }


#region Unity Events
    /// <summary>
    /// Start
    /// </summary>
    private void Start()
    {
        //状態を初期化
        _curBattlePrefabCutInState    = BattlePrefabCutInState.eNone;

        // No-op delegates give the first ChangeBattlePrefabCutInState an end delegate to call.
        _startBattlePrefabCutIn     = __startDefault;
        _updateBattlePrefabCutIn    = __updateDefault;
        _endBattlePrefabCutIn       = __endDefault;
    }

    /// <summary>
    /// 更新
    /// </summary>
    private void Update()
    {
        if ( _curBattlePrefabCutInState != BattlePrefabCutInState.eNone )
        {
            //現在の状態を更新
            _updateBattlePrefabCutIn( Time.deltaTime );

            // The sound delay counts down only from eFadeIn onward, so the delay is measured from
            // when the prefab appears.
            if ( _curBattlePrefabCutInState >= BattlePrefabCutInState.eFadeIn )
            {
                if ( _iSoundID > 0 && _fSoundDelayTime > 0 )
                {
                    _fSoundDelayTime -= Time.deltaTime;
                    if ( _fSoundDelayTime <= 0 )
                    {
                        // Zeroing the delay makes the outer check fail from now on, so the sound
                        // starts once.
                        _fSoundDelayTime = 0;
                        _iSoundSlotID = ga.util.SingletonMono<SoundManager>.instance.Play( _iSoundID, null, false, -1 );
                    }
                }
            }
        }
    }
#endregion
}
