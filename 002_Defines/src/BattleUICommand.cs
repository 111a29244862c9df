/*
 * Drives the battle command map. It places icons for player, enemy, NPC, field-object and area
 * units over a zoomable minimap, keeps those icons and the overlays aligned as the map pans and
 * zooms, and hands route drawing to a RouteInputManager that checks touches against a mask
 * texture. Init wires the scene objects and builds a PathFinderFast grid from that mask;
 * StartCommand then rebuilds the icons, seeds route start points and starts input for the tank
 * selected in SBattle, and EndCommand stops route rendering. The zoom rate and centre position set
 * in Move_CommandMap are shared by every terrain/map conversion, so they must be updated before
 * icons are redrawn. Per-tank order types live in a static array that Awake loads once from a
 * per-player save file and OnDestroy writes back.
 */
using System.Collections.Generic;
using ga;
using UnityEngine;
using UnityEngine.UI;

public class BattleUICommand : NUIGameScene {
  /// <summary>
  /// Route line colours indexed directly by player tank id, so only ids 0 to 4 get a colour; Init
  /// skips any other id with a warning.
  /// </summary>
  private static readonly Color[] PLAYER_ROUTE_LINE_COLOR = new Color[] {
    new Color(47 / 255.0f, 99 / 255.0f, 161 / 255.0f, 0.75f),   // 空色
    new Color(130 / 255.0f, 1.0f, 1.0f, 0.75f),                 // 明るい水色
    new Color(125 / 255.0f, 1.0f, 11 / 255.0f, 0.75f),          // 明るい緑
    new Color(1.0f, 132 / 255.0f, 1.0f, 0.75f),                 // 桃色
    new Color(1.0f, 129 / 255.0f, 18 / 255.0f, 0.75f),          // 橙色
  };

  // コマンドマップ用の定数
  private static readonly float BASE_POINT_LOOP_SCREEN_DISTANCE = 50;  // ポイントを周回完了とみなす画面距離
  /// <summary>
  /// Smallest reference screen, 480x320, whose aspect of 1.5 decides whether
  /// AdjustRouteConvertSetting scales by screen height or by screen width.
  /// </summary>
  private static readonly float BASE_SMALLEST_SCREEN_WIDTH = 480.0f;  // 標準画面座標系における最小横幅
  private static readonly float BASE_SMALLEST_SCREEN_HEIGHT = 320.0f;  // 標準画面座標系における最小縦幅
  private static readonly float BASE_SMALLEST_SCREEN_ASPECT = (BASE_SMALLEST_SCREEN_WIDTH / BASE_SMALLEST_SCREEN_HEIGHT);
  /// <summary>
  /// Base minimum distance between route points, multiplied in AdjustRouteConvertSetting by the
  /// screen-size rate, so larger screens need proportionally longer strokes between points.
  /// </summary>
  private static readonly float BASE_POINT_MIN_SCREEN_DISTANCE = 2.0f;  // ポイント同士が最も近くなる画面距離
  private static readonly float ROUTE_INTERPOLATE_DISTANCE = 30;  // 補間間隔

  //-----

  private enum eState {
    /// <summary>
    /// UpdateLwf only acts on INPUT_ROUTE, CONTROL_MAP and FADE_OUT; the other states fall through
    /// to the empty default branch.
    /// </summary>
    INPUT_ROUTE = 0,  // ルート入力

    // UI操作(マップ等)
    CONTROL_MAP,

    // 決定時演出
    TAB_IN,   // ルート入力成功
    TAB,      // ルート入力成功
    TAB_OUT,  // ルート入力成功

    FADE_OUT,     // フェードアウト

    SCENE_LOADING,     // シーン遷移中
  }

  /// <summary>
  /// Set to INPUT_ROUTE by StartCommand and advanced to SCENE_LOADING by UpdateStateFadeOut.
  /// </summary>
  private eState _eState;

  // 全体数値

  public enum OrderType {
    /// <summary>
    /// Values are saved as single bytes in the battle save file, so their numeric order must stay
    /// stable for old saves to load back into the same orders.
    /// </summary>
    MOVE_ATTACK,
    MOVE_STOP_ATTACK,
    DELEGATE_TO_UNIT,
    MOVE_ONLY,
    /// <summary>
    /// ASK_FIRE and MOVE_AND_ATTACK are aliases sharing value 0 with MOVE_ATTACK, which is also the
    /// default of a fresh OrderType array.
    /// </summary>
    ASK_FIRE = MOVE_ATTACK,
    MOVE_AND_ATTACK = MOVE_ATTACK,
  }

  // 戦車ごとの攻撃方法格納の定数
  private string FILE_BATTLE;

  /// <summary>
  /// Box collider object found in Awake and kept inactive; AddMapCollider reparents it under the
  /// map, and Init passes its BoxCollider to the route manager as the inputable area.
  /// </summary>
  private GameObject _goInputableAreaCol;

  // 戦車ごとの攻撃方法
  protected static OrderType[] _tankOrderList;

  // UnitIcon Object
  [HideInInspector]
  public UnitIcon[] _aIconPlayer;
  /// <summary>
  /// Icon tables keyed by tank id or field-object id; SetUnitIcon fills them lazily, and the player
  /// array is indexed by party slot, which other methods read with _iTankId, so the two must match.
  /// </summary>
  [HideInInspector]
  public Table<int, UnitIcon> _tableIconEnemy;
  [HideInInspector]
  public Table<int, UnitIcon> _tableIconNPC;
  [HideInInspector]
  public Table<int, UnitIcon> _tableIconFieldObject;
  [HideInInspector]
  public Table<int, UnitIcon> _areaIconList;
  [HideInInspector]
  public Button _btnSelTankIcon;
  /// <summary>
  /// Cached the first time Move_CommandMap positions the selection button, then resized there to 33
  /// units times the current zoom rate.
  /// </summary>
  protected RectTransform _rtSelTankIcon;
  public RouteInputManager RouteInputManager {
    get { return _routeInputManager; }
  }

  /// <summary>
  /// May stay null when no RouteInputManager object exists in the scene, so every route-related
  /// method checks it first.
  /// </summary>
  private RouteInputManager _routeInputManager;
  /// <summary>
  /// True between StartRoute and EndRoute; ChangeTarget only restarts route input for the new tank
  /// while this is set.
  /// </summary>
  private bool _bRouteInput;

  /// <summary>
  /// Mask texture from Init, used both for hit testing route input and for building the A* grid.
  /// </summary>
  private Texture2D _texRouteMask;

  private bool _bMapFocusMoving;  // 地図のフォーカスが移動中か
  private Vector2 _v2MapFocusGoalPos = Vector2.zero;  // 地図のフォーカス移動先(マップ原点が中心の座標系で見た座標[フレーム座標系])

  public TankCircle _tankCircle;
  public CmdOrder _cmdOrder;
  private GameObject _goIcon;
  private GameObject _goPfIconTank;

  public Text _attackText;

  /// <summary>
  /// Set by SetRouteVoiceTank and cleared after one voice plays, so each assignment yields at most
  /// one route-end voice.
  /// </summary>
  protected Tank _routeVoiceTank = null;  // ルート終了時ボイスを喋る戦車(経路指示時のターゲット戦車の保持用)

  // A*
  public PathFinderFast _aStar;

  // コマンドマップImage(マップ 表示用)
  public Vector2 _commandMapFrameSize;
  /// <summary>
  /// Moved and scaled by PinchZoom; UpdateCommandMap reads the zoom rate from its parent's x scale
  /// and the centre from its world position.
  /// </summary>
  protected RectTransform _rtTransMap;  // マップ自身のバインド(入力矩形で包含する側)
  protected RectTransform _rtTransMaskLine;  // マップ位置にフレーム座標系を反映するために、コマンドマップと同じ矩形で包含する形でバインド

  protected Transform  _rtTransCameraRoute;  // 経路入力用カメラ位置確認用
  protected RectTransform _rtAttackRangeLine;
  /// <summary>
  /// Orthographic size and position are recomputed at the end of Move_CommandMap so screen touches
  /// map onto the zoomed map.
  /// </summary>
  protected Camera _cameraRoute;  // ルート入力用カメラ(描画には絶対に使わず、位置関係の把握に使う)

  private Map m_Map;
  protected SBattle _sBattle;
  protected PinchZoom    _pinchZoom;  // 両手操作
  /// <summary>
  /// Both coordinate rulers receive the same zoom rate and centre in Move_CommandMap.
  /// </summary>
  protected cmdcoordinate _cmdCoordinateWidth;
  protected cmdcoordinate _cmdCoordinateLength;

  // コマンドマップボタン
  public bool _bIsCommandMapLock = false;
  public Button _btnMapOrderBtn;
  public Image _imgMapOrderBtn;
  public Text _textMapOrderBtn;
  /// <summary>
  /// Button sprites are loaded from Resources on first use and cached in these fields.
  /// </summary>
  protected Sprite _sprMapOrderBtn_Disable;
  protected Sprite _sprMapOrderBtn_RouteInput;
  protected Sprite _sprMapOrderBtn_ScaleMove;

  // 1, 複数選択ボタン(初期値：false)
  protected bool _bIsMultiSel = false;
  public Button _btnMultiSelBtn;
  public Image _imgMultiSelBtn;
  public Text _textMultiSelBtn;
  protected Sprite _sprMultiSelBtn_Disable;
  protected Sprite _sprMultiSelBtn_Single;
  protected Sprite _sprMultiSelBtn_Multi;


  // 画面の縦横比を1920(1280)x1080に固定するための倍率
  // ルート捜査倍率、捜査可能エリア倍率
  private float _fScaleBaseTo2D = 1.0f;

  // スキル停止範囲
  private Dictionary<int, TankCircle> _skillTankCircleList = new Dictionary<int, TankCircle>();

  // コマンドマップの変数
  private float _fCurCommandMapRate = 1.0f;  // コマンドマップの現在倍率
  /// <summary>
  /// Together with _fCurCommandMapRate, this centre is the offset applied by
  /// TerrainPos_To_CommandMapPos when bScaleMovingApply is true.
  /// </summary>
  private Vector2 _vCommandMapCenterPos = Vector2.zero;  // コマンドマップﾉ現在位置

  // マップルート入力モードかどうか
  protected bool _bIsMapRouteInput = true;

  /// <summary>
  /// Remembers which tank speaks when route input ends; a later call replaces the earlier tank.
  /// </summary>
  public void SetRouteVoiceTank ( Tank tank ) {
    _routeVoiceTank = tank;
  }
  
  /// <summary>
  /// Does nothing when no tank is set, and clears the tank after playing so the voice is not
  /// repeated.
  /// </summary>
  public void PlayRouteVoiceTankSound () {
    if ( _routeVoiceTank == null ) {
      return;
    }
    int Thumb_Id = 0;
    int Thumb_Voice_No = 0;
    _routeVoiceTank._thumb.GetBattleVoice( ref Thumb_Id, ref Thumb_Voice_No, Thumb.BattleVoiceType.CommandMap_RouteEnd);
    SoundOutputManager.PlayBattleVoice( Thumb_Id, Thumb_Voice_No );
    _routeVoiceTank = null;
  }

  // スキルを発動している戦車の範囲を生成する
  public void Create_SkillTankCircle () {
    // Builds one range circle per player tank that the SequenceManager reports as a skill tank,
    // cloning the _tankCircle template.
    SequenceManager seqMgr = ga.util.Singleton<SequenceManager>.instance;

    BattleTankManager btMgr = ga.util.SingletonMono<BattleTankManager>.instance;

    List<Tank> playerTankList = btMgr.GetTankList( Defines.E_TANK_SIDE.PLAYER );

    // Clones are inserted directly after the template in sibling order, each one slot after the
    // previous clone, so they draw in creation order above the template.
    int index = this._tankCircle.transform.GetSiblingIndex();

    foreach (Tank tank in playerTankList ) {
      if ( !seqMgr.IsSkillTank( tank._iTankId ) ) {
        continue;
      }

      // スキル戦車が存在するか
      if (_skillTankCircleList.ContainsKey( tank._iTankId ) ) {
        // Tank ids already holding a circle are skipped, so calling this again on each
        // StartCommand only adds circles for newly active skill tanks.
        continue;
      }

      // オブジェクトを生成する
      GameObject go = GameObject.Instantiate( this._tankCircle.gameObject );
      go.name = "range_" + tank._iTankId;
      // Parented under the template's parent with worldPositionStays false, so the clone keeps the
      // template's local layout.
      go.transform.SetParent( this._tankCircle.transform.parent, false);

      ++index;
      go.transform.SetSiblingIndex(index);
      go.transform.transform.position = Vector3.zero;
      TankCircle comp = go.GetComponent<TankCircle>();
      comp.BattleUICommand = this;

      _skillTankCircleList.Add(tank._iTankId, comp);
    }

  }

  // 停止範囲を更新する
  public void Update_SkillTankCircle () {
    // Each key is looked up in the NPC icon table; keys with no icon there leave their circle as
    // it was.
    foreach (KeyValuePair<int, TankCircle> kv in this._skillTankCircleList) {
      UnitIcon icon = this._tableIconNPC.Find( kv.Key );
      if ( icon != null ) {
        // 破棄するか
        if ( !icon._tank.IsEnableRenderer || icon._tank.IsDead ) {
          kv.Value.SetActiveTankCircle(false );
          continue;
        }

        kv.Value.SetActiveTankCircle(true);
        kv.Value.SetRange( (icon) );
      }
    }
  }

  // バトル情報を取得する
  public SBattle GetSBattle { get { return this._sBattle; } }

  // マップサイズを取得する
  public Vector2 GetTerrainSize () {
    // Both sizes come from the static SBattle instance, not from the _sBattle field, so they
    // assume that instance is the one passed to Init.
    return SBattle._this.TerrainSize;
  }
  public Vector2 GetCommandMapSize () {
    return SBattle._this.CommandMapSize;
  }

  // コマンドマップロックのON/OFF設定
  public void SetCommandMap_MoveScaleLockOnOff ( bool bIsLock ) {
    // Only stores the flag; nothing in this class reads it.
    this._bIsCommandMapLock = bIsLock;
  }



  // -----

  // マップルート入力機能
  public bool IsMapRouteInput { get { return this._bIsMapRouteInput; } }

  // マップ移動・拡大縮小／マップルート入力切替ボタン押下時ボタンON/OFF切替
  public void SetMapOrderBtn_OnOff ( bool bIsOn ) {
    // Disabling the Button component turns off clicks, and SetMapOrderBtn then shows the disabled
    // sprite.
    this._btnMapOrderBtn.enabled = bIsOn;
    SetMapOrderBtn();
  }

  // マップルート入力切替ボタン表示切替処理
  public void SetMapOrderBtn () {
    // Picks one of three sprites: disabled, route input, or map move/scale; the tap sound plays
    // only in the two enabled cases.
    if ( !this._btnMapOrderBtn.enabled ) {
      // 操作が効かない
      if ( _sprMapOrderBtn_Disable == null ) {
        _sprMapOrderBtn_Disable = (Sprite) Resources.Load( "img/battle/cmd/btn_routeC", typeof(Sprite) );
      }

      _imgMapOrderBtn.sprite = _sprMapOrderBtn_Disable;
      _textMapOrderBtn.text = TextManager.Get( 5047, TextManager.E_TYPE.TEXT ).strText;

    } else {
      // 操作可能
      if ( _bIsMapRouteInput ) {
        if ( _sprMapOrderBtn_RouteInput == null ) {
          _sprMapOrderBtn_RouteInput = (Sprite) Resources.Load( "img/battle/cmd/btn_route", typeof(Sprite) );
        }

        _imgMapOrderBtn.sprite = _sprMapOrderBtn_RouteInput;
        _textMapOrderBtn.text = TextManager.Get( 5047, TextManager.E_TYPE.TEXT ).strText;

      } else {
        if ( _sprMapOrderBtn_ScaleMove == null ) {
          _sprMapOrderBtn_ScaleMove = (Sprite) Resources.Load( "img/battle/cmd/btn_map", typeof(Sprite) );
        }

        _imgMapOrderBtn.sprite = _sprMapOrderBtn_ScaleMove;
        _textMapOrderBtn.text = TextManager.Get( 5048, TextManager.E_TYPE.TEXT ).strText;
      }

      SoundOutputManager.PlaySE( SoundOutputManager.E_SOUND.se_tap_fix );
    }
  }

  // マップルート入力切替クリック時処理
  public void OnClick_MapOrderBtn () {
    // Flipping the mode also switches the route manager's update flag, so route input stops while
    // the map is in move/scale mode.
    this._bIsMapRouteInput = !this._bIsMapRouteInput;
    this.RouteInputManager.IsUpdate = this._bIsMapRouteInput;

    // 表示更新
    SetMapOrderBtn();

    if ( _bIsMapRouteInput ) {
      SBattle._this._uiHeader.StartHeaderTip(BattleHeaderMgr.eHeaderTipType.Change_Map_RouteInput);
    } else {
      SBattle._this._uiHeader.StartHeaderTip(BattleHeaderMgr.eHeaderTipType.Change_Map_SacleMove);
    }
  }




  // -----

  //  マルチ選択機能

  public bool IsMultiSel { get { return this._bIsMultiSel; } }

  // 複数選択ボタンON/OFFに処理
  public void SetMultiSelBtn_OnOff ( bool bIsOn ) {
    // Same pattern as SetMapOrderBtn_OnOff: the Button enabled flag drives which sprite
    // SetMultiSelBtn shows.
    this._btnMultiSelBtn.enabled = bIsOn;
    SetMultiSelBtn();
  }

  // マルチ選択切替ボタン表示切替処理
  public void SetMultiSelBtn () {
    // Disabled and single-select share text 5051 but use different sprites; multi-select uses text
    // 5052.
    if ( !this._btnMultiSelBtn.enabled ) {
      if ( this._sprMultiSelBtn_Disable == null ) {
        this._sprMultiSelBtn_Disable = (Sprite) Resources.Load( "img/battle/cmd/btn_teamselect_sgn", typeof(Sprite) );
      }

      this._imgMultiSelBtn.sprite = this._sprMultiSelBtn_Disable;
      this._textMultiSelBtn.text = TextManager.Get( 5051, TextManager.E_TYPE.TEXT ).strText;

    } else {
      if ( this._bIsMultiSel ) {
        if ( this._sprMultiSelBtn_Multi == null ) {
          this._sprMultiSelBtn_Multi = (Sprite) Resources.Load( "img/battle/cmd/btn_teamselect_mn", typeof(Sprite) );
        }

        this._imgMultiSelBtn.sprite = this._sprMultiSelBtn_Multi;
        this._textMultiSelBtn.text = TextManager.Get( 5052, TextManager.E_TYPE.TEXT ).strText;
      } else {
        if ( this._sprMultiSelBtn_Single == null ) {
          this._sprMultiSelBtn_Single = (Sprite) Resources.Load( "img/battle/cmd/btn_teamselect_sn", typeof(Sprite) );
        }

        this._imgMultiSelBtn.sprite = this._sprMultiSelBtn_Single;
        this._textMultiSelBtn.text = TextManager.Get( 5051, TextManager.E_TYPE.TEXT ).strText;
      }

      SoundOutputManager.PlaySE( SoundOutputManager.E_SOUND.se_tap_fix );
    }
  }

  // マルチ選択切替ボタン クリック時処理
  public void SetMultiSel ( bool bIsMultiSel, bool bPlayerUIUpdate ) {
    // In multi-select mode the selected thumb's toggle is disabled; single-select turns it back
    // on.
    this._bIsMultiSel = bIsMultiSel;

    SetMultiSelBtn();

    if ( bIsMultiSel ) {
      SBattle._this._uiPlayer._tankSelect._thumb._toggle.enabled = false;
    } else {
      SBattle._this._uiPlayer._tankSelect._thumb._toggle.enabled = true;
    }

    // bPlayerUIUpdate lets callers change the mode without rebuilding the player battle UI.
    if ( bPlayerUIUpdate ) {
      SBattle._this._uiPlayer.SetBattleUI( SBattle.E_ATTACK_COMMAND.COMMAND );
    }
  }

  // マルチ選択切替ボタン クリック時処理
  public void OnClick_MultiSelBtn () {
    // Passing true rebuilds the player UI before the header tip for the new mode is shown.
    SetMultiSel( !this._bIsMultiSel, true );

    // ヘッダー表示
    if ( this._bIsMultiSel ) {
      SBattle._this._uiHeader.StartHeaderTip(BattleHeaderMgr.eHeaderTipType.Change_MultiSelect);
    } else {
      SBattle._this._uiHeader.StartHeaderTip(BattleHeaderMgr.eHeaderTipType.Change_SingleSelect);
    }
  }

  // -----

  public void Move_CommandMapCenter_To_Pos ( Vector2 vNewPos ) {
    // Subtracting the point moves the map the opposite way so that point comes to the frame
    // centre; for example centre (0,0) and point (120,-60) give (-120,60) before
    // PinchZoom.CalcMovePos adjusts it.
    this._vCommandMapCenterPos -= vNewPos;

    this._vCommandMapCenterPos = this._pinchZoom.CalcMovePos( this._vCommandMapCenterPos );

    // コマンドマップを移動する
    Move_CommandMap( this._vCommandMapCenterPos );
  }

  /// <summary>
  /// Central refresh after any pan or zoom: it stores the new centre, repositions the map unless
  /// bMapException is set, and then updates icons, overlays, the route camera and the rulers
  /// against the new rate and centre.
  /// </summary>
  protected void Move_CommandMap ( Vector2 vPos, bool bMapException = false ) {

    // ＊経路入力カメラ位置はコマンドマップ移動箇所で最後に調整する

    this._vCommandMapCenterPos = vPos;

    // UpdateCommandMap passes true because PinchZoom has already moved the map, so moving it here
    // again would be redundant.
    if ( bMapException == false ) {
      // マップ表示位置を端末表示の原点に合わせる事で、マップ位置が端末表示の中央になるように調整する
      Vector3 vOldLocalPos = this._rtTransMap.transform.localPosition;
      // Setting the world position and then restoring the old local z keeps the map at its
      // original depth while its x and y follow the new centre.
      this._rtTransMap.transform.position = this._vCommandMapCenterPos;
      Vector3 vNewLocalPos = this._rtTransMap.transform.localPosition;
      vNewLocalPos.z = vOldLocalPos.z;
      this._rtTransMap.transform.localPosition = vNewLocalPos;
    }

    this._rtTransMaskLine.transform.localPosition = this._vCommandMapCenterPos;


    // 自Tunk Icon
    for ( int i = 0; i < this._aIconPlayer.Length; i ++ ) {
      if ( this._aIconPlayer[i] == null ) {
        continue;
      }

      this._aIconPlayer[i].SetIcon();

      // The selection button follows the selected tank's icon and is resized to 33 times the zoom
      // rate, so at rate 2 it is 66 by 66.
      if ( this._btnSelTankIcon != null && SBattle._this._SelectTank != null ) {
        this._btnSelTankIcon.transform.localPosition = this._aIconPlayer[SBattle._this._SelectTank._iTankId].transform.position;

        if ( this._rtSelTankIcon == null ) {
          this._rtSelTankIcon = this._btnSelTankIcon.gameObject.GetComponent<RectTransform>();
        }
        this._rtSelTankIcon.sizeDelta = new Vector2( 33f * _fCurCommandMapRate, 33f * _fCurCommandMapRate );
      }
    }

    // Enemy Tunk Icon
      for ( int i = 0; i < this._tableIconEnemy.GetList().Count; i ++ ) {
        UnitIcon icon = this._tableIconEnemy.GetList()[i];

        if ( icon == null ) {
          continue;
        }

        // Enemies that are dead or have disappeared are skipped; so are enemies that are neither
        // always drawn, rendered, nor inside a search range, which leaves their icons where they
        // were.
        if ( icon._tank.IsDead || icon._tank.IsDisAppear() || ( !icon._tank._bIsAlwaysDrawInCommandMap && !icon._tank.IsEnableRenderer && !icon._tank._bIsVisibleSearchRange ) ) {
          continue;
        }
        
        icon.SetIcon();
      }

    // NPC Tank Icon
      for ( int i = 0; i < this._tableIconNPC.GetList().Count; i ++ ) {
        UnitIcon icon = this._tableIconNPC.GetList()[i];

        if ( icon == null ) {
          continue;
        }

        // NPC icons are refreshed only while the tank is rendered and alive.
        if ( !icon._tank.IsEnableRenderer || icon._tank.IsDead ) {
          continue;
        }

        icon.SetIcon();
      }


    // Tunk Icon 
    
      for ( int i = 0; i < this._tableIconFieldObject.GetList().Count; i ++ ) {
        UnitIcon icon = this._tableIconFieldObject.GetList()[i];

        if ( icon == null ) {
          continue;
        }

        // Field objects use the same visibility test as enemy tanks, using IsDead() and the
        // object's own flags.
        if ( icon._fieldObject.IsDead() || ( !icon._fieldObject._bIsAlwaysDrawInCommandMap && !icon._fieldObject.IsEnableRenderer && !icon._fieldObject._bIsVisibleSearchRange  ) ) {
          continue;
        }

        icon.SetIcon();
      }

    // Area Icon
      for ( int i = 0; i < this._areaIconList.GetList().Count; i ++ ) {
        UnitIcon icon = this._areaIconList.GetList()[i];

        if ( icon == null ) {
          continue;
        }

        icon.SetIcon();
      }

    // ボスマークの処理
    Tank tank;
    BossSkillMgr bMgr;

    List<Tank> tankList;


    // 敵＋
    tankList = ga.util.SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.ENEMY);
    // Boss signs are refreshed for live, non-network tanks on both sides whose boss skill is
    // currently acting, so the signs follow the moved map.
    for ( int i = 0; i < tankList.Count; i ++ ) {
      tank = tankList[i];
      if ( tank.IsNetTank() ) {
        continue;
      }
      if ( tank.IsDead ) {
        continue;
      }

      bMgr = tank.GetBossSkillMgr();
      if ( bMgr == null ) {
        continue;
      }

      if ( bMgr.IsBossSkillAction() ) {
        bMgr.UpdateBossSign();
      }
    }




    // 自＋
    tankList = ga.util.SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);
    for ( int i = 0; i < tankList.Count; i ++ ) {
      tank = tankList[i];
      if ( tank.IsNetTank() ) {
        continue;
      }
      if ( tank.IsDead ) {
        continue;
      }

      bMgr = tank.GetBossSkillMgr();
      if ( bMgr == null ) {
        continue;
      }

      if ( bMgr.IsBossSkillAction() ) {
        bMgr.UpdateBossSign();
      }
    }

    // The order circle tracks the selected tank's icon, so it needs a player icon at that tank id.
    if ( SBattle._this._SelectTank != null ) {
      this._tankCircle.SetRange( this._aIconPlayer[SBattle._this._SelectTank._iTankId] );
    }

    // スキル停止範囲
    Update_SkillTankCircle();

    // イベントポイントの位置を更新する
    SBattle._this._uiEventPointUIMgr.UpdateCommandMapPos();

    // 捜査入力可能範囲の位置を更新する
    this._routeInputManager.UpdatePos_ActiveInputableAreaCollider();

    // 経路入力カメラ位置調整
    this._cameraRoute.orthographicSize = 320f / this._fCurCommandMapRate;
    // Orthographic size 320 divided by the rate, with the camera moved by the negated centre over
    // the rate; at rate 2 and centre (100,-40) the size is 160 and the camera sits at (-50,20)
    // locally.
    Vector3 vNewCameraPos = (-this._vCommandMapCenterPos / this._fCurCommandMapRate);
    vNewCameraPos.z = this._rtTransCameraRoute.transform.localPosition.z;
    this._rtTransCameraRoute.transform.localPosition = vNewCameraPos;

    this._cmdCoordinateWidth.SetCmdcoordinate( this._fCurCommandMapRate, this._vCommandMapCenterPos );
    this._cmdCoordinateLength.SetCmdcoordinate( this._fCurCommandMapRate, this._vCommandMapCenterPos );


    this._rtAttackRangeLine.transform.localPosition = this._vCommandMapCenterPos;
  }

  /// <summary>
  /// Called every frame; without bForceUpdate it returns unless PinchZoom reports a pinch, a pan
  /// drag or a double tap.
  /// </summary>
  public void UpdateCommandMap (bool bForceUpdate = false ) {
    if ( !bForceUpdate ) {
      if ( this._pinchZoom == null || ( !this._pinchZoom.IsPinchZoom() && !this._pinchZoom.IsPanDrag() && !this._pinchZoom.IsDoubleTap() ) ) {
        return;
      }
    }

    // 場所拡大率
    this._fCurCommandMapRate = this._rtTransMap.transform.parent.localScale.x;

    // 場所位置
    this._vCommandMapCenterPos = this._rtTransMap.transform.position;

    // The mask line and attack range overlays copy the map's scale and position here;
    // Move_CommandMap moves them again but does not rescale them.
    this._rtTransMaskLine.transform.localScale = new Vector3(this._fCurCommandMapRate, this._fCurCommandMapRate, 1);
    this._rtTransMaskLine.transform.localPosition = this._vCommandMapCenterPos;

    this._rtAttackRangeLine.transform.localScale = new Vector3(this._fCurCommandMapRate, this._fCurCommandMapRate, 1);
    this._rtAttackRangeLine.transform.localPosition = this._vCommandMapCenterPos;

    // コマンドマップ位置をもとに、コマンドマップを再調整する
    Move_CommandMap( this._vCommandMapCenterPos,true );
  }

  // カレントコマンドマップ縮小率を取得する
  public float GetCurrentCommandMapRate () {
    return this._fCurCommandMapRate;
  }

  // カレントコマンドマップ中心位置を取得する
  public Vector2 GetCurrentCommandMapCenterPos () {
    return this._vCommandMapCenterPos;
  }

  /// <summary>
  /// Frame-to-terrain ratio along x multiplied by the zoom rate; with rate 2, frame width 800 and
  /// terrain width 400 the result is 4 map units per terrain unit.
  /// </summary>
  public float TerrainDistance_To_CommandMapDistance () {
    Vector2 vCommadnMapFrameSize = _sBattle.CommandMapFrameSize;
    Vector2 vTerrainSize = _sBattle.TerrainSize;

    // フレーム座標系の長いほうはマップ(コマンドマップ)にあわせて調整されているため、縦5:横8となる。
    // しかし、フレームが尻尾の部分の大きさを含むので、長いほうを基準にして、比率を求めれば
    // カレント拡大率による影響を加味した上で、実割合を求める事ができる。
    // そのため長いほうを採用する。
    float fNowMapByFrameRateWidth = this._fCurCommandMapRate * vCommadnMapFrameSize.x / vTerrainSize.x;
    // The length factor is taken equal to the width factor, so one value converts distances in any
    // direction.
    float fNowMapByFrameRateLength = 1 * fNowMapByFrameRateWidth;

    return fNowMapByFrameRateLength;
  }

  // コマンドマップ位置(マップ原点が中心となる座標系で見たフレーム座標)をマップ位置（フレーム座標系）に変換する
  public Vector2 TerrainPos_To_CommandMapPos ( Vector3 vTerrainPos, bool bScaleMovingApply = true ) {
    Vector2 vCommadnMapFrameSize = _sBattle.CommandMapFrameSize;
    Vector2 vTerrainSize = _sBattle.TerrainSize;

    Vector2 vRet = Vector2.zero;

    float fCommandMapRate = 1 ;
    Vector2 vCommandMapCenterPos = Vector2.zero;

    if ( bScaleMovingApply ) {
      fCommandMapRate = this._fCurCommandMapRate;
      vCommandMapCenterPos = this._vCommandMapCenterPos;
    }

    float fMapByFrameRateWidth = fCommandMapRate * vCommadnMapFrameSize.x / vTerrainSize.x;
    float fMapByFrameRateHeight = fCommandMapRate * vCommadnMapFrameSize.y / vTerrainSize.y;

    // マップ(マップ原点が中央になる原点で見た座標系)をフレーム座標系に合わせる。
    vRet.x = (vTerrainPos.x * fMapByFrameRateWidth) + vCommandMapCenterPos.x;
    // Terrain z becomes map y; e.g. frame (800,500), terrain (400,250), rate 2, centre (10,-20)
    // and terrain (50,y,30) give (210,100).
    vRet.y = (vTerrainPos.z * fMapByFrameRateHeight) + vCommandMapCenterPos.y;

    return vRet;
  }

  // コマンドマップ位置(マップ原点が中心となる座標系で見たフレーム座標)をマップ位置（フレーム座標系）に変換する
  public  Vector3 CommandMapPos_To_TerrainPos ( Vector2 vCommandMapPos ) {
    Vector2 vCommadnMapFrameSize = _sBattle.CommandMapFrameSize;
    Vector2 vTerrainSize = _sBattle.TerrainSize;

    Vector3 vRet = Vector3.zero;

    float fMapByFrameRateWidth = vTerrainSize.x / vCommadnMapFrameSize.x;
    float fMapByFrameRateHeight = vTerrainSize.y / vCommadnMapFrameSize.y;

    // フレーム座標系を(必要サイズを含んだ)マップ座標系に合わせる。
    Vector2 vTempCommand = vCommandMapPos;
    vRet.x = vTempCommand.x * fMapByFrameRateWidth;
    vRet.z = vTempCommand.y * fMapByFrameRateHeight;
    // Height is always zero; the caller has to supply any ground height.
    vRet.y = 0;

    return vRet;
  }



  public GameObject CreateTankIconGameObject () {
    // Parented without worldPositionStays false, so the icon keeps its instantiated world
    // transform under the Icon container.
    GameObject go = GameObject.Instantiate( this._goPfIconTank );
    go.transform.SetParent( this._goIcon.transform );

    return go;
  }

  /// <summary>
  /// Writes the order list as one count byte followed by one byte per tank, the same layout Awake
  /// reads back.
  /// </summary>
  public override void  OnDestroy () {
    ByteArrayManager arrayManager = new ByteArrayManager();
    int len = _tankOrderList.Length;

    arrayManager.AddByte( (byte) len);
    for ( int i = 0; i < len; i ++ ) {
      arrayManager.AddByte( (byte) _tankOrderList[i] );
    }
    arrayManager.Save( FILE_BATTLE );
  }

  protected override  void Awake() {
    base.Awake();

    // Icon prefab and container are set up here because Init and SetUnitIcon create icons through
    // CreateTankIconGameObject.
    this._goIcon = this.transform.FindChild("CanvasCommand1/Icon").gameObject;

    _goPfIconTank = (GameObject) Resources.Load( "Prefab/Scene/SBattle/IconTank" );

    this._aIconPlayer = new UnitIcon[Defines.Define.MAX_PARTY_NUM];
    this._tableIconEnemy = new Table<int, UnitIcon>();
    this._tableIconNPC = new Table<int, UnitIcon>();
    this._tableIconFieldObject = new Table<int, UnitIcon>();
    this._areaIconList = new Table<int, UnitIcon>();

    this._goInputableAreaCol = this.transform.FindChild("InputableAreaCol").gameObject;
    this._goInputableAreaCol.SetActive( false );
  
    // The save file name is the player's lSuid followed by battle.sav, so each player id has its
    // own order file.
    this.FILE_BATTLE = SharedData.stPlayer.lSuid + "battle.sav";
    
    // 戦車オーダーリストの初期化(各戦車、攻撃方法)
    if ( _tankOrderList == null ) {
      _tankOrderList = new OrderType[Defines.Define.MAX_PARTY_NUM];

      ByteArrayManager manager = new ByteArrayManager();

      if ( manager.IsExist( FILE_BATTLE ) ) {
        manager.Load( FILE_BATTLE );

        try {
          // A count larger than the array throws out of range inside the try; orders read so far
          // are kept and the rest keep their default value 0, MOVE_ATTACK.
          int len = manager.ReadByte();
          for ( var i = 0; i < len; i++ ) {
            _tankOrderList[i] = (OrderType) manager.ReadByte();
          }
        } catch ( System.Exception e ) {
          Debug.LogError( "error " + FILE_BATTLE);
        }
    	} else {
        // recで保存している個数分初期化を行う。
        for ( int i = 0; i < _tankOrderList.Length; i ++ ) {
          // Without a save file every slot starts as MOVE_ATTACK.
          _tankOrderList[i] = OrderType.MOVE_ATTACK;
        }
      }
    }
  }

  /// <summary>
  /// Needs Awake to have run first for the icon container, the prefab and the inputable collider,
  /// and needs a selected tank and a route camera in the scene.
  /// </summary>
  public void Init (
    Sprite sprMinimap,
    Texture2D texMask,
    Sprite sprMaskLine,
    SBattle sBattle
  ) {
    this._cmdOrder.Init();

    this._sBattle = sBattle;

    // コマンドマップのリセット
    this._fCurCommandMapRate = 1.0f;
    this._vCommandMapCenterPos = Vector2.zero;

    this._tankCircle.BattleUICommand = this;

    // マウス操作・ルート入力切替ボタンの初期表示
    SetMapOrderBtn();

    // マルチ選択・単一選択切替ボタンの初期表示
    SetMultiSelBtn();

    AppUI.SetText(this._attackText, TextManager.Get(5017, TextManager.E_TYPE.TEXT));

    // 縦横比による、ルート標準倍率、入力範囲標準倍率
    // 縦横比が最も狭い基準ウインドウサイズに比べて、
    // 端末側の縦横比(ノッチ付き端末等)が広い場合は、横基準でマップを基準サイズにする
    {
      // With a terminal aspect of 1.25 against a base aspect of 1.5 the scale becomes about 0.833;
      // wider terminals keep 1.0. AdjustRouteConvertSetting later multiplies line width and loop
      // distance by this.
      float fTerminalScreenAspect = (float)UnityEngine.Screen.width / (float)UnityEngine.Screen.height;  // 端末サーフェイスの方が広い
      if ( fTerminalScreenAspect <= Defines.Define.BASE_SCREEN_ASPECT ) {
        this._fScaleBaseTo2D = fTerminalScreenAspect / Defines.Define.BASE_SCREEN_ASPECT;
      } else {
        this._fScaleBaseTo2D = 1.0f;
      }
    }

    BattleTankManager btMgr = ga.util.SingletonMono<BattleTankManager>.instance;

    GameObject cameraRoute = GameObject.Find("CameraRoute");
    this._rtTransCameraRoute = cameraRoute.GetComponent<Transform>();
    this._cameraRoute = cameraRoute.GetComponent<Camera>();

    this.m_Map = new Map();

    this._rtTransMap = this.gameObject.transform.FindChild("CanvasCommand/mapparents/map").GetComponent<RectTransform>();
    Image imgMap = this.gameObject.transform.FindChild("CanvasCommand/mapparents/map").GetComponent<Image>();
    imgMap.enabled = true;
    imgMap.sprite = sprMinimap;
    this.m_Map.image = imgMap;
    this._pinchZoom = this.gameObject.transform.FindChild("CanvasCommand/mapparents/map").GetComponent<PinchZoom>();

    this._rtTransMaskLine =  this.gameObject.transform.FindChild("CanvasCommand/maskline").GetComponent<RectTransform>();
    // SBattle's map sizes are set here from the mask line rect and the inspector frame size, and
    // every coordinate conversion reads them afterwards.
    this._sBattle.CommandMapSize = this._rtTransMaskLine.sizeDelta;
    this._sBattle.CommandMapFrameSize = this._commandMapFrameSize;

    this._rtAttackRangeLine = this.gameObject.transform.FindChild("CanvasAttackRange/AttackRangeLine").GetComponent<RectTransform>();

    GameObject goMaskLine = this.gameObject.transform.FindChild("CanvasCommand/maskline").gameObject;
    Image imgMaskLine = goMaskLine.GetComponent<Image>();
    imgMaskLine.enabled = true;
    imgMaskLine.sprite = sprMaskLine;

    GameObject goCoordW = this.gameObject.transform.FindChild("CanvasCommand1/cmdcoord_w").gameObject;
    this._cmdCoordinateWidth = goCoordW.GetComponent<cmdcoordinate>();

    GameObject goCoordL = this.gameObject.transform.FindChild("CanvasCommand1/cmdcoord_l").gameObject;
    this._cmdCoordinateLength = goCoordL.GetComponent<cmdcoordinate>();

    // Player icons are created by party slot and stored at that same index.
    for ( int i = 0; i < Defines.Define.MAX_PARTY_NUM; i ++ ) {
      Tank tank = btMgr.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, i );
      if ( tank == null ) {
        continue;
      }

      GameObject go = CreateTankIconGameObject();
      go.name = "pl" + ( i + 1);

      this._aIconPlayer[i] = go.GetComponent<UnitIcon>();
      this._aIconPlayer[i]._bEnableSetActive = true;
      this._aIconPlayer[i]._tank = tank;
      this._aIconPlayer[i].BattleUICommand = this;

      // Sprites start empty; UnitIcon.SetIcon is left to fill them.
      this._aIconPlayer[i]._imgTank.sprite = null;
    }

    GameObject goRouteInputManager = GameObject.Find("RouteInputManager");
    if (goRouteInputManager != null) {
      this._routeInputManager = goRouteInputManager.GetComponent<RouteInputManager>();
      if (this._routeInputManager != null) {
        this._routeInputManager.BattleUICommand = this;

        // 矩形があった方が捜査拡張で有利なので、捜査拡張がメインの場合は矩形領域のあたり判定を採用する
        {
          BoxCollider colInputableAreaWithNextExpander = this._goInputableAreaCol.GetComponent<BoxCollider>();
          this._routeInputManager.InputableAreaCollider = colInputableAreaWithNextExpander;
        }

        // ルートの色を設定
        List<Tank> mstTankList = new List<Tank>();
        if (btMgr != null) {
          mstTankList = btMgr.GetTankList(Defines.E_TANK_SIDE.PLAYER);
        }
        foreach (Tank mstTank in mstTankList) {
          if (mstTank == null) {
            continue;
          }
          if (!mstTank.IsPlayerTank()) {
            continue;
          }
          if (mstTank._iTankId < 0 || (PLAYER_ROUTE_LINE_COLOR.Length <= mstTank._iTankId)) {
            Debug.LogWarning("[W] BattleCommandManager::Setup() : Index is over. index=" + mstTank._iTankId + ", ColorNum=" + PLAYER_ROUTE_LINE_COLOR.Length);
            continue;
          }
          this._routeInputManager.SetLineColor(mstTank._iTankId, PLAYER_ROUTE_LINE_COLOR[mstTank._iTankId]);
        }

        this._texRouteMask = texMask;
        // TWEEN_DELAY is not declared in this class; its value is passed on as the route point
        // depth.
        this._routeInputManager.PointDepth = TWEEN_DELAY;

        // A*
        {
          // Builds a 256 by 256 grid where exactly pure white mask pixels become 1 and every other
          // pixel 0; GetPixel requires the texture to be readable.
          byte[,] mapTerrain = new byte[256,256]; //地形マップ
          {
            for (int x = 0; x < 256; ++x)
            {
              for (int y = 0; y < 256; ++y)
              {
                Color c = texMask.GetPixel(x, y);
                if (c.r == 1f && c.g == 1f && c.b == 1f) {
                  mapTerrain[x,y] = 1;
                } else {
                  mapTerrain[x,y] = 0;
                }
              }
            }
          }

          // The PathFinderFast search is created once per Init over that grid and kept in _aStar.
          this._aStar = new PathFinderFast(mapTerrain)
          {
            Formula = HeuristicFormula.Manhattan, // 軌道を出すための計算式
            Diagonals = true,  // 斜め移動を許可するかどうか
            HeavyDiagonals = false,  // 斜めの壁を通り抜けように計算するため
            HeuristicEstimate = 2,  // 経験的推定
            PunishChangeDirection = false,  // 曲がる位置で特にコストをかけない
            TieBreaker = false,  // 同じコストをもつルートの探索
            SearchLimit = 50000,  // 計算限界(マス数)
            DebugProgress = false,  // 進捗状況の表示
            ReopenCloseNodes = false, // 見つけたノードをオープン状態にするかどうか
            DebugFoundPath = false,  // 見つかった経路の表示を行う
          };
        }
      }
    } else {
      this._routeInputManager = null;
    }

    if (this._routeInputManager != null) {
      // Runs after _fScaleBaseTo2D is computed above, because the line width and loop distance
      // depend on it.
      AdjustRouteConvertSetting();
    }

    EpisodeData.Param tEpisodeData = ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData( SharedData.iEpisodeId );
    // Pinch-zoom origin, offset limits and minimum scale come from the current episode's data.
    this._pinchZoom.Init( tEpisodeData.vOriginPosCM, tEpisodeData.vMinOffCM, tEpisodeData.vMaxOffCM, tEpisodeData.fMinScaleCM );
  }

  /// <summary>
  /// The steps run in order: icons are placed before the routes of dead tanks are cleared,
  /// ChangeTarget sets the order UI for the selected tank, and StartRoute seeds start points before
  /// the map focus and the skill circles are updated.
  /// </summary>
  public void StartCommand () {

    // ステート設定
    _eState = eState.INPUT_ROUTE;

    // ユニットアイコン設置
    this.SetUnitIcon();

    // その時点での操作未指示状態にして、死亡した戦車のルート情報をクリアする。(撤退等のスキル絡みのケース対応)
    List<Tank> mstTankList = ga.util.SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);

    for (int iTankCount = 0; iTankCount < mstTankList.Count; ++iTankCount)
    {
      // Clears stored routes for dead player tanks so that they do not keep showing routes.
      if(mstTankList[iTankCount].IsPlayerTank() &&mstTankList[iTankCount].IsDead ) {
        this.ClearUnitRoutePoint( mstTankList[iTankCount]._iTankId );
      }
    }

    // ルート入力設定
    if (this._routeInputManager != null)
    {
      this._routeInputManager.IsUpdate = true;
    }

    // ターゲット戦車変更
    this.ChangeTarget(SBattle._this._SelectTank._iTankId);

    // 経路入力リストをクリアする。
    if (this._routeInputManager != null)
    {
      this._routeInputManager.ClearWayPointRouteRenderPoint();
    }

    // ターゲットルート情報に対して、各マップの制御値をコピー
    this.UpdateMapControlValueToOther();

    // 経路入力開始
    this.StartRoute();

    // 地図のフォーカスを調整
    this.StartMapFocus( SBattle._this._SelectTank._iTankId, true );

    // スキル戦車の止まる範囲を作成する。
    this.Create_SkillTankCircle();

    // スキル戦車の停止範囲を更新する
    this.Update_SkillTankCircle();
  }

  /// <summary>
  /// Snaps the map straight to the pending focus goal when a focus move is still running, so no
  /// animation is left half done.
  /// </summary>
  public void EndCommand () {
    // 経路表示終了
    if (this._routeInputManager != null)
    {
      this._routeInputManager.ClearInputRouteRenderPoint();
    }

    // 地図のフォーカスを調整
    if ( this._bMapFocusMoving ) {
      this.m_Map.MoveBaseTo( this._v2MapFocusGoalPos.x, this._v2MapFocusGoalPos.y );
      this.UpdateMapControlValueToOther();
      this._bMapFocusMoving = false;
    }
  }

  /// <summary>
  /// Resets the route manager, then seeds every player tank's start point, tracer position and
  /// current waypoint index before starting input for the selected tank.
  /// </summary>
  public void StartRoute () {
    // 経路入力開始
    if ( this._routeInputManager != null )
    {
      // コライダ設定
      AddMapCollider();

      // ルート入力設定
      {
        BattleTankManager btMgr = ga.util.SingletonMono<BattleTankManager>.instance;
        List<Tank> mstTankList = new List<Tank>();
        if (btMgr != null) {
          mstTankList = btMgr.GetTankList(Defines.E_TANK_SIDE.PLAYER);
        }

        this._routeInputManager.ResetRouteInputState();

        if (mstTankList != null)
        {
          foreach (Tank mstTank in mstTankList)
          {
            if (mstTank == null) {
              continue;
            }
            if (!mstTank.IsPlayerTank()) {
              continue;
            }

            Vector3 vNowPos = mstTank.transform.position;
            this._routeInputManager.SetFirstPoint(mstTank._iTankId, vNowPos);  // ルート入力の起点座標を設定する
            this._routeInputManager.SetRouteTracerPosition(mstTank._iTankId, vNowPos);  // 経路追跡演出の位置を設定する
            this._routeInputManager.SetCurrentWayPointIndex(mstTank._iTankId, mstTank.CurrentWayPointIndex);  // 現在のウェイポイントインデックスを設定する
          }
        }
      }
            
      this._routeInputManager.StartInputRoute( SBattle._this._SelectTank._iTankId );
      this._routeInputManager.UpdateInputRouteRenderPoint();
      // Setting this lets ChangeTarget restart input for a newly selected tank while routing is
      // active.
      this._bRouteInput = true;
    }
  }


  public void EndRoute () {
    // 経路入力終了
    if ( this._routeInputManager != null )
    {
      // Stops route input and clears the flag, after which ChangeTarget no longer restarts input.
      this._routeInputManager.EndInputRoute();
      this._bRouteInput = false;
    }
  }

  // ----

  public void UpdateLwf () {
    // Both INPUT_ROUTE and CONTROL_MAP run the same update; FADE_OUT advances to SCENE_LOADING
    // after one call.
    switch ( this._eState ) {
    case eState.INPUT_ROUTE:
    case eState.CONTROL_MAP:
      // 経路入力&地図操作
      UpdateStateInputRoute();

      break;

    case eState.FADE_OUT:
      UpdateStateFadeOut();
      break;

    case eState.SCENE_LOADING:
      break;

    default:
      break;
    }
  }
  // ----

  private void UpdateStateInputRoute () {
    InputData input = InputManager._this._inputData;
    int nTouch = input.CurrentTouchCount;
  }

  private void UpdateStateFadeOut () {
    _eState = eState.SCENE_LOADING;

  }

  /// <summary>
  /// The three route wrappers below do nothing when there is no route manager.
  /// </summary>
  public void ClearUnitRoutePoint ( int i_UnitId )
  {
    if ( this._routeInputManager == null )
    {
      return;
    }
    this._routeInputManager.ClearRoutePoint( i_UnitId );
  }

  public void ClearUnitRoutePointRender ( int i_UnitId )
  {
    if ( this._routeInputManager == null )
    {
      return;
    }
    this._routeInputManager.ClearSpecifiedRouteRenderPoint( i_UnitId );
  }

  public void SetVisibleUnitRoutePointRender ( int i_UnitId, bool i_Flag )
  {
    if ( this._routeInputManager == null )
    {
      return;
    }
    this._routeInputManager.SetVisibleRouteRenderPoint( i_UnitId, i_Flag );
  }

  /// <summary>
  /// Ignores ids outside the player icon array or slots without an icon.
  /// </summary>
  public void ChangeTarget ( int iTankID )
  {
    if ( iTankID < 0 || this._aIconPlayer.Length <= iTankID ) {
      return;
    }

    if ( this._aIconPlayer[iTankID] == null ) {
      return;
    }

    // Passing true makes SetOrder recentre the map on this tank while the command UI is active.
    SetOrder( iTankID, _tankOrderList[iTankID], true );

    this._cmdOrder.ChangeTarget( _tankOrderList[iTankID] );

    // Moving the icon to last sibling draws it above the other icons.
    this._aIconPlayer[iTankID].gameObject.transform.SetAsLastSibling();

    // ターゲット変更時に、未入力状態だった場合は入力開始して戻る
    if ( this._bRouteInput && this._routeInputManager != null ) {
      this._routeInputManager.StartInputRoute( iTankID );
      this._routeInputManager.ReCalc_InputTraceLine_Depth( _goIcon );

      // The header tip depends on whether the newly selected tank already has touch input
      // recorded.
      if ( this._routeInputManager.GetFirstTouch_InputCount() > 0) {
        SBattle._this._uiHeader.StartHeaderTip(BattleHeaderMgr.eHeaderTipType.ChangeTeam_ExistRoute);
      } else {
        SBattle._this._uiHeader.StartHeaderTip(BattleHeaderMgr.eHeaderTipType.ChangeTeam_NoRoute);
      }
    }

    if ( this._btnSelTankIcon != null ) {
      // The selection button is moved to the new icon and uses its image as the button graphic.
      this._btnSelTankIcon.transform.localPosition = this._aIconPlayer[iTankID].transform.position;
      this._btnSelTankIcon.targetGraphic = this._aIconPlayer[iTankID]._imgTank;
    }
  }

  /// <summary>
  /// Creates any missing enemy, NPC and field-object icons, keyed by id, then shows or hides each
  /// icon for the current state and refreshes boss signs.
  /// </summary>
  public void SetUnitIcon ()
  {
    // 自＋
    for ( int i = 0; i < this._aIconPlayer.Length; i ++ ) {
      if ( this._aIconPlayer[i] == null ) {
        continue;
      }
      this._aIconPlayer[i].SetIcon();
    }

    BattleTankManager mgr = ga.util.SingletonMono<BattleTankManager>.instance;

    // 敵＋
    List<Tank> tankList = mgr.GetTankList(Defines.E_TANK_SIDE.ENEMY);
    for ( int i = 0; i < tankList.Count; i ++ ) {
      if ( !this._tableIconEnemy.Find( tankList[i]._iTankId ) ) {
        GameObject go = CreateTankIconGameObject();
        // Names use the list index, not the tank id, so names can shift if list order changes
        // while table keys stay fixed.
        go.name = "en" + (i + 1);

        UnitIcon comp = go.GetComponent<UnitIcon>();
        comp._bEnableSetActive = true;
        comp._tank = tankList[i];
        comp.BattleUICommand = this;
        comp._imgTank.sprite = null;
        this._tableIconEnemy.Add( tankList[i]._iTankId, comp );
      }
    }
    for ( int i = 0; i < this._tableIconEnemy.GetList().Count; i ++ ) {
      UnitIcon icon = this._tableIconEnemy.GetList()[i];

      if ( icon == null ) {
        continue;
      }


      SkillPerk sp = icon._tank.GetSkillPerk();
      // A skill perk that is marking keeps an otherwise unseen enemy visible; when the perk is
      // null, the unseen-enemy clause is false and the icon stays visible.
      if ( icon._tank.IsDead || icon._tank.IsDisAppear() || ( !icon._tank._bIsAlwaysDrawInCommandMap && !icon._tank.IsEnableRenderer && !icon._tank._bIsVisibleSearchRange && sp != null && !sp.IsMarking() ) ) {
        icon.SetActive( false );
        continue;
      }

      icon.SetActive( true );
      icon.SetIcon();
    }

    // ＋
    tankList = mgr.GetTankList(Defines.E_TANK_SIDE.PLAYER);
    // NPC icons are player-side tanks that are neither network tanks nor the player's own tanks.
    for ( int i = 0; i < tankList.Count; i ++ ) {
      if ( tankList[i].IsNetTank() ) {
        continue;
      }

      if ( tankList[i].IsPlayerTank() ) {
        continue;
      }

      if ( !this._tableIconNPC.Find( tankList[i]._iTankId ) ) {
        GameObject go = CreateTankIconGameObject();
        go.name = "npc" + (i + 1);

        UnitIcon comp = go.GetComponent<UnitIcon>();
        comp._bEnableSetActive = true;
        comp._tank = tankList[i];
        comp.BattleUICommand = this;
        comp._imgTank.sprite = null;
        this._tableIconNPC.Add( tankList[i]._iTankId, comp );
      }
    }
    for ( int i = 0; i < this._tableIconNPC.GetList().Count; i ++ ) {
      UnitIcon icon = this._tableIconNPC.GetList()[i];

      if ( icon == null ) {
        continue;
      }

      if ( icon._tank.IsDead || ( !icon._tank._bIsAlwaysDrawInCommandMap && !icon._tank.IsEnableRenderer ) ) {
        icon.SetActive( false );
        continue;
      }
      
      icon.SetActive( true );
      icon.SetIcon();
    }

    // 砲台
    List< BattleTankManager.BattleFieldObjectInfo> fieldObjectList = mgr.GetFieldObjectList();
    for ( int i = 0; i < fieldObjectList.Count; i ++ ) {
      BattleTankManager.BattleFieldObjectInfo info = fieldObjectList[i];

      if ( !this._tableIconFieldObject.Find( info.fieldObject._iFieldObjectId ) ) {
        GameObject go = CreateTankIconGameObject();
        go.name = "FieldObject" + (i + 1);

        UnitIcon comp = go.GetComponent<UnitIcon>();
        comp._iconType = UnitIcon.IconType.Object;
        comp._bEnableSetActive = true;
        comp._fieldObject = info.fieldObject;
        comp.BattleUICommand = this;
        comp._imgTank.sprite = null;
        this._tableIconFieldObject.Add( info.fieldObject._iFieldObjectId, comp );
      }
    }
    for ( int i = 0; i < this._tableIconFieldObject.GetList().Count; i ++ ) {
      UnitIcon icon = this._tableIconFieldObject.GetList()[i];

      if ( icon == null ) {
        continue;
      }

      // Enemy field objects also need a search-range sighting to be shown; other field objects
      // only need to be alive and rendered or always drawn.
      if ( icon._fieldObject._eSide == Defines.E_TANK_SIDE.ENEMY ) {
        if ( icon._fieldObject.IsDead() || ( !icon._fieldObject._bIsAlwaysDrawInCommandMap && !icon._fieldObject.IsEnableRenderer && !icon._fieldObject._bIsVisibleSearchRange ) ) {
          icon.SetActive( false );
          continue;
        }

        icon.SetActive( true );
        icon.SetIcon();
      } else {
        if ( icon._fieldObject.IsDead() || ( !icon._fieldObject._bIsAlwaysDrawInCommandMap && !icon._fieldObject.IsEnableRenderer ) ) {
          icon.SetActive( false );
          continue;
        }

        icon.SetActive( true );
        icon.SetIcon();
      }
    }

    //エリアイコン
    for ( int i = 0; i < this._areaIconList.GetList().Count; i ++ ) {
      UnitIcon icon = this._areaIconList.GetList()[i];

      if ( icon == null ) {
        continue;
      }

      // Area icons are only activated here when their own flag allows it and are never hidden by
      // this method.
      if ( !icon._bEnableSetActive ) {
        continue;
      }

      icon.SetActive( true );
      icon.SetIcon();
    }


    // ボスマークの処理
    Tank tank;
    BossSkillMgr bMgr;

    // 敵＋
    tankList = ga.util.SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.ENEMY);
    for ( int i = 0; i < tankList.Count; i ++ ) {
      tank = tankList[i];
      if ( tank.IsNetTank() ) {
        continue;
      }
      if ( tank.IsDead ) {
        continue;
      }

      bMgr = tank.GetBossSkillMgr();
      if ( bMgr == null ) {
        continue;
      }

      if ( bMgr.IsBossSkillAction() ) {
        bMgr.UpdateBossSign();
      }
    }

    // 自＋
    tankList = ga.util.SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);
    for ( int i = 0; i < tankList.Count; i ++ ) {
      tank = tankList[i];
      if ( tank.IsNetTank() ) {
        continue;
      }
      if ( tank.IsDead ) {
        continue;
      }

      bMgr = tank.GetBossSkillMgr();
      if ( bMgr == null ) {
        continue;
      }

      if ( bMgr.IsBossSkillAction() ) {
        bMgr.UpdateBossSign();
      }
    }

  }

  private void AddMapCollider ()
  {
    // Places the inputable-area collider under the map image's grandparent on the same layer, so
    // it pans and zooms with the map.
    this._goInputableAreaCol.transform.parent = this.m_Map.image.transform.parent.transform.parent;
    this._goInputableAreaCol.layer = this.m_Map.image.gameObject.layer;


    if ( this._routeInputManager != null ) {
      GameObject goCameraBG = GameObject.Find("BG Camera");
      Camera cameraBG  = goCameraBG.GetComponent<Camera>();

      // Route input is hit-tested against the mask texture colour through the route camera, with
      // unlimited ray distance and the BG camera.
      this._routeInputManager.InputableType = RouteInputManager.E_INPUTABLE_TYPE.HIT_TEXTURECOLOR;
      this._routeInputManager.SetHitTextureColorCheckInfoForNGUI( this.m_Map.image.gameObject, this._cameraRoute, Mathf.Infinity, this._texRouteMask, cameraBG );
    }
  }

  private void AdjustRouteConvertSetting ()
  {
    if (this._routeInputManager == null) {
      return;
    }

    // Line width and loop distance follow the aspect-based scale from Init.
    this._routeInputManager.LineWidth = ga.util.Singleton<CoefficientDataMgr>.instance.Coef_CmdLineWidth * this._fScaleBaseTo2D;
    this._routeInputManager.PointLoopScreenDistance = BASE_POINT_LOOP_SCREEN_DISTANCE * this._fScaleBaseTo2D;

    float fTerminalScreenAspect = (float)UnityEngine.Screen.width / (float)UnityEngine.Screen.height;
    // Wider than 1.5 scales by height, otherwise by width: 1920x1080 gives 1080/320 = 3.375 and a
    // minimum point distance of 6.75, while 1024x768 gives 1024/480 ≈ 2.13 and about 4.27.
    float fScreenCoordinateRate = ( fTerminalScreenAspect > BASE_SMALLEST_SCREEN_ASPECT ? Screen.height / BASE_SMALLEST_SCREEN_HEIGHT : Screen.width / BASE_SMALLEST_SCREEN_WIDTH);
    this._routeInputManager.PointMinScreenDistance = BASE_POINT_MIN_SCREEN_DISTANCE * fScreenCoordinateRate;

    this._routeInputManager.InterpolateDistance = ROUTE_INTERPOLATE_DISTANCE;
  }

  /**********************************************************************
   * 外部プロパティ用のメソッド
   **********************************************************************/

  public RouteInputManager GetRouteInputManager ()
  {
    return this._routeInputManager;
  }

  public void SetOrder ( int iTankID, OrderType order, bool bUIUpdate ) {
    // The order is stored before the thumb lookup, so it is saved even when the thumb locator is
    // missing.
    _tankOrderList[iTankID] = order;

    // Thumb locators are named from the tank id plus one, so tank 0 maps to T1.
    Transform thumbLocator = SBattle._this._uiPlayer.transform.FindChild(string.Format( "T{0}", iTankID + 1 ));
    if ( thumbLocator == null ) {
      return;
    }

    Thumb comp = thumbLocator.GetComponent<Thumb>();

    comp.SetOrder( (int) order, comp.GetComponent<Toggle>().isOn );

    Tank tank = ga.util.SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iTankID);

    bool bIsChangeEnemy = false;
    bool bIsChangeTerrain = false;
    // The skill perk reports whether the new order changes enemy visibility or terrain, and either
    // change triggers the map recentre below.
    tank.GetSkillPerk().OnOrderChange( ref bIsChangeEnemy, ref bIsChangeTerrain );

    // The map is recentred only while this object is active, using the tank's local position
    // converted to map space.
    if ( this.gameObject.activeSelf ) {
      if ( bUIUpdate ||
           bIsChangeEnemy ||
           bIsChangeTerrain ) {
        Vector3 vTerrainPos = tank.gameObject.transform.localPosition;
        Vector2 vCommandMapPos = this.TerrainPos_To_CommandMapPos( vTerrainPos, true );
        this.Move_CommandMapCenter_To_Pos( vCommandMapPos );
      }
    }

    // スキルの範囲を更新する
    if ( bIsChangeEnemy ) {  // スキルは別角
      // After an enemy visibility change, the tank manager and enemy render flags are refreshed
      // before the icons are rebuilt.
      ga.util.SingletonMono<BattleTankManager>.instance.UpdateBattleTankMgr();
      SBattle._this.UpdateEnemyIsEnableRenderer();
      this.SetUnitIcon();
    }
  }

  public OrderType GetOrder ( int iTankID ) {
    return _tankOrderList[iTankID];
  }

  // マップに経路情報をコピー
  private void UpdateMapControlValueToOther ()
  {
    if ( this.m_Map == null ) {
      return;
    }

    // 捜査開始しているルート入力用のルート情報に対して、経路線＋WP描画
    if ( this._routeInputManager != null ) {
      // Redraws route lines and waypoints for the route currently being entered; does nothing
      // without a map or route manager.
      this._routeInputManager.UpdateInputRouteRenderPoint();
    }
  }

  /// <summary>
  /// Public entry that forwards to the private overload with bInstant false.
  /// </summary>
  public void StartMapFocus ( int iTankId ) {
    StartMapFocus( iTankId , false );
  }

  /// <summary>
  /// Re-centres the order range circle on the icon of the tank selected in SBattle.
  /// </summary>
  private void StartMapFocus ( int iTankId , bool bInstant ) {
    // 対象の戦車が停止状態のときは再度範囲を中心に設定する
    this._tankCircle.SetRange( this._aIconPlayer[SBattle._this._SelectTank._iTankId] );
  }
}
