/*
 * Decides when the owner tank's skill perks fire and sets them off. Event hooks scan
 * _unitSkillPerkDataList and call __testWhen on entries whose iWhenType matches the event.
 * __updateSkillPerk_When runs each frame: it counts down delayed entries in _delaySkillPerkList,
 * then checks the timed, HP, movement, search, last-tank and last-defence conditions. One-shot
 * conditions clear bUpdateEnable after firing, and the hooks __onHP_When, __onMoving_When,
 * __onSearchArea_When and __onTankDestroyed_When set it again once the condition has reversed.
 * __testWhen rolls the group lottery, applies the shared use limit, builds the Whom1 target list
 * and counts the use; the distance filters below feed __addWhomList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ga.util;

public partial class SkillPerk
{
	//-----------------------------------------------------------------------------
	//	Business function...
	//-----------------------------------------------------------------------------	
	protected virtual bool __testWhen(UnitSkillPerkData data, bool bNoLimits = true, eApplyWhatType applyType = default(eApplyWhatType))
	{
		// Only a root entry (no parents) that has a group rolls the lottery. The roll writes
		// bEnable on the root and on every child, so children tested afterwards read that result
		// and do not roll again. Callers that test a root and then its children rely on this
		// order.
		if(data.parents == null && data.skillGroup != null)
		{
			int iValue = 0;
			// eIndividual turns everything on here; each entry's real chance is rolled later, when
			// bEnable is checked, using iValue[iSkillGroupIndex].
			if(data.skillGroup.lotType == SkillGroupData.LotType.eIndividual)
			{
				data.bEnable = true;

				int Max = data.childList.Count;
				for(int i=0; i<Max; i++)
				{
					data.childList[i].bEnable = true;
				}
			}
			else if(data.skillGroup.lotType == SkillGroupData.LotType.eByTurn)
			{
				// Integer Random.Range excludes its upper bound, so the roll is 1..9999 and iValue
				// entries act as chances out of about ten thousand. For example, 2500 passes for
				// 2500 of the 9999 possible rolls.
				iValue = UnityEngine.Random.Range(1, 10000);
				if(iValue <= data.skillGroup.iValue[0])
				{
					data.bEnable = true;

					// Each child i rolls on its own against iValue[i+1], and the first failure
					// disables that child and every later one. Example: iValue {10000, 8000,
					// 5000}; child0 rolls 3000 ≤ 8000 and is enabled; child1 rolls 6000 > 5000 and
					// is disabled; any further children stay disabled. iValue needs at least
					// childList.Count+1 entries.
					bool isDiscovered = false;
					int Max = data.childList.Count;
					for (int i = 0; i < Max; i++)
					{
						if (!isDiscovered)
						{
							iValue = UnityEngine.Random.Range(1, 10000);

							if (iValue <= data.skillGroup.iValue[i+1])
							{
								data.childList[i].bEnable = true;
							}
							else
							{
								data.childList[i].bEnable = false;

								isDiscovered = true;
							}
						}
						else
						{
							data.childList[i].bEnable = false;
						}
					}						
				}
				else
				{
					// A failed root roll disables the root and all of its children, so nothing in
					// the group can fire until the next root test.
					data.bEnable = false;

					int Max = data.childList.Count;
					for(int i=0; i<Max; i++)
					{
						data.childList[i].bEnable = false;
					}
				}
			}
			else if(data.skillGroup.lotType == SkillGroupData.LotType.eRandom)
			{
				// eRandom uses one roll and cumulative thresholds, so at most one of the root and
				// its children is enabled. Example: iValue {2000, 3000, 5000}, roll 4500: 4500 >
				// 2000 turns the root off; child0's threshold is 2000+3000=5000 ≥ 4500, so child0
				// is on; child1 is off. A roll above the running total leaves all of them off.
				iValue = UnityEngine.Random.Range(1, 10000);

				bool isDiscovered = false;
				int iCompareValue = data.skillGroup.iValue[0];
				
				if(iValue <= iCompareValue)
				{
					data.bEnable = true;
					isDiscovered = true;
				}
				else
				{
					data.bEnable = false;
				}

				int Max = data.childList.Count;
				for(int i=0; i<Max; i++)
				{
					if(!isDiscovered)
					{
						iCompareValue += data.skillGroup.iValue[i+1];
						
						if(iValue <= iCompareValue)
						{
							data.childList[i].bEnable = true;

							isDiscovered = true;
						}
						else
						{
							data.childList[i].bEnable = false;
						}
					}
					else
					{
						data.childList[i].bEnable = false;
					}
				}
			}
		}

		bool isEnable = false;

		if(data.bEnable)
		{
			// For eIndividual, every test rolls again, for roots and children alike, against this
			// entry's own iValue slot. The other lot types reuse the bEnable set by the last root
			// roll.
			if(data.skillGroup.lotType == SkillGroupData.LotType.eIndividual)
			{
				int iRandom = UnityEngine.Random.Range(1, 10000);

				if(iRandom <= data.skillGroup.iValue[data.iSkillGroupIndex])
				{
					isEnable = true;
				}
			}
			else
			{
				isEnable = data.bEnable;
			}
		}

		if(isEnable)
		{
			//	제한 횟수 체크
			if( data.skillGroup.iCount > 0 && 
				data.type != UnitSkillPerkData.eType.ActiveSkill &&
				data.type != UnitSkillPerkData.eType.ActiveItem )
			{
				// iCount is a use limit shared by the whole group, and 0 means no limit; active
				// skills and active items are exempt. The group's highest iUsedCount is the one
				// compared. Example: iCount 2, root used 1, one child used 2 → max 2 ≥ 2, so the
				// method returns false before building targets or counting a use.
				int iMaxUseCount = 0;
				// Children reach the group through parents; a root stands for its own group.
				UnitSkillPerkData parentSkillPerkData = (data.parents==null) ? data : data.parents;
				if(parentSkillPerkData != null)
				{
					iMaxUseCount = parentSkillPerkData.iUsedCount;
					
					int Max = parentSkillPerkData.childList.Count;
					for(int i=0; i<Max; i++)
					{
						if(iMaxUseCount < parentSkillPerkData.childList[i].iUsedCount)
						{
							iMaxUseCount = parentSkillPerkData.childList[i].iUsedCount;
						}
					}
				}
				
				if(iMaxUseCount >= data.skillGroup.iCount)
				{
					return false;
				}
			}

			//	적용할 타겟 대상(Whom1) 리스트 생성
			TestWhom1_SkillPerk(data, bNoLimits, applyType);
			
			//	사용 횟수
			{
				// The use is counted only after a successful fire, and this count feeds the limit
				// check above on later calls.
				data.iUsedCount++;
			}
		}
		
		// True means the entry fired; a lost lottery returns false, and so does a reached limit
		// through the early return.
		return isEnable;
	}

	protected bool IsGo_By_Percentage(int iPercentage)
	{
		// Random.Range(1, 100) yields 1..99, so any iPercentage of 99 or more always passes and 0
		// or less never does. For example, 30 passes on 30 of the 99 values.
		int iRandomValue = UnityEngine.Random.Range( 1, 100 );
		return iRandomValue <= iPercentage ? true : false ;
	}

	protected bool __isEnableWhen(UnitSkillPerkData unitSkillPerkData)
	{
		// Every scanning hook below uses this gate: null entries and entries whose bIsWhenEnable
		// is off never fire.
		if(unitSkillPerkData == null) return false;	

		return unitSkillPerkData.bIsWhenEnable ? true : false ;
	}

	protected void __onDefault_When(eSkillPerk_When when, bool bNoLimits = true)
	{

		UnitSkillPerkData unitSkillPerkData = null;
		// The count is taken once, so the loop visits only the entries present when the event
		// arrived.
		int Max = _unitSkillPerkDataList.Count;

		for(int i=0; i<Max; i++)
		{
			unitSkillPerkData = _unitSkillPerkDataList[i];
			if( !__isEnableWhen(unitSkillPerkData) )
			{
				continue;
			}

			if(unitSkillPerkData.skillData.iWhenType == (int)when)
			{
				// bNoLimits is passed through from the hook: GetUnit and RideOn pass false, and
				// the other callers pass true.
				__testWhen(unitSkillPerkData, bNoLimits, eApplyWhatType.All);
			}
		}

	}

	protected void __updateSkillPerk_When(float fDeltaTime)
	{
		// Delayed entries come first. The loop reads the live Count because fired entries are
		// removed, and decrementing i after RemoveAt keeps the entry that shifts into slot i from
		// being skipped.
		if(_delaySkillPerkList.Count > 0)
		for(int i=0; i<_delaySkillPerkList.Count; i++)
		{
			_delaySkillPerkList[i].fCurLife -= fDeltaTime;
			
			if(_delaySkillPerkList[i].fCurLife <= 0f)
			{
				// When the countdown ends, the entry goes through the full test, lottery and use
				// limit included, so it can still fail to fire.
				__testWhen(_delaySkillPerkList[i].skill, true, eApplyWhatType.All);
				_delaySkillPerkList.RemoveAt(i);
				i--;
			}
		}

		int Max = _unitSkillPerkDataList.Count;
		UnitSkillPerkData unitSkillPerkData = null;
		
		for(int i=0; i<Max; i++)
		{
			unitSkillPerkData = _unitSkillPerkDataList[i];
			// bUpdateEnable false means a one-shot condition has already fired and waits for a
			// rearm hook to set it again.
			if(unitSkillPerkData.bUpdateEnable == false)
			{
				continue;
			}

			if( !__isEnableWhen(unitSkillPerkData) )
			{
				continue;
			}


			// Entries without bHasAgeIf age every frame here. The interval branches below add
			// fDeltaTime themselves, and only while their state holds, so they expect bHasAgeIf to
			// be set and log otherwise.
			if(!unitSkillPerkData.bHasAgeIf)
			{
				unitSkillPerkData.fAge += fDeltaTime;
			}
			
			// A dead owner still ages its entries but fires no condition.
			if(_ownerTank.IsDead || _ownerTank.IsDeadDamage)
			{
				continue;
			}

			// Instant fires once iWhenValue1 seconds have passed and then stays off; no hook in
			// this file sets it again.
			if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.Instant)
			{
				if(unitSkillPerkData.fAge >= unitSkillPerkData.skillData.iWhenValue1)
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
					unitSkillPerkData.bUpdateEnable = false;
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.Repeat)
			{
				// Repeat fires every iWhenValue1 seconds. Resetting to 0 drops any overshoot: with
				// a value of 5 and 0.4 s frames, the first fire comes at 5.2 s and the next count
				// starts from 0.
				if(unitSkillPerkData.fAge >= unitSkillPerkData.skillData.iWhenValue1)
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
					unitSkillPerkData.fAge = 0f;
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.HP_High)
			{
				// iWhenValue1 is a percentage scaled to a fraction, for example 70 → 0.7, and
				// compared with GetRate(). After firing, the entry waits until __onHP_When sees
				// the rate drop below that value.
				if(_ownerTank._HP.GetRate() >= unitSkillPerkData.skillData.iWhenValue1 * 0.01f)
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
					unitSkillPerkData.bUpdateEnable = false;
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.HP_Low)
			{
				// HP_Low fires once at or below the threshold and is rearmed by __onHP_When once
				// the rate climbs back above it.
				if(_ownerTank._HP.GetRate() <= unitSkillPerkData.skillData.iWhenValue1 * 0.01f)
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
					unitSkillPerkData.bUpdateEnable = false;
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.State_Stop)
			{
				// Fires once on stopping; __onMoving_When rearms it and clears its age when the
				// tank moves again.
				if(_ownerTank._eMoveState == Tank.E_MOVE_STATE.STOP)
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
					unitSkillPerkData.bUpdateEnable = false;
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.State_Stop_Interval)
			{
				// Age grows only while stopped, and __onMoving_When zeroes it on any movement, so
				// this fires after iWhenValue1 seconds of stopping without a break and repeats
				// while the stop lasts.
				if(_ownerTank._eMoveState == Tank.E_MOVE_STATE.STOP)
				{
					unitSkillPerkData.fAge += fDeltaTime;

					if(!unitSkillPerkData.bHasAgeIf)
					{
						Debug.LogError("Check Error!!");
					}

					if(unitSkillPerkData.fAge >= unitSkillPerkData.skillData.iWhenValue1)
					{
						__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
						unitSkillPerkData.fAge = 0f;
					}
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.State_Move)
			{
				// The mirror of State_Stop: fires once on moving, and __onMoving_When rearms it
				// while stopped.
				if(_ownerTank._eMoveState != Tank.E_MOVE_STATE.STOP)
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
					unitSkillPerkData.bUpdateEnable = false;
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.State_Move_Interval)
			{
				// Age grows only while moving; __onMoving_When zeroes it whenever the tank is
				// stopped.
				if(_ownerTank._eMoveState != Tank.E_MOVE_STATE.STOP)
				{
					unitSkillPerkData.fAge += fDeltaTime;

					if(!unitSkillPerkData.bHasAgeIf)
					{
						Debug.LogError("Check Error!!");
					}

					if(unitSkillPerkData.fAge >= unitSkillPerkData.skillData.iWhenValue1)
					{
						__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
						unitSkillPerkData.fAge = 0f;
					}
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.OutOfRange)
			{
				// Fires once when the AI's local search list is empty; __onSearchArea_When rearms
				// it when that list has entries again.
				if(_ownerTank._AiController._listLocalSearchTarget_MySideTank.Count == 0)
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
					unitSkillPerkData.bUpdateEnable = false;
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.OutOfRange_Interval)
			{
				if(_ownerTank._AiController._listLocalSearchTarget_MySideTank.Count == 0)
				{
					unitSkillPerkData.fAge += fDeltaTime;

					if(!unitSkillPerkData.bHasAgeIf)
					{
						Debug.LogError("Check Error!!");
					}

					// This branch uses a strict > comparison, while the other interval kinds use
					// >=.
					if(unitSkillPerkData.fAge > unitSkillPerkData.skillData.iWhenValue1)
					{
						__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
						unitSkillPerkData.fAge = 0f;
					}
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.LastTank)
			{
				// Scans the owner's side, skipping network tanks and the owner, and fires once no
				// other tank there is alive. __onTankDestroyed_When rearms it if an active, living
				// ally is found.
				bool bIsMySideTankAlive = false;

				List<Tank> myTankList = SingletonMono<BattleTankManager>.instance.GetTankList( _ownerTank._eTankSide );
				foreach(Tank tank in myTankList)
				{
					if(tank.IsNetTank()) continue;

					if(_ownerTank == tank) continue;

					if(!tank.IsDead)
					{
						bIsMySideTankAlive = true;
						break;
					}
				}

				if(!bIsMySideTankAlive)
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
					unitSkillPerkData.bUpdateEnable = false;
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.LastTank_Interval)
			{
				// The same survivor scan as LastTank, but it repeats every iWhenValue1 seconds
				// while the owner stays last; __onTankDestroyed_When zeroes its age when an ally
				// is alive.
				bool bIsMySideTankAlive = false;
				
				List<Tank> myTankList = SingletonMono<BattleTankManager>.instance.GetTankList( _ownerTank._eTankSide );
				foreach(Tank tank in myTankList)
				{
					if(tank.IsNetTank()) continue;

					if(_ownerTank == tank) continue;

					if(!tank.IsDead)
					{
						bIsMySideTankAlive = true;
						break;
					}
				}
				
				if(!bIsMySideTankAlive)
				{
					unitSkillPerkData.fAge += fDeltaTime;

					if(!unitSkillPerkData.bHasAgeIf)
					{
						Debug.LogError("Check Error!!");
					}

					if(unitSkillPerkData.fAge >= unitSkillPerkData.skillData.iWhenValue1)
					{
						__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
						unitSkillPerkData.fAge = 0f;
					}
				}
				
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.LastDefence)
			{
				// The test here matches HP_Low; it fires once at or below the percentage and is
				// rearmed by __onHP_When above it.
				if(_ownerTank._HP.GetRate() <= unitSkillPerkData.skillData.iWhenValue1 * 0.01f)
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
					unitSkillPerkData.bUpdateEnable = false;
				}
			}
		}
	}
	
	//	지원전차 : 기본 스킬
	protected void __onGetUnit_When()
	{
		// Fires GetUnit entries with bNoLimits false, a flag that __testWhen passes on to
		// TestWhom1_SkillPerk.
		__onDefault_When(eSkillPerk_When.GetUnit, false);
	}

	//	전차 탑승 후 : 탑승 실시간
	protected void __onRideTank_When()
	{
		// RideOn entries are also tested with bNoLimits false.
		__onDefault_When(eSkillPerk_When.RideOn, false);
	}

	//	전투준비 사전체크
	protected void __onBattleStart_When()
	{
		// Percentage entries are tested first; the episode-condition entries are then matched
		// against the current episode's data, looked up through SharedData.iEpisodeId.
		__onDefault_When(eSkillPerk_When.BattleStart_Percentage, true);

		EpisodeData.Param param = Singleton<EpisodeManager>.instance.GetEpisodeData(SharedData.iEpisodeId);

		//	타입별 체크
		int Max = _unitSkillPerkDataList.Count;
		UnitSkillPerkData unitSkillPerkData = null;
		
		for(int i=0; i<Max; i++)
		{
			unitSkillPerkData = _unitSkillPerkDataList[i];
			if( !__isEnableWhen(unitSkillPerkData) )
			{
				continue;
			}

			if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.MapType)
			{
				if(param.iMapType == unitSkillPerkData.skillData.iWhenValue1)
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
				}
			}	
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.WhenMissionTypeIsObey)
			{
				// A negative iWhenValue1 matches any event id; otherwise the episode's iEventID
				// must equal it.
				if(unitSkillPerkData.skillData.iWhenValue1 < 0 || param.iEventID == unitSkillPerkData.skillData.iWhenValue1)
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
				}
			}		
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.WhenMissionTimeZoneIs)
			{
				// The episode's timeLocation is cast to int and compared with iWhenValue1.
				if((int)param.timeLocation == unitSkillPerkData.skillData.iWhenValue1)
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
				}
			}	
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.When_EpisodeType_is_Defense_or_Battle)
			{
				if((int)param.eEpisodeType == unitSkillPerkData.skillData.iWhenValue1)
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
				}
			}					
		}
	}

	//	전투준비 이후체크
	protected void __onBattleEnd_When()
	{
		__onDefault_When(eSkillPerk_When.BattleEnd_Percentage, true);
	}

	//	전투중 : 실시간
	protected void __onBattling_When()
	{
	}

	//	공격시
	protected void __onAttack_When()
	{
		__onDefault_When(eSkillPerk_When.Attack_Percentage, true);
	}

	//	피격시
	protected void __onDamaged_When(int iDamage, int iRounds)
	{
		//	단발 계산
		int iSingleShotDamage = (int)(iDamage/iRounds);
		
		// iRounds must not be zero, because the integer division above throws
		// DivideByZeroException on zero. The result is truncated: 250 damage over 3 rounds gives
		// 83 per shot, and Hit fires only if that reaches iWhenValue1.
		int Max = _unitSkillPerkDataList.Count;
		UnitSkillPerkData unitSkillPerkData = null;
		
		for(int i=0; i<Max; i++)
		{
			unitSkillPerkData = _unitSkillPerkDataList[i];
			if( !__isEnableWhen(unitSkillPerkData) )
			{
				continue;
			}

			//	특정 수치(iWhenValue1) 이상의 단발 데미지를 받으면...
			if( (unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.Hit)&&
				(iSingleShotDamage >= unitSkillPerkData.skillData.iWhenValue1) )
			{
				__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
			}
		}
	}

	//	약점 타격시
	protected void __onHitStop_When()
	{
		__onDefault_When(eSkillPerk_When.Hitstoped_Percentage, true);
	}

	//	파츠 파괴시
	protected void __onBroken_When()
	{
		__onDefault_When(eSkillPerk_When.Broken_Percentage, true);
	}

	//	전차 파괴시
	protected void __onTankDestroyed_When(Tank attackerTank, Tank destroyedTank)
	{
		// This hook both fires destruction conditions and resets the state that the per-frame
		// LastTank kinds use.
		int Max = _unitSkillPerkDataList.Count;
		UnitSkillPerkData unitSkillPerkData = null;
		
		for(int i=0; i<Max; i++)
		{
			unitSkillPerkData = _unitSkillPerkDataList[i];
			if( !__isEnableWhen(unitSkillPerkData) )
			{
				continue;
			}

			if(unitSkillPerkData.skillData.iWhenType == (int)(eSkillPerk_When.KillTarget_When_I_Dies))
			{
				if(destroyedTank == _ownerTank)
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)(eSkillPerk_When.KillTarget_When_My_TeamMate_Dies))
			{
				// Same-side tanks other than the owner; KillTarget_When_Companion below also
				// counts the owner's own destruction.
				if( destroyedTank != _ownerTank &&
					destroyedTank._eTankSide == _ownerTank._eTankSide)
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)(eSkillPerk_When.KillTarget_When_EpisodeBoss_Dies))
			{

				if( destroyedTank._iTankId == 0 ||
				    destroyedTank._iTankId == 1 ||
				    destroyedTank._iTankId == 2 )
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
				}

			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)(eSkillPerk_When.KillTarget_When_Guildmate_Dies))
			{
				if(destroyedTank.IsPlayerTank_Friend())
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)(eSkillPerk_When.KillTarget_When_Guest_Dies))
			{
				if(destroyedTank.IsPlayerTank_Guest())
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)(eSkillPerk_When.KillTarget_When_Friend_Any_Dies))
			{
				if(	destroyedTank.IsPlayerTank_Friend() || 
					destroyedTank.IsPlayerTank_Guest())
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)(eSkillPerk_When.KillTarget_When_Companion))
			{
				if(destroyedTank._eTankSide == _ownerTank._eTankSide)
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)(eSkillPerk_When.Kill))
			{
				// Only a kill made by the owner itself, and only of a tank on another side.
				if( (attackerTank != null) &&
					(attackerTank == _ownerTank) &&
				    (destroyedTank._eTankSide != _ownerTank._eTankSide))
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)(eSkillPerk_When.Kill_ByTeam))
			{
				// Any attacker on the owner's side counts; the attacker null check comes first, so
				// it guards the side comparison.
				if( (attackerTank != null) &&
					(attackerTank._eTankSide == _ownerTank._eTankSide) &&
				    (destroyedTank._eTankSide != _ownerTank._eTankSide))
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
				}
			} 
			else if(unitSkillPerkData.skillData.iWhenType == (int)(eSkillPerk_When.Kill_Any))
			{
				// Any enemy destruction counts whoever the attacker was, so a null attackerTank is
				// accepted here.
				if(	destroyedTank._eTankSide != _ownerTank._eTankSide)
				{
					__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.LastTank)
			{
				bool bIsMySideTankAlive = false;

				List<Tank> myTankList = SingletonMono<BattleTankManager>.instance.GetTankList( _ownerTank._eTankSide );
				foreach(Tank tank in myTankList)
				{
					if(tank.IsNetTank()) continue;

					if(_ownerTank == tank) continue;

					// Unlike the per-frame scan, this check also requires IsActive, so only an
					// active, living ally rearms the condition.
					if(tank.IsActive && !tank.IsDead)
					{
						bIsMySideTankAlive = true;
						break;
					}
				}

				// An ally survives, so the one-shot LastTank is rearmed and its age restarts.
				if(bIsMySideTankAlive)
				{
					unitSkillPerkData.bUpdateEnable = true;
					unitSkillPerkData.fAge = 0f;
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.LastTank_Interval)
			{
				bool bIsMySideTankAlive = false;
				
				List<Tank> myTankList = SingletonMono<BattleTankManager>.instance.GetTankList( _ownerTank._eTankSide );
				foreach(Tank tank in myTankList)
				{
					if(tank.IsNetTank()) continue;
					
					if(_ownerTank == tank) continue;
					
					if(tank.IsActive && !tank.IsDead)
					{
						bIsMySideTankAlive = true;
						break;
					}
				}
				
				if(bIsMySideTankAlive)
				{
					// The interval kind never clears bUpdateEnable, so only its age is restarted.
					unitSkillPerkData.fAge = 0f;
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.KillTarget_When_I_or_MyTeamMate_Dies)
			{
				// While the owner lives, any player-tank destruction counts; once the owner is
				// dead, only a destroyed tank with the owner's _iTankId counts.
				if( !_ownerTank.IsDead || 
				   (_ownerTank.IsDead && _ownerTank._iTankId == destroyedTank._iTankId))
				{
					if(destroyedTank.IsPlayerTank())
					{
						__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
					}
				}
			}

		}
	}

	//	내 HP 조건 : active시 실시간 체크
	protected void __onHP_When()
	{
		// Rearms the HP one-shots once the rate has crossed back. Example: HP_Low at 30 fires at a
		// rate of 0.3 or below, then stays off until the rate goes above 0.3.
		int Max = _unitSkillPerkDataList.Count;
		UnitSkillPerkData unitSkillPerkData = null;
		
		for(int i=0; i<Max; i++)
		{
			unitSkillPerkData = _unitSkillPerkDataList[i];
			if( !__isEnableWhen(unitSkillPerkData) )
			{
				continue;
			}

			if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.HP_High)
			{
				if( (unitSkillPerkData.bUpdateEnable == false) &&
				    (_ownerTank._HP.GetRate() < unitSkillPerkData.skillData.iWhenValue1 * 0.01f) )
				{
					unitSkillPerkData.bUpdateEnable = true;
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.HP_Low)
			{
				if( (unitSkillPerkData.bUpdateEnable == false) &&
				    (_ownerTank._HP.GetRate() > unitSkillPerkData.skillData.iWhenValue1 * 0.01f) )
				{
					unitSkillPerkData.bUpdateEnable = true;
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.LastDefence)
			{
				if( (unitSkillPerkData.bUpdateEnable == false) &&
				    (_ownerTank._HP.GetRate() > unitSkillPerkData.skillData.iWhenValue1 * 0.01f) )
				{
					unitSkillPerkData.bUpdateEnable = true;
				}
			}
		}
	}

	protected void __onMoving_When()
	{
		// Every branch below reads _ownerTank's move state, so a missing owner ends the scan.
		if(_ownerTank == null) return;

		int Max = _unitSkillPerkDataList.Count;
		UnitSkillPerkData unitSkillPerkData = null;
		
		for(int i=0; i<Max; i++)
		{
			unitSkillPerkData = _unitSkillPerkDataList[i];
			if( !__isEnableWhen(unitSkillPerkData) )
			{
				continue;
			}

			//	이동중
			if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.State_Stop)
			{
				// Moving rearms State_Stop and restarts its age, so the next stop can fire it
				// again.
				if( (unitSkillPerkData.bUpdateEnable == false) &&
					(_ownerTank._eMoveState != Tank.E_MOVE_STATE.STOP) )
				{
					unitSkillPerkData.bUpdateEnable = true;
					unitSkillPerkData.fAge = 0f;
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.State_Stop_Interval)
			{
				if(_ownerTank._eMoveState != Tank.E_MOVE_STATE.STOP)
				{
					// Any movement breaks the stopped interval, so its age starts over.
					unitSkillPerkData.fAge = 0f;
				}
			}

			//	정지중
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.State_Move)
			{
				// Stopping rearms State_Move and restarts its age.
				if( (unitSkillPerkData.bUpdateEnable == false) &&
					(_ownerTank._eMoveState == Tank.E_MOVE_STATE.STOP) )
				{
					unitSkillPerkData.bUpdateEnable = true;
					unitSkillPerkData.fAge = 0f;
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.State_Move_Interval)
			{
				if(_ownerTank._eMoveState == Tank.E_MOVE_STATE.STOP)
				{
					// Stopping breaks the moving interval, so its age starts over.
					unitSkillPerkData.fAge = 0f;
				}
			}
		}
	}

	protected void __onSearchArea_When()
	{
		int Max = _unitSkillPerkDataList.Count;
		UnitSkillPerkData unitSkillPerkData = null;
		
		for(int i=0; i<Max; i++)
		{
			unitSkillPerkData = _unitSkillPerkDataList[i];
			if( !__isEnableWhen(unitSkillPerkData) )
			{
				continue;
			}

			//	서치 범위에 적 발각
			if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.OutOfRange)
			{
				// Finding search targets rearms OutOfRange, so it can fire again once the list is
				// empty.
				if( (unitSkillPerkData.bUpdateEnable == false) &&
					(_ownerTank._AiController._listLocalSearchTarget_MySideTank.Count > 0) )
				{
					unitSkillPerkData.bUpdateEnable = true;
					unitSkillPerkData.fAge = 0f;
				}
			}
			else if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.OutOfRange_Interval)
			{
				if(_ownerTank._AiController._listLocalSearchTarget_MySideTank.Count > 0)
				{
					// Any target in range restarts the out-of-range interval.
					unitSkillPerkData.fAge = 0f;
				}
			}
		}
	}

	protected void __onReinforcement_When()
	{
		int Max = _unitSkillPerkDataList.Count;
		UnitSkillPerkData unitSkillPerkData = null;
		
		for(int i=0; i<Max; i++)
		{
			unitSkillPerkData = _unitSkillPerkDataList[i];
			if( !__isEnableWhen(unitSkillPerkData) )
			{
				continue;
			}

			if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.Reinforcement)
			{
				// Reinforcement entries are tested on every call, with no rearm state.
				__testWhen(unitSkillPerkData, true, eApplyWhatType.All);
			}
		}
	}

	protected bool __onSkill_When(int iSkillGroupIndex, int iSlotIndex)
	{
		// Only the first TankSkill in _skillList whose group index matches is processed (break
		// below). Mission-type entries fire now when iWhenValue2 ≤ 0 or are queued for iWhenValue2
		// seconds. Each other entry opens a monitoring window on the ActiveSkill entry for
		// iSlotIndex and its children, creating that entry first if it does not exist.
		EpisodeData.Param param = Singleton<EpisodeManager>.instance.GetEpisodeData(SharedData.iEpisodeId);

		int iResult = 0;
		
		foreach(TankSkill skill in _skillList)
		{
			if(skill.skillGroup.iIndex == iSkillGroupIndex)
			{
				for(int j=0; j<skill.skillList.Count; j++)
				{
					UnitSkillPerkData unitSkillPerkData = skill.skillList[j];
					if(unitSkillPerkData == null)
					{
						continue;
					}

					if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.WhenMissionTypeIs)
					{
						if(unitSkillPerkData.skillData.iWhenValue1 < 0 || param.iEventID == unitSkillPerkData.skillData.iWhenValue1)
						{
							if(unitSkillPerkData.skillData.iWhenValue2 <= 0)
							{
								if(__testWhen(unitSkillPerkData, true, eApplyWhatType.All))
								{
									iResult++;
								}
							}
							else
							{
								// A queued entry fires later from __updateSkillPerk_When and does
								// not add to this call's result.
								DelaySkillPerk delaySkillPerk = new DelaySkillPerk();
								delaySkillPerk.skill = unitSkillPerkData;
								delaySkillPerk.fCurLife = unitSkillPerkData.skillData.iWhenValue2;
								
								_delaySkillPerkList.Add(delaySkillPerk);
							}
						}
					}
					else
					{
						if(iSlotIndex >= 0)
						{	
							UnitSkillPerkData activeSkillPerkData = __getUnitSkillPerkData(UnitSkillPerkData.eType.ActiveSkill, iSlotIndex);
							if(activeSkillPerkData == null)
							{
								AddUnitSkillGroupPerk(skill.iUnitIndex, iSkillGroupIndex, 0, SkillPerk.UnitSkillPerkData.eType.ActiveSkill, skill.iSlotIndex);
								
								activeSkillPerkData = __getUnitSkillPerkData(UnitSkillPerkData.eType.ActiveSkill, iSlotIndex);
							}

							// bIsWhenEnable lets the scanning hooks consider these entries, and
							// fCurLife is set to the group's fMonitoringTime for root and children
							// alike.
							activeSkillPerkData.bIsWhenEnable = true;
							activeSkillPerkData.fCurLife = activeSkillPerkData.skillGroup.fMonitoringTime;

							for(int i=0; i<activeSkillPerkData.childList.Count; i++)
							{
								activeSkillPerkData.childList[i].bIsWhenEnable = true;
								activeSkillPerkData.childList[i].fCurLife = activeSkillPerkData.skillGroup.fMonitoringTime;
							}
						}
					}
				}

				break;
			}
		}

		// True only if at least one entry fired immediately; queued and monitoring-only entries
		// count as false.
		return iResult > 0 ? true : false ;
	}

	protected bool __onUsingItem_When(int iSkillGroupIndex, int iSlotIndex)
	{
		ItemManager itemManager = Singleton<ItemManager>.instance;
		// A skill group with no item perk returns false before the episode lookup.
		UnitSkillPerkData consumableItemSkillPerkData = itemManager.GetItemSkillPerk(iSkillGroupIndex);

		if(consumableItemSkillPerkData == null)
		{
			return false;
		}


		EpisodeData.Param param = Singleton<EpisodeManager>.instance.GetEpisodeData(SharedData.iEpisodeId);

		int iResult = 0;
		
		// The root is handled before its children, so its __testWhen lottery can set the
		// children's bEnable before they are tested.
		if(consumableItemSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.WhenItemIs)
		{
			if(consumableItemSkillPerkData.skillData.iWhenValue1 < 0 || param.iEventID == consumableItemSkillPerkData.skillData.iWhenValue1)
			{
				if(consumableItemSkillPerkData.skillData.iWhenValue2 <= 0)
				{
					if(__testWhen(consumableItemSkillPerkData, true, eApplyWhatType.All))
					{
						iResult++;
					}
				}
				else
				{
					DelaySkillPerk delaySkillPerk = new DelaySkillPerk();
					delaySkillPerk.skill = consumableItemSkillPerkData;
					delaySkillPerk.fCurLife = consumableItemSkillPerkData.skillData.iWhenValue2;
					
					_delaySkillPerkList.Add(delaySkillPerk);
				}
			}
		}
		else
		{
			// A root that is not WhenItemIs opens a monitoring window on the ActiveItem entry for
			// the slot, creating it with unit index 0 if it is missing.
			if(iSlotIndex >= 0)
			{
				UnitSkillPerkData activeItemSkillPerkData = __getUnitSkillPerkData(UnitSkillPerkData.eType.ActiveItem, iSlotIndex);
				if(activeItemSkillPerkData == null)
				{
					AddUnitSkillGroupPerk(0, iSkillGroupIndex, 0, SkillPerk.UnitSkillPerkData.eType.ActiveItem, iSlotIndex);
					
					activeItemSkillPerkData = __getUnitSkillPerkData(UnitSkillPerkData.eType.ActiveItem, iSlotIndex);
				}

				activeItemSkillPerkData.bIsWhenEnable = true;
				activeItemSkillPerkData.fCurLife = activeItemSkillPerkData.skillGroup.fMonitoringTime;

				for(int i=0; i<activeItemSkillPerkData.childList.Count; i++)
				{
					activeItemSkillPerkData.childList[i].bIsWhenEnable = true;
					activeItemSkillPerkData.childList[i].fCurLife = activeItemSkillPerkData.skillGroup.fMonitoringTime;
				}
			}
		}

		UnitSkillPerkData unitSkillPerkData = null;
		// Children go through the same immediate-or-delayed handling, and children of other kinds
		// are ignored.
		for(int i=0; i<consumableItemSkillPerkData.childList.Count; i++)
		{
			unitSkillPerkData = consumableItemSkillPerkData.childList[i];

			if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.WhenItemIs)
			{
				if(unitSkillPerkData.skillData.iWhenValue1 < 0 || param.iEventID == unitSkillPerkData.skillData.iWhenValue1)
				{
					if(unitSkillPerkData.skillData.iWhenValue2 <= 0)
					{
						if(__testWhen(unitSkillPerkData, true, eApplyWhatType.All))
						{
							iResult++;
						}
					}
					else
					{
						DelaySkillPerk delaySkillPerk = new DelaySkillPerk();
						// The delay entry holds the child itself and takes its delay from the
						// child's own iWhenValue2.
						delaySkillPerk.skill = unitSkillPerkData;
						delaySkillPerk.fCurLife = unitSkillPerkData.skillData.iWhenValue2;
						
						_delaySkillPerkList.Add(delaySkillPerk);
					}
				}
			}
		}

		// Counts immediate fires of the root and its children; delayed ones are not counted.
		return iResult > 0 ? true : false ;
	}

	//	보스 대사시
	protected bool __onUsing_From_BossSkill_When(UnitSkillPerkData bossPerk)
	{
		// Null returns false; otherwise the root is tested before its children, for the same
		// lottery-order reason as items.
		if(bossPerk == null)
		{
			return false;
		}
		
		int iResult = 0;

		// && short-circuits, so __testWhen runs only on WhenBossSkillIs entries.
		if(bossPerk.skillData.iWhenType == (int)eSkillPerk_When.WhenBossSkillIs && __testWhen(bossPerk, true, eApplyWhatType.All))
		{
			iResult++;
		}

		UnitSkillPerkData unitSkillPerkData = null;
		for(int i=0; i<bossPerk.childList.Count; i++)
		{
			unitSkillPerkData = bossPerk.childList[i];
			
			if(unitSkillPerkData.skillData.iWhenType == (int)eSkillPerk_When.WhenBossSkillIs && __testWhen(unitSkillPerkData, true, eApplyWhatType.All))
			{
				iResult++;
			}
		}		
		
		return iResult > 0 ? true : false ;
	}

	//	Whom1 셋팅
    protected void __addWhomList(Tank tank, UnitSkillPerkData unitSkillPerkData)
    {
		// Perks with a TerrainType category in either slot do not add tanks whose leg genre is
		// HOVER; every other tank is appended, with no duplicate check.
		if(unitSkillPerkData.skillData.eCategory1 == Defines.E_SKILL_CATEGORY.TerrainType ||
			unitSkillPerkData.skillData.eCategory2 == Defines.E_SKILL_CATEGORY.TerrainType)
		{
			if(tank._stLegData.iGenre == (int)Defines.E_CHARACTER_TYPE.HOVER)
			{
				return;
			}
		}
		
        _curWhom1TankList.Add(tank);
    }

	protected List<Tank> __getCurrentWhom1TankList()
	{
		// Pools target lists: the first empty list in _whom1TankListList is reused, and a new one
		// is made and registered only when none is empty. A returned list stays taken as long as
		// it holds tanks.
		List<Tank> result = null;

		for(int i=0; i<_whom1TankListList.Count; i++)
		{
			if(_whom1TankListList[i].Count == 0)
			{
				result = _whom1TankListList[i];
				break;
			}
		}

		if(result == null)
		{
			result = new List<Tank>();
			_whom1TankListList.Add( result );
		}

		return result;
	}

	/// <param name="unitSkillPerkData">Unit skill perk data.</param>
	/// <param name="side">Side.</param>
    protected void TestWhom1_By_MyTankDistance(UnitSkillPerkData unitSkillPerkData, Defines.E_TANK_SIDE side, bool bNoLimits, eApplyWhatType applyType)
    {		
		// Distance is measured in the XZ plane with y zeroed and compared squared to avoid a
		// square root; an iWhom1Value of 30 admits tanks within 900 squared units. Network tanks
		// and the owner are skipped.
		List<Tank> tankList = SingletonMono<BattleTankManager>.instance.GetTankList( side );
		
		for(int i=0; i<tankList.Count; i++)
		{
			//	네트워크 전차는 스킬 적용하지 않음
			if(tankList[i].IsNetTank()) continue;


			if(_ownerTank == tankList[i]) continue;

			Vector3 dir = tankList[i].transform.position - _ownerTank.transform.position;
			dir.y = 0f;
			
			if(dir.sqrMagnitude <= unitSkillPerkData.skillData.iWhom1Value * unitSkillPerkData.skillData.iWhom1Value)
			{
				__addWhomList(tankList[i], unitSkillPerkData);
			}
		}
    }

    protected void TestWhom1_By_TargetTankDistance(UnitSkillPerkData unitSkillPerkData, Defines.E_TANK_SIDE side, bool bNoLimits, eApplyWhatType applyType)
    {
		List<Tank> tankList = SingletonMono<BattleTankManager>.instance.GetTankList( side );
		foreach(Tank tank in tankList)
		{
			//	네트워크 전차는 스킬 적용하지 않음
			if(tank.IsNetTank()) continue;
			
			// Distances are measured from the owner's current attack target, which is itself left
			// out of the list.
			if(tank == _ownerTank._tankAttackTarget) continue;
			
			Vector3 dir = tank.transform.position - _ownerTank._tankAttackTarget.transform.position;
			dir.y = 0f;
			
			if(dir.sqrMagnitude <= unitSkillPerkData.skillData.iWhom1Value * unitSkillPerkData.skillData.iWhom1Value)
			{
				__addWhomList(tank, unitSkillPerkData);
			}
		}
    }

    protected void TestWhom1_By_MyTankDistance_OnlyPlayerTank(UnitSkillPerkData unitSkillPerkData, bool bNoLimits, eApplyWhatType applyType)
    {
		Tank tank = null;
		// Only PLAYER-side tanks that pass IsPlayerTank are considered, still excluding network
		// tanks and the owner, within the same squared XZ radius.
		List<Tank> tankList = SingletonMono<BattleTankManager>.instance.GetTankList( Defines.E_TANK_SIDE.PLAYER );
		
		for(int i=0; i<tankList.Count; i++)
		{
			tank = tankList[i];

			//	네트워크 전차는 스킬 적용하지 않음
			if(tank.IsNetTank()) continue;

			if(!tank.IsPlayerTank()) continue;

			if(_ownerTank == tank) continue;
			
			Vector3 dir = tank.transform.position - _ownerTank.transform.position;
			dir.y = 0f;
			
			if(dir.sqrMagnitude <= unitSkillPerkData.skillData.iWhom1Value * unitSkillPerkData.skillData.iWhom1Value)
			{
				__addWhomList(tank, unitSkillPerkData);
			}
		}
    }
}
