/*
 * Interprets one chart group of a data-driven battle sequence, one row at a time. __updateChart
 * reads the row that the group's iCurrentChart points to through GetSequenceData and switches on
 * its iId as an E_SEQUENCE. Each row is either handled inline or passed, with its label and
 * integer parameters, to a helper in the same partial class. A case leaves bIsBreakNextChart true
 * to run the next row in the same call, or sets it false to stop, so one call can chain several
 * immediate rows and then halt on a row that is not ready. State is shared through _listSequence
 * entries (position, range, end and pause flags, saved counters) and through the GameManager,
 * SBattle and BattleTankManager singletons; after the loop the position is clamped into
 * iChartBegin..iChartEnd.
 */
using System.Collections.Generic;
using UnityEngine;
using ga.util;

/// <summary>
/// シーケンスマネージャー
/// </summary>
public partial class SequenceManager : ga.util.Singleton<SequenceManager>
{
	// チャートWrapper
	// 指定されたチャートグループをチェック
	protected void __updateChart( int iChartGroupIndex )
	{
		// The group index never changes during the call. Rows that act on another group
		// (RESET_CHART, SET_CHART_CURRENT_COMMAND_POS, SET_OTHER_CHART_END, SET_OTHER_CHART_PLAY)
		// compare their target against it, so a group can never reset, reposition, end or unpause
		// itself through those rows.
		int iCheckChartGroupIndex = iChartGroupIndex;
		
		// True means go on to the next row within this call, and false ends the loop with
		// iCurrentChart wherever the case left it. Starting at true makes the current row run at
		// least once per call. A case that never assigns this keeps the loop running, so unless
		// iCurrentChart moves, the same row is read again on the next pass.
		bool bIsBreakNextChart = true;
		
		// チャートの中身を更新するループ
		while( bIsBreakNextChart == true )
		{
			// 現在のチャートの中身を取得
			SequenceData.Param param = GetSequenceData( _listSequence[ iCheckChartGroupIndex ].iCurrentChart );
			// The row's iId selects the command. An id with no matching case falls to the default
			// branch, which skips the row by advancing one.
			E_SEQUENCE eSequence = (E_SEQUENCE)param.iId;
			
			// チャートの中身によってそれぞれ別の処理を実行
			switch( eSequence )
			{
				// Ends only this group and stops the loop. iCurrentChart is not advanced, so the
				// group stays on this row with bIsEnd set.
				case E_SEQUENCE.END_THIS_CHART:		_listSequence[ iCheckChartGroupIndex ].bIsEnd = true;	bIsBreakNextChart = false;	break;
				// Marks every group in _listSequence as ended, this one included, and stops.
				// iParam1 also chooses the end direction: 1 sets only _bIsEndDirectionTank, 2 sets
				// only _bIsEndDirectionObject, and any other value, such as 0, clears both.
				case E_SEQUENCE.END_ALL_CHART:		foreach ( ChartGroup chartGroup in _listSequence ){	chartGroup.bIsEnd = true;} bIsBreakNextChart = false; _bIsEndDirectionTank = ( param.iParam1 == 1 )? true : false; _bIsEndDirectionObject = ( param.iParam1 == 2 )? true : false; break;
				// The wait helper's return value decides whether this call moves past the wait row
				// or stops on it.
				case E_SEQUENCE.WAIT_THIS_CHART:	bIsBreakNextChart = Wait_ThisChart( iCheckChartGroupIndex, param.iParam1 );	break;
				// Spawn rows pass either the whole param row or its three integer parameters. The
				// order, loop and reinforce variants differ only in which helper handles them.
				case E_SEQUENCE.SET_ENEMY:			bIsBreakNextChart = SetEnemy( iCheckChartGroupIndex, param );	break;
				case E_SEQUENCE.SET_ENEMY_ORDER:	bIsBreakNextChart = SetEnemy_Order( iCheckChartGroupIndex, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.SET_ENEMY_ORDER_REINFORCE:	bIsBreakNextChart = SetEnemy_OrderReinforce( iCheckChartGroupIndex, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.SET_ENEMY_LOOP:		bIsBreakNextChart = SetEnemy_Loop( iCheckChartGroupIndex, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.SET_ENEMY_LOOP_REINFORCE:	bIsBreakNextChart = SetEnemy_LoopReinforce( iCheckChartGroupIndex, param.iParam1, param.iParam2, param.iParam3 );	break;
				// A label row has no effect when executed; it marks a position and is stepped over
				// without stopping the loop.
				case E_SEQUENCE.SET_LABEL:			_listSequence[ iCheckChartGroupIndex ].iCurrentChart += 1;	break;
				// Goto_Label's result is not assigned, so the loop keeps running and reads
				// whatever row iCurrentChart points to after the call.
				case E_SEQUENCE.GOTO_LABEL:
					Goto_Label( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel );
					break;
				// Copies the mission enemy defeat count into this group's iSaveEnemyDefeat and
				// steps on without stopping. The other SAVE_ rows below follow the same
				// copy-then-advance pattern for time, battle-wide, field-object and NPC counters.
				case E_SEQUENCE.SAVE_ENEMY_DEFEAT:	_listSequence[ iCheckChartGroupIndex ].iSaveEnemyDefeat = Singleton<GameManager>.instance.BattleData._iCurrentMissionEnemyDefeat;	_listSequence[ iCheckChartGroupIndex ].iCurrentChart += 1; break;
				// Stores the current battle time in this group's fSaveTime; the loop continues
				// with the next row.
				case E_SEQUENCE.SAVE_TIME:			_listSequence[ iCheckChartGroupIndex ].fSaveTime = Singleton<GameManager>.instance.BattleData._fCurrentTime;	_listSequence[ iCheckChartGroupIndex ].iCurrentChart += 1; break;
				// Condition rows pass the row's iLabel and iGotoLabel, plus their parameters, to a
				// helper. The helper's bool alone decides whether this call goes on to another row
				// or stops, and any change to iCurrentChart for these rows happens inside the
				// helper.
				case E_SEQUENCE.CHECK_ENEMY_DEFEAT:		bIsBreakNextChart = CheckEnemy_Defeat( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_ENEMY_DEFEAT_MIDDLE:	bIsBreakNextChart = CheckEnemy_DefeatMiddle( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_ENEMY_DEFEAT_UNIQUE:	bIsBreakNextChart = CheckEnemy_DefeatUnique( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_ENEMY_DEFEAT_B_BEFORE_A:	_listSequence[ iCheckChartGroupIndex ].iCurrentChart += 1;	break;
				case E_SEQUENCE.CHECK_ENEMY_WIPE:	bIsBreakNextChart = CheckEnemy_Wipe( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel );	break;
				case E_SEQUENCE.CHECK_PLAYER_IN_AREA:	bIsBreakNextChart = CheckPlayer_InArea( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_PLAYER_IN_AREA_UNIQUE:	bIsBreakNextChart = CheckPlayer_InAreaUnique( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_PLAYER_MAX_SPEED:	bIsBreakNextChart = CheckPlayer_MaxSpeed( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_PLAYER_MAX_SPEED_UNIQUE:	bIsBreakNextChart = CheckPlayer_MaxSpeedUnique( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				// The time-passage checks follow the same pattern; the threshold is passed in
				// iParam1.
				case E_SEQUENCE.CHECK_TIME_PASSAGE:	bIsBreakNextChart = Check_TimePassage( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_TIME_PASSAGE_MIDDLE:	bIsBreakNextChart = Check_TimePassageMiddle( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_PLAYER_PARTS_EQUIP:	bIsBreakNextChart = CheckPlayer_PartsEquip( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.CHECK_PLAYER_PARTS_EQUIP_UNIT:	bIsBreakNextChart = CheckPlayer_PartsEquipUnit( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.CHECK_PLAYER_NUMBER_OF_HAGANE:	bIsBreakNextChart = CheckPlayer_NumberOfHagane( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_PLAYER_RARE_CHARACTER:	bIsBreakNextChart = CheckPlayer_RareCharacter( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_PLAYER_SPECIAL_LEADER:	bIsBreakNextChart = CheckPlayer_SpecialLeader( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				// SetPlayer's outcome is not used and bIsBreakNextChart stays true, so the loop
				// always continues after this row.
				case E_SEQUENCE.SET_PLAYER:			SetPlayer( iCheckChartGroupIndex, param );	break;
				case E_SEQUENCE.CHECK_ENEMY_IN_AREA:	bIsBreakNextChart = CheckEnemy_InArea( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_ENEMY_IN_AREA_UNIQUE:	bIsBreakNextChart = CheckEnemy_InAreaUnique( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				// The counter rows SET_COUNT and CALC_COUNT_* also leave bIsBreakNextChart
				// untouched. The loop continues with whatever row is current after the helper
				// returns.
				case E_SEQUENCE.SET_COUNT:			Set_Count( iCheckChartGroupIndex, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CALC_COUNT_ADD_SUB:	Calc_CountAddSub( iCheckChartGroupIndex, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CALC_COUNT_MULTIPLY:	Calc_CountMultiply( iCheckChartGroupIndex, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CALC_COUNT_DIVIDE:	Calc_CountDivide( iCheckChartGroupIndex, param.iParam1, param.iParam2 );	break;
				// Compares a counter through a helper; its return value decides whether the loop
				// continues, as with the other checks.
				case E_SEQUENCE.CHECK_COUNT_OVER:	bIsBreakNextChart = Check_CountOver( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				// EscapeEnemy, like EscapeNPC further down, is called only for its effect, and the
				// loop keeps going.
				case E_SEQUENCE.ESCAPE_ENEMY:		EscapeEnemy( iCheckChartGroupIndex, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_PLAYER_DEFEAT:	bIsBreakNextChart = CheckPlayer_Defeat( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_PLAYER_DEFEAT_UNIQUE:	bIsBreakNextChart = CheckPlayer_DefeatUnique( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_PLAYER_DAMAGE:	bIsBreakNextChart = CheckPlayer_Damage( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_PLAYER_DAMAGE_UNIQUE:	bIsBreakNextChart = CheckPlayer_DamageUnique( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_ENEMY_DAMAGE:		bIsBreakNextChart = CheckEnemy_Damage( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_ENEMY_DAMAGE_UNIQUE:		bIsBreakNextChart = CheckEnemy_DamageUnique( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_PLAYER_WEIGHT:			bIsBreakNextChart = CheckPlayer_Weight( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_PLAYER_WEIGHT_UNIT:			bIsBreakNextChart = CheckPlayer_WeightUnit( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_PLAYER_WEIGHT_TOTAL:			bIsBreakNextChart = CheckPlayer_WeightTotal( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_PLAYER_COST_TOTAL:			bIsBreakNextChart = CheckPlayer_CostTotal( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_PLAYER_PLAYER_LEVEL:			bIsBreakNextChart = CheckPlayer_CommanderLevel( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_PLAYER_RARE_CHARACTER_UNIT:			bIsBreakNextChart = CheckPlayer_RareCharacterUnit( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				// Flags the battle as failed and stops. iCurrentChart is not advanced, so this row
				// stays current for the group.
				case E_SEQUENCE.END_FAILED:			Singleton<GameManager>.instance.BattleData._bFailed = true; bIsBreakNextChart = false;	break;
				// Shows or hides the command-map icon for trigger area iParam1. The lookup result
				// is kept in the _stTrrigerArea field, so it outlives this row and is overwritten,
				// possibly with null, each time this case runs.
				case E_SEQUENCE.DISPLAY_AREA:
					_stTrrigerArea = _battleFlowMgr.GetTriggerArea( param.iParam1 );
					if ( _stTrrigerArea != null )
					{
						// An iParam2 of 1 means hide, and any other value means show. For example
						// iParam2 = 0 shows the icon and iParam2 = 1 hides it.
						bool bOnAreaIcon = ( param.iParam2 == 1 )? false : true;
						BattleUICommand uiCommand = SBattle._this._uiCommand;
						// Icons are cached in _areaIconList under the area id, so repeated rows
						// for the same area reuse one icon rather than creating another.
						UnitIcon areaIcon = uiCommand._areaIconList.Find( param.iParam1 );
						
						// Hiding an area that never had an icon does nothing. An existing icon has
						// its _bEnableSetActive flag cleared and is deactivated.
						if ( bOnAreaIcon == false )
						{
							if ( areaIcon != null )
							{
								areaIcon._bEnableSetActive = false;
								areaIcon.SetActive( false );
							}
						}
						else
						{
							// On the first show for an area, the icon is built. Its GameObject is
							// named from the area id (area 3 gives "area3"), marked as an area
							// icon, linked to the trigger area and the UI command, given no
							// sprite, and registered under the same id used for the lookup.
							if ( areaIcon == null )
							{
								GameObject tankIcon = uiCommand.CreateTankIconGameObject();
								tankIcon.name = "area" + param.iParam1.ToString(); 
								areaIcon = tankIcon.GetComponent<UnitIcon>();
								areaIcon._iconType = UnitIcon.IconType.Area;
								areaIcon._bEnableSetActive = true;
								areaIcon._triggerArea = _stTrrigerArea;
								areaIcon.BattleUICommand = uiCommand;
								areaIcon._imgTank.sprite = null;
								uiCommand._areaIconList.Add( param.iParam1, areaIcon );
							}
							else
							{
								// A cached icon is enabled again rather than rebuilt.
								areaIcon._bEnableSetActive = true;
								areaIcon.SetActive( true );
							}
						}
					}
					// The row advances even when no trigger area was found for iParam1, so an
					// unknown area id is simply passed over.
					_listSequence[ iCheckChartGroupIndex ].iCurrentChart += 1;
					break;
				case E_SEQUENCE.CHECK_PLAYER_PARTS_EQUIP_CATEGORY:	bIsBreakNextChart = CheckPlayer_PartsEquipCategory( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.CHECK_PLAYER_PARTS_EQUIP_CATEGORY_UNIT:	bIsBreakNextChart = CheckPlayer_PartsEquipCategoryUnit( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				// ChangeMissionStep leaves bIsBreakNextChart true, so the loop continues with
				// whatever row is current afterwards.
				case E_SEQUENCE.CHANGE_MISSION_STEP:	ChangeMissionStep( iCheckChartGroupIndex, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.PLAY_CONVERSATION:
					
					// Until the battle state is past WAIT_START_INPUT, the row is held: the loop
					// stops without advancing, and the same row is tried the next time this group
					// is updated. The check relies on the declared order of E_BATTLE_STATE.
					if ( SBattle._this._eBattleState <= SBattle.E_BATTLE_STATE.WAIT_START_INPUT ) { bIsBreakNextChart = false; } 
					else
					{
						bool isPlayConversation = SBattle._this.PlayConversation( param.iParam1, (Defines.E_CONVERSATION_BATTLE)param.iParam2, param.iParam3, false );
						
						// The row advances and the loop continues only when PlayConversation
						// returns true. On false the loop stops with this row still current, so
						// the request is made again on a later update.
						if( isPlayConversation == true )
						{
							bIsBreakNextChart = true;
							_listSequence[ iCheckChartGroupIndex ].iCurrentChart += 1;
						}
						else
						{
							bIsBreakNextChart = false;
						}
					}
					break;
				// iParam1 selects the announcement: 1 is a reinforcement announcement, 2 is a boss
				// cut-in for tank iParam2, and any other value just steps over the row.
				case E_SEQUENCE.PLAY_ANNOUNCE:	if ( param.iParam1 == 1)
				{
					// Queues the enemy-reinforcement balloon before the player tanks are notified.
					Singleton<GameManager>.instance.Battle_ReserveBalloon(GameManager.eBalloonType.ENEMY_REINFORCEMENT);
					
					// 援軍
					List<Tank> listPlayer = SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);
					foreach ( Tank tank in listPlayer )
					{
						// Only tanks whose _iTankId is below the COMPANION_1 slot index get the
						// reinforcement perk callback; tanks at or above it are skipped.
						if ( tank._iTankId < (int)SBattle.E_SLOT_INDEX.COMPANION_1 ) 
						{
							tank.GetSkillPerk().OnReinforcement();
						}
					}
					
					// The reinforcement branch always advances and leaves the loop running.
					_listSequence[ iCheckChartGroupIndex ].iCurrentChart += 1;
				}
				else if( param.iParam1 == 2 )
				{
					// The boss branch starts as a stop with no advance. The row completes only
					// when every condition below holds, so a cut-in that cannot start yet is
					// retried on later updates, including when the tank index finds nothing.
					bIsBreakNextChart = false;
					// iParam2 is used directly as the tank index.
					Tank boss = SingletonMono<BattleTankManager>.instance.GetTankIdx(param.iParam2);
					if(boss != null)
					{
						// All four conditions must hold: the battle is past WAIT_START_INPUT, no
						// skill scene is playing, the boss tank is active, and the command state
						// is off. If any one fails, the row stays current.
						if(
							SBattle._this._eBattleState > SBattle.E_BATTLE_STATE.WAIT_START_INPUT &&
							SBattle._this.IsSkillSceneing() == false &&
							boss.IsActive == true &&
							SBattle._this.IsStateCommand == false
						)
						{
							// The cut-in object is activated before StartBossCutIn is called on
							// it.
							SBattle._this._uiBossCutIn.gameObject.SetActive(true);
							SBattle._this._uiBossCutIn.StartBossCutIn(boss);
							++_listSequence[iCheckChartGroupIndex].iCurrentChart;
							
							bIsBreakNextChart = true;
						}
					}
					else
					{
					}
				}
				else
				{
					_listSequence[ iCheckChartGroupIndex ].iCurrentChart += 1;
				}
					break;
				case E_SEQUENCE.CHECK_ENEMY_ALIVE:	bIsBreakNextChart = CheckEnemy_Alive( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_PLAYER_ALIVE:	bIsBreakNextChart = CheckPlayer_Alive( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_ENEMY_IN_LINE_X:	bIsBreakNextChart = CheckEnemy_InLineX( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.CHECK_ENEMY_IN_LINE_X_UNIQUE:	bIsBreakNextChart = CheckEnemy_InLineXUnique( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.CHECK_ENEMY_IN_LINE_Z:	bIsBreakNextChart = CheckEnemy_InLineZ( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.CHECK_ENEMY_IN_LINE_Z_UNIQUE:	bIsBreakNextChart = CheckEnemy_InLineZUnique( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.CHECK_PLAYER_IN_LINE_X:	bIsBreakNextChart = CheckPlayer_InLineX( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.CHECK_PLAYER_IN_LINE_X_UNIQUE:	bIsBreakNextChart = CheckPlayer_InLineXUnique( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.CHECK_PLAYER_IN_LINE_Z:	bIsBreakNextChart = CheckPlayer_InLineZ( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.CHECK_PLAYER_IN_LINE_Z_UNIQUE:	bIsBreakNextChart = CheckPlayer_InLineZUnique( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				// The return value of this icon helper is not assigned, unlike the field-object
				// variant below, so the loop always continues after it.
				case E_SEQUENCE.ALWAYS_ENEMYICON_DRAW_IN_COMMANDMAP:	SetAlwaysEnemyTankIcon_Draw_InCommandMap( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				// AI, NPC and field-object setup rows report through their helpers' return values
				// whether to keep going.
				case E_SEQUENCE.SET_ENEMY_AI:	bIsBreakNextChart = SetEnemyAI( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.SET_NPC:		bIsBreakNextChart = SetNPC( iCheckChartGroupIndex, param );	break;
				case E_SEQUENCE.SET_NPC_AI:	bIsBreakNextChart = SetNPCAI( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.SET_PLAYER_FIELDOBJECT:		bIsBreakNextChart = SetPlayerFieldObject( iCheckChartGroupIndex, param );	break;
				case E_SEQUENCE.SET_ENEMY_FIELDOBJECT:		bIsBreakNextChart = SetEnemyFieldObject( iCheckChartGroupIndex, param );	break;
				case E_SEQUENCE.SET_ENEMY_WAYPOINT:			bIsBreakNextChart = SetEnemyWayPoint( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_ENEMY_COUNT_BELOW:		bIsBreakNextChart = CheckEnemy_CountBelow( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_ALL_ENEMY_COUNT_BELOW:	bIsBreakNextChart = CheckAllEnemy_CountBelow( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_ALL_ENEMY_DEFEAT:			bIsBreakNextChart = CheckAllEnemy_Defeat( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				// Copies the battle-wide enemy defeat count, as opposed to the mission count that
				// SAVE_ENEMY_DEFEAT stores.
				case E_SEQUENCE.SAVE_ALL_ENEMY_DEFEAT:			_listSequence[ iCheckChartGroupIndex ].iSaveAllEnemyDefeat = Singleton<GameManager>.instance.BattleData._iCurrentEnemyDefeat;	_listSequence[ iCheckChartGroupIndex ].iCurrentChart += 1; break;
				case E_SEQUENCE.CHECK_ALL_ENEMY_DEFEAT_MIDDLE:	bIsBreakNextChart = CheckAllEnemy_DefeatMiddle( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.SET_TANK_ICON:					bIsBreakNextChart = SetTankIcon( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.SET_FIELDOBJECT_ICON:			bIsBreakNextChart = SetFieldObjectIcon( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.SET_TANK_NOT_APPEAR_BONUS_ENEMY:	bIsBreakNextChart = SetTankNotAppearBonusEnemy( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.SET_FIELDOBJECT_NOT_APPEAR_BONUS_ENEMY:	bIsBreakNextChart = SetFieldObjectNotAppearBonusEnemy( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.ALWAYS_OBJECTICON_DRAW_IN_COMMANDMAP:	bIsBreakNextChart = SetAlwaysFieldObjectIcon_Draw_InCommandMap( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				// The field-object counterpart of SAVE_ENEMY_DEFEAT, kept in its own field of the
				// group.
				case E_SEQUENCE.SAVE_OBJECT_ENEMY_DEFEAT:			_listSequence[ iCheckChartGroupIndex ].iSaveEnemyDefeat_FieldObject = Singleton<GameManager>.instance.BattleData._iCurrentMissionEnemyFieldObjectDefeat;	_listSequence[ iCheckChartGroupIndex ].iCurrentChart += 1; break;
				case E_SEQUENCE.CHECK_OBJECT_ENEMY_DEFEAT:		bIsBreakNextChart = CheckEnemyFieldObject_Defeat( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_OBJECT_ENEMY_DEFEAT_MIDDLE:	bIsBreakNextChart = CheckEnemyFieldObject_DefeatMiddle( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_OBJECT_DEFEAT_UNIQUE:		bIsBreakNextChart = CheckFieldObject_DefeatUnique( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_OBJECT_ENEMY_WIPE:		bIsBreakNextChart = CheckEnemyFieldObject_Wipe( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel);	break;
				case E_SEQUENCE.CHECK_OBJECT_ENEMY_DAMAGE:		bIsBreakNextChart = CheckEnemyFieldObject_Damage( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_OBJECT_PLAYER_DAMAGE:		bIsBreakNextChart = CheckPlayerFieldObject_Damage( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_OBJECT_DAMAGE_UNIQUE:		bIsBreakNextChart = CheckFieldObject_DamageUnique( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_OBJECT_ENEMY_ALIVE:		bIsBreakNextChart = CheckEnemyFieldObject_Alive( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_OBJECT_ENEMY_COUNT_BELOW:	bIsBreakNextChart = CheckEnemyFieldObject_CountBelow( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_ALL_OBJECT_ENEMY_COUNT_BELOW:	bIsBreakNextChart = CheckAllEnemyFieldObject_CountBelow( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_ALL_OBJECT_ENEMY_DEFEAT:	bIsBreakNextChart = CheckAllEnemyFieldObject_Defeat( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.SAVE_ALL_OBJECT_ENEMY_DEFEAT:	_listSequence[ iCheckChartGroupIndex ].iSaveAllEnemyDefeat_FieldObject = Singleton<GameManager>.instance.BattleData._iCurrentEnemyFieldObjectDefeat;	_listSequence[ iCheckChartGroupIndex ].iCurrentChart += 1; break;
				case E_SEQUENCE.CHECK_ALL_OBJECT_ENEMY_DEFEAT_MIDDLE:	bIsBreakNextChart = CheckAllEnemyFieldObject_DefeatMiddle( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_OBJECT_PLAYER_DEFEAT:		bIsBreakNextChart = CheckPleyerFieldObject_Defeat( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_NPC_ALIVE:				bIsBreakNextChart = CheckNPC_Alive( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_NPC_COUNT_BELOW:			bIsBreakNextChart = CheckNPC_CountBelow( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_NPC_DAMAGE:				bIsBreakNextChart = CheckNPC_Damage( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_NPC_DAMAGE_UNIQUE:		bIsBreakNextChart = CheckNPC_DamageUnique( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_NPC_DEFEAT:				bIsBreakNextChart = CheckNPC_Defeat( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.SAVE_NPC_DEFEAT:
					// NPC defeat counts are copied the same way: the mission count here and the
					// battle-wide count in the next case.
					_listSequence[iCheckChartGroupIndex].iSaveNPCDefeat = Singleton<GameManager>.instance.BattleData._iCurrentMissionNPCDefeat;
					++_listSequence[iCheckChartGroupIndex].iCurrentChart;
					break;
				case E_SEQUENCE.SAVE_ALL_NPC_DEFEAT:
					_listSequence[iCheckChartGroupIndex].iSaveAllNPCDefeat = Singleton<GameManager>.instance.BattleData._iCurrentNPCDefeat;
					++_listSequence[iCheckChartGroupIndex].iCurrentChart;
					break;
				case E_SEQUENCE.CHECK_NPC_DEFEAT_MIDDLE:			bIsBreakNextChart = CheckNPC_DefeatMiddle( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_NPC_DEFEAT_UNIQUE:		bIsBreakNextChart = CheckNPC_DefeatUnique( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_NPC_IN_AREA:				bIsBreakNextChart = CheckNPC_InArea( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_NPC_IN_AREA_UNIQUE:		bIsBreakNextChart = CheckNPC_InAreaUnique( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_NPC_IN_LINE_X:			bIsBreakNextChart = CheckNPC_InLineX( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.CHECK_NPC_IN_LINE_X_UNIQUE:		bIsBreakNextChart = CheckNPC_InLineXUnique( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.CHECK_NPC_IN_LINE_Z:			bIsBreakNextChart = CheckNPC_InLineZ( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.CHECK_NPC_IN_LINE_Z_UNIQUE:		bIsBreakNextChart = CheckNPC_InLineZUnique( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.ESCAPE_NPC:						EscapeNPC( iCheckChartGroupIndex, param.iParam1 );	break;
				// This row has no effect in the loop and is stepped over.
				case E_SEQUENCE.MISSION_CONTINUE_SETTING:
					_listSequence[ iCheckChartGroupIndex ].iCurrentChart += 1;
					break;
				case E_SEQUENCE.REVIVAL_TANK:
					// iParam1 is used directly as the tank index here, unlike SET_POS_TANK below.
					Tank revivalTank = SingletonMono<BattleTankManager>.instance.GetTankIdx(param.iParam1);
					if(revivalTank != null)
					{
						// A dead tank is revived, and a living one gets ReBuildCapa(true) instead.
						// In both cases its capa-building start data is then reset.
						if(revivalTank.IsDead)
						{
							revivalTank.SetRevival();
						}
						else
						{
							revivalTank.ReBuildCapa(true);
						}
						revivalTank.ResetDataForStartingCapaBuilding();
					}
					// The row advances whether or not a tank exists at that index.
					++_listSequence[ iCheckChartGroupIndex ].iCurrentChart;
					break;
				case E_SEQUENCE.SET_POS_TANK:
					// iParam2 selects the stored position and rotation to warp to.
					SequenceAddData.STPosData posData = _battleFlowMgr.GetPosData(param.iParam2);
					if(posData != null)
					{
						// iParam1 values up to 5 are treated as 1-based and shifted down by one,
						// and larger values are used unchanged. For example 1 gives index 0, 5
						// gives 4, and 6 gives 6.
						int iTankIndex = param.iParam1;
						if(param.iParam1 <= 5)
						{
							iTankIndex = param.iParam1-1;
						}
						Tank setTank = SingletonMono<BattleTankManager>.instance.GetTankIdx(iTankIndex);
						if(setTank != null)
						{
							SetTankWarp(setTank, posData.v3Pos, posData.v3Rot);
						}
					}

					// The row advances even when the position data or the tank is missing.
					++_listSequence[ iCheckChartGroupIndex ].iCurrentChart;
					break;
				case E_SEQUENCE.REVIVAL_OBJECT:
					// The object is looked up by its ID in iParam1, not by index.
					FieldObject fieldObject = SingletonMono<BattleTankManager>.instance.GetFieldObject_By_ID(param.iParam1);
					if(fieldObject != null)
					{
						// Only a dead object is revived, but its HP is refilled to the maximum and
						// its gauge set to full in either case.
						if(fieldObject.IsDead())
						{
							fieldObject.SetRevival();
						}
						fieldObject._iCurHP = fieldObject.GetMaxHP();
						fieldObject.SetHPGaugeMax();

						// The center HP display is updated only when it exists.
						if(SBattle._this._centerHPUIMgr != null)
						{
							SBattle._this._centerHPUIMgr.SetHP(null, fieldObject, fieldObject._iCurHP);
						}
					}

					++_listSequence[ iCheckChartGroupIndex ].iCurrentChart;
					break;
				case E_SEQUENCE.RESET_CHART:
					// iParam1 is 1-based, so a value of 1 targets group index 0.
					int iResetChartTarget = param.iParam1 - 1;
					if(iResetChartTarget != iCheckChartGroupIndex)
					{	// 対象のチャートが自分自身でない時だけ行う
						_listSequence[iResetChartTarget].ResetChart();
					}
					++_listSequence[ iCheckChartGroupIndex ].iCurrentChart;
					break;
				case E_SEQUENCE.SET_CHART_CURRENT_COMMAND_POS:
					int iSetChartTarget = param.iParam1 - 1;
					if(iSetChartTarget != iCheckChartGroupIndex)
					{	// 対象のチャートが自分自身でない時だけ
						// iParam2 is a 1-based offset from the target's iChartBegin. With
						// iChartBegin 100, iParam2 1 gives row 100 and iParam2 3 gives row 102.
						// Clearing bIsEnd means a group that had ended is no longer marked as
						// ended.
						_listSequence[iSetChartTarget].iCurrentChart = _listSequence[iSetChartTarget].iChartBegin + param.iParam2 - 1;
						_listSequence[iSetChartTarget].bIsEnd = false;						
					}
					++_listSequence[ iCheckChartGroupIndex ].iCurrentChart;
					break;
				case E_SEQUENCE.OBJECT_DELETE:
					// DestroyObejct leaves bIsBreakNextChart true, so the loop continues with
					// whatever row is current after it returns.
					DestroyObejct(iCheckChartGroupIndex, param.iParam1);
					break;
				case E_SEQUENCE.SET_AREA_ONOFF:
					TriggerArea tiggerArea = _battleFlowMgr.GetTriggerArea(param.iParam1);
					if(tiggerArea != null)
					{
						// Only a value equal to GetIntFromBool(false) switches the area off; every
						// other value switches it on.
						bool isOn = ( param.iParam2 == Defines.Define.GetIntFromBool(false) )? false : true;
						tiggerArea.SetTriggerOnOff(isOn);
					}
					++_listSequence[ iCheckChartGroupIndex ].iCurrentChart;
					break;
				case E_SEQUENCE.CHECK_AREA_STATE:	bIsBreakNextChart = CheckAreaState( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.SET_TANK_CLASS_ICON:	bIsBreakNextChart = Set_Tank_ClassIcon( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.SET_FIELDOBJECT_CLASS_ICON:	bIsBreakNextChart = Set_FieldObject_ClassIcon( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.SHOW_TANK_SPECIALGAUGE:	bIsBreakNextChart = Show_Tank_CenterHP( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.SHOW_FIELDOBJECT_SPECIALGAUGE:	bIsBreakNextChart = Show_FieldObject_CenterHP( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.SET_MiSSION_CUTIN_TEXT_DISPLAY:
					// An iParam1 of 0 selects the success text, and any other value selects the
					// other variant.
					bool bIsSuccess = ( param.iParam1 == 0 )? true : false;
					// This comparison is strict, unlike PLAY_CONVERSATION's: only states before
					// WAIT_START_INPUT hold the row, and WAIT_START_INPUT itself goes on to the
					// branches below.
					if ( SBattle._this._eBattleState < SBattle.E_BATTLE_STATE.WAIT_START_INPUT ) { bIsBreakNextChart = false; } 
					else if( SBattle._this._eBattleState == SBattle.E_BATTLE_STATE.FADE_IN )
					{
						// During FADE_IN the text is reserved instead of played, and in any other
						// state it plays at once. Both paths advance and continue.
						SBattle._this.ReservePlayBattleMissionText( bIsSuccess, param.iParam2 );
						bIsBreakNextChart = true;
						_listSequence[ iCheckChartGroupIndex ].iCurrentChart += 1;
					}
					else
					{
						SBattle._this.PlayBattleMissionText( bIsSuccess, param.iParam2 );
						bIsBreakNextChart = true;
						_listSequence[ iCheckChartGroupIndex ].iCurrentChart += 1;
					}
					break;
				case E_SEQUENCE.CHECK_CONVERSATION_STATE:	bIsBreakNextChart = Check_Conversation_State( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.SET_OTHER_CHART_END:
					// Another 1-based group target: it is marked ended unless it is this group,
					// and this row then advances.
					int iSetOtherChartID = param.iParam1 - 1;
					if( iSetOtherChartID != iCheckChartGroupIndex )
					{
						_listSequence[ iSetOtherChartID ].bIsEnd = true; 
					}
					_listSequence[ iCheckChartGroupIndex ].iCurrentChart += 1;
					break;
				case E_SEQUENCE.SET_AREA_ICON:	bIsBreakNextChart = SetAreaIcon( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.DISPLAY_POINT_IN_COMMANDMAP:	bIsBreakNextChart = DisplayPoint_in_CommandMap( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.PLAY_BATTLE_ANNOUNCE:	bIsBreakNextChart = Play_Battle_Announce( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.PLAY_PREFABCUTIN:	bIsBreakNextChart = Play_BattlePrefabCutIn( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.CHECK_PREFABCUTIN_STATE:	bIsBreakNextChart = Check_BattlePrefabCutIn_State( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				// The announce-state check is answered by Check_BossCutIn_State, which reads the
				// cut-in started by PLAY_ANNOUNCE's boss branch.
				case E_SEQUENCE.CHECK_ANNOUNCE_STATE:	bIsBreakNextChart = Check_BossCutIn_State( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_LEAVE_FROM_OBJECT:	bIsBreakNextChart = Check_LeaveFromFieldObject( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.CHECK_APPROACH_TO_OBJECT:	bIsBreakNextChart = Check_ApproachToFieldObject( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.CHECK_LEAVE_FROM_TANK:	bIsBreakNextChart = Check_LeaveFromTank( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.CHECK_APPROACH_TO_TANK:	bIsBreakNextChart = Check_ApproachToTank( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.SET_TANK_NOSEARCHED_ONOFF:	bIsBreakNextChart = SetTank_NoSearched_OnOff( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				// Pausing goes through a helper, while unpausing another group is handled inline
				// just below.
				case E_SEQUENCE.SET_CHART_PAUSE:	bIsBreakNextChart = SetChartPause( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.SET_OTHER_CHART_PLAY:
					int iSetOtherChartPlayID = param.iParam1 - 1;
					if(iSetOtherChartPlayID != iCheckChartGroupIndex)
					{
						// Clears another group's pause flag. A group cannot unpause itself through
						// this row.
						_listSequence[iSetOtherChartPlayID].bIsPause = false;
					}
					_listSequence[ iCheckChartGroupIndex ].iCurrentChart += 1;
					break;
				case E_SEQUENCE.ADD_SKILL_TANK:	bIsBreakNextChart = AddSkillToTank( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.MISSION_DETAIL:
					// Stores the mission detail text id in the shared _curMissionDetailTextID
					// field and continues.
					_curMissionDetailTextID = param.iParam1;
					_listSequence[ iCheckChartGroupIndex ].iCurrentChart += 1;
					break;
				case E_SEQUENCE.CHECK_LEAVEAll_FROM_OBJECT:	bIsBreakNextChart = Check_LeaveAllFromFieldObject( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2);	break;
				case E_SEQUENCE.CHECK_LEAVEAll_FROM_ENEMY:	bIsBreakNextChart = Check_LeaveAllFromTank( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2);	break;
				case E_SEQUENCE.CHECK_OUTSIDE_SEARCHRANGE_UNIQUE: bIsBreakNextChart = Check_SearchRange_Outside_Unique( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_INSIDE_SEARCHRANGE_UNIQUE: bIsBreakNextChart = Check_SearchRange_Inside_Unique( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				// This is the only search-range check here that uses iParam4.
				case E_SEQUENCE.CHECK_INSIDE_SEARCHRANGE: bIsBreakNextChart = Check_SearchRange_Inside( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3, param.iParam4 );	break;
				case E_SEQUENCE.CHECK_INSIDE_SEARCHRANGE_ALLENEMY: bIsBreakNextChart = Check_SearchRange_Inside_AllEnemy( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.PLAY_TUTORIAL: bIsBreakNextChart = Play_Tutorial( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 ); break;
				case E_SEQUENCE.CHECK_SPEED_ON_AREAENTER: bIsBreakNextChart = Check_Speed_OnAreaEnter( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_PUSH_STOPBUTTON: bIsBreakNextChart = Check_Push_Stop( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel );	break;
				case E_SEQUENCE.SET_ORDER_ONOFF: bIsBreakNextChart = SetOrderOnOff( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_PUSH_COMMANDBUTTON: bIsBreakNextChart = Check_Push_CommandmapBtn( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel );	break;
				case E_SEQUENCE.CHECK_PUSH_ITEM: bIsBreakNextChart = Check_Push_ItemBtn( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel );	break;
				case E_SEQUENCE.CHECK_CHANGE_ORDER: bIsBreakNextChart = Check_Push_OrderBtn( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel );	break;
				case E_SEQUENCE.CHECK_PUSH_SKILLBUTTON: bIsBreakNextChart = Check_Push_SkillBtn( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel );	break;
				case E_SEQUENCE.CHECK_START_SKILL_ENEMY_NPC: bIsBreakNextChart = Check_Start_Skill_Enemy( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_START_COUNTDOWN_BOSSSKILL: bIsBreakNextChart = Check_StartCountdown_BossSkill( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel );	break;
				// Calls the four-argument SetOrderOnOff overload, which takes one parameter fewer
				// than the call made for SET_ORDER_ONOFF.
				case E_SEQUENCE.SET_ROUTEINPUT_ONOFF: bIsBreakNextChart = SetOrderOnOff( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_TUTORIAL_PAGE_STATEMENT: bIsBreakNextChart = Check_Tutorial_Page_Statement( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_MISSED_ATTACK: bIsBreakNextChart = Check_MissedAttack( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_ROUTEINPUT_CANCEL: bIsBreakNextChart = Check_RouteInputCancel( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.SET_OBJECTTARGET_ONOFF: bIsBreakNextChart = SetFieldObjectTarget_OnOff( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.SET_ZOOM: bIsBreakNextChart = SetZoom( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				// The unique and loop variants both use SetAddSkill_InArea and differ only in the
				// eTYPE value passed last.
				case E_SEQUENCE.SET_ADDSKILL_IN_AREA_UNIQUETYPE: bIsBreakNextChart = SetAddSkill_InArea( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3, (int)SequenceData.AddSkill_InArea.eTYPE.UNIQUE );	break;
				case E_SEQUENCE.SET_DELSKILL_IN_AREA: bIsBreakNextChart = SetDeleteSkill_InArea( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.CHECK_START_BOSSSKILL: bIsBreakNextChart = Check_StartBossSkill( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_START_SKILL_IN_AREA: 	bIsBreakNextChart = Check_StartSkill_InArea( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.SET_LOCK_SCALE_COMMANDMAP: bIsBreakNextChart = Set_CommandMapScale_OnOff( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.SET_ADDSKILL_IN_AREA_LOOPTYPE: bIsBreakNextChart = SetAddSkill_InArea( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3, (int)SequenceData.AddSkill_InArea.eTYPE.LOOP );	break;
				case E_SEQUENCE.PRELOAD_SKILL_EFFECT: bIsBreakNextChart = PreLoad_SkillEffect( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1);
					break;
				case E_SEQUENCE.SET_COMMANDMAP_TAP_POINT_ON: bIsBreakNextChart = SetCommandMap_TapPoint_On( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.SET_COMMANDMAP_TAP_POINT_OFF: bIsBreakNextChart = SetCommandMap_TapPoint_Off( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel );	break;
				// A second wait variant with its own helper; its return value decides whether the
				// loop continues, as for WAIT_THIS_CHART.
				case E_SEQUENCE.WAIT_THIS_CHART_CM: bIsBreakNextChart = Wait_ThisChart_CM( iCheckChartGroupIndex, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_LASTINPUTPOINT_IN_AREA: bIsBreakNextChart = Check_LastInputPoint_InArea( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1);	break;
				case E_SEQUENCE.SET_TUTORIAL_NEXTPAGE: bIsBreakNextChart = SetTutorial_NextPage( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel );	break;
				case E_SEQUENCE.SET_STOPBTN_ONOFF: bIsBreakNextChart = SetStopBtn_OnOff( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.SET_RADARBTN_ONOFF: bIsBreakNextChart = SetRadarBtn_OnOff( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.SET_COUNT_RANDOM: 			bIsBreakNextChart = Set_Count_Random( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				// Boss skill rows start a skill or check its state through helpers, with the usual
				// label pair and parameters.
				case E_SEQUENCE.START_BOSS_SKILL: 			bIsBreakNextChart = Start_BossSkill( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2);	break;
				case E_SEQUENCE.CHECK_BOSSSKILL_STATE: 			bIsBreakNextChart = Check_BossSkill_State( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.SET_COMMANDMAP_TYPEBUTTON_ONOFF: bIsBreakNextChart = Set_CommandMap_TypeButton_OnOff( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.CHECK_ITEM_USED: 			bIsBreakNextChart = Check_UsedItem( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1);	break;
				case E_SEQUENCE.SET_AREA_JUMP: 			bIsBreakNextChart = SetAreaJump( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3, param.iParam4 );	break;
				case E_SEQUENCE.CHECK_DAMAGE_OVER: 			bIsBreakNextChart = Check_TankDamageOver( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2);	break;
				case E_SEQUENCE.CHECK_ENTER_AREA_TANK_APPLIED_SKILLPERK: 			bIsBreakNextChart = Check_EnterAreaTankAppliedSkillPerk( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2, param.iParam3 );	break;
				case E_SEQUENCE.SET_ENEMYTANKTARGET_ONOFF: 			bIsBreakNextChart = SetEnemyTankTarget_OnOff( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.SET_COUNTDOWNUI: 			bIsBreakNextChart = SetCountdownUI_OnOff( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_COUNTDOWNUI_END: 		bIsBreakNextChart = CheckCountdownUI_End( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel );	break;
				case E_SEQUENCE.CHANGE_BGM: 		bIsBreakNextChart = ChangeBGM( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.SET_COMMANDMAP_MULTISELBUTTON_ONOFF: 	bIsBreakNextChart = Set_CommandMap_MultiSelButton_OnOff( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1 );	break;
				case E_SEQUENCE.SET_DAMAGE:	bIsBreakNextChart = Set_Damage( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				case E_SEQUENCE.CHECK_ENEMY_DAMAGE_UNIQUE_RAID:	bIsBreakNextChart = CheckEnemy_DamageUnique_Raid( iCheckChartGroupIndex, param.iLabel, param.iGotoLabel, param.iParam1, param.iParam2 );	break;
				// Unknown or unlisted ids are skipped one row at a time without stopping the loop.
				default:	_listSequence[ iCheckChartGroupIndex ].iCurrentChart += 1;	break;
			}
		}
		// 後始末。範囲外にループカウントが行ったらレンジにあったデータにする。
		if( _listSequence[ iCheckChartGroupIndex ].iCurrentChart < _listSequence[ iCheckChartGroupIndex ].iChartBegin ) { _listSequence[ iCheckChartGroupIndex ].iCurrentChart = _listSequence[ iCheckChartGroupIndex ].iChartBegin; }
		// Together with the lower clamp just above, this runs once after the loop, not after each
		// row. A position below iChartBegin is raised to it and one above iChartEnd is lowered to
		// it. For a group spanning 10..20, a position of 21 becomes 20 and 9 becomes 10.
		if( _listSequence[ iCheckChartGroupIndex ].iCurrentChart > _listSequence[ iCheckChartGroupIndex ].iChartEnd ) { _listSequence[ iCheckChartGroupIndex ].iCurrentChart = _listSequence[ iCheckChartGroupIndex ].iChartEnd; }
	}
}
