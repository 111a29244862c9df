/*
 * Holds the battle state of one tank: its lifecycle state, side and identity, parts, capability
 * modifiers and timers. UpdateTank is the per-frame entry. It runs the fade-in appearance effect
 * first and skips everything else while that effect lasts. It then counts down the life timer and
 * dispatches part-change and death updates by state. Only once the state is past ACTIVE does it
 * tick the hit-stop and part-broken timers, the animation and the route line. _FixedUpdate handles
 * the MAIN state: physics movement first, then AI, aggro, skill perks, status, attack and incoming
 * bullets, in that order. Tank conditions and part changes are bit masks, set with OR and cleared
 * with AND-NOT. Every destroy helper unregisters the tank from BattleTankManager before the
 * GameObject is destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ga.util;
using Defines;

public partial class Tank : BaseMonoBehaviour
{
	// Constants
	private const float _Define_Hitstop_Time	= 0.3f;
	/// <summary>
	/// Passed to each TankSub component added in AddComponentTankSub, so leg and weapon parts pause
	/// with the 3D object group.
	/// </summary>
	public static readonly PauseManager.E_PAUSE TANK_PAUSE_FLAG	= PauseManager.E_PAUSE.OBJECT_3D;
	public static readonly float COLLIDER_POSITION_Y	= 3.98f;
	public static readonly float COLLIDER_RADIUS		= 4.0f;
	public static readonly float COLLIDER_HEIGHT		= 10.0f;
	/// <summary>
	/// Fifteen frames converted to seconds at Define.FRAME_RATE. UpdateMain switches a MOVE action
	/// to IDLE once the physics' remaining brake-stop time drops to or below this value.
	/// </summary>
	private static readonly float MOVE_STOP_ANIME_START_SEC	= 15.0f / Define.FRAME_RATE;	// 減速モーションが開始される残り時間(秒).

	public static readonly string[] ANIME_NAME = {
			"View"
			, "Idle"
			, "MoveStart", "Move", "MoveStop"
			, "DamageFront", "DamageBack", "DeadFront", "DeadBack"
			, "ShotRapid", "ShotOne", "Preliminary", "SetUp", string.Empty
	};
	
	//-- 移動 --
	protected bool _bIsMove1Ani;	// 移動アニメーションが一枚絵(立ち絵)のように一枚しかないかどうか、trueは一枚である.
	protected bool _bIsIdle1Ani;	// idleアニメーションが一枚絵(立ち絵)のように一枚しかないかどうか、trueは一枚である. 
	// 移動アニメーションを切り替える.
	public void SetMoveAni(bool bIsMove1Ani)
	{
		// Stores the flag, then replays MOVE on the leg parts if the legs are already in MOVE, so
		// the new setting applies to the running animation instead of waiting for the next change.
		_bIsMove1Ani	= bIsMove1Ani;
		
		// 足なし等のモデル対応
		if(_eAnimeLeg == E_ANIME_ID.MOVE)
		{
			PlayAnime(E_ANIME_ID.MOVE, E_ANIME_PARTS.LEG, true);
		}
	}
	// idleアニメーションを切り替える.
	public void SetIdleAni(bool bIsIdle1Ani) {
		// Checks the leg animation like SetMoveAni does, but replays IDLE on ALL parts rather than
		// only the legs.
		_bIsIdle1Ani	= bIsIdle1Ani;

		// 足なし等のモデル対応
		if(_eAnimeLeg == E_ANIME_ID.IDLE)
		{
			PlayAnime(E_ANIME_ID.IDLE, E_ANIME_PARTS.ALL, true);
		}
	}

	//-- node --
	protected GameObject _goNodePos_W1;		// BaseMonoBehaviourのポジションを考慮したローカル座標.
	protected GameObject _goNodePosTop;	// BaseMonoBehaviourのポジションを考慮したローカル座標、足の

	[HideInInspector]
	public GameObject _goNodeHpBar;		// 頭上HPバーのローカル位置ノード(セットアップ時にウィジットトランスフォームに座標を加算する).
	[HideInInspector]
	public GameObject _goNodeTopRotate;	// BaseMonoBehaviourのポジションを考慮したローカル座標、砲塔を

	[HideInInspector]
	public GameObject _goNodeColliderParent;
	
	[HideInInspector]
	public GameObject _goNodeCameraTarget;	// カメラターゲット用ノード.

	
	// ここからAllocationNodeクラスから
	private GameObject[]	_agoNodeColliderChild;	// ColliderChildにアタッチされているTriggerCollider専用のGameObject配列.
	
	
	/** この戦車のステート.						*/
	public E_TANK_STATE		_eState = E_TANK_STATE.NONE;
	/** チェンジする部位.定義はDefines.cs内にて.	*/
	private E_PARTS_TYPE	_eChangeParts;


	/// <summary>
	/// Read by IsPlayerTank, IsNPCTank and IsEnemyTank, and by IsEnableRenderer to pick the enemy
	/// or player layer when the tank becomes visible again.
	/// </summary>
	public E_TANK_SIDE		_eTankSide = E_TANK_SIDE.PLAYER;	// この戦車が味方敵どちらかを示しているかのフラグ

	protected bool				_bIsBossEnemy;		// ボスの敵戦車フラグ.

	// ここからTankクラスのシリアル部から
	//-- 識別変数 -- 
	[HideInInspector]
	public int			_iTankId;			//!< テーブル上のID(0,1,2,3,4,5...)
	//--------------//

	[HideInInspector]
	public int 			_iPartyId;

	// 敵テーブルID.
	[HideInInspector]
	public int			_iEnemyDataId;		//!< 敵戦車のみ、敵テーブルのID.

	// 発見時にミッションのタンクカウントに含めるフラグ.
	[HideInInspector]
	public bool			_bIsMissionCount	= true;							// trueが含まれる、falseが含まれないフラグ.

	// 常にコマンドマップに描画するか(カメラ範囲外でも).
	[HideInInspector]
	public bool		_bIsAlwaysDrawInCommandMap;

	// 警戒範囲可視化.
	[HideInInspector]
	public bool		_bIsVisibleSearchRange;

	//-- 立ち位置管理 --
	[HideInInspector]
	public E_WEAPON_GENRE	_eWeaponGenre;
	[HideInInspector]
	public E_TOP_GENRE		_eTopGenre;
	[HideInInspector]
	public E_LEG_GENRE		_eLegGenre;

	//-- リロード管理 --
	[HideInInspector]
	public float		_fCurReloadTime;			//!< 現在のリロード時間.
	[HideInInspector]
	public float		_fCurReloadTimeMax;		// このフレームまでの間に必ず消費していないといけないリロード時間.
	
	protected float	_fCurPreliminaryTime;		//!< 現在の準備時間.
	
	/** インゲームに参加しているチームデータへの参照	*/
	[HideInInspector]
	public Defines.STTeamData	_stTeamData;
	/** インゲームに参加しているユニットデータへの参照	*/
	[HideInInspector]
	public Defines.STUnitData	_stCommander;
	[HideInInspector]
	public Defines.STUnitData	_stAttacker;
	[HideInInspector]
	public Defines.STUnitData	_stDriver;

	
	// ここからTankクラスのオブジェクトのみから
	private bool				_bKinematic;
	private bool				_bEnablePartsSlant			= false;		// 現在パーツの傾きを無視するかどうか、trueが傾きを無視する.
	[HideInInspector]
	public TankPhysics			_tankPhysics;							//!< 物理演算コンポーネント
	private CapsuleCollider[]	_aCollider;
	
	// ここからTankクラスののみから
	[HideInInspector]
	public TankAIController		_AiController;
	
	[HideInInspector]
	public AggroMgr				_aggroMgr;				// 敵の狙う先のプライオリティを決める人の実行クラス.
	
	// 経路探査(経路ノードがテーブルで設定されてること).
	protected WayPointSystem		_wayPointSystem;
	[HideInInspector]
	public TraceRouteRenderer		_wayPointRouteRenderer;
	
	[HideInInspector]
	public E_MOVE_STATE				_eMoveState;							//!< 今の戦車の移動の状態
	
	/// <summary>
	/// Starts at INTERVAL; other code reads it through GetCurAttackState and writes it through
	/// Change_AttackState.
	/// </summary>
	protected E_ATTACK_STATE		_eAttackState	= E_ATTACK_STATE.INTERVAL;				//!< 攻撃の状態
	
	[HideInInspector]
	public Tank						_tankAttackTarget;		// 攻撃対象(戦車).
	[HideInInspector]
	public FieldObject				_fieldObjectTarget;		// 攻撃対象(フィールドオブジェクト)
	[HideInInspector]
	public Vector3					_targetBulletHitPoint;	// 標的に放った弾が命中する座標.
	
	// 上位ダメージ 1.0f(100.0%), 2.0f(200.0%)
	// 下位ダメージ 0.5f( 50.0%), 0.0f(  0.0%)
	[HideInInspector]
	public float					_fDamageRate;
	
	
	/// <summary>
	/// Bit mask tested by IsFlag, set by OnFlag and cleared by OffFlag; Appearance sets FRIEND_TANK
	/// here when asked to.
	/// </summary>
	private E_TANK_FLAG				_eTankFlag				= E_TANK_FLAG.NONE;		// 現在のフラグの状態.

	[HideInInspector]
	public bool						_bDamaged				= false;						//!< 死んじゃう時のフラグ
	[HideInInspector]
	public bool						_bDeadSequence;		// 死亡演出がされているかどうかのフラグ.
	
	[HideInInspector]
	public Thumb					_thumb;
	
	private float					_fWaitDeadErase;						//!< 戦車撃破時の削除までの遅延時間
	
	
	// 撃破時の細かいタイミングを指定する.
	private enum eDieState
	{
		/// <summary>
		/// The declaration order matters: IsDestroyedTank compares with &gt;= eLeg_PartsOff, so
		/// that value and every value after it count as destroyed, and reordering the members
		/// changes that result.
		/// </summary>
		None,
		Count,
		eLeg_Bombing,	// 足のボンバー演出.
		eLeg_Smoke,		// 足の煙演出.
		eLeg_PartsOff,	// 足パーツ消す演出.
		eLeg_Move,		// 足移動演出.
		eTop_Smoke,		// 砲塔煙りならし演出.
		eTop_PartsOff,	// 砲塔パーツ消し演出.
		eWeapon_Smoke,	// 砲身煙ならし演出.
		eWeapon_PartsOff,// 砲身パーツ消し演出.
		BonusEnemy,
		FadeOut,
		Disappear,
		End,
	};
	
	//== 現在の細かい撃破シーケンスの設定.==//
	private eDieState	_curDieState;
	protected bool		_bIsEndedTank;							// 死亡後のトロフィー獲得処理演出が完了しているかどうかのフラグ
	
	// 各種データ
	[HideInInspector]
	public TankWeaponData.Param _stWeaponData;
	[HideInInspector]
	public TankTopData.Param	_stTopData;
	[HideInInspector]
	public TankLegData.Param	_stLegData;


	[HideInInspector]
	public GameObject				_goLegObject;
	[HideInInspector]
	public GameObject				_goTopObject;
	private GameObject				_goWepObject;
	private GameObject				_goWepObjectR;		// サブ武器（保持しているのが2つある場合）
	protected TankSubLeg			_subLeg;
	protected TankSubWeapon			_subWeapon;
	protected TankSubWeapon			_subWeaponR;		// サブ武器（保持しているのが2つある場合）
	
	/// <summary>
	/// Starts true. The IsEnableRenderer setter only touches layers when the value actually
	/// changes, so this must match the real layer state.
	/// </summary>
	private bool					_bEnableRenderer = true;		// 読み込むFLAG

	// ゲーム内で管理する情報
	public E_ANIM_ACTION			_eBaseAction = E_ANIM_ACTION.INVALID;	// 基本アニメーションアクション
	private E_ANIM_ACTION			_eInstanceAction;	// 即座に切り替えるアニメーションアクション
	/// <summary>
	/// SetMoveAni and SetIdleAni read this to decide whether the legs are currently in the
	/// animation they must refresh.
	/// </summary>
	private E_ANIME_ID				_eAnimeLeg = E_ANIME_ID.NONE;
	private E_ANIME_ID				_eAnimeTop = E_ANIME_ID.NONE;
	private bool					_isDamageFront = false;			// ダメージ演出(front or back)

	[HideInInspector]
	public bool		_bIsOutLineIcon;		// アイコン外周線を表示しているかどうかのフラグ(プレイも入ってる).
	
	// コマンドマップアイコンの連番管理.
	[HideInInspector]
	public int		_iCommandMapIconNum;
	
	// ボーナス敵フラグ.
	[HideInInspector]
	public bool		_bIsAppearBonusEnemy = true;			// この戦車がボーナス敵を出現させる戦車対象かどうかのフラグ.
	[HideInInspector]
	protected bool		_bIsCreatedBonusEnemy;				// この戦車の出現によりボーナス敵が出現したかどうかのフラグ.
	[HideInInspector]
	public bool		_bIsBonusEnemy;								// ボーナス敵かどうかのフラグ ( _bIsAppearBonusEnemy とは別 ).

	// 索敵範囲無視フラグ.
	[HideInInspector]
	public bool		_bIsSearchRangeIgnore;

	// 口寄せ.
	[HideInInspector]
	public	Tank	_summonerTank = null;				// 口寄せした戦車へのポインタ.
	[HideInInspector]
	public	int		_iSummonerSkillGroupID = -1;	// 口寄せしたスキルのグループID.

	// 攻撃アニメーションパラメータ.
	protected object[]	_aoParam;
	
	
	// [リアルタイムでShaderを変更する]使用変数群 start -----------------
	protected Dictionary<Renderer, MaterialInfo>	_rendererMaterialInfo	= new Dictionary<Renderer, MaterialInfo>();
	// end -------------------------------------------------------------
	
	protected List<BulletData>	_bulletList				= new List<BulletData>();


	
	protected eAttackSubState	_curAttackSubState;
	protected StartAttackSub	_startAttackSubState;		// 攻撃サブステート開始処理.
	protected UpdateAttackSub	_updateAttackSubState;		// 攻撃サブステート更新処理.
	protected EndAttackSub		_endAttackSubState;			// 攻撃サブステート終了処理.

	protected bool	_bIsSetupPosOn;
	protected int	_iCurFireAniCount	= 1;			// 現在の発射アニメーション回数.
	protected bool	_bIsMadeBullet;

	private List<FieldObject>	_hitFieldObjectList		= new List<FieldObject>();
	private List<Vector3>		_hitFieldObjectPosList	= new List<Vector3>();
	private List<Tank>			_hitTankList			= new List<Tank>();

	[HideInInspector]
	public int			_iCenterAllocNumber	= -1;
	[HideInInspector]
	public Projector	_shadowProjector;			// 影用プロジェクター.
	[HideInInspector]
	public bool			_bIsRealDead		= true;
	[HideInInspector]
	public bool			_bTemp_IsApplyWhat;

	public DelegateOnCompleteLoad	_delegateOnCompleteLoad;	// ロード完了時のコールバック.

	protected SkillPerk			_skillPerk;
	protected BossSkillMgr		_bossSkillMgr;
	protected SkillCondition	_skillCondition;
	protected bool				_bIsUsedSkill;
	protected bool				_bCheckUsedSkill;

	public Dictionary<int, MissedAttackData> _checkMissedAttackDataList = new Dictionary<int, MissedAttackData>();		// 外れた弾に対する情報

	[HideInInspector]
	public int		_iCreateEffectID;		// 表示演出時のエフェクトID.

	/// <summary>
	/// A negative value means no appearance effect is running. __updateCrateShow counts a positive
	/// value down and resets it to -1 when it finishes.
	/// </summary>
	protected float	_fCurCreateShowDelayTime	= -1.0f;		// 表示演出の起動中時間.
	protected float	_fCurDeadHideDelayTime		= -1.0f;		// 破壊演出の消えるまでの時間.

	[HideInInspector]
	public TankHP			_tankHP;					// HP管理クラス.
	[HideInInspector]
	public TankBuffGroup	_tankBuffGroup;				// BuffGroup管理クラス.


	//--対戦相手も使用するので追加（バトル終了時に減算する用途）--
	[HideInInspector]
	public	float	_fCurLife	= -1.0f;			// 自分の消えるまでの時間.

	[HideInInspector]
	public	bool	_bIsNosearchToEnemy;						// 基本、敵が狙ってくるかどうかのフラグ(trueは狙ってこない設定).

	[HideInInspector]
	public	bool	_bIsNosearchToEnemy_Sequence;				// 演出中、敵が狙ってくるかどうかのフラグ(trueは狙ってこない設定).
	
	// ナイトの被弾加算バフ用.
	protected bool				_bIsNonTargetting;		// 標的外にするフラグ(一時的に敵の標的位置から除外する).
	
	private bool				_bLoad3D;		// 遅延ロード系コールバック処理後のバトルボタン系ボックス最小化対応.

	[HideInInspector]
	public int		_iCurrentMissionLevel;		// 相手のミッションのレベルを保存しておくparam.

	// 足破壊演出用power値.
	protected int	_iLegBrokenEffectLSlot	= -1;
	protected int	_iLegBrokenEffectRSlot	= -1;
	
	protected float	_fCurLegBrokenTime;
	protected float	_fLegBrokenTime;
	
	protected int	_iCurLegBroken_Capa;			// 足破壊判定される直前のFarmAttackの値(取っ払う).
	
	// 砲塔破壊演出用power値.
	protected int	_iTopBrokenEffectSlot	= -1;
	
	protected float	_fCurTopBrokenTime;
	protected float	_fTopBrokenTime;
	
	protected int	_iCurTopBroken_Capa;			// 砲塔破壊判定される直前のFarmAttackの値(取っ払う).
	
	// 射撃破壊演出用power値.
	protected int	_iWeaponBrokenEffectLSlot	= -1;
	protected int	_iWeaponBrokenEffectRSlot	= -1;
	
	protected float	_fCurWeaponBrokenTime;
	protected float	_fWeaponBrokenTime;
	
	protected int	_iCurWeaponBroken_Capa;		// 足破壊判定される直前のFarmAttackの値(取っ払う).


	/// <summary>
	/// UpdateTank counts this down each active frame and clamps it at zero, so a positive value
	/// means hit-stop is still in effect.
	/// </summary>
	public float _fCurHitstopTime;					// 現在のヒットストップ時間.
	
	
	private Defines.TankCapability[]	_capaList;

	// 能力ごとの機能分類一覧.

	public Defines.Capa_Resist			_resist;
	public Defines.Capa_HP				_HP;
	public Defines.Capa_SearchRange		_searchRange;
	public Defines.Capa_Weight			_weight;
	public Defines.Capa_Reduction		_reduction;
	public Defines.Capa_Radius			_radius;
	public Defines.Capa_Speed			_speed;
	public Defines.Capa_Accel			_accel;
	public Defines.Capa_Troubleproof	_tpWeapon;
	public Defines.Capa_Troubleproof	_tpTop;
	public Defines.Capa_Troubleproof	_tpLeg;
	public Defines.Capa_AttackRange		_attackRange;
	public Defines.Capa_DamageArea		_damageArea;
	public Defines.Capa_Reload			_reload;
	public Defines.Capa_Attack			_attack;
	public Defines.Capa_CriticalPercent _criticalPercent;
	public Defines.Capa_Critical		_critical;
	public Defines.Capa_Accuracy		_accuracy;
	public Defines.Capa_SkillRange		_skillRange;		// スキルレンジ.

	public int							_iAvoidance;		// 回避
	public int							_iAvoidance_Once;	// 回避(うずしおの同時に発生した被ダメージは回避できない処理をするための変数)

	// 敵検索中フラグ(スキルレンジを使用した時の新規になった敵も含むため専用補正変数を用意).
	public bool	_bEnemyTankAllSearched		= false;	// 全ての敵が発見しているかどうか.
	public int	_iEnemyTankSearchedType;		// 敵戦車を見たことある.
	public bool	_bEnemyFieldObjectAllSearched	= false;	// フィールドオブジェクトが全て見たことあるかどうかのフラグ.

	// コリジョン判定のずれ判定(Tank or Player)。 (マイナス値を入れた場合は100%にするみたいな感じ).
	public int	_iAntiSlidingPer;

	// バフ、デバフのついている時間割合.
	public float	_fAddBuffTimeRate;
	public float	_fSubtractDeBuffTimeRate;

	public int	_iCriticalPercent_Add;		// クリティカル発動率増加力.

	public int	_iSkillCoolTime_ReducePer;	// スキルクールタイムの短縮力.

	//-- Editor閲覧用変数 --//
	public int	_iSettingAttackMax = -1;				// 設定攻撃力Max.
	public int	_iSettingAttackMin = -1;				// 設定攻撃力Min.
	public int	_iSettingCriticalPercent = -1;			// 設定クリティカル率.
	public int	_iSettingReload = -1;					// 設定リロード時間.

	[HideInInspector]
	public int[]	_iCurAttackAdd;					// 現在の攻撃力変動値(基準 All を参照)
	[HideInInspector]
	public int[]	_iCurAttackAddPer;				// 現在の攻撃力変動値(基準 / 100 を参照).

	[HideInInspector]
	public int[]	_iCurAccuracyAdd;				// 現在の命中力変動値(基準 All を参照)
	[HideInInspector]
	public int[]	_iCurAccuracyAddPer;			// 現在の命中力変動値(基準 / 100 を参照).

	[HideInInspector]
	public int[]	_iCurHPAdd;						// 現在のHP変動値(基準 All を参照)
	[HideInInspector]
	public int[] 	_iCurHPAddPer;					// 現在のHP変動値(基準 / 100 を参照).

	[HideInInspector]
	public int[]	_iCurHitstopReductionAdd;		// 現在のひるみ緩和変動値(基準 All を参照)
	[HideInInspector]
	public int[]	_iCurHitstopReductionAddPer;	// 現在のひるみ緩和変動値(基準 / 100 を参照).

	[HideInInspector]
	public int[]	_iCurAccelAdd;					// 現在の加速変動値(基準 All を参照)
	[HideInInspector]
	public int[]	_iCurAccelAddPer;				// 現在の加速変動値(基準 / 100 を参照).

	[HideInInspector]
	public int[]	_iCurCriticalPercentAdd;		// 現在のクリティカル発動率変動値(基準 All を参照)
	[HideInInspector]
	public int[]	_iCurCriticalPercentAddPer;		// 現在のクリティカル発動率変動値(基準 / 100 を参照).

	protected bool		_bIsDisAppear;					// 消失フラグ.
	
	protected float _fDeadDelayTime;				// 破壊までの時間(種類ごとに違うのでしっかり指定する必要がある).
	
	protected bool	_bIsFront_Dead;					// 正面から破壊されたかどうかのフラグ.
	
	protected Tank	_tankAttacker_Dead;				// 破壊した攻撃側(トロフィー判定処理に必要).
					
	protected int	_iCurDeadSearch_Capa;			// 破壊時の警戒範囲値変動(STAGE_START直後の演出で索敵されないよう変更する、STAGE_CLEAR時に戻す).

	[HideInInspector] public bool	_bIsingCollision;				//!< 衝突合わせのためのフラグ
	
	//-- コンストラクタ --
	public Tank()
	{
		// Every modifier array gets three slots here, so the arrays exist before any setup code
		// indexes them.
		_iCurAttackAdd				= new int[ 3 ];
		_iCurAttackAddPer			= new int[ 3 ];
		_iCurAccuracyAdd			= new int[ 3 ];
		_iCurAccuracyAddPer			= new int[ 3 ];
		_iCurHPAdd					= new int[ 3 ];
		_iCurHPAddPer				= new int[ 3 ];
		_iCurHitstopReductionAdd	= new int[ 3 ];
		_iCurHitstopReductionAddPer	= new int[ 3 ];
		_iCurAccelAdd				= new int[ 3 ];
		_iCurAccelAddPer			= new int[ 3];
		_iCurCriticalPercentAdd		= new int[ 3 ];
		_iCurCriticalPercentAddPer	= new int[ 3 ];
	}
	
	/*************************************************/
	
	/// <summary>
	/// 味方戦車かどうかを返す.
	/// </summary>
	/// <returns>true = 味方戦車、　false = それ以外</returns>
	public bool IsPlayerTank()
	{
		// True only on the PLAYER side with an id from 0 to 4. For example, id 5 on the player
		// side returns false here and falls to IsNPCTank instead.
		return (_eTankSide == E_TANK_SIDE.PLAYER && ( _iTankId >= 0 && _iTankId < 5 )) ? true : false;
	}
	
	/// <summary>
	/// 味方マルチ戦力戦車かどうかを返す.
	/// </summary>
	/// <returns></returns>
	public bool IsPlayerTank_Friend()
	{
		// Also overwrites _stTeamData with the sortie lookup result, even when it returns false. A
		// missing team returns false; only team type 1 counts.
		_stTeamData = SharedData.FindTeamSortie( _iTankId );
		if( _stTeamData == null ){
			return false;
		}
		
		if( _stTeamData.iTeamType == 1 ){
			return true;
		}
		return false;
	}

	/// <summary>
	/// 味方助っ人戦力戦車かどうかを返す.
	/// </summary>
	/// <returns></returns>
	public bool IsPlayerTank_Guest()
	{
		// Same lookup and _stTeamData overwrite as IsPlayerTank_Friend, but matches team type 2.
		_stTeamData = SharedData.FindTeamSortie( _iTankId );
		if( _stTeamData == null ){
			return false;
		}
		
		if( _stTeamData.iTeamType == 2 ){
			return true;
		}
		return false;
	}

	/// <summary>
	/// 「NPC」の戦車かどうかを返す.
	/// </summary>
	/// <returns>true = NPC戦車、　false = それ以外</returns>
	public bool IsNPCTank()
	{
		// Complements IsPlayerTank: player side with id 5 or above, excluding net tanks. A
		// negative id on the player side is neither a player tank nor an NPC.
		return (_eTankSide == E_TANK_SIDE.PLAYER && ( _iTankId >= 5 && !IsNetTank() )) ? true : false;
	}

	/// <summary>
	/// 敵戦車かどうかを返す.
	/// </summary>
	/// <returns>true = 敵戦車、　false = それ以外</returns>
	public bool IsEnemyTank()
	{
		return ( _eTankSide == E_TANK_SIDE.ENEMY ) ? true : false;
	}

	/// <summary>
	/// 自身(対人戦用)の戦車かどうかを返す.
	/// </summary>
	public virtual bool IsNetTank()
	{
		// The base tank is never a net tank; a subclass overrides this to report true, which also
		// removes it from IsNPCTank.
		return false;
	}

	/// <summary>
	/// ボスの敵戦車かどうかを返す.
	/// </summary>
	public bool IsBossEnemyTank()
	{
		return _bIsBossEnemy;
	}

	// 攻撃モーション状態か取得.
	public E_ATTACK_STATE 	GetCurAttackState()
	{
		return _eAttackState;
	}

	// 攻撃モーション状態を変更.
	public void	Change_AttackState( E_ATTACK_STATE newState )
	{
		_eAttackState	= newState;
	}

	public TankSubLeg SubLeg {
		get{ return _subLeg; }
	}

	//------------
	// ゲーム内で使用しているgame object(アニメーション上にはあるがゲーム内では使用していない)	もアリ.
	public GameObject GetNode_GameObject( GameObjectNodeType type )
	{
		// The leg and weapon cases forward to the sub components. Only the right-weapon case
		// checks for a missing component and returns null. Any type not listed also returns null.
		switch( type )
		{
		case GameObjectNodeType.eLeg_AniJump:
			return	_subLeg.GetLegAniJump();
			
		case GameObjectNodeType.eLeg_PosTop:
			return _goNodePosTop;

		case GameObjectNodeType.eLeg_EffL :
			return _subLeg.GetLegEffL();
		
		case GameObjectNodeType.eLeg_Effd :
			return _subLeg.GetLegEffd();
			
		case GameObjectNodeType.eTop_HP:
			return _goNodeHpBar;
			
		case GameObjectNodeType.eWeapon_Effe:
			return _subWeapon.GetWeaponEffe();

		case GameObjectNodeType.ePos_W1:
			return _goNodePos_W1;

		case GameObjectNodeType.eRot_Top:
			return _goNodeTopRotate;
			
		case GameObjectNodeType.eLeg_EffR:
			return _subLeg.GetLegEffR();
			
		case GameObjectNodeType.eWeaponR_Effe:
			return ( _subWeaponR != null ) ? _subWeaponR.GetWeaponEffe() : null;
			
		case GameObjectNodeType.eLeg_Effs:
			return _subLeg.GetLegEffs();
		}
		
		return null;
	}

	public bool IsNotAppearance {
		get {
			// True only in the exact NONE state, the state Release resets to.
			return _eState == E_TANK_STATE.NONE;
		}
	}
	public bool IsAppearance {
		get {
			// Relies on enum order: only states ordered after APPEARANCE count, so the APPEARANCE
			// state itself returns false.
			return ( _eState > E_TANK_STATE.APPEARANCE );
		}
	}
	
	public bool IsActive {
		get {
			// Strictly after ACTIVE in enum order. UpdateTank and _FixedUpdate use this to skip
			// timers, animation and slant correction during appearance and destruction.
			return ( _eState > E_TANK_STATE.ACTIVE );
		}
	}
	
	public bool IsDead {
		get {
			return ( _eState == E_TANK_STATE.DEAD );
		}
	}
	
	public bool IsDeadDamage {
		get {
			return ( _eState == E_TANK_STATE.DEAD_DAMAGE );
		}
	}
	
	/// <returns> true = 撃破演出中のステートが足パーツ消し演出以上の時.	</returns>
	public bool IsDestroyedTank()
	{
		// Needs both the DEAD state and a die sub-state at or beyond eLeg_PartsOff, so the earlier
		// bombing and smoke steps still count as not destroyed.
		return ( IsDead && ( _curDieState >= eDieState.eLeg_PartsOff ) ? true : false );
	}
	
	/// <returns> true = 死亡後のトロフィー獲得処理演出が終了された時.</returns>
	public bool IsEndedTank()
	{
		return ( IsDead && _bIsEndedTank ? true : false );
	}

	public bool IsKinematic
	{
		get{ 
			// The getter refreshes the cached field from the physics component. Without physics it
			// reports false, even if the setter stored true.
			_bKinematic = ( _tankPhysics != null	) ? _tankPhysics.IsKinematic : false;
			return _bKinematic;;
		}
		set{ 
			_bKinematic = value;
			if( _tankPhysics != null	){
				_tankPhysics.IsKinematic = _bKinematic;
			}
		}
	}
	
	public int CurrentWayPointIndex
	{
		// Returns 0 when no waypoint system is attached, which is the same as the first waypoint.
		get{ return (_wayPointSystem == null ) ? 0 : _wayPointSystem._iCurrentWayPointIndex; }
	}

	public bool IsEnableRenderer
	{
		get{ return _bEnableRenderer; }
		set{
			// Only a real change does work. Enabling restores the enemy or player layer by side,
			// and disabling moves both the transform hierarchy and the stored colliders to
			// LAYER_NO_RENDER.
			bool oldValue = _bEnableRenderer;
			_bEnableRenderer = value;
			if ( oldValue != _bEnableRenderer ){
				if ( _bEnableRenderer ){
					if(IsEnemyTank()){
						ChangeLayersRecursively( Define.LAYER_ENEMY	);
						ChangeColliderLayer( Define.LAYER_ENEMY	);
					}else{
						ChangeLayersRecursively( Define.LAYER_PLAYER );
						ChangeColliderLayer( Define.LAYER_PLAYER );
					}
				}else{
					ChangeLayersRecursively( Define.LAYER_NO_RENDER );
					ChangeColliderLayer( Define.LAYER_NO_RENDER );
				}
			}
		}
	}

	// 後半にシェーダー変更の記述もある.
	protected bool		__updateCrateShow()
	{
		// Returns true while the effect is running, and UpdateTank then skips the rest of the
		// frame. A negative timer means no effect, so it returns false.
		if( _fCurCreateShowDelayTime < 0.0f ){
			return false;
		}
		
		_fCurCreateShowDelayTime	-= Time.deltaTime;
		
		if( _fCurCreateShowDelayTime <= 0.0f ){
			// Snapping to -1 on the finishing frame makes the next call return false. This frame
			// still returns true after restoring the shader below.
			_fCurCreateShowDelayTime	= -1.0f;
		}

		// 演出が終わったターン.
		if( _fCurCreateShowDelayTime <= 0.0f ){
			ChangeOriginShader();
		
		// 演出最中.
		}else{
			// Mathf.Lerp clamps t to 0..1, so alpha stays 0 until half a second remains, then
			// rises linearly. For example, 0.3 s left gives t 0.6 and alpha 0.4.
			float fPow = Mathf.Lerp( 1.0f, 0.0f, _fCurCreateShowDelayTime * 2.0f );
			ChangeAlpha( gameObject, fPow );
		}
		return true;
	}
	
	//-- 1fに1回更新される部分.--//
	public void UpdateTank()
	{
		// 表示演出中はこのクラスの処理全体を行わない.
		if(__updateCrateShow() == true ) return;
		
		// ポーズ中はスキップする.
		if( _bPauseFixedUpdate ) return;
		
		//-- 破壊による自身消えるまで --(削除までの時間、後のパラメータで変更可)
		if( _fCurLife > 0.0f ){
			// Only a positive value is a running countdown, and the default -1 means none. When it
			// crosses zero, Dead is called once, because the value is then no longer positive.
			_fCurLife	-= Time.deltaTime;
			
			// 消えるタイミング.
			if( _fCurLife <= 0.0f ){
				Dead( false, false );
			}
		}

		// ステートの種類で分岐処理がある.
		switch ( _eState ) {
		// This dispatch runs before the IsActive check below, so part changes and death updates
		// proceed even while the tank is not active.
		case E_TANK_STATE.CHANGE_PARTS:	// 部位交換中.
			UpdateChangeParts();
			break;
			
		case E_TANK_STATE.DEAD_DAMAGE:	// 撃破演出中.
			UpdateDead_Damage();
			break;
			
		case E_TANK_STATE.DEAD:			// 破壊演出中.
			UpdateDead();
			break;

		default:
			break;
		}
		// 登場演出中や破壊演出時に戦車配置を行わないようにする.
		if( !IsActive ) return;
			
		// ヒットストップ時間を経過させる.
		if( _fCurHitstopTime > 0.0f ) {
			// Clamped to zero so the positive check above stops firing and readers never see a
			// negative hit-stop.
			_fCurHitstopTime	-= Time.deltaTime;
			if( _fCurHitstopTime < 0.0f ) {
				_fCurHitstopTime = 0.0f;
			}
		}

		//-- 各種破壊演出時間 --
		if( _fCurLegBrokenTime > 0.0f ){			// 足.
			// Each part-broken timer calls its repair method exactly once, on the frame it reaches
			// zero or below; a timer already at zero does nothing.
			_fCurLegBrokenTime	-=	Time.deltaTime;
			if( _fCurLegBrokenTime <= 0.0f ){
				__repairLegBroken();
			}
		}

		if( _fCurTopBrokenTime > 0.0f ){			// 砲塔.
			_fCurTopBrokenTime	-=	Time.deltaTime;
			if( _fCurTopBrokenTime <= 0.0f ){
				__repairTopBroken();
			}
		}

		if( _fCurWeaponBrokenTime > 0.0f ){			// 砲身.
			_fCurWeaponBrokenTime	-=	Time.deltaTime;
			if( _fCurWeaponBrokenTime <= 0.0f ){
				__repairWeaponBroken();
			}
		}

		// アニメーションクラスの更新
		UpdateAction();
		
		// 移動ルート.
		if( _wayPointRouteRenderer != null ) {
			// The route line shows while tracing and hides at END. In other waypoint states it
			// shows unless the tank has left the route. A dead tank or a missing waypoint system
			// always hides it.
			bool traceFlag = false;
			if( ! IsDead && _wayPointSystem != null ) {
				switch( _wayPointSystem._eState ) {
				case WayPointSystem.E_WP_STATE.TRACE:
					traceFlag = true;
					break;
				case WayPointSystem.E_WP_STATE.END:
					traceFlag = false;	// その場停止した状態.
					break;
				default:
					traceFlag = ( !_wayPointSystem._IsOutOfRoute ) ? true : false;
					break;
				}
			}
			if( traceFlag ) {
				// The tracer position is set first, so the render points and then the mesh are
				// rebuilt from the tank's current place.
				UpdateWayPointRouteRendererTracer();
				UpdateWayPointRouteRenderer();
				_wayPointRouteRenderer.UpdateMesh();
			} else {
				// Setting zero vertices clears the line without removing the renderer, so it can
				// reappear on a later frame.
				_wayPointRouteRenderer.SetVertexCount( 0 );
			}
		}
	}

	/***********************************************/
	
	// 移動、攻撃行動When state is main, via FixedUpdate.
	protected override void  _FixedUpdate(){
		switch ( _eState ) {
		case E_TANK_STATE.MAIN:			// メイン(予約棟あり).
			// In MAIN, physics movement runs before UpdateMain, and a kinematic tank does not
			// move. Other states skip both movement and UpdateMain.
			if( _tankPhysics != null ){
				// TankPhysics.UpdateMovement()から移された戦車の移動処理.
				if( !IsKinematic ) _tankPhysics.UpdateMovement( Time.fixedDeltaTime );
			}
			
			UpdateMain( Time.fixedDeltaTime );
			break;

		default:
			break;
		}
	
		// 登場演出中や破壊演出時にパーツスラント演出を行わないようにする.
		if( !IsActive ) return;

		// パーツの傾きを打ち消す.
		if( _bEnablePartsSlant ){
			// Runs only when active and when part slant correction is enabled.
			CounteractPartsSlant();
		}
	}

	protected override void  _OnDestroy(){
		// Also unregisters here, so a tank destroyed without the DestroyGameObject helpers still
		// leaves the manager.
		RemoveSelfRegister();	// 自身を登録から解除する処理(無理やり消した時用に設定しておく).
	}
	
	private void UpdateMain( float fDeltaTime )
	{
		// パーツが外れている(00_Scene読み込み時で無い場合処理しない).
		if( null == _goLegObject ||
			null == _goTopObject ||
			null == _goWepObject ) {
			// All three part objects must exist; until they are loaded, AI, skills, status, attack
			// and bullet handling are all skipped.
			return;
		}
		
		if( _AiController != null ) {
			_AiController.UpdateAI( fDeltaTime );	// AIが考える処理.
		}
		
		if( _aggroMgr != null ) {	// 敵の標的になった際にプライオリティを決めて攻撃対象を決める人類型の処理.
			_aggroMgr.UpdateAggroMgr( fDeltaTime );
		}
		
		
		// 移動停止アニメーションに移行する処理.
		//--------------------------------------
		if( _tankPhysics != null ){
			if( !IsKinematic && _eBaseAction == E_ANIM_ACTION.MOVE ) {
				// && binds tighter than ||: idle starts when braking with the remaining stop time
				// at or under MOVE_STOP_ANIME_START_SEC, or whenever the move state is STOP.
				if( IsMoveStateBraking() && _tankPhysics._fCurrentRestBrakeStopTime <= MOVE_STOP_ANIME_START_SEC || _eMoveState == E_MOVE_STATE.STOP ) {
					ChangeAction( E_ANIM_ACTION.IDLE, false );
				}
			}
		}
		//--------------------------------------
		
		
		// フィールドが持ってるスキル効果が戦車のステータスに反映される.
		_skillPerk.OnBattling();
		_skillPerk.OnHP();
		_skillPerk.OnMoving();
		_skillPerk.OnSearchArea();


		// 戦車のステータスが最終的に演算される.
		UpdateStatus();

		// 攻撃.
		UpdateAttack( fDeltaTime );

		// 被弾した弾を順次処理していく.
		UpdateBullet( fDeltaTime );
	}

	// ボスの派生先で使用.
	public virtual void UpdateSkillPerk(){
		// Uses Time.deltaTime rather than a passed delta. The condition object is optional, but
		// the perk object is called unconditionally.
		if( _skillCondition != null )_skillCondition.UpdateSkillCondition( Time.deltaTime );		// 条件処理.
		_skillPerk.UpdateSkillPerk( Time.deltaTime );		// 持ち主スキル効果の条件達成判定をキャラクター1人ごとに更新する.
	}

	public virtual void UpdateBossSkill( float fDeltaTime ){
		if( _bossSkillMgr != null ) {
			_bossSkillMgr.UpdateBossSkillMgr( fDeltaTime );
		}
	}

	/// <summary>
	/// パーツ換装時に行われる処理.
	/// </summary>
	private void UpdateChangeParts()
	{
		//換装
		CreateParts();
		
		//通常状態に戻る
		_eState = E_TANK_STATE.MAIN;
	}

	///リリース
	public void Release () {
		// Removes the tank from the manager and resets it to NONE, which makes IsNotAppearance
		// true again.
		BattleTankManager.instance.RemoveTank( this );
		_eState = E_TANK_STATE.NONE;
	}

	///出現
	public void  Appearance ( bool i_FriendApp = false ){

		// 既に出現している場合は何もしない.
		if( IsAppearance ) return;

		// Marks friend tanks before entering APPEARANCE; the early return above means an appeared
		// tank keeps its flags unchanged.
		if( i_FriendApp ) {
			OnFlag( E_TANK_FLAG.FRIEND_TANK );
		}
		
		_eState = E_TANK_STATE.APPEARANCE;
	}
	
	public void CallCameraTarget()
	{
		
	}
	
	// カメラターゲットを解除する.
	public void CallNotCameraTarget()
	{
		// Deferred to a coroutine because the leg object may not be loaded yet.
		StartCoroutine( CoCallNotCameraTarget() );
	}
	
	private IEnumerator CoCallNotCameraTarget()
	{
		// Polls once per frame until the leg object exists; if it never loads, the coroutine keeps
		// waiting.
		while( null == _goLegObject ){
			yield return new WaitForEndOfFrame();
		}
		TankSub sub = _goLegObject.GetComponent<TankSub>();
		if( sub != null ){
			sub.CallNotCameraTarget();
		}
	}

	/// <summary>
	/// 指定されたフラグを持つかどうかを返す.
	/// </summary>
	public bool IsFlag( E_TANK_FLAG i_Flag )
	{
		// True when any bit of the given mask is set, so passing several flags combined asks
		// whether any one of them is on.
		return ( 0 == ( _eTankFlag & i_Flag ) ) ? false : true;
	}
	
	/// <summary>
	/// 指定されたフラグを立てる.
	/// </summary>
	/// <param name="eFlag">フラグ</param>
	public void OnFlag( E_TANK_FLAG eFlag )
	{
		_eTankFlag |= eFlag;
	}
	
	/// <summary>
	/// 指定されたフラグを下ろす.
	/// </summary>
	/// <param name="eFlag">フラグ</param>
	public void OffFlag( E_TANK_FLAG eFlag )
	{
		_eTankFlag &= ~eFlag;
	}
	
	/// <summary>
	/// パーツ交換中かどうかを返す.
	/// </summary>
	/// <returns>true = パーツ交換中、　false=パーツ換装が起こっていない</returns>
	public bool IsChangingParts()
	{
		// Only the LEG, TOP and WEAPON bits count; any other bits in _eChangeParts are ignored
		// here.
		return ( 0 < ( _eChangeParts & (E_PARTS_TYPE.LEG | E_PARTS_TYPE.TOP | E_PARTS_TYPE.WEAPON ) ) ) ? true : false;
	}
	
	/// <summary>
	/// 指定パーツが交換中かどうかを返す.
	/// </summary>
	public bool IsChangePartsFlag( E_PARTS_TYPE eFlag )
	{
		// Like IsFlag, a combined mask returns true if any one of the given parts is flagged.
		return ( 0 == ( _eChangeParts & eFlag ) ) ? false : true;
	}
	
	/// <summary>
	/// 指定されたパーツ交換フラグを立てる.
	/// </summary>
	/// <param name="eFlag">フラグ</param>
	public void OnChangePartsFlag( E_PARTS_TYPE eFlag )
	{
		_eChangeParts |= eFlag;
	}
	
	/// <summary>
	/// 指定されたパーツ交換フラグを下ろす.
	/// </summary>
	/// <param name="eFlag">フラグ</param>
	public void OffChangePartsFlag( E_PARTS_TYPE eFlag )
	{
		_eChangeParts &= ~eFlag;
	}

	public void StartWayPointTrace( WayPointContainer i_Container, int i_Index ) {
		// Restarts tracing with the system's current path-finding setting. If the tank was in its
		// final trace braking, braking is started again.
		_wayPointSystem.StartTrace( i_Container, i_Index, _wayPointSystem.IsEnabledTraceRoutePathFinding );
		if( _eMoveState == E_MOVE_STATE.BRAKING_TRACE_LAST ) {
			_tankPhysics.StartBraking();
		}
		return;
	}

	public void UpdateWayPointRouteRenderer() {
		if( _wayPointRouteRenderer == null )return;
		_wayPointRouteRenderer.UpdateRenderPoint();
	}

	public void UpdateWayPointRouteRendererTracer() {
		if( _wayPointRouteRenderer == null )return;
		// The renderer is given the tank's position and up vector, and its start index is one past
		// the current waypoint; for example, at index 2 the line starts from point 3.
		_wayPointRouteRenderer.TracerPointPosition	= transform.position;
		_wayPointRouteRenderer.TracerPointNormal	= transform.up;

		// レンダラへ送信するStartBasePointIndex.
		if( _wayPointSystem != null )	{
			// 次の目標地点からを基点とするためIndex+1
			_wayPointRouteRenderer.CurrentStartBasePointIndex = _wayPointSystem._iCurrentWayPointIndex + 1;
		}
	}

	public void DestroyGameObjectImmediate()
	{
		DestroyGameObjectImmediate( false );
	}
	
	public void DestroyGameObjectImmediate( bool i_AllowDestroyingAssets )
	{
		// Unregisters first, so the manager stops seeing the tank before Unity destroys it.
		onBeforeDestroy();
		GameObject.DestroyImmediate( this.gameObject, i_AllowDestroyingAssets );
	}
	
	public void DestroyGameObject()
	{
		DestroyGameObject( 0f );
	}
	
	public void DestroyGameObject( float i_Time )
	{
		onBeforeDestroy();
		// Unregistering happens at once even when i_Time delays the actual destruction.
		GameObject.Destroy( this.gameObject, i_Time );
	}

	/// <summary>
	/// Destroy/DestroyImmediateをコールする前に呼ばれる処理.
	/// </summary>
	private void onBeforeDestroy() {
		RemoveSelfRegister();	// 自身を登録から解除する処理.
	}
	
	/// <summary>
	/// 登録から自身を解除する.
	/// </summary>
	public void RemoveSelfRegister() {
		// With the collider array cleared, ChangeColliderLayer returns without doing anything.
		// Each step checks for a missing physics component or manager, so this tolerates partial
		// setup.
		_aCollider = null;	// 10_Battleからの削除用.
		
		// 10_Battleからの削除用.
		if( _tankPhysics != null ) {
			_tankPhysics.RemoveAllIgnorableCollider();
		}
		
		BattleTankManager btm = BattleTankManager.instance;
		if( btm != null ) {
			btm.RemoveTank( this );
		}
	}

	/// <summary>
	/// 停止状態かどうかを返す.
	/// </summary>
	public bool IsMoveStateBraking() {
		// Both plain braking and braking at the last trace point count as braking.
		if( _eMoveState == E_MOVE_STATE.BRAKING || _eMoveState == E_MOVE_STATE.BRAKING_TRACE_LAST ) {
			return true;
		}
		return false;
	}

	//---------------//
	// ここから非公開エリア	//
	//---------------//
	
	// TankSub系をアタッチさせる.
	private void AddComponentTankSub( GameObject goObj, TankParts stTankParts, E_PARTS_TYPE eParts )
	{
		// Only WEAPON and LEG get a sub component; TOP and any other type are ignored.
		if( goObj == null ){
			return;
		}

		switch ( eParts ){
		case E_PARTS_TYPE.WEAPON:	// 分岐済.
			TankSubWeapon.AddComponentEx( this, goObj, TANK_PAUSE_FLAG, stTankParts );
			break;

		case E_PARTS_TYPE.LEG:		// 分岐済.
			TankSubLeg.AddComponentEx( this, goObj, TANK_PAUSE_FLAG, stTankParts );
			break;
		}
	}

	/// ***** 変更部位破棄 *****
	private void RemoveWeapon( GameObject go ){
		// アニメーション情報削除
		if( go ) {
			// アニメーション情報の削除 （アニメーションが正常に再生されなくなるため、アニメーションの後に必ず行うこと).
			RemoveAnimationInfoBack( go, false );
		
			// Animation info is removed before the object is detached and destroyed.
			go.transform.parent	= null;
			GameObject.Destroy( go );
			go					= null;
		}
	}

	protected void ChangeLayersRecursively ( int iLayer ){
		// GetComponentsInChildren without includeInactive returns the root and active children
		// only, so inactive children keep their old layer.
		Transform[] trans = gameObject.GetComponentsInChildren<Transform>();	// 全レイヤー変更処理.
		foreach( Transform tran in trans ) {							// レイヤー変更処理.
			if( tran == null )continue;
			tran.gameObject.layer = iLayer;
		}
	}

	protected void ChangeColliderLayer( int iLayer ){
		// Null after RemoveSelfRegister or before the colliders are set up; then only the
		// hierarchy layers change.
		if( _aCollider == null ){
			return;
		}
	
		for( int i = 0; i < _aCollider.Length; i++ ){
			_aCollider[ i ].gameObject.layer = iLayer;
		}
	}
};
