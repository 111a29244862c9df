using UnityEngine;
using ga;
using ga.util;
using System;
using System.Collections.Generic;
using Defines;
	
public partial class SequenceManager : ga.util.Singleton<SequenceManager>
{
	protected bool Check_ApproachToFieldObject( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3 )
	{
		// 특정한 탱크가 특정한 오브젝트에게 다가갔는가 ?

		Tank dTank = null;
		// Tank ids 1..5 are player slots and are shifted to the 0-based index: id 3 selects PLAYER
		// index 2. Ids above 5 are used as the index directly, player side first and then enemy
		// side. An id of 0 or below lands in this branch too, and becomes index -1.
		if( iParam1 <= 5 ) // 아군
		{
			dTank = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, iParam1-1 );
		}
		else // index 0부터 시작
		{
			dTank = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, iParam1 );
			if( dTank == null ) // index 0부터 시작
			{
				dTank = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.ENEMY, iParam1 );
			}
		}

		// index 0부터 시작
		FieldObject dFieldObject = SingletonMono<BattleTankManager>.instance.GetFieldObject_By_ID( iParam2 );

		// If either unit is missing or inactive, the step is not satisfied and falls through to
		// Goto_Label.
		if( dTank != null && dFieldObject != null && dTank.IsActive && dFieldObject.IsActive() )
		{
			Vector3 vDir = dTank.transform.position;
			// The object's top marker, when it has one, is the reference point. Otherwise its own
			// transform is used.
			Vector3 vHitPos = (dFieldObject._goPosTop == null) ? dFieldObject.gameObject.transform.position : dFieldObject._goPosTop.transform.position ;
			
			Vector3 vPosDiff = vHitPos - vDir;
			// Height is dropped so only ground-plane distance counts.
			vPosDiff.y = 0.0f;
			float fDistance = vPosDiff.sqrMagnitude;

			// Squared lengths are compared so no square root is needed. With iParam3 = 10, a
			// horizontal offset of (6, 8) gives 100 <= 100, which passes.
			if( fDistance <= iParam3 * iParam3 ) // 수치만큼이내로 들어왔다면
			{
				// 다음 명령으로
				_listSequence[iIndex].iCurrentChart ++ ;
				return true;
			}
		}
		
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	protected bool Check_LeaveFromTank( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3 )
	{
		// 특정한 탱크가 특정한 탱크에게서 벗어났는가 ?

		Tank dTank = null;
		if( iParam1 <= 5 ) // 아군
		{
			dTank = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, iParam1-1 );
		}
		else // index 0부터 시작
		{
			dTank = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, iParam1 );
			if( dTank == null ) // index 0부터 시작
			{
				dTank = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.ENEMY, iParam1 );
			}
		}

		Tank dTank2 = null;
		if( iParam2 <= 5 ) // 아군
		{
			dTank2 = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, iParam2-1 );
		}
		else // index 0부터 시작
		{
			dTank2 = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, iParam2 );
			if( dTank2 == null ) // index 0부터 시작
			{
				dTank2 = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.ENEMY, iParam2 );
			}
		}
		
		if( dTank != null && dTank2 != null && dTank.IsActive && dTank2.IsActive )
		{
			Vector3 vDir = dTank.transform.position;
			Vector3 vHitPos = dTank2.transform.position;
			
			Vector3 vPosDiff = vHitPos - vDir;
			vPosDiff.y = 0.0f;
			float fDistance = vPosDiff.sqrMagnitude;

			// Strictly greater than the range: a tank exactly at iParam3 has not yet left.
			if( fDistance > iParam3 * iParam3 ) // 수치만큼 이상 벗어났다면
			{
				// 다음 명령으로
				_listSequence[iIndex].iCurrentChart ++ ;
				return true;
			}
		}
		
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	protected bool Check_ApproachToTank( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3 )
	{
		// 특정한 탱크가 특정한 탱크에게 다가갔는가 ?

		Tank dTank = null;
		if( iParam1 <= 5 ) // 아군
		{
			dTank = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, iParam1-1 );
		}
		else // index 0부터 시작
		{
			dTank = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, iParam1 );
			if( dTank == null ) // index 0부터 시작
			{
				dTank = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.ENEMY, iParam1 );
			}
		}
		
		Tank dTank2 = null;
		if( iParam2 <= 5 ) // 아군
		{
			dTank2 = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, iParam2-1 );
		}
		else // index 0부터 시작
		{
			dTank2 = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, iParam2 );
			if( dTank2 == null ) // index 0부터 시작
			{
				dTank2 = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.ENEMY, iParam2 );
			}
		}
		
		if( dTank != null && dTank2 != null && dTank.IsActive && dTank2.IsActive )
		{
			Vector3 vDir = dTank.transform.position;
			Vector3 vHitPos = dTank2.transform.position;
			
			Vector3 vPosDiff = vHitPos - vDir;
			vPosDiff.y = 0.0f;
			float fDistance = vPosDiff.sqrMagnitude;

			if( fDistance <= iParam3 * iParam3 ) // 수치만큼 이내로 왔다면
			{
				// 다음 명령으로
				_listSequence[iIndex].iCurrentChart ++ ;
				return true;
			}
		}
		
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	protected bool SetTank_NoSearched_OnOff( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2 )
	{
		// 특정 탱크가 충돌 이펙트가 발동하는 오브젝트들을 충돌 처리되지 않도록 한다. 간접 발사 등 복합적인 스킬들이 있을 경우 이펙트에 의해 발동 오브젝트가 중복 충돌 처리될 수 있으니 이걸 없애기 위함.
		
		Tank dTank = null;
		if( iParam1 <= 5 ) // 아군
		{
			dTank = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, iParam1-1 );
		}
		else // index 0부터 시작
		{
			dTank = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, iParam1 );
			if( dTank == null ) // index 0부터 시작
			{
				dTank = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.ENEMY, iParam1 );
			}
		}
		
		// A tank that is not found still advances the chart, so a missing unit never blocks the
		// sequence. An inactive tank returns false so the step is retried.
		if( dTank != null )
		{
			if( dTank.IsActive )
			{
				// Any non-zero iParam2 turns the flag on.
				bool bIsNosearched = ( iParam2 == 0 ) ? false : true;
				dTank._bIsNosearchToEnemy_Sequence = bIsNosearched;					
			}
			else
			{
				return false;
			}
		}

		// 다음 명령으로
		_listSequence[iIndex].iCurrentChart ++;
		
		return true;
	}
	
	/// <summary>
	/// The step advances the chart and also sets the pause flag. It returns false, so this frame's
	/// flow stops here.
	/// </summary>
	protected bool SetChartPause( int iIndex, int iLabel, int iGotoLabel, int iParam1 )
	{
		// 다음 커맨드로 넘어가지 않도록 한다.

		_listSequence[iIndex].bIsPause = true;

		// 다음 명령으로
		_listSequence[iIndex].iCurrentChart ++ ;
		
		// run flow
		return false;		
	}
	
	protected bool AddSkillToTank( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3 )
	{
		// 특정한 탱크에 스킬을 특정 스킬 그룹ID에 따라 단발로 사용

		Tank dTank = null;
		if( iParam1 <= 5 ) // 아군
		{
			dTank = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, iParam1-1 );
		}
		else // index 0부터 시작
		{
			dTank = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, iParam1 );
			if( dTank == null ) // index 0부터 시작
			{
				dTank = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.ENEMY, iParam1 );
			}
		}

		if( dTank != null )
		{
			// Inactive tanks stall the step, and it is retried. A tank that is not found is
			// skipped and the chart still advances.
			if( dTank.IsActive == false )
			{
				return false;
			}

			SkillPerk dPerk = dTank.GetSkillPerk();
			if( dPerk != null )
			{
				// iParam3 of 0 maps to target type 1, and any other value maps to type 2.
				int iTargetType = ( iParam3 == 0 ) ? 1 : 2;
				dPerk.AddUnitSkillGroupPerk( 0, iParam2, iTargetType, SkillPerk.UnitSkillPerkData.eType.SequenceSkill, -1 );
			}
		}
		
		// 다음 명령으로
		_listSequence[iIndex].iCurrentChart ++ ;
		return true;
	}
	
	/// <summary>
	/// Returns true when the horizontal distance between the two positions is strictly greater than
	/// fDistance.
	/// </summary>
	protected bool __isLeaveFormPos( Vector3 vPos1, Vector3 vPos2, float fDistance )
	{
		Vector3 vHitPos = vPos1;
		Vector3 vSearchPos = vPos2;
		Vector3 vDir = vHitPos - vSearchPos;
		vDir.y = 0.0f;
		float fPos = vDir.sqrMagnitude;
		
		return ( fPos > fDistance * fDistance ) ? true : false;
	}
	
	protected bool Check_LeaveAllFromFieldObject( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2 )
	{
		// 특정한 오브젝트에게서 모든 탱크가 벗어났는가 ?
		FieldObject dFieldObject = SingletonMono<BattleTankManager>.instance.GetFieldObject_By_ID( iParam1 );
		List<Tank> ListTank = SingletonMono<BattleTankManager>.instance.GetTankList( Defines.E_TANK_SIDE.PLAYER );
		
		bool bIsLeave = false;
		
		// A missing object leaves bIsLeave false, so the step branches via Goto_Label. With no
		// player tanks at all, bIsLeave stays true and the step advances.
		if( dFieldObject != null )
		{
			bIsLeave = true;
			
			Vector3 vHitPos = (dFieldObject._goPosTop == null) ? dFieldObject.gameObject.transform.position : dFieldObject._goPosTop.transform.position ;
			for( int i=0; i<ListTank.Count; ++i )
			{
				// Only PLAYER-side tanks are tested. The first tank still within range stops the
				// loop.
				bIsLeave = __isLeaveFormPos( vHitPos, ListTank[ i ].transform.position, iParam2 );
				if( bIsLeave == false )
				{
					break;
				}
			}
		}
		
		if( bIsLeave )
		{
			// 다음 커맨드로
			_listSequence[iIndex].iCurrentChart ++ ;
			return true;
		}
		
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}	
	
	protected bool Check_LeaveAllFromTank( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2 )
	{
		// 특정한 탱크에게서 모든 탱크가 벗어났는가 ?

		Tank dTank = null;
		if( iParam1 <= 5 ) // 아군
		{
			dTank = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, iParam1-1 );
		}
		else // index 0부터 시작
		{
			dTank = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, iParam1 );
			if( dTank == null ) // index 0부터 시작
			{
				dTank = SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.ENEMY, iParam1 );
			}
		}

		List<Tank> ListTank = SingletonMono<BattleTankManager>.instance.GetTankList( Defines.E_TANK_SIDE.PLAYER );
		
		bool bIsLeave = false;
		
		// The reference tank is skipped in ListTank, so its zero distance to itself does not count.
		if( dTank != null )
		{
			bIsLeave = true;
			
			Vector3 vHitPos = dTank.transform.position;
			for( int i=0; i<ListTank.Count; ++i )
			{
				if( ListTank[ i ] == dTank )
				{
					continue;
				}
				bIsLeave = __isLeaveFormPos( vHitPos, ListTank[ i ].transform.position, iParam2 );
				if( bIsLeave == false )
				{
					break;
				}
			}
		}
		
		if( bIsLeave )
		{
			// 다음 커맨드로
			_listSequence[iIndex].iCurrentChart ++ ;
			return true;
		}
		
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}	

	protected bool Check_SearchRange_Outside_Unique( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2 )
	{
		// 특정 탱크(들) 이(가) 지정적인 탱크 (iParam2) 를 인식 범위에 두지 않는가 ?
		
		bool bIsOutside = true;
		// Unlike the inline lookups above, these checks resolve ids through __getTank.
		Tank dTank = __getTank( iParam1 );
		Tank dTargetTank = __getTank( iParam2 );
		
		// A missing tank or target counts as "outside", so the Outside check advances. An inactive
		// one returns false and is retried.
		if( dTank != null && dTargetTank != null )
		{
			if( dTank.IsActive && dTargetTank.IsActive )
			{
				// Enemies and same-side tanks are kept in separate search lists on the AI
				// controller, so the list is chosen by comparing sides.
				if( dTank._eTankSide != dTargetTank._eTankSide )
				{
					foreach( Tank dSearchingTank in dTank._AiController._listLocalSearchTarget_Tank )
					{
						// Matching is on the raw iParam2 against _iTankId, not on the 1..5 slot
						// mapping.
						if( dSearchingTank._iTankId == iParam2 )
						{
							bIsOutside = false;
							break;
						}
					}
				}
				else
				{
					foreach( Tank dMySideSearchingTank in dTank._AiController._listLocalSearchTarget_MySideTank )
					{
						if( dMySideSearchingTank._iTankId == iParam2 )
						{
							bIsOutside = false;
							break;
						}
					}
				}
			}
			else
			{
				return false;
			}
		}
		
		if( bIsOutside )
		{
			// 다음 커맨드로
			_listSequence[iIndex].iCurrentChart ++ ;
			return true;
		}
		
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	protected bool Check_SearchRange_Inside_Unique( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2 )
	{
		// 특정 탱크(들) 이(가) 지정적인 탱크 (iParam2) 를 인식 범위에 둔는가 ?
		
		bool bIsInside = false;
		Tank dTank = __getTank( iParam1 );
		Tank dTargetTank = __getTank( iParam2 );
		
		// A missing tank or target leaves bIsInside false, so this check branches.
		if( dTank != null && dTargetTank != null )
		{
			if( dTank.IsActive && dTargetTank.IsActive )
			{
				if( dTank._eTankSide != dTargetTank._eTankSide )
				{
					foreach( Tank dSearchingTank in dTank._AiController._listLocalSearchTarget_Tank )
					{
						if( dSearchingTank._iTankId == iParam2 )
						{
							bIsInside = true;
							break;
						}
					}
				}
				else
				{
					foreach( Tank dMySideSearchingTank in dTank._AiController._listLocalSearchTarget_MySideTank )
					{
						if( dMySideSearchingTank._iTankId == iParam2 )
						{
							bIsInside = true;
							break;
						}
					}
				}
			}
			else
			{
				return false;
			}
		}
		
		if( bIsInside )
		{
			// 다음 커맨드로
			_listSequence[iIndex].iCurrentChart ++ ;
			return true;
		}
		
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}

	protected bool Check_SearchRange_Inside( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3, int iParam4 )
	{
		// 특정 탱크(들) 이(가) 일정 인원(들) 이상의 탱크를 인식 범위에 두는가 ?
	
		int iCount = 0;
		Tank dTank = __getTank( iParam1 );
		
		if( dTank != null )
		{
			if( dTank.IsActive )
			{
				// iParam4 of 0 or below counts every sensed tank of the requested side. Values
				// 11..40 count only tanks whose part genre matches.
				if( iParam4 <= 0 ) // 속성이 주어지지 않았다면, 그냥 대수만 카운트한다.
				{
					if( iParam2 == 0 ) // 아군을 인지
					{
						// iParam2 of 0 means the tank's allies as seen from the player's side. For
						// an enemy tank, its own "Tank" list holds the player tanks, so the two
						// lists swap roles.
						iCount = ( dTank._eTankSide == Defines.E_TANK_SIDE.PLAYER ) ? dTank._AiController._listLocalSearchTarget_MySideTank.Count : dTank._AiController._listLocalSearchTarget_Tank.Count ;
					}
					else // 적군을 인지
					{
						iCount = ( dTank._eTankSide == Defines.E_TANK_SIDE.PLAYER ) ? dTank._AiController._listLocalSearchTarget_Tank.Count : dTank._AiController._listLocalSearchTarget_MySideTank.Count ;
					}
				}
				else // 속성이 주어졌다면, 특정 속성에 속하는 탱크가 범위에 대수를 카운트한다.
				{
					List<Tank> listTank = null;
					if( iParam2 == 0 ) // 아군을 인지
					{
						listTank = ( dTank._eTankSide == Defines.E_TANK_SIDE.PLAYER ) ? dTank._AiController._listLocalSearchTarget_MySideTank : dTank._AiController._listLocalSearchTarget_Tank ;
					}
					else // 적군을 인지
					{
						listTank = ( dTank._eTankSide == Defines.E_TANK_SIDE.PLAYER ) ? dTank._AiController._listLocalSearchTarget_Tank : dTank._AiController._listLocalSearchTarget_MySideTank ;
					}
	
					for( int i=0; i<listTank.Count; ++i )
					{
						// Each ten-block picks a part: 11..20 weapon, 21..30 top, 31..40 legs. The
						// genre is the value minus the block base, so 23 matches top genre 3.
						// Values outside 11..40 count nothing.
						switch ( iParam4 )
						{
						// 무기 그룹
						case 11:
						case 12:
						case 13:
						case 14:
						case 15:
						case 16:
						case 17:
						case 18:
						case 19:
						case 20:
							if( listTank[ i ]._stWeaponData.iGenre == (iParam4-10) )
							{
								iCount += 1;
							}
							break;
						// 상체 그룹
						case 21:
						case 22:
						case 23:
						case 24:
						case 25:
						case 26:
						case 27:
						case 28:
						case 29:
						case 30:
							if( listTank[ i ]._stTopData.iGenre == (iParam4-20) )
							{
								iCount += 1;
							}
							break;
						// 하체 그룹
						case 31:
						case 32:
						case 33:
						case 34:
						case 35:
						case 36:
						case 37:
						case 38:
						case 39:
						case 40:
							if( listTank[ i ]._stLegData.iGenre == (iParam4-30) )
							{
								iCount += 1;
							}
							break;
						}
					}
				}
			}
			else
			{
				return false;
			}
		}
		
		// A missing tank leaves iCount at 0. The step then passes only when iParam3 is 0 or less.
		if( iCount >= iParam3 )
		{
			// 다음 커맨드로
			_listSequence[iIndex].iCurrentChart ++ ;
			return true;
		}
		
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}

	protected bool Check_SearchRange_Inside_AllEnemy( int iIndex, int iLabel, int iGotoLabel, int iParam1 )
	{
		// 모든 적(들) 이(가) 일정 인원(들) 이상의 탱크를 인식 범위에 두는가 ?
		
		List<Tank> listSearch = SingletonMono<BattleTankManager>.instance.GetAllTargetList_Tank( Defines.E_TANK_SIDE.ENEMY );
		// A null list stalls the step without branching, so it is retried.
		if( listSearch == null )
		{
			return false;
		}
		
		if( listSearch.Count >= iParam1 )
		{
			// 다음 커맨드로
			_listSequence[iIndex].iCurrentChart ++ ;
			return true;
		}

		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	protected bool Play_Tutorial( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3 )
	{
		// Episode 108 runs each tutorial page only once per player: the key combines the player's
		// lSuid with iParam1 and iParam2. On a replay, when the stored flag is non-zero, the step
		// advances without showing the tutorial. Otherwise the flag is written and saved before
		// the tutorial plays.
		// Before the fade-in state the step returns false without advancing. It is retried, so the
		// tutorial is neither lost nor shown over the loading screen.
		if( SBattle._this._eBattleState < SBattle.E_BATTLE_STATE.FADE_IN )
		{
			return false;
		}
		if (SharedData.iEpisodeId == 108) {
			string key = string.Format("{0}_Ep108Check_{1}_{2}", SharedData.stPlayer.lSuid, iParam1, iParam2);
			int replay = PlayerPrefs.GetInt (key, 0);
			if (replay != 0) {
				_listSequence [iIndex].iCurrentChart += 1;
				return true;
			} else {
				PlayerPrefs.SetInt(key, 1);
				PlayerPrefs.Save();
			}
		}

		// 튜토리얼 실행하라는 명령이다.
		bool bIsOnTutorial = ( iParam3 == 0 ) ? true : false ;
		
		// FFade가 끝난 후에 튜토리얼을 발동한다.
		if( SBattle._this._eBattleState == SBattle.E_BATTLE_STATE.FADE_IN )
		{
			// During fade-in the tutorial is only reserved, so it starts after the fade. Later
			// states play it at once.
			SBattle._this.ReservePlayTutorial( iParam1, iParam2, bIsOnTutorial ) ;
		}
		else
		{
			SBattle._this.PlayTutorial( iParam1, iParam2, bIsOnTutorial, false ) ;
		}
		
		// Check_Tutorial_Page_Statement reads this flag. If no Play_Tutorial step has run, that
		// check never waits on a page.
		IsPlayTutorial = true;
		
		// 다음 커맨드로
		_listSequence[iIndex].iCurrentChart ++ ;
		
		return true;
	}	

	protected bool Check_Speed_OnAreaEnter( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2 )
	{
		// 아군의 트리거 영역 입장 속도를 체크한다.
		if( SingletonMono<BattleTankManager>.instance._bEnemySideActive == false )
		{
			return false;
		}

		TriggerArea dTrigger = _battleFlowMgr.GetTriggerArea( iParam1 );
		
		if( dTrigger == null )
		{
			return Goto_Label( iIndex, iLabel, iGotoLabel );
		}
		
		// 속도를 측정하도록 Area 관련 데이터를 준비한다.
		dTrigger.CheckEnterSpeed = true;
		
		// 속도가 인정되는지 검사한다.
		if( dTrigger.GetMaxEnterSpeed() >= iParam2 )
		{
			dTrigger.CheckEnterSpeed = false;
			
			// 다음 커맨드로
			_listSequence[ iIndex ].iCurrentChart ++ ;
			return true;
		}
		
		// 명령 수행 완료
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	protected bool Check_Push_Stop( int iIndex, int iLabel, int iGotoLabel )
	{
		if( SBattle._this._uiAttack == null )
			return false;
		
		// 정지 버튼을 눌렀는지 체크한다.
		SBattle._this._uiAttack.CheckStopPush = true;
		if( SBattle._this._uiAttack.IsStopButtonPush() )
		{
			SBattle._this._uiAttack.CheckStopPush = false;

			// 다음 커맨드로
			_listSequence[ iIndex ].iCurrentChart ++ ;
			return true;
		}
		
		// 명령 수행 완료
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	protected bool SetOrderOnOff( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2 )
	{
		// 명령 버튼 (iParam1) 동작 On / Off ( 0 : On, 1 : Off ) 를 설정한다.
		if( SBattle._this == null || SBattle._this._uiCommand == null || SBattle._this._uiCommand.GetSBattle == null )
		{
			return false;
		}
		
		// iParam1 is 1-based and shifted to a 0-based button index. iParam2 of 0 turns the button
		// on, and any other value turns it off.
		SBattle._this._uiCommand._cmdOrder.SetOrderActiveOnOff( iParam1-1, ((iParam2==0)?true:false) );

		// 다음 커맨드로
		_listSequence[ iIndex ].iCurrentChart ++ ;

		return true;
	}
	
	protected bool Check_Push_CommandmapBtn( int iIndex, int iLabel, int iGotoLabel )
	{
		// 커맨드맵 버튼을 눌렀는지 체크한다.
		CheckCommandMapBtnPush = true;
		if( IsCommandMapBtnPush )
		{
			CheckCommandMapBtnPush = false;

			// 다음 커맨드로
			_listSequence[ iIndex ].iCurrentChart ++ ;
			return true;
		}
		
		// 명령 수행 완료
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	protected bool Check_Push_ItemBtn( int iIndex, int iLabel, int iGotoLabel )
	{
		// 아이템버튼을 눌렀는지 체크한다.
		CheckItemBtnPush = true;
		if( IsItemBtnPush )
		{
			CheckItemBtnPush = false;

			// 다음 커맨드로
			_listSequence[ iIndex ].iCurrentChart ++ ;
			return true;
		}
		
		// 명령 수행 완료
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	protected bool Check_Push_OrderBtn( int iIndex, int iLabel, int iGotoLabel )
	{
		// 오더버튼을 눌렀는지 체크한다.
		CheckOrderBtnPush = true;
		if( IsOrderBtnPush )
		{
			CheckOrderBtnPush = false;
			
			// 다음 커맨드로
			_listSequence[ iIndex ].iCurrentChart ++ ;
			return true;
		}

		// 명령 수행 완료
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}

	protected bool Check_Push_SkillBtn( int iIndex, int iLabel, int iGotoLabel )
	{
		// 스킬버튼을 눌렀는지 체크한다.
		CheckSkillBtnPush = true;
		if( IsSkillBtnPush )
		{
			CheckSkillBtnPush = false;
			
			// 다음 커맨드로
			_listSequence[ iIndex ].iCurrentChart ++ ;
			return true;
		}

		// 명령 수행 완료
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	protected bool Check_Start_Skill_Enemy( int iIndex, int iLabel, int iGotoLabel, int iParam1 )
	{
		// 적 탱크(들)이(가) 스킬을 사용하는지 체크한다.
		Tank dTank = __getTank( iParam1 );
		if( dTank != null  )
		{
			if( dTank.IsActive )
			{
				dTank.CheckUsedSkill = true;
				if( dTank.IsUsedSkill )
				{
					dTank.CheckUsedSkill = false;
					
					// 다음 커맨드로
					_listSequence[ iIndex ].iCurrentChart ++ ;
					return true;
				}
			}
			else
			{
				return false;
			}
		}

		// 명령 수행 완료
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	protected bool Check_StartCountdown_BossSkill( int iIndex, int iLabel, int iGotoLabel )
	{
		// 보스가 보스 스킬 카운트 다운에 들어갔는지 체크한다.
		CheckStartBossSkillCountdown = true;
		if( IsStartBossSkillCountdown )
		{
			CheckStartBossSkillCountdown = false;
			
			// 다음 커맨드로
			_listSequence[ iIndex ].iCurrentChart ++ ;
			return true;
		}

		// 명령 수행 완료
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}

	/// <summary>
	/// This overload of SetOrderOnOff toggles route input: iParam1 of 0 disables it. The stored
	/// _bIsOnRouteInput must match what is pushed to RouteInputManager.
	/// </summary>
	protected bool SetOrderOnOff( int iIndex, int iLabel, int iGotoLabel, int iParam1 )
	{
		// 라우트 입력을 On / Off 한다.
		if( SBattle._this == null || SBattle._this._uiCommand == null || SBattle._this._uiCommand.GetSBattle == null )
		{
			return false;
		}

		_bIsOnRouteInput = ( iParam1 == 0 ) ? false : true;
		SBattle._this._uiCommand.RouteInputManager.IsUpdate = _bIsOnRouteInput;

		// 다음 커맨드로
		_listSequence[ iIndex ].iCurrentChart ++ ;
		
		return true;
	}
	
	protected bool Check_Tutorial_Page_Statement( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2 )
	{
		// 현재 튜토리얼을 진행중인지 ?
		
		bool bIsPlayCheck = ( iParam2 == 0 ) ? true : false;
		
		// 튜토리얼 진행하지 않았다면
		if( IsPlayTutorial == false )
		{
			// 튜토리얼 진행중임을 검사한다면, 실패 (ignore Sequence)
			if( bIsPlayCheck == false )
			{
				// 다음 커맨드로
				_listSequence[ iIndex ].iCurrentChart ++ ;
				return true;
			}
			
			return false;
		}
			
		if( TutorialManager._this == null )
		{
			return false;
		}

		// 튜토리얼이 진행중인지 검사하는 구문이라면, 튜토리얼 페이지가 플레이 중일때에 완료된다.
		// 튜토리얼을 끝났는지 검사하는 구문이라면, 튜토리얼 페이지가 끝났을때 완료된다.
		if( bIsPlayCheck )
		{
			if( TutorialManager._this.IsPlayingPage( iParam1 ) )
			{
				// 다음 커맨드로
				_listSequence[ iIndex ].iCurrentChart ++ ;
				return true;
			}
		}
		else if( TutorialManager._this.IsEndedPage( iParam1 ) )
		{
			// 다음 커맨드로
			_listSequence[ iIndex ].iCurrentChart ++ ;
			return true;
		}
		
		// 명령 수행 완료
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	protected bool Check_MissedAttack( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2 )
	{
		// 특정한 탱크(들)이(가) iParam2에 의해 지정된 탱크 혹은 Field Object 을 공격하다가 실패했는지 확인한다.
		Tank dTank = __getTank( iParam1 );
		Tank dTankTarget = __getTank( iParam2 );
		
		if( dTank != null  )
		{
			if( dTank.IsActive )
			{
				// TargetID가 양수이면서 타겟 Tank이 존재 안하거나 죽은 경우 체크를 하지 않는다.
				if( iParam2 > 0 &&
				   ( dTankTarget == null || dTankTarget.IsActive == false ) )
				{
					return false;
				}
				
				// TargetID가 0 이하이면 무조건 빗나감을 체크
				int iTargetID = iParam2;
				// A target of 0 or below becomes -1, meaning a miss at anything. Ids 1..5 become
				// 0-based player slots, and larger ids pass through unchanged.
				if( iParam2 <= 0 )
				{
					iTargetID = -1;
				}
				else if( iParam2 <= 5 )
				{
					iTargetID = iParam2-1;
				}
				
				// 체크 수행
				dTank.SetCheckMissedAttack( iTargetID, true );
				if( dTank.IsMissedAttack( iTargetID ) )
				{
					dTank.SetCheckMissedAttack( iTargetID, false );
					
					// 다음 커맨드로
					_listSequence[ iIndex ].iCurrentChart ++ ;
					return true;
				}
			}
			else
			{
				return false;
			}
		}
		
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	protected bool Check_RouteInputCancel( int iIndex, int iLabel, int iGotoLabel, int iParam1 )
	{
		// 라우트 입력을 취소했는지 확인한다.
		CheckRouteInputCancel = true;
		if( IsRouteInputCancel )
		{
			CheckRouteInputCancel = false;
			
			// 다음 커맨드로
			_listSequence[ iIndex ].iCurrentChart ++ ;
			return true;
		}

		// 명령 수행 완료
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	protected bool SetFieldObjectTarget_OnOff( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2 )
	{
		// 특정한 Field Object 의 Target 설정을 On / Off 한다.
		FieldObject dFieldObject = SingletonMono<BattleTankManager>.instance.GetFieldObject_By_ID( iParam1 );
		if( dFieldObject != null )
		{
			if( dFieldObject.IsActive() )
			{
				// iParam2 of 0 makes the object non-targetable. Any other value makes it
				// targetable again.
				dFieldObject.IsNonTargetting = ( iParam2 == 0 ) ? true : false;
			}
			else
			{
				return false;
			}
		}
		
		// 다음 커맨드로
		_listSequence[ iIndex ].iCurrentChart ++ ;
		
		return true;
	}
	
	protected bool SetZoom( int iIndex, int iLabel, int iGotoLabel, int iParam1 )
	{
		bool bIsOnPlayerSideZoomType = ( iParam1 == 0 ) ? true : false;

		// 아군 위주의 줌 타입을 하는 상황
		if( SBattle._this._uiAttack._bIsZoomCameraType == bIsOnPlayerSideZoomType )
		{
			_listSequence[ iIndex ].iCurrentChart ++ ;
			return true;
		}
		
		// 줌을 해준다.
		SBattle._this._uiAttack.OnClickCameraType();

		// 다음 카트로 넘겨준다.
		_listSequence[ iIndex ].iCurrentChart ++ ;

		// 상황이 좋은 상황이므로 failed 상황을 만들어주지 않는다.
		return true;
	}
	
	protected bool SetAddSkill_InArea( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3, int iType )
	{
		// 특정한 트리거 영역 탱크(들)이(가) 특정한 스킬을 사용
		TriggerArea dTriggerArea = _battleFlowMgr.GetTriggerArea( iParam1 );

		if( dTriggerArea != null )
		{
			foreach( Tank dEnterTank in dTriggerArea._listTankEnter )
			{
				if( dEnterTank.IsNotAppearance || dEnterTank.IsDead || !dEnterTank.IsActive )
					continue;
				
				// iParam3 filters by side: 1 means player only, 2 means enemy only, and any other
				// value means both.
				if( iParam3 == 1 && dEnterTank._eTankSide != Defines.E_TANK_SIDE.PLAYER )
					continue;

				if( iParam3 == 2 && dEnterTank._eTankSide != Defines.E_TANK_SIDE.ENEMY )
					continue;
				
				SkillPerk dPerk = dEnterTank.GetSkillPerk();
				if( dPerk != null )
				{
					bool bSuccess = dPerk.AddUnitSkillGroupPerk( 0, iParam2, iType, SkillPerk.UnitSkillPerkData.eType.SequenceSkill, -1 );
					if( bSuccess )
					{
						// Successful grants are recorded under the skill group id, which
						// Check_StartSkill_InArea later reads.
						SetAreaStartSkill( iParam2 );
					}
				}
			}
		}

		// 다음 명령으로
		_listSequence[iIndex].iCurrentChart ++ ;

		return true;
	}
	
	protected bool SetDeleteSkill_InArea( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3 )
	{
		// 특정한 트리거 영역 탱크(들)이(가) 특정한 스킬의 사용을 처소한다.		
		TriggerArea dTriggerArea = _battleFlowMgr.GetTriggerArea( iParam1 );

		if( dTriggerArea != null )
		{
			foreach( Tank dEnterTank in dTriggerArea._listTankEnter )
			{
				if( dEnterTank.IsNotAppearance || dEnterTank.IsDead || !dEnterTank.IsActive )
					continue;
				
				if( iParam3 == 1 && dEnterTank._eTankSide != Defines.E_TANK_SIDE.PLAYER )
					continue;

				if( iParam3 == 2 && dEnterTank._eTankSide != Defines.E_TANK_SIDE.ENEMY )
					continue;

				SkillPerk dPerk = dEnterTank.GetSkillPerk();
				if( dPerk != null )
				{
					dPerk.DeleteUnitSkillGroupPerk( iParam2 );
				}
			}
		}

		// 다음 명령으로
		_listSequence[iIndex].iCurrentChart ++ ;

		return true;
	}
	
	protected bool Check_StartBossSkill( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2 )
	{
		// 특정한 탱크(들)이(가) 특정한 번호의 보스 스킬을 사용하는지 체크한다.

		Tank dTank = __getTank( iParam1 );
		if( dTank != null  )
		{
			if( dTank.IsActive )
			{
				BossSkillMgr dBossSkillMgr = dTank.GetBossSkillMgr();
				if( dBossSkillMgr == null )
				{
					return false;
				}
				
				dBossSkillMgr.SetCheckStartBossSkill( iParam2, true );
				if( dBossSkillMgr.IsStartBossSkill( iParam2 ) )
				{
					dBossSkillMgr.SetCheckStartBossSkill( iParam2, false );
					
					// 다음 커맨드로
					_listSequence[ iIndex ].iCurrentChart ++ ;
					return true;
				}
			}
			else
			{
				return false;
			}
		}

		// 명령 수행 완료
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	protected bool Check_StartSkill_InArea( int iIndex, int iLabel, int iGotoLabel, int iParam1 )
	{
		// 특별한 번호의 트리거 영역 진입 후 스킬 발동을 체크한다.
		SetCheckAreaStartSkill( iParam1, true );
		if( IsAreaStartSkill( iParam1 ) )
		{
			SetCheckAreaStartSkill( iParam1, false );
			
			// 다음 커맨드로
			_listSequence[ iIndex ].iCurrentChart ++ ;
			return true;
		}

		// 명령 수행 완료
		return Goto_Label( iIndex, iLabel, iGotoLabel );
	}
	
	protected bool Set_CommandMapScale_OnOff( int iIndex, int iLabel, int iGotoLabel, int iParam1 )
	{
		// 커맨드맵의 Scale 을 제어한다.
		if( SBattle._this == null || SBattle._this._uiCommand == null || SBattle._this._uiCommand.GetSBattle == null )
		{
			return false;
		}

		// iParam1 of 0 locks the command map move and scale.
		bool bIsScaleLock = ( iParam1 == 0 ) ? true : false;
		SBattle._this._uiCommand.SetCommandMap_MoveScaleLockOnOff( bIsScaleLock );
		
		// 다음 커맨드로
		_listSequence[ iIndex ].iCurrentChart ++ ;
		
		return true;
	}
	
	protected bool PreLoad_SkillEffect( int iIndex, int iLabel, int iGotoLabel, int iParam1 )
	{
		// 이펙트에 필요한 스킬과 스킬 이펙트를 Load 한다.
		SkillGroupData.Param dData = ga.util.Singleton<SkillManager>.instance.GetSkillGroupData( iParam1 );
		if( dData == null )
		{
			return false;
		}
		
		int iIndex2 = -1;
		SkillData.Param dSkillData = null;
		for( int i=0; i<dData.iSkillIndex.Length; ++i )
		{
			iIndex2 = dData.iSkillIndex[ i ];
			// Slots of 0 or below are empty and skipped.
			if( iIndex2 <= 0 )
			{
				continue;
			}
			
			dSkillData = ga.util.Singleton<SkillManager>.instance.GetSkillData( iIndex2 );
			if( dSkillData == null )
			{
				continue;
			}
			
			// Only strEffect5 is preloaded, and only when it is non-empty.
			if( dSkillData.strEffect5.Length > 0 )
			{
				SingletonMono<EffectManager>.instance.PreLoadEffectResource( dSkillData.strEffect5 );
			}
		}
		
		// 다음 커맨드로
		_listSequence[ iIndex ].iCurrentChart ++ ;
		
		return true;
	}
	
	protected bool SetCommandMap_TapPoint_On( int iIndex, int iLabel, int iGotoLabel, int iParam1, int iParam2, int iParam3 )
	{
		// 커맨드맵의 Tap Point 설정을 ON 한다.
		if( SBattle._this == null || SBattle._this._uiCommand == null || SBattle._this._uiCommand.GetSBattle == null )
		{
			return false;
		}
		
		RouteInputManager dRouteInput = SBattle._this._uiCommand.RouteInputManager;
		if( dRouteInput == null )
		{
			return false;
		}
		
		SequenceAddData.STPosData dData = _battleFlowMgr.GetPosData( iParam1 );
		if( dData == null )
		{
			return false;
		}
		
		// Activates the tap area at the position stored under iParam1, with iParam2 and iParam3
		// passed through as given.
		dRouteInput.SetActiveInputableAreaCollider(
			true, dData.v3Pos, iParam2, iParam3 );
		
		// 다음 커맨드로
		_listSequence[ iIndex ].iCurrentChart ++ ;
		
		return true;
	}
}
