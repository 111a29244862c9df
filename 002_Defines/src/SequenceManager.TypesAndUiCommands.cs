/*
 * Declares SequenceManager's command, mission and creation enums and its serializable chart-state
 * types, and adds chart command handlers for battle UI, tutorial pages, counters, boss skills,
 * trigger areas and tanks. Each handler takes the index of a ChartGroup in _listSequence plus
 * label arguments and integer parameters. When its work is done or its condition holds, it moves
 * that group's iCurrentChart on by one and returns true. Check handlers whose condition is not met
 * return Goto_Label with the same label arguments instead. When a precondition fails, such as a
 * missing battle scene, UI object, tank or trigger area, a handler returns false and leaves
 * iCurrentChart unchanged.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//---------------------------------------------------------------
// シーケンス管理
//---------------------------------------------------------------
public partial class SequenceManager : ga.util.Singleton<SequenceManager>
{
	// この値以下のバトル状態ではカウントダウンUIを扱わない
	private const int BATTLE_STATE_COUNTDOWN_DISABLE_MAX = 3;

    //---------------------------------------------------------------
	// シーケンス設定タイプ列挙
	//---------------------------------------------------------------
	public enum E_SEQUENCE
	{
        /// <summary>
        /// The four negative members sit apart from the command numbers, which start at
        /// END_THIS_CHART = 0. Each member without an explicit value takes the previous value plus
        /// one, so inserting or removing a member shifts the number of every later member up to the
        /// next explicit value.
        /// </summary>
        MISSION_START   = -1,
        MISSION_END     = -2,
        CHART_START     = -3,
        CHART_END       = -4,
        END_THIS_CHART		= 0,
		END_ALL_CHART,
		WAIT_THIS_CHART,
		SET_ENEMY,
		SET_ENEMY_ORDER,
		SET_ENEMY_ORDER_REINFORCE,
		SET_ENEMY_LOOP,
		SET_ENEMY_LOOP_REINFORCE,
		SET_LABEL,
		GOTO_LABEL,
		SAVE_ENEMY_DEFEAT,
		SAVE_TIME,
		CHECK_ENEMY_DEFEAT,
		CHECK_ENEMY_DEFEAT_MIDDLE,
		CHECK_ENEMY_DEFEAT_UNIQUE,
		CHECK_ENEMY_DEFEAT_B_BEFORE_A,
		CHECK_ENEMY_WIPE,
		CHECK_PLAYER_IN_AREA,
		CHECK_PLAYER_IN_AREA_UNIQUE,
		CHECK_PLAYER_MAX_SPEED,
		CHECK_PLAYER_MAX_SPEED_UNIQUE,
		/// <summary>
		/// The explicit 22 leaves 21 without a member, since CHECK_PLAYER_MAX_SPEED_UNIQUE is 20.
		/// </summary>
		CHECK_TIME_PASSAGE = 22,
		CHECK_TIME_PASSAGE_MIDDLE,
		/// <summary>
		/// The explicit 25 leaves 24 without a member, since CHECK_TIME_PASSAGE_MIDDLE is 23.
		/// </summary>
		CHECK_PLAYER_PARTS_EQUIP = 25,
		CHECK_PLAYER_PARTS_EQUIP_UNIT,
		CHECK_PLAYER_NUMBER_OF_HAGANE,
		CHECK_PLAYER_NUMBER_OF_MEMBER,
		CHECK_PLAYER_RARE_CHARACTER,
		CHECK_PLAYER_SPECIAL_LEADER,
		SET_PLAYER,
		CHECK_ENEMY_IN_AREA,
		CHECK_ENEMY_IN_AREA_UNIQUE,
		SET_COUNT,
		CALC_COUNT_ADD_SUB,
		CALC_COUNT_MULTIPLY,
		CALC_COUNT_DIVIDE,
		CHECK_COUNT_OVER,
		ESCAPE_ENEMY,
		CHECK_PLAYER_DEFEAT,
		CHECK_PLAYER_DEFEAT_UNIQUE,
		CHECK_PLAYER_DAMAGE,
		CHECK_PLAYER_DAMAGE_UNIQUE,
		CHECK_ENEMY_DAMAGE,
		CHECK_ENEMY_DAMAGE_UNIQUE,
		CHECK_PLAYER_WEIGHT,
		CHECK_PLAYER_WEIGHT_UNIT,
		CHECK_PLAYER_WEIGHT_TOTAL,
		CHECK_PLAYER_COST_TOTAL,
		CHECK_PLAYER_PLAYER_LEVEL,
		CHECK_PLAYER_NUMBER_OF_MEMBER_UNIT,
		CHECK_PLAYER_RARE_CHARACTER_UNIT,
		END_FAILED,
		DISPLAY_AREA,
		CHECK_PLAYER_PARTS_EQUIP_CATEGORY,
		CHECK_PLAYER_PARTS_EQUIP_CATEGORY_UNIT,
		CHANGE_MISSION_STEP,
		ATTACH_ENEMY_EXCEPTION_COUNT,
		PLAY_CONVERSATION,
		PLAY_ANNOUNCE,
		CHECK_ENEMY_ALIVE,
		CHECK_PLAYER_ALIVE,
		CHECK_ENEMY_IN_LINE_X,
		CHECK_ENEMY_IN_LINE_X_UNIQUE,
		CHECK_ENEMY_IN_LINE_Z,
		CHECK_ENEMY_IN_LINE_Z_UNIQUE,
		CHECK_PLAYER_IN_LINE_X,
		CHECK_PLAYER_IN_LINE_X_UNIQUE,
		CHECK_PLAYER_IN_LINE_Z,
		CHECK_PLAYER_IN_LINE_Z_UNIQUE,
		ALWAYS_ENEMYICON_DRAW_IN_COMMANDMAP,
		SET_ENEMY_AI,
		SET_NPC,
		SET_NPC_AI,
		SET_PLAYER_FIELDOBJECT,
		SET_ENEMY_FIELDOBJECT,
		SET_ENEMY_WAYPOINT,
		CHECK_ENEMY_COUNT_BELOW,
		CHECK_ALL_ENEMY_COUNT_BELOW,
		CHECK_ALL_ENEMY_DEFEAT,
		SAVE_ALL_ENEMY_DEFEAT,
		CHECK_ALL_ENEMY_DEFEAT_MIDDLE,
		SET_TANK_ICON,
		SET_FIELDOBJECT_ICON,
		SET_TANK_NOT_APPEAR_BONUS_ENEMY,
		SET_FIELDOBJECT_NOT_APPEAR_BONUS_ENEMY,
		ALWAYS_OBJECTICON_DRAW_IN_COMMANDMAP,
		SAVE_OBJECT_ENEMY_DEFEAT,
		CHECK_OBJECT_ENEMY_DEFEAT,
		CHECK_OBJECT_ENEMY_DEFEAT_MIDDLE,
		CHECK_OBJECT_DEFEAT_UNIQUE,
		CHECK_OBJECT_ENEMY_WIPE,
		CHECK_OBJECT_ENEMY_DAMAGE,
		CHECK_OBJECT_PLAYER_DAMAGE,
		CHECK_OBJECT_DAMAGE_UNIQUE,
		CHECK_OBJECT_ENEMY_ALIVE,
		CHECK_OBJECT_ENEMY_COUNT_BELOW,
		CHECK_ALL_OBJECT_ENEMY_COUNT_BELOW,
		CHECK_ALL_OBJECT_ENEMY_DEFEAT,
		SAVE_ALL_OBJECT_ENEMY_DEFEAT,
		CHECK_ALL_OBJECT_ENEMY_DEFEAT_MIDDLE,
		CHECK_OBJECT_PLAYER_DEFEAT,
		CHECK_NPC_ALIVE,
		CHECK_NPC_COUNT_BELOW,
		CHECK_NPC_DAMAGE,
		CHECK_NPC_DAMAGE_UNIQUE,
		CHECK_NPC_DEFEAT,
		SAVE_NPC_DEFEAT,
		SAVE_ALL_NPC_DEFEAT,
		CHECK_NPC_DEFEAT_MIDDLE,
		CHECK_NPC_DEFEAT_UNIQUE,
		CHECK_NPC_IN_AREA,
		CHECK_NPC_IN_AREA_UNIQUE,
		CHECK_NPC_IN_LINE_X,
		CHECK_NPC_IN_LINE_X_UNIQUE,
		CHECK_NPC_IN_LINE_Z,
		CHECK_NPC_IN_LINE_Z_UNIQUE,
		ESCAPE_NPC,
		MISSION_CONTINUE_SETTING,
		REVIVAL_TANK,
		SET_POS_TANK,
		REVIVAL_OBJECT,
		RESET_CHART,
		SET_CHART_CURRENT_COMMAND_POS,
        OBJECT_DELETE,
        SET_AREA_ONOFF,
		CHECK_AREA_STATE,

		SET_TANK_CLASS_ICON,
		SET_FIELDOBJECT_CLASS_ICON,
		SHOW_TANK_SPECIALGAUGE,
		SHOW_FIELDOBJECT_SPECIALGAUGE,
		SET_MiSSION_CUTIN_TEXT_DISPLAY,
		CHECK_CONVERSATION_STATE,
		SET_OTHER_CHART_END,
		SET_AREA_ICON,
		DISPLAY_POINT_IN_COMMANDMAP,
		PLAY_BATTLE_ANNOUNCE,
		PLAY_PREFABCUTIN,
		CHECK_PREFABCUTIN_STATE,
		CHECK_ANNOUNCE_STATE,

		CHECK_LEAVE_FROM_OBJECT,				// Object から指定範囲外に離れたら
		CHECK_APPROACH_TO_OBJECT,				// Object から指定範囲内に近づいたら
		CHECK_LEAVE_FROM_TANK,					// 味方Player機から指定範囲外に離れたら
		CHECK_APPROACH_TO_TANK,					// 味方Player機から指定範囲内に近づいたら
		SET_TANK_NOSEARCHED_ONOFF,				// 戦車の(SearchingAttack以外の)攻撃不可設定にする
		SET_CHART_PAUSE,						// 他のチャートをポーズさせる
		SET_OTHER_CHART_PLAY,					// 他のチャートを再開＆リトライチャートとして設定
		ADD_SKILL_TANK,							// 戦車にスキル設定
		MISSION_DETAIL,							// ミッション外縁ステートメント(敵補充する・キューブ壊れる・秒数経過など)表示設定
		CHECK_LEAVEAll_FROM_OBJECT,				// 味方戦車ObjectUnit全てが範囲外に出たら
		CHECK_LEAVEAll_FROM_ENEMY,				// 敵戦車が全て範囲外に出たら
		CHECK_OUTSIDE_SEARCHRANGE_UNIQUE,		// 味方戦車が敵戦車の設定色に対して索敵範囲外に出たら(Uniqueタイプ)
		CHECK_INSIDE_SEARCHRANGE_UNIQUE,		// 味方戦車が敵戦車の設定色に対して索敵範囲内に入ったら(Uniqueタイプ)
		CHECK_INSIDE_SEARCHRANGE,				// (何れかの)敵戦車が味方戦車の設定色に対して索敵範囲内に入ったら(Uniqueタイプ)
		CHECK_INSIDE_SEARCHRANGE_ALLENEMY,		// 全ての敵戦車が味方戦車の設定色に対して索敵範囲内に入ったら(Uniqueタイプ)
		PLAY_TUTORIAL,							// チュートリアル開始
		CHECK_SPEED_ON_AREAENTER,				// エリア内に入った時点で速度チェック
		CHECK_PUSH_STOPBUTTON,					// ストップボタンを押したか判定
		SET_ORDER_ONOFF,
		CHECK_PUSH_COMMANDBUTTON,
		CHECK_PUSH_ITEM,						// アイテムボタンを押したか判定
		CHECK_CHANGE_ORDER,						// 指令を変えた判定
		CHECK_PUSH_SKILLBUTTON,					// スキルボタンを押したか判定(押したスキル種類は問わない)
		CHECK_START_SKILL_ENEMY_NPC,			// EnemyOrNPCのスキルが有効になったか判定
		CHECK_START_COUNTDOWN_BOSSSKILL,		// ボスがスキル攻撃しようとしてスキル発動待ち状態か判定
		SET_ROUTEINPUT_ONOFF,					// ルート入力の有効化無効化設定
		CHECK_TUTORIAL_PAGE_STATEMENT,			// チュートリアルの指定のページの状態の確認
		CHECK_MISSED_ATTACK,					// 指定の戦車が攻撃を受けたら
		CHECK_ROUTEINPUT_CANCEL,				// CommandMap上に指でその場タップして行動キャンセルしたか
		SET_OBJECTTARGET_ONOFF,					// Objectの終端エフェクトOn/Off
		SET_ZOOM,								// CommandMapのズーム設定
		SET_ADDSKILL_IN_AREA_UNIQUETYPE,		// 敵戦車がエリア内に入って来た時に敵戦車の種類に応じてスキル(デバフ)付与
		SET_DELSKILL_IN_AREA,					// エリアアウトで指定者に付与しているスキルを取り除く
		CHECK_START_BOSSSKILL,					// 指定者がスキルを発動したか判定
		CHECK_START_SKILL_IN_AREA,				// 指定スキルを指定戦車が発動したか判定(スキル範囲内かは関係ない)
		SET_LOCK_SCALE_COMMANDMAP,				// CommandMapを拡大縮小ロックする設定
		SET_ADDSKILL_IN_AREA_LOOPTYPE,			// エリア内にいる敵戦車から順にスキル(デバフ)付与間隔をあける
		PRELOAD_SKILL_EFFECT,					// スキルで発動するエフェクトの一括ロード機構
		SET_COMMANDMAP_TAP_POINT_ON,			// CommandMap上の移動ポイント有効化.
		SET_COMMANDMAP_TAP_POINT_OFF,			// CommandMap上の移動ポイント無効化.

		// stage33追加分
		WAIT_THIS_CHART_CM,						// 指定時間待機 - CommandMap表示後から数える.
		CHECK_LASTINPUTPOINT_IN_AREA,			// 最終入力座標がエリア内に存在するか判定

		// Tutorial中専用
		SET_TUTORIAL_NEXTPAGE,					// チュートリアルページ強制移行

		// レイドボスバトル用
		SET_STOPBTN_ONOFF,						// ストップボタンの有効、無効切り替え
		SET_RADARBTN_ONOFF,						// レーダーボタンの有効、無効切り替え
		SET_COUNT_RANDOM,						// カウントにランダムで値をセット

		START_BOSS_SKILL,						// ボススキル単体開始
		CHECK_BOSSSKILL_STATE,					// ボススキルの状態を確認

		SET_COMMANDMAP_TYPEBUTTON_ONOFF,		// CommandMapのタイプボタンON、OFF

		CHECK_ITEM_USED,						// 小隊機アイテムが使われたかどうかの判定

		SET_AREA_JUMP,							// エリアの移動先設定

		CHECK_DAMAGE_OVER,						// 指定の戦車が一度に受けたダメージ量判定

		CHECK_ENTER_AREA_TANK_APPLIED_SKILLPERK,	// エリア侵入時点の戦車の搭乗者のスキルパーク保持状態確認

		SET_ENEMYTANKTARGET_ONOFF,				// 指定の戦車をターゲット不可にするかの設定

		SET_COUNTDOWNUI,						// カウントダウンUIの表示、非表示切り替え
		CHECK_COUNTDOWNUI_END,					// カウントダウンUIが終了したかを判定

		CHANGE_BGM,								// BGMの変更

		SET_COMMANDMAP_MULTISELBUTTON_ONOFF,	// マルチセレクトボタンON、OFF

		SET_DAMAGE,								// 指定の戦車にダメージを与える
		CHECK_ENEMY_DAMAGE_UNIQUE_RAID,			// 指定IdのEnemy戦車総HPに対するダメージ状況を確認
	}

	//---------------------------------------------------------------
	// ミッションタイプ列挙
	//---------------------------------------------------------------
	public enum MissionType
	{
		/// <summary>
		/// None is 0, so a default-initialised MissionType reads as None.
		/// </summary>
		None = 0,
		Enemy_Defeat,
		Goto_Area,
		Object_Defense,
		Object_Destroy,
		Enemy_n_Destroy,
		Boss_n_Destroy,
	}

	//---------------------------------------------------------------
	// FieldObject作成の際のタイプ列挙
	//---------------------------------------------------------------
	public enum eCteateFieldObjectType
	{
		Player_FieldObject = 0,
		Enemy_FieldObject,
		Skill_FieldObject,
	};

	//---------------------------------------------------------------
	// 戦車作成の際のタイプ列挙
	//---------------------------------------------------------------
	public enum eCteateTankType
	{
		NPC_Tank = 0,
		Enemy_Tank,
		BonusEnemy_Tank,

		/// <summary>
		/// The blank line does not affect numbering: Skill_Tank is 3.
		/// </summary>
		Skill_Tank,
	};

	//---------------------------------------------------------------
	// シーケンスグループクラス
	//---------------------------------------------------------------
	[System.Serializable]
	public class ChartGroup
	{
		/// <summary>
		/// iCurrentChart starts at iChartBegin, and the handlers below move it on by one each time
		/// a command completes.
		/// </summary>
		public int		iChartBegin;							// シーケンスグループの始まりのチャート
		public int		iChartEnd;								// シーケンスグループの終わりのチャート
		public int		iCurrentChart;							// 現在のチャート
		public float	fCurrentWaitTime;						// 現在の待機時間
		public float	fLimitWaitTime;							// 現在の待機時間制限
		public float	fCurrentWaitTime_CM;					// CommandMap表示後からの現在の待機時間
		public float	fLimitWaitTime_CM;						// CommandMap表示後からの待機時間制限
		public int		iSaveEnemyDefeat;						// 指定色の撃破数の保存
		public int		iSaveAllEnemyDefeat;					// 敵すべての撃破数の保存
		public int		iSaveEnemyDefeat_FieldObject;			// FieldObjectの撃破数の保存
		public int		iSaveAllEnemyDefeat_FieldObject;		// 敵すべてのFieldObjectの撃破数の保存
		public int		iSaveNPCDefeat;							// NPC撃破数の保存
		public int		iSaveAllNPCDefeat;						// NPCすべての撃破数の保存
		public float	fSaveTime;								// 時間保存
		public bool		bIsEnd;									// シーケンスグループ終了したか？
		public bool		bIsPause;								// チャートが一時停止しているか？

		// コンストラクタ
		public ChartGroup( int iBegin, int iEnd )
		{
			// A new group starts at its first chart with zeroed timers, with the listed defeat
			// counts and fSaveTime cleared, and with neither the end flag nor the pause flag set.
			iChartBegin					= iBegin;
			iChartEnd					= iEnd;
			iCurrentChart				= iChartBegin;
			fCurrentWaitTime			= 0f;
			fLimitWaitTime				= 0f;
			fCurrentWaitTime_CM			= 0f;
			fLimitWaitTime_CM			= 0f;
			iSaveEnemyDefeat			= 0;
			iSaveAllEnemyDefeat			= 0;
			iSaveNPCDefeat				= 0;
			iSaveAllNPCDefeat			= 0;
			fSaveTime					= 0f;
			bIsEnd						= false;
			bIsPause					= false;
		}

		// チャートをリセットする
		public void ResetChart()
		{
			// Rewinds to iChartBegin and clears the same fields the constructor sets, keeping
			// iChartBegin and iChartEnd, so the group replays its range from the start.
			iCurrentChart				= iChartBegin;
			fCurrentWaitTime			= 0f;
			fLimitWaitTime				= 0f;
			fCurrentWaitTime_CM			= 0f;
			fLimitWaitTime_CM			= 0f;
			iSaveEnemyDefeat			= 0;
			iSaveAllEnemyDefeat			= 0;
			iSaveNPCDefeat				= 0;
			iSaveAllNPCDefeat			= 0;
			fSaveTime					= 0f;
			bIsEnd						= false;
			bIsPause					= false;
		}
	}

	//---------------------------------------------------------------
	// CurrentAppIdクラス
	//---------------------------------------------------------------
	[System.Serializable]
	public class CurrentAppId
	{
		/// <summary>
		/// Pairs a chart index with an enemy unique id; the constructor only copies the two values.
		/// </summary>
		public int		iChart;
		public int		iEnemyUniqueId;

		// コンストラクタ
		public CurrentAppId( int iChart, int iEnemyUniqueId )
		{
			this.iChart				= iChart;
			this.iEnemyUniqueId		= iEnemyUniqueId;
		}
	}

	//---------------------------------------------------------------
	// カウンタークラス
	//---------------------------------------------------------------
	[System.Serializable]
	public class Counter
	{
		/// <summary>
		/// Set_Count_Random finds counters in _listCounter by this id and adds a new Counter when
		/// none matches.
		/// </summary>
		public int		iCountId;
		public int		iValue;

		// コンストラクタ
		public Counter( int iCountId, int iValue )
		{
			this.iCountId	= iCountId;
			this.iValue		= iValue;
		}
	}

	//---------------------------------------------------------------
	// CommandMap上の移動ポイント無効化
	//---------------------------------------------------------------
	protected bool SetCommandMap_TapPoint_Off( int iIndex, int iLabel, int iGotoLabel )
	{
		// Requires the battle scene, its command UI and that UI's battle link before anything is
		// touched.
		if( SBattle._this == null || SBattle._this._uiCommand == null || SBattle._this._uiCommand.GetSBattle == null ) {
			return false;
		}

		RouteInputManager routeInput = SBattle._this._uiCommand.RouteInputManager;
		if( routeInput == null ) {
			return false;
		}
		// Turns off the route input's inputable-area collider, passing a zero position and a 1 by
		// 1 size along with the off flag.
		routeInput.SetActiveInputableAreaCollider( false, Vector3.zero, 1, 1 );

		// 次に進める
		_listSequence[iIndex].iCurrentChart++;

		return true;
	}

	//---------------------------------------------------------------
	// 最終入力座標がエリア内に存在するか判定
	//---------------------------------------------------------------
	protected bool Check_LastInputPoint_InArea( int iIndex, int iLabel, int iGotoLabel, int iParam1 )
	{
		// Besides the scene and command UI, this check needs the RouteInputManager, because it
		// reads the last route point.
		if( SBattle._this == null || SBattle._this._uiCommand == null || SBattle._this._uiCommand.GetSBattle == null || SBattle._this._uiCommand.RouteInputManager == null ) {
			return false;
		}
		// Returns false outside the command state, so the chart waits there instead of jumping to
		// a label.
		if( !SBattle._this.IsStateCommand ) {
			return false;
		}

		TriggerArea area = _battleFlowMgr.GetTriggerArea( iParam1 );
		if( area == null ) {
			return false;
		}

		Vector2 lastPos = Vector2.zero;
		// No last point yet also returns false and leaves the chart where it is.
		if( !SBattle._this._uiCommand.RouteInputManager.GetCurrentRouteInput_LastPos( ref lastPos ) ) {
			return false;
		}

		// The last input is in CommandMap coordinates and is converted to terrain space, then
		// compared with the area centre.
		Vector3 terrainPos = SBattle._this._uiCommand.CommandMapPos_To_TerrainPos( lastPos );
		Vector3 diff = terrainPos - area.transform.position;
		diff.y = 0f;
		// Inclusive box test on world X and Z using the area's half-sizes. Example: a centre at
		// (10, 0, 20) with _fX_Size 5 and _fZ_Size 3 accepts a point at (14, 0, 23), offset (4,
		// 3), but rejects one at (16, 0, 20), offset 6 on X.
		if( diff.x >= -area._fX_Size && diff.x <= area._fX_Size && diff.z >= -area._fZ_Size && diff.z <= area._fZ_Size ) {
			// 次に進める
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}

		// Point outside the box: control goes to Goto_Label instead of advancing.
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}

	//---------------------------------------------------------------
	// チュートリアルページ強制移行
	//---------------------------------------------------------------
	protected bool SetTutorial_NextPage( int iIndex, int iLabel, int iGotoLabel )
	{
		// The battle command UI must exist as well as the tutorial manager, even though only the
		// tutorial is used.
		if( SBattle._this == null || SBattle._this._uiCommand == null || SBattle._this._uiCommand.GetSBattle == null ) {
			return false;
		}
		if( TutorialManager._this == null ) {
			return false;
		}

		// Forces the tutorial onto its next page, then the chart moves on at once without waiting
		// for that page.
		TutorialManager._this.GoNextPage();

		// 次に進める
		_listSequence[iIndex].iCurrentChart++;

		return true;
	}

	//---------------------------------------------------------------
	// ストップボタンの有効、無効切り替え
	//---------------------------------------------------------------
	protected bool SetStopBtn_OnOff( int iIndex, int iLabel, int iGotoLabel, int iParam1 )
	{
		if( SBattle._this == null || SBattle._this._uiAttack == null ) {
			return false;
		}

		// Here 0 means enabled and any other value means disabled.
		bool bOn = ( iParam1 == 0 );
		SBattle._this._uiAttack._btnStop.interactable = bOn;

		// 次に進める
		_listSequence[iIndex].iCurrentChart++;

		return true;
	}

	//---------------------------------------------------------------
	// レーダーボタンの有効、無効切り替え
	//---------------------------------------------------------------
	protected bool SetRadarBtn_OnOff( int iIndex, int iLabel, int iGotoLabel, int iParam1 )
	{
		if( SBattle._this == null || SBattle._this._uiAttack == null ) {
			return false;
		}

		bool bOn = ( iParam1 == 0 );
		// The radar is looked up through its Button component, and only its interactable flag
		// changes.
		Button btnRadar = SBattle._this._uiAttack._radar.gameObject.GetComponent<Button>();
		btnRadar.interactable = bOn;

		// 次に進める
		_listSequence[iIndex].iCurrentChart++;

		return true;
	}

	//---------------------------------------------------------------
	// カウントにランダムで値をセット
	//---------------------------------------------------------------
	protected bool Set_Count_Random( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3 )
	{
		// Finds the counter with id iParam1; -1 means none exists yet.
		int iCounterIndex = _listCounter.FindIndex( item => item.iCountId == iParam1 );
		// Unity's integer Random.Range excludes its upper bound, so the +1 makes iParam3
		// inclusive. Example: iParam2 1 and iParam3 3 call Range(1, 4) and give 1, 2 or 3.
		int iValue = UnityEngine.Random.Range( iParam2, iParam3 + 1 );
		// Missing counter: one is created with the random value; otherwise only the value of the
		// existing counter is replaced.
		if( iCounterIndex < 0 ) {
			_listCounter.Add( new Counter( iParam1, iValue ) );
		} else {
			_listCounter[iCounterIndex].iValue = iValue;
		}

		// 次に進める
		_listSequence[iIndex].iCurrentChart++;

		return true;
	}

	//---------------------------------------------------------------
	// ボススキル単体開始
	//---------------------------------------------------------------
	protected bool Start_BossSkill( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2 )
	{
		// The boss tank comes from iParam1; a missing or inactive tank returns false, so the
		// command waits.
		Tank tank = __getTank( iParam1 );
		if( tank == null || !tank.IsActive ) {
			return false;
		}

		// A dead boss, or one taking fatal damage, skips the skill and the chart still advances,
		// so it cannot stall on this command.
		if( tank.IsDead || tank.IsDeadDamage ) {
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}

		BossSkillBase bossSkill = null;
		BossSkillMgr bossSkillMgr = tank.GetBossSkillMgr();
		// Without a manager, one is created, initialised with the tank and attached to it, and
		// skill iParam2 is created on it.
		if( bossSkillMgr == null ) {
			bossSkillMgr = new BossSkillMgr();
			bossSkillMgr.InitBossSkillMgr( tank );
			tank.SetBossSkillMgr( bossSkillMgr );
			bossSkill = bossSkillMgr.CreateBossSkill( iParam2 );
		} else {
			// With an existing manager, skill iParam2 is reused if it was created before and
			// created otherwise.
			bossSkill = bossSkillMgr.GetBossSkillBase( iParam2 );
			if( bossSkill == null ) {
				bossSkill = bossSkillMgr.CreateBossSkill( iParam2 );
			}
		}
		// Starts whichever skill instance was found or just created.
		bossSkillMgr.StartBossSkill( bossSkill );

		// 次に進める
		_listSequence[iIndex].iCurrentChart++;

		return true;
	}

	//---------------------------------------------------------------
	// ボススキルの状態を確認
	//---------------------------------------------------------------
	protected bool Check_BossSkill_State( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2 )
	{
		Tank tank = __getTank( iParam1 );
		if( tank == null || !tank.IsActive ) {
			return false;
		}

		// A tank with no boss skill manager counts as not acting.
		bool bAction = false;
		BossSkillMgr bossSkillMgr = tank.GetBossSkillMgr();
		if( bossSkillMgr != null ) {
			bAction = bossSkillMgr.IsBossSkillAction();
		}

		// iParam2 0 waits for a skill in action; any other value waits for none. Example: iParam2
		// 1 on a tank without a manager gives false == false, so the chart advances.
		bool bExpect = ( iParam2 == 0 );
		if( bAction == bExpect ) {
			// 次に進める
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}

		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}

	//---------------------------------------------------------------
	// CommandMapのタイプボタンON、OFF
	//---------------------------------------------------------------
	protected bool Set_CommandMap_TypeButton_OnOff( int iIndex, int iLabel, int iGotoLabel, int iParam1 )
	{
		if( SBattle._this == null || SBattle._this._uiCommand == null || SBattle._this._uiCommand.GetSBattle == null ) {
			return false;
		}

		// Same convention as the other buttons: 0 turns the map order buttons on, any other value
		// turns them off.
		bool bOn = ( iParam1 == 0 );
		SBattle._this._uiCommand.SetMapOrderBtn_OnOff( bOn );

		// 次に進める
		_listSequence[iIndex].iCurrentChart++;

		return true;
	}

	//---------------------------------------------------------------
	// 小隊機アイテムが使われたかどうかの判定
	//---------------------------------------------------------------
	protected bool Check_UsedItem( int iIndex, int iLabel, int iGotoLabel, int iParam1 )
	{
		if( SBattle._this == null || SBattle._this._uiCommand == null || SBattle._this._uiCommand.GetSBattle == null ) {
			return false;
		}

		// Item-use tracking for iParam1 is switched on before the query on each call, so it stays
		// on while the chart waits.
		SetCheckUsedItem( iParam1, true );
		if( IsUsedItem( iParam1 ) ) {
			// Tracking is switched off only once the use is seen, just before the chart moves on.
			SetCheckUsedItem( iParam1, false );

			// 次に進める
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}

		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}

	//---------------------------------------------------------------
	// エリアの移動先設定
	//---------------------------------------------------------------
	protected bool SetAreaJump( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3, int iParam4 )
	{
		if( SBattle._this == null || SBattle._this._uiCommand == null || SBattle._this._uiCommand.GetSBattle == null ) {
			return false;
		}
		if( _battleFlowMgr == null ) {
			return false;
		}

		// iParam1 selects the trigger area, and a missing area returns false.
		TriggerArea area = _battleFlowMgr.GetTriggerArea( iParam1 );
		if( area == null ) {
			return false;
		}
		// iParam2 to iParam4 are handed to the area as its warp setting, unchanged.
		area.SetTriggerWarp( iParam2, iParam3, iParam4 );

		// 次に進める
		_listSequence[iIndex].iCurrentChart++;

		return true;
	}

	//---------------------------------------------------------------
	// 指定の戦車が一度に受けたダメージ量判定
	//---------------------------------------------------------------
	protected bool Check_TankDamageOver( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2 )
	{
		if( SBattle._this == null || SBattle._this._uiCommand == null || SBattle._this._uiCommand.GetSBattle == null ) {
			return false;
		}

		// Values 1 to 5 become zero-based slots by subtracting 1, and larger values are used
		// unchanged. Example: 1 gives 0, 5 gives 4, 6 stays 6.
		int iTankIndex = ( iParam1 <= 5 ) ? iParam1 - 1 : iParam1;
		// Maximum-damage tracking for that slot is switched on before testing it against the
		// threshold iParam2.
		SetCheckMaxDamage( iTankIndex, true );
		if( IsOverTankDamage( iTankIndex, iParam2 ) ) {
			SetCheckMaxDamage( iTankIndex, false );

			// 次に進める
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}

		// On a failed check ResetTankMaxDamage runs for the slot before the label jump.
		ResetTankMaxDamage( iTankIndex );

		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}

	//---------------------------------------------------------------
	// エリア内の戦車の搭乗者のスキルパーク保持状態確認
	//---------------------------------------------------------------
	protected bool Check_EnterAreaTankAppliedSkillPerk( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3 )
	{
		if( SBattle._this == null || SBattle._this._uiCommand == null || SBattle._this._uiCommand.GetSBattle == null ) {
			return false;
		}

		// iParam1 selects the area, and only tanks in its _listTankEnter are examined.
		TriggerArea area = _battleFlowMgr.GetTriggerArea( iParam1 );
		if( area == null ) {
			return false;
		}

		foreach( Tank tank in area._listTankEnter ) {
			// Tanks not yet on the field or already dead are ignored, as are tanks without a skill
			// perk object.
			if( tank.IsNotAppearance || tank.IsDead ) {
				continue;
			}
			if( tank.GetSkillPerk() == null ) {
				continue;
			}

			// 0:両陣営 1:味方 2:敵
			bool bSideMatch = iParam3 == 0
				|| ( iParam3 == 1 && tank._eTankSide == Defines.E_TANK_SIDE.PLAYER )
				|| ( iParam3 == 2 && tank._eTankSide == Defines.E_TANK_SIDE.ENEMY );
			// The first tank on the chosen side (iParam3) that holds perk iParam2 advances the
			// chart. An empty list, or no match, falls through to the label jump.
			if( bSideMatch && tank.GetSkillPerk().IsAppliedSkillPerk( iParam2 ) ) {
				// 次に進める
				_listSequence[iIndex].iCurrentChart++;
				return true;
			}
		}

		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}

	//---------------------------------------------------------------
	// 指定の戦車をターゲット不可にするかの設定
	//---------------------------------------------------------------
	protected bool SetEnemyTankTarget_OnOff( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2 )
	{
		Tank tank = __getTank( iParam1 );
		if( tank == null || !tank.IsActive ) {
			return false;
		}

		// Here 0 makes the tank untargetable (IsNonTargetting true) and any other value makes it
		// targetable again.
		tank.IsNonTargetting = ( iParam2 == 0 );

		// 次に進める
		_listSequence[iIndex].iCurrentChart++;

		return true;
	}

	//---------------------------------------------------------------
	// カウントダウンUIの表示、非表示切り替え
	//---------------------------------------------------------------
	protected bool SetCountdownUI_OnOff( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2 )
	{
		if( SBattle._this == null || SBattle._this._uiCommand == null || SBattle._this._uiCommand.GetSBattle == null ) {
			return false;
		}
		if( SBattle._this._uiAttack == null ) {
			return false;
		}
		// Battle states up to BATTLE_STATE_COUNTDOWN_DISABLE_MAX return false, so the command
		// waits until the battle has moved past them.
		if( (int)SBattle._this._eBattleState <= BATTLE_STATE_COUNTDOWN_DISABLE_MAX ) {
			return false;
		}

		// Unlike the button handlers, 1 shows the countdown and any other value hides it; iParam1
		// is passed to the UI with the flag.
		bool bOn = ( iParam2 == 1 );
		SBattle._this._uiAttack.OnOffCountDownUI( bOn, iParam1 );

		// 次に進める
		_listSequence[iIndex].iCurrentChart++;

		return true;
	}

	//---------------------------------------------------------------
	// カウントダウンUIが終了したかを判定
	//---------------------------------------------------------------
	protected bool CheckCountdownUI_End( int iIndex, int iLabel, int iGotoLabel )
	{
		if( SBattle._this == null || SBattle._this._uiCommand == null || SBattle._this._uiCommand.GetSBattle == null ) {
			return false;
		}
		if( SBattle._this._uiAttack == null ) {
			return false;
		}
		// Same state gate as SetCountdownUI_OnOff, so the check never passes during the early
		// states.
		if( (int)SBattle._this._eBattleState <= BATTLE_STATE_COUNTDOWN_DISABLE_MAX ) {
			return false;
		}

		// A countdown time of zero or less counts as finished.
		if( _fCurTimeCountDownUI <= 0f ) {
			// 次に進める
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}

		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}

	//---------------------------------------------------------------
	// BGMの変更
	//---------------------------------------------------------------
	protected bool ChangeBGM( int iIndex, int iLabel, int iGotoLabel, int iParam1 )
	{
		// Only the sound manager singleton is checked before the BGM is played.
		if( ga.util.SingletonMono<SoundManager>.instance == null ) {
			return false;
		}

		// iParam1 selects the track, and the Sequence_BGM play type marks the change as coming
		// from a chart.
		SBattle._this.PlayBattleBGM( iParam1, SBattle.eBattleBGMPlayType.Sequence_BGM );

		// 次に進める
		_listSequence[iIndex].iCurrentChart++;

		return true;
	}

	//---------------------------------------------------------------
	// マルチセレクトボタンON、OFF
	//---------------------------------------------------------------
	protected bool Set_CommandMap_MultiSelButton_OnOff( int iIndex, int iLabel, int iGotoLabel, int iParam1 )
	{
		if( SBattle._this == null || SBattle._this._uiCommand == null || SBattle._this._uiCommand.GetSBattle == null ) {
			return false;
		}

		// 0 turns the multi-select button on, any other value turns it off.
		bool bOn = ( iParam1 == 0 );
		SBattle._this._uiCommand.SetMultiSelBtn_OnOff( bOn );

		// 次に進める
		_listSequence[iIndex].iCurrentChart++;

		return true;
	}

	//---------------------------------------------------------------
	// 指定の戦車に最大HPの割合でダメージを与える
	//---------------------------------------------------------------
	protected bool Set_Damage( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2 )
	{
		Tank tank = __getTank( iParam1 );
		if( tank == null || !tank.IsActive ) {
			return false;
		}

		// iParam2 is a percentage of maximum HP, and integer division truncates. Example: max HP
		// 1234 at 10 gives 12340 / 100 = 123 damage.
		int iDamage = tank._HP.GetMaxHP() * iParam2 / 100;
		// The tank is passed as its own damage source, and the SequenceDamage type identifies the
		// damage as applied by a chart.
		tank.SetDamage( iDamage, 1, false, 0f, tank, null, Tank.DamageType.SequenceDamage, false, 0 );

		// 次に進める
		_listSequence[iIndex].iCurrentChart++;

		return true;
	}

	//---------------------------------------------------------------
	// 指定IdのEnemy戦車総HPに対するダメージ状況を確認
	//---------------------------------------------------------------
	private bool CheckEnemy_DamageUnique_Raid( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2 )
	{
		BattleTankManager tankMgr = ga.util.SingletonMono<BattleTankManager>.instance;
		// Returns false while the enemy side is inactive, so the check waits.
		if( !tankMgr._bEnemySideActive ) {
			return false;
		}

		// iParam2 is an enemy-side tank index. If no tank is found there, the check goes straight
		// to the label jump.
		Tank tank = tankMgr.GetTankIdx( Defines.E_TANK_SIDE.ENEMY, iParam2 );
		if( tank != null ) {
			if( !tank.IsActive ) {
				return false;
			}

			// 残りHPが指定割合以下になるダメージ量
			int iMaxHP = tank._HP.GetMaxHP();
			// Example: max HP 1000 and iParam1 30 give a border of 1000 - 300 = 700, so the chart
			// advances once current HP is 300 or less. Any iParam1 above 100 makes the border
			// negative, which Mathf.Max raises to 0, so the check passes at once.
			int iBorderDamage = Mathf.Max( iMaxHP - iMaxHP * iParam1 / 100, 0 );
			// Damage is measured from the maximum HP, so damage taken before the battle also
			// counts towards the threshold.
			if( iMaxHP - tank._HP.GetCurHP() >= iBorderDamage ) {
				// 次に進める
				_listSequence[iIndex].iCurrentChart++;
				return true;
			}
		}

		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
}
