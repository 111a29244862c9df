/*
 * Sequence-chart steps for the battle SequenceManager: condition checks on NPC tanks, field
 * objects, trigger areas and UI states, plus action steps that change battle objects or show UI.
 * Each condition check reads live state from BattleTankManager and the counters in
 * GameManager.BattleData. On success it advances _listSequence[iIndex].iCurrentChart and returns
 * true; otherwise it hands the label pair to Goto_Label and returns that result. Side-activity
 * gates and inactive targets return false, so the chart neither advances nor jumps. The
 * DefeatMiddle checks keep per-sequence saved counters, and EscapeNPC and DestroyObejct lower the
 * counters that the CountBelow checks compare.
 */
using System;
using ga.util;
using UnityEngine;
using System.Collections.Generic;

public partial class SequenceManager : Singleton<SequenceManager>
{
	//아군
	private bool CheckPlayerFieldObject_Damage(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		// Returning false here, instead of calling Goto_Label, leaves the chart position exactly
		// where it is while the enemy side is inactive.
		if(SingletonMono<BattleTankManager>.instance._bEnemySideActive == false) return false;
		
		// iParam1 is a percentage, so 30 becomes 0.3, and an object qualifies once its HP rate is
		// at or below 30%.
		float	fCheckDamageRate	= ((float)iParam1) / 100f;
		int		iCountDestroy		= 0;
		float	fCheckPoint			= 0;
		// The list mixes both sides, and enemy objects are skipped below, so only non-enemy
		// objects are counted.
		List<BattleTankManager.BattleFieldObjectInfo> listPlayerObject	= SingletonMono<BattleTankManager>.instance.GetFieldObjectList();
		foreach(BattleTankManager.BattleFieldObjectInfo stFieldObjectInfo in listPlayerObject)
		{
			if(stFieldObjectInfo.fieldObject._eSide == Defines.E_TANK_SIDE.ENEMY)
			{
				continue;
			}
			
			// A max HP of zero is read as rate 0, so such an object meets any non-negative
			// threshold.
			fCheckPoint = ((stFieldObjectInfo.fieldObject.GetMaxHP() == 0) ? 0 : stFieldObjectInfo.fieldObject.GetHPRate());
			// The rate is clamped to [0,1], so a negative rate counts as 0 and a rate above 1
			// still passes a threshold of 100.
			fCheckPoint = Mathf.Max(0, fCheckPoint);
			fCheckPoint = Mathf.Min(1, fCheckPoint);
			
			// 체크한 데미지 비율에 도달했을 경우에만
			if(fCheckPoint <= fCheckDamageRate)
			{
				// Qualifying objects accumulate across the loop. With iParam2 = 2 and rates 0.5,
				// 0.2, 0.1 against 0.3, the third object is the second to qualify and triggers
				// success.
				iCountDestroy++;
				
				// 지정한 숫자만큼 체크하고 Flag On
				if(iCountDestroy >= iParam2)
				{
					_listSequence[iIndex].iCurrentChart++;
					return true;
				}
			}
		}
		// Reached when fewer than iParam2 objects qualify, which includes an empty list.
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	
	private bool CheckFieldObject_DamageUnique(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		if(SingletonMono<BattleTankManager>.instance._bEnemySideActive == false) return false;
		
		float	fCheckDamageRate	= ((float)iParam1) / 100f;
		float	fCheckPoint			= 0;
		// Here iParam2 is a field object ID, not a count.
		FieldObject fieldObject		= SingletonMono<BattleTankManager>.instance.GetFieldObject_By_ID(iParam2);
		
		if(fieldObject != null)
		{
			// An inactive object returns false, which works like the side gate: no advance and no
			// label jump.
			if(fieldObject.IsActive() == false) return false;
			fCheckPoint = ((fieldObject.GetMaxHP() == 0) ? 0 : fieldObject.GetHPRate());
			fCheckPoint = Mathf.Max(0, fCheckPoint);
			fCheckPoint = Mathf.Min(1, fCheckPoint);
			// 체크한 데미지 비율에 도달했을 경우에만
			if(fCheckPoint <= fCheckDamageRate)
			{
				// Flag On
				_listSequence[iIndex].iCurrentChart++;
				return true;
			}
		}
		// Also reached when no object has the ID or the rate is above the threshold.
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	
	
	
	//적군 체크
	private bool CheckEnemyFieldObject_Alive(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		if(SingletonMono<BattleTankManager>.instance._bEnemySideActive == false) return false;
		
		int iCheckCount		= 0;
		List<BattleTankManager.BattleFieldObjectInfo> listEnemy	= SingletonMono<BattleTankManager>.instance.GetFieldObjectList();
		foreach(BattleTankManager.BattleFieldObjectInfo stFieldObjectInfo in listEnemy)
		{
			// Only living enemy objects are counted. With iParam1 = 3, success comes as soon as
			// the third living one is seen. Because the count is checked after the increment, even
			// iParam1 <= 0 needs at least one living enemy object.
			if(stFieldObjectInfo.fieldObject._eSide == Defines.E_TANK_SIDE.PLAYER)
			{
				continue;
			}
			
			if(stFieldObjectInfo.fieldObject.IsDead() == true)
			{
				continue;
			}
			
			iCheckCount++;
			
			if(iCheckCount >= iParam1)
			{
				_listSequence[iIndex].iCurrentChart++;
				return true;
			}
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	
	// 파괴해야하는 Object 수가 지정한 수 이하일 경우
	protected bool CheckEnemyFieldObject_CountBelow(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		if(SingletonMono<BattleTankManager>.instance._bEnemySideActive == false) return false;
		
		// The compared counter holds only mission-counted enemy objects. DestroyObejct lowers it
		// only for objects with _bIsMissionCount. A count of 2 with iParam1 = 2 succeeds.
		if(Singleton<GameManager>.instance.BattleData._iMissionEnemyFieldObjectCount <= iParam1)
		{
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	
	// 현재 적 Object 숫자가 지정한 수 이하일 경우
	protected bool CheckAllEnemyFieldObject_CountBelow(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		if(SingletonMono<BattleTankManager>.instance._bEnemySideActive == false) return false;
		
		// This uses the total enemy object count, which DestroyObejct lowers for every enemy
		// object it kills, not only mission-counted ones.
		if(Singleton<GameManager>.instance.BattleData._iEnemyFieldObjectCount <= iParam1)
		{
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	
	protected bool CheckAllEnemyFieldObject_Defeat(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		if(SingletonMono<BattleTankManager>.instance._bEnemySideActive == false) return false;
		
		// A cumulative defeat counter: success once at least iParam1 enemy objects have been
		// destroyed.
		if(Singleton<GameManager>.instance.BattleData._iCurrentEnemyFieldObjectDefeat >= iParam1)
		{
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	
	
	// PosID에 의해 Tank를 찾아서 반환한다.
	// 지정한 PosID가 5 이하이면 아군 슬롯(PosID - 1)에서 찾는다.
	// 5보다 클 경우, 아군에서 먼저 찾고 없으면 적군에서 찾는다.
	protected Tank		__getTank(int iPosID)
	{
		// The same PosID rule is repeated inline in Set_Tank_ClassIcon, Show_Tank_CenterHP and
		// Check_LeaveFromFieldObject, so changing it here does not change them. For example, PosID
		// 3 reads player index 2, while PosID 7 tries player index 7 and then enemy index 7.
		Tank	tTarget = null;
		if(iPosID <= 5)
		{
			tTarget = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iPosID - 1);
		}
		else
		{
			tTarget = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iPosID);
			if(tTarget == null)		tTarget = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.ENEMY, iPosID);
		}
		return tTarget;
	}
	
	// 남은 오브젝트 중 지정한 값 만큼 파괴하면 다음 시퀀스로 이동
	private bool CheckAllEnemyFieldObject_DefeatMiddle(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		if(SingletonMono<BattleTankManager>.instance._bEnemySideActive == false) return false;
		
		// Subtracts the defeats already used by earlier passes of this sequence. With 7 defeats, 4
		// saved and iParam1 = 3, 7 - 4 = 3 passes and the saved value becomes 7, so the next pass
		// needs 10.
		if(Singleton<GameManager>.instance.BattleData._iCurrentEnemyFieldObjectDefeat - _listSequence[iIndex].iSaveAllEnemyDefeat_FieldObject >= iParam1)
		{
			// Adding iParam1, rather than copying the current counter, carries extra defeats
			// forward. With 9 defeats, 4 saved and iParam1 = 3, the saved value becomes 7 and the
			// two surplus defeats count toward the next pass.
			_listSequence[iIndex].iSaveAllEnemyDefeat_FieldObject += iParam1;
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	// 아군용 벙커가 지정수 만큼 파괴됐는가?
	private bool CheckPleyerFieldObject_Defeat(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		// Gated on the player-side flag, unlike the enemy-object checks above.
		if(SingletonMono<BattleTankManager>.instance._bPlayerSideActive == false) return false;
		
		if(Singleton<GameManager>.instance.BattleData._iCurrentPlayerFieldObjectDefeat >= iParam1)
		{
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	

	
	//White의경우, 아군으로 등장하는 적 NPC 탱크이므로 여기로 분류한다.
	private bool CheckNPC_Alive(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		if(SingletonMono<BattleTankManager>.instance._bPlayerSideActive == false) return false;
		
		// The freshly created list is replaced at once by the list GetTankList returns.
		List<Tank>	listPlayerSide	= new List<Tank>();
		listPlayerSide = SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);
		int	iCheckCount = 0;

		foreach(Tank tankObj in listPlayerSide)
		{
			// Only NPC tanks on the player side that have appeared and are not dead are counted.
			// Bonus NPCs are not excluded here, unlike in CheckNPC_Damage and the area and line
			// checks.
			if(tankObj.IsNPCTank() == false) continue;
			if(tankObj.IsNotAppearance == false && tankObj.IsDead == false)
			{
				iCheckCount++;
				if(iCheckCount >= iParam1)
				{
					_listSequence[iIndex].iCurrentChart++;
					return true;
				}
			}
		}
		
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	protected bool CheckNPC_CountBelow(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		if(SingletonMono<BattleTankManager>.instance._bPlayerSideActive == false) return false;
		
		// _iMissionNPCCount is lowered by EscapeNPC for mission-counted NPCs, so an escape can
		// satisfy this check.
		if(Singleton<GameManager>.instance.BattleData._iMissionNPCCount <= iParam1)
		{
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	private bool CheckNPC_Damage(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		if(SingletonMono<BattleTankManager>.instance._bPlayerSideActive == false) return false;
		
		float	fCheckDamageRate	= ((float)iParam1) / 100f;
		List<Tank>	listPlayerSide	= new List<Tank>();
		listPlayerSide = SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);
		int	iCheckCount = 0;

		foreach(Tank tankObj in listPlayerSide)
		{
			if(tankObj.IsNPCTank() == false) continue;
			// Bonus NPCs never count toward the damage total.
			if(tankObj._bIsBonusEnemy == true) continue;
			
			// 체크한 데미지 비율에 도달했을 경우에만
			if(tankObj._HP.GetRate() <= fCheckDamageRate)
			{
				// Appearance and death are not filtered here, so any non-bonus NPC whose rate is
				// at or below the threshold counts.
				iCheckCount++;
				
				// 지정한 숫자만큼 체크하고 Flag On
				if(iCheckCount >= iParam2)
				{
					_listSequence[iIndex].iCurrentChart++;
					return true;
				}
			}
		}
		
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	private bool CheckNPC_DamageUnique(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		// This check is gated on the enemy-side flag even though its target is looked up on the
		// player side.
		if(SingletonMono<BattleTankManager>.instance._bEnemySideActive == false) return false;
		
		float	fCheckDamageRate	= ((float)iParam1) / 100f;
		// iParam2 is the player-side tank index. The tank is not required to be an NPC.
		Tank	tankTarget		= SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iParam2);
		
		if(tankTarget != null)
		{
			// An inactive target returns false, with no advance and no label jump.
			if(tankTarget.IsActive == false) return false;
			
			if(tankTarget._HP.GetRate() <= fCheckDamageRate)
			{
				_listSequence[iIndex].iCurrentChart++;
				return true;
			}
		}
		
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	private bool CheckNPC_Defeat(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		if(SingletonMono<BattleTankManager>.instance._bPlayerSideActive == false) return false;
		
		// Cumulative: succeeds once at least iParam1 mission NPCs have been defeated.
		if(Singleton<GameManager>.instance.BattleData._iCurrentMissionNPCDefeat >= iParam1)
		{
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	// 남은 NPC 중 지정한 값 만큼 파괴하면 다음 시퀀스로 이동
	private bool CheckNPC_DefeatMiddle(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		if(SingletonMono<BattleTankManager>.instance._bPlayerSideActive == false) return false;
		
		// Same consume-and-carry scheme as CheckAllEnemyFieldObject_DefeatMiddle, using
		// iSaveNPCDefeat.
		if(Singleton<GameManager>.instance.BattleData._iCurrentMissionNPCDefeat - _listSequence[iIndex].iSaveNPCDefeat >= iParam1)
		{
			_listSequence[iIndex].iSaveNPCDefeat += iParam1;
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	
	private bool CheckNPC_DefeatUnique(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		if(SingletonMono<BattleTankManager>.instance._bPlayerSideActive == false) return false;
		
		Tank	tankTarget	= SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iParam1);
		// A non-NPC tank at that index is treated as missing, so the step falls through to
		// Goto_Label.
		if(tankTarget != null && tankTarget.IsNPCTank() == false)
		{
			tankTarget = null;
		}
		
		if(tankTarget != null)
		{
			if(tankTarget.IsActive == false) return false;
			
			if(tankTarget.IsNotAppearance == false)
			{
				// Success needs a tank that has appeared and has entered its death sequence. A
				// living tank, or one never shown, goes to Goto_Label.
				if(tankTarget._bDeadSequence == true)
				{
					_listSequence[iIndex].iCurrentChart++;
					return true;
				}
			}
		}
		
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	
	// 지정한 TriggerArea에 탱크가 들어오면 True.
	private bool CheckNPC_InArea(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		if(SingletonMono<BattleTankManager>.instance._bPlayerSideActive == false) return false;
		
		// iParam1 is the trigger area ID and iParam2 the required number of tanks. A missing area
		// goes straight to Goto_Label.
		TriggerArea		trTrigger		= _battleFlowMgr.GetTriggerArea(iParam1);
		if(trTrigger == null)
		{
			return Goto_Label(iIndex, iLabel, iGotoLabel);
		}
		
		int		iCheckCount		= 0;
		foreach(Tank tanksObj in trTrigger._listTankEnter)
		{
			if(tanksObj.IsNotAppearance == true || tanksObj.IsDead == true)
			{
			 	continue;
			}
			
			// Only non-bonus NPC tanks inside the area count.
			bool	bCheckTarget	= (tanksObj.IsNPCTank() == true && tanksObj._bIsBonusEnemy == false);
			if(bCheckTarget == true)
			{
			 	iCheckCount++;
			
				if(iCheckCount >= iParam2)
				{
					_listSequence[iIndex].iCurrentChart++;
					return true;
				}
			}
		}
		
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	
	private bool CheckNPC_InAreaUnique(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		if(SingletonMono<BattleTankManager>.instance._bPlayerSideActive == false) return false;
		
		TriggerArea		trTrigger		= _battleFlowMgr.GetTriggerArea(iParam1);
		// Unlike CheckNPC_InArea, a missing area returns false here, so the step neither advances
		// nor jumps.
		if(trTrigger == null) return false;
		
		
		foreach(Tank tanksObj in trTrigger._listTankEnter)
		{
			if(tanksObj.IsNotAppearance == true || tanksObj.IsDead == true)
			{
			 	continue;
			}
			// iParam2 is matched against _iTankId, and the first living, appeared NPC with that ID
			// succeeds.
			bool	bCheckTarget	= (tanksObj.IsNPCTank() == true && tanksObj._iTankId == iParam2);
			if(bCheckTarget == true)
			{
				_listSequence[iIndex].iCurrentChart++;
				return true;
			}
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	
	// 해당 X 방향으로 지정한 X이상/이하 있으면 True.
	private bool CheckNPC_InLineX(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3)
	{
		if(SingletonMono<BattleTankManager>.instance._bPlayerSideActive == false) return false;
		
		List<Tank>	listPlayerSide	= new List<Tank>();
		listPlayerSide 	= SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);
		int		iCheckCount		= 0;
		
		foreach(Tank tanksObj in listPlayerSide)
		{
			if(tanksObj.IsNotAppearance == true || tanksObj.IsDead == true || tanksObj._bIsBonusEnemy == true)
			{
			 	continue;
			}
			if(tanksObj.IsNPCTank() == false) continue;
			bool		bIsOk		= false;
			// iParam2 picks the comparison: 0 means x <= iParam1 and 1 means x >= iParam1. With
			// iParam1 = 50 and iParam2 = 1, a tank at x = 62 qualifies. Any other value logs a
			// warning and counts no tanks, so the step ends in Goto_Label.
			switch(iParam2)
			{
			case 0:
				bIsOk = (tanksObj.transform.position.x <= iParam1);
				break;
			case 1:
				bIsOk = (tanksObj.transform.position.x >= iParam1);
				break;
			default:
				Debug.LogWarning("[SequenceManager : SequenceData call in CheckEnemy_InLineX] Warning\nm_Param2:" + iParam2 + " is illegal value.");
				break;
			}
			
			if(bIsOk == true)
			{
				iCheckCount++;
			
				// iParam3 is the minimum number of qualifying NPC tanks.
				if(iCheckCount >= iParam3)
				{
					_listSequence[iIndex].iCurrentChart++;
					return true;
				}
			}
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	
	private bool CheckNPC_InLineXUnique(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int i_Param3)
	{
		if(SingletonMono<BattleTankManager>.instance._bPlayerSideActive == false) return false;
		
		// i_Param3 is the player-side tank index, and iParam1 and iParam2 keep the same meaning as
		// in CheckNPC_InLineX.
		Tank	tankTarget	= SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, i_Param3);
		if(tankTarget != null && tankTarget.IsNPCTank() == false)
		{
			tankTarget = null;
		}
		if(tankTarget != null)
		{
			if(tankTarget.IsActive == false) return false;
			
			if(tankTarget.IsNotAppearance == false && tankTarget.IsDead == false && tankTarget._bIsBonusEnemy == false)
			{
				bool		bCheckTarget		= false;
				switch(iParam2)
				{
				case 0:
					bCheckTarget = (tankTarget.transform.position.x <= iParam1);
					break;
				case 1:
					bCheckTarget = (tankTarget.transform.position.x >= iParam1);
					break;
				default:
					Debug.LogWarning("[SequenceManager : SequenceData call in CheckEnemy_InLineXUnique] Warning\nm_Param2:" + iParam2 + " is illegal value.");
					break;
				}
				
				if(bCheckTarget == true)
				{
					_listSequence[iIndex].iCurrentChart++;
					return true;
				}
			}
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	
	// 해당 z 방향으로 지정한 z 이상/이하 있으면 True.
	private bool CheckNPC_InLineZ(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int i_Param3)
	{
		if(SingletonMono<BattleTankManager>.instance._bPlayerSideActive == false) return false;
		
		List<Tank>	listPlayerSide	= new List<Tank>();
		listPlayerSide 	= SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);
		int		iCheckCount		= 0;
		
		foreach(Tank tanksObj in listPlayerSide)
		{
			if(tanksObj.IsNotAppearance == true || tanksObj.IsDead == true || tanksObj._bIsBonusEnemy == true)
			{
			 	continue;
			}
			if(tanksObj.IsNPCTank() == false) continue;
			bool		bIsOk		= false;
			// The Z mapping is the reverse of X: 0 means z >= iParam1 and 1 means z <= iParam1.
			// With iParam1 = 20 and iParam2 = 0, a tank at z = 25 qualifies.
			switch(iParam2)
			{
			case 0:
				bIsOk = (tanksObj.transform.position.z >= iParam1);
				break;
			case 1:
				bIsOk = (tanksObj.transform.position.z <= iParam1);
				break;
			default:
				Debug.LogWarning("[SequenceManager : SequenceData call in CheckEnemy_InLineZ] Warning\nm_Param2:" + iParam2 + " is illegal value.");
				break;
			}
			
			if(bIsOk == true)
			{
				iCheckCount++;
			
				if(iCheckCount >= i_Param3)
				{
					_listSequence[iIndex].iCurrentChart++;
					return true;
				}
			}
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	
	private bool CheckNPC_InLineZUnique(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int i_Param3)
	{
		if(SingletonMono<BattleTankManager>.instance._bPlayerSideActive == false) return false;
		
		Tank	tankTarget	= SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, i_Param3);
		if(tankTarget != null && tankTarget.IsNPCTank() == false)
		{
			tankTarget = null;
		}
		if(tankTarget != null)
		{
			if(tankTarget.IsActive == false) return false;
			
			if(tankTarget.IsNotAppearance == false && tankTarget.IsDead == false && tankTarget._bIsBonusEnemy == false)
			{
				bool		bCheckTarget		= false;
				switch(iParam2)
				{
				case 0:
					// The same reversed Z mapping as CheckNPC_InLineZ.
					bCheckTarget = (tankTarget.transform.position.z >= iParam1);
					break;
				case 1:
					bCheckTarget = (tankTarget.transform.position.z <= iParam1);
					break;
				default:
					Debug.LogWarning("[SequenceManager : SequenceData call in CheckEnemy_InLineZUnique] Warning\nm_Param2:" + iParam2 + " is illegal value.");
					break;
				}
				
				if(bCheckTarget == true)
				{
					_listSequence[iIndex].iCurrentChart++;
					return true;
				}
			}
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	
	private void EscapeNPC(int iIndex, int iParam1)
	{	
		// iParam1 is the player-side tank index, and a non-NPC tank there is ignored.
		Tank	tankTarget	= SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iParam1);
		if(tankTarget != null && tankTarget.IsNPCTank() == false)
		{
			tankTarget = null;
		}
		if(tankTarget != null)
		{
			// NPC counters are lowered only for a tank that has appeared and is alive, so
			// repeating this step on a dead tank does not lower them again.
			if(tankTarget.IsNotAppearance == false && tankTarget.IsDead == false)
			{
				//도망감
				Singleton<GameManager>.instance.BattleData._iNPCCount--;
				if(tankTarget._bIsMissionCount == true)
				{
					// Lowering _iMissionNPCCount is what lets CheckNPC_CountBelow see the escape.
					Singleton<GameManager>.instance.BattleData._iMissionNPCCount--;
				}
				tankTarget.Dead(false, false);
			}
		}
		//무조건 Pass;
		_listSequence[iIndex].iCurrentChart++;
	}
	
	private void DestroyObejct(int iIndex, int iParam1)
	{	
		// iParam1 is a field object ID. The chart advances whether or not the object exists.
		FieldObject	fieldObjTarget	= SingletonMono<BattleTankManager>.instance.GetFieldObject_By_ID(iParam1);
		if(fieldObjTarget != null)
		{
			// Already-dead objects are skipped, so the counters are not lowered twice.
			if(fieldObjTarget.IsDead() == false)
			{
				if(fieldObjTarget._eSide == Defines.E_TANK_SIDE.ENEMY)
				{
					// Only enemy-side objects adjust the counters read by the CountBelow checks.
					// Player-side objects are killed without touching any counter.
					Singleton<GameManager>.instance.BattleData._iEnemyFieldObjectCount--;
					if(fieldObjTarget._bIsMissionCount == true)
					{
						Singleton<GameManager>.instance.BattleData._iMissionEnemyFieldObjectCount--;
					}
				}
				fieldObjTarget.Dead();
			}
		}
		//무조건 Pass;
		_listSequence[iIndex].iCurrentChart++;
	}
	
	
	private bool CheckAreaState(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		if(SingletonMono<BattleTankManager>.instance._bPlayerSideActive == false) return false;
		
		TriggerArea		trTrigger		= _battleFlowMgr.GetTriggerArea(iParam1);
		if(trTrigger == null)
		{
			return Goto_Label(iIndex, iLabel, iGotoLabel);
		}
		
		// iParam2 = 1 expects the area to be off, and any other value expects it on. With iParam2
		// = 0 and an area that is still on, the states match and the chart advances.
		bool	bCheckCondition		= ((iParam2 == 1) ? true : false);
		bool	bCheckState			= trTrigger.IsTriggerAreaOff();

		if(bCheckCondition == bCheckState)
		{
			_listSequence[iIndex].iCurrentChart++;
			return true;
		}
		else
		{
			return Goto_Label(iIndex, iLabel, iGotoLabel);
		}
	}
	
	protected bool Set_Tank_ClassIcon(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		// The PosID rule is the same as in __getTank. A missing tank still advances the chart, but
		// an inactive one returns false and waits.
		Tank	tTarget	= null;
		if(iParam1 <= 5)
		{
			tTarget = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iParam1 - 1);
		}
		else
		{
			tTarget = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iParam1);
			if(tTarget == null)		tTarget = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.ENEMY, iParam1);
		}
		
		if(tTarget != null)
		{
			if(tTarget.IsActive == false) return false;
			tTarget._tankHP.SetClassIcon(iParam2);
		}
		
		_listSequence[iIndex].iCurrentChart++;
		return true;
	}
	
	protected bool Set_FieldObject_ClassIcon(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		// A missing object still advances the chart, while an inactive one returns false.
		FieldObject	fieldObj	= SingletonMono<BattleTankManager>.instance.GetFieldObject_By_ID(iParam1);
		if(fieldObj != null)
		{
			if(fieldObj.IsActive() == false) return false;
			fieldObj._objectHP.SetClassIcon(iParam2);
		}
		
		_listSequence[iIndex].iCurrentChart++;
		return true;
	}
	
	protected bool Show_Tank_CenterHP(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		// Returns false until the battle state is past SEE_FIRST_BATTLE_TANK, which relies on the
		// order of the enum's values.
		if(SBattle._this._eBattleState <= SBattle.E_BATTLE_STATE.SEE_FIRST_BATTLE_TANK)
		{
			return false;
		}
		
		Tank	tTarget	= null;
		if(iParam1 <= 5)
		{
			tTarget = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iParam1 - 1);
		}
		else
		{
			tTarget = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iParam1);
			if(tTarget == null)		tTarget = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.ENEMY, iParam1);
		}
		
		if(tTarget != null)
		{
			if(tTarget.IsActive == false) return false;
			
			Color	cColor;
			if(tTarget.IsEnemyTank())
			{
				// Enemy tanks get a red gauge and all others a yellow one, unless the raid branch
				// below replaces it.
				cColor = new Color(255/255f, 0/255f, 0/255f, 1);
			}
			else
			{
				cColor = new Color(224/255f, 216/255f, 0/255);
			}
			
			// A full gauge is the default unless raid HP sync applies.
			float	fHPRate		= 1f;
			// In EMERGENCY missions with HP sync, the gauge shows the shared raid HP. An iCurHP of
			// 3000 against a max HP of 10000 gives 0.3, and the clamp caps larger shared HP at 1.
			if(SMission._eMission == Defines.E_MISSION.EMERGENCY &&
			   tTarget.IsEnemyTank() == true)
			{
				int	iEnemyIndex		= -1;
				Defines.STRaidMission	stRaidMission	= SBattle._this.GetCurrentRaidMission();
				if(stRaidMission != null && stRaidMission.bIsHPSync == true)
				{
					iEnemyIndex		= stRaidMission.GetTargetEnemyIndex_By_EnemyDataId(tTarget._iEnemyDataId);
					// A negative index means the tank is not a raid target, so the default rate
					// and color stay.
					if(iEnemyIndex >= 0)
					{
						fHPRate			= Mathf.Clamp((float) stRaidMission.iCurHP / (float) tTarget._HP.GetMaxHP(), 0f, 1f);
						cColor			= stRaidMission.GetBossGaugeColor(iEnemyIndex);
					}
				}
			}
			
			SBattle._this._centerHPUIMgr.ShowCenterHP(tTarget, null, fHPRate, cColor);
		}
		
		_listSequence[iIndex].iCurrentChart++;
		return true;
	}
	
	protected bool Show_FieldObject_CenterHP(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		FieldObject	fieldObj	= SingletonMono<BattleTankManager>.instance.GetFieldObject_By_ID(iParam1);
		if(fieldObj != null)
		{
			if(fieldObj.IsActive() == false) return false;
			
			Color	cColor;
			if(fieldObj._eSide == Defines.E_TANK_SIDE.ENEMY)
			{
				cColor = new Color(255/255f, 0/255f, 0/255f, 1);
			}
			else
			{
				cColor = new Color(224/255f, 216/255f, 0/255);
			}
			
			// Field object gauges are always shown at rate 1 with the side color.
			SBattle._this._centerHPUIMgr.ShowCenterHP(null, fieldObj, 1f, cColor);
		}
		_listSequence[iIndex].iCurrentChart++;
		return true;
	}
	
	protected bool Check_Conversation_State(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		// iParam1 picks the state to wait for: 0 passes while a conversation plays and 1 passes
		// while none plays. Any other value always goes to Goto_Label.
		if(SBattle._this.IsPlayConversation() == true)
		{
			if(iParam1 == 0)
			{
				_listSequence[iIndex].iCurrentChart += 1;
				return true;
			}
		}
		else
		{
			if(iParam1 == 1)
			{
				_listSequence[iIndex].iCurrentChart += 1;
				return true;
			}			
		}
		
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	
	protected bool SetAreaIcon(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		// A missing area still advances the chart, so a bad ID silently does nothing.
		TriggerArea	trTarget	= _battleFlowMgr.GetTriggerArea(iParam1);
		if(trTarget != null)
		{
			trTarget._iCommandMapIconNum = iParam2;
		}
		
		_listSequence[iIndex].iCurrentChart++;
		return true;
	}
	
	protected bool DisplayPoint_in_CommandMap(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3)
	{
		// Returns false, with no label jump, until the battle UI chain exists.
		if(SBattle._this == null || SBattle._this._uiCommand == null || SBattle._this._uiCommand.GetSBattle == null)
		{
			return false;
		}
		
		// iParam1 is looked up first as position data and then as a trigger area. If neither
		// exists, no marker is created, but the chart still advances.
		SequenceAddData.STPosData	stPosData	= _battleFlowMgr.GetPosData(iParam1);
		if(stPosData != null)
		{
			SBattle._this._uiEventPointUIMgr.CreateEventPointUI(iParam1, stPosData.v3Pos, iParam2, iParam3);
		}
		else
		{
			TriggerArea	trTrigger	= _battleFlowMgr.GetTriggerArea(iParam1);
			if(trTrigger != null)
			{
				SBattle._this._uiEventPointUIMgr.CreateEventPointUI(iParam1, trTrigger.gameObject.transform.position, iParam2, iParam3);
			}
		}
		
		_listSequence[iIndex].iCurrentChart++;
		return true;
	}
	
	protected bool Play_Battle_Announce(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2)
	{
		// iParam1 <= 0 skips the announcement but still advances. iParam2 is passed as a float.
		if(iParam1 > 0)
		{
			SBattle._this._PlayBattleAnounce.Init(iParam1, (float)iParam2);
		}
		
		_listSequence[iIndex].iCurrentChart++;
		return true;
	}
	
	protected bool Play_BattlePrefabCutIn(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3)
	{
		// The cut-in object is activated before it is started.
		SBattle._this._uiBattlePrefabCutIn.gameObject.SetActive(true);
		SBattle._this._uiBattlePrefabCutIn.StartBattlePrefabCutIn(iParam1, iParam2, iParam3);
		
		_listSequence[iIndex].iCurrentChart++;
		return true;
	}
	
	protected bool Check_BattlePrefabCutIn_State(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		// The same 0/1 state-wait pattern as Check_Conversation_State.
		if(SBattle._this.IsPlayBattlePrefabCutIn() == true)
		{
			if(iParam1 == 0)
			{
				_listSequence[iIndex].iCurrentChart += 1;
				return true;
			}
		}
		else
		{
			if(iParam1 == 1)
			{
				_listSequence[iIndex].iCurrentChart += 1;
				return true;
			}			
		}
		
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	
	// 보스 컷인 체크
	protected bool Check_BossCutIn_State(int iIndex, int iLabel, int iGotoLabel, int iParam1)
	{
		// The same 0/1 state-wait pattern, applied to the boss cut-in.
		if(SBattle._this._uiBossCutIn.IsPlayBossCutIn() == true)
		{
			if(iParam1 == 0)
			{
				_listSequence[iIndex].iCurrentChart += 1;
				return true;
			}
		}
		else
		{
			if(iParam1 == 1)
			{
				_listSequence[iIndex].iCurrentChart += 1;
				return true;
			}			
		}
		
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
	
	// 탱크가 벙커로부터 이탈했는가?
	protected bool Check_LeaveFromFieldObject(int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3)
	{
		// iParam1 uses the PosID rule, iParam2 is a field object ID, and iParam3 is a radius.
		Tank	tTarget	= null;
		if(iParam1 <= 5)
		{
			tTarget = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iParam1 - 1);
		}
		else
		{
			tTarget = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.PLAYER, iParam1);
			if(tTarget == null)		tTarget = SingletonMono<BattleTankManager>.instance.GetTankIdx(Defines.E_TANK_SIDE.ENEMY, iParam1);
		}
		
		FieldObject	fieldObj	= SingletonMono<BattleTankManager>.instance.GetFieldObject_By_ID(iParam2);
		if(tTarget != null && fieldObj != null)
		{
			if(tTarget.IsActive && fieldObj.IsActive())
			{
				Vector3	vPosTank		= tTarget.transform.position;
				// The object's _goPosTop point is preferred when it is set.
				Vector3	vPosFieldObj	= ((fieldObj._goPosTop == null) ? fieldObj.gameObject.transform.position : fieldObj._goPosTop.transform.position);
				Vector3	vDirection		= vPosFieldObj - vPosTank;
				// Dropping y makes the test a horizontal distance only.
				vDirection.y			= 0;
				float	fDist			= vDirection.sqrMagnitude;
				
				// Comparing squared values avoids a square root. With iParam3 = 10, offsets of 8
				// and 7 give 64 + 49 = 113, which is more than 100, so the tank has left. A tank
				// exactly on the radius has not.
				if(fDist > (iParam3 * iParam3))
				{
					_listSequence[iIndex].iCurrentChart++;
					return true;
				}
			}
		}
		return Goto_Label(iIndex, iLabel, iGotoLabel);
	}
}
