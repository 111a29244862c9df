/*
 * Applies one skill-perk effect to the tank that owns this SkillPerk. A switch on
 * eff.iSkillPerkIndex picks a stat, UI, AI, damage, heal or summon action, reads the effect's
 * iValue1 to iValue4 fields, and writes into _ownerTank's capability objects or counters. With
 * bAddList true, most cases also register eff in one of four lists (_curTempSkillPerkEff,
 * _curConstSkillPerkEff, _curIfSkillPerkEff or _curOnceSkillPerkEff), and some store derived
 * numbers back on eff in iCurValue1, iCurCount or the timer fields. With bAddList false the same
 * change is reapplied from those stored numbers without a second registration, so a value derived
 * at registration is kept rather than recomputed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ga.util;

using Defines;

public partial class SkillPerk
{
	// Skill이펙트에 해당하는 수치 적용.
	public void ApplyWhat_SkillPerk( SkillPerkEff eff, bool bAddList=false )
	{
		// eff.iSkillPerkIndex is cast to eSkillPerk_What, and an index with no matching case
		// passes through the switch untouched. bAddList true means eff is being registered now;
		// false means eff is already held in one of the lists and is only being reapplied.
		switch( (eSkillPerk_What)eff.iSkillPerkIndex )
		{
			// Null and None change nothing, but a registering call still reaches the capability
			// logging after the switch.
			case eSkillPerk_What.Null:
			case eSkillPerk_What.None:
				break;
			
			// 공격력 변화
			case eSkillPerk_What.Attack:
			{
				// iValue2 == 1 selects a flat Value change; every other iValue2, including 0 and
				// 2, is treated as Percentage. For example, iValue1 = 15 with iValue2 = 0 is a 15
				// percent change, and with iValue2 = 1 it is a flat 15.
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;
				// Attack shifts both the max and the min by the same iValue1. MaxAttack and
				// MinAttack below each move only one end. bNoLimits is forwarded unchanged to the
				// capability.
				_ownerTank._attack.AddMax( type, eff.iValue1, eff.bNoLimits );
				_ownerTank._attack.AddMin( type, eff.iValue1, eff.bNoLimits );

				// This registration rule is shared by most stat cases: a positive fLife sends eff
				// to _curTempSkillPerkEff, and an fLife of 0 or below sends it to
				// _curConstSkillPerkEff. The stat change above runs on every call, so a reapply
				// with bAddList false changes the stat again without adding a second list entry.
				if( bAddList ) {
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}
			// 최대공격력 변화
			case eSkillPerk_What.MaxAttack:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;
				_ownerTank._attack.AddMax( type, eff.iValue1, eff.bNoLimits );

				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}
			// 최소공격력 변화
			case eSkillPerk_What.MinAttack:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;

				_ownerTank._attack.AddMin( type, eff.iValue1, eff.bNoLimits );
					
				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}

				break;
			}
			// 치명타율 변화
			case eSkillPerk_What.CriticalPercent:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;
				
				// Critical rate is a single capability, so Add is used here instead of the
				// AddMax/AddMin pair.
				_ownerTank._criticalPercent.Add( type, eff.iValue1, eff.bNoLimits );

				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}
			// 치명타배율 변화
			case eSkillPerk_What.Critical:
			{
				// Critical acts only when iValue2 is 2, and then always as a flat Value. Any other
				// iValue2 leaves the stat unchanged, and a registering call then adds eff to no
				// list.
				int value = eff.iValue1;
				if( eff.iValue2 == 2 )
				{
					_ownerTank._critical.Add( Defines.TankCapability.eValueType.Value, value, eff.bNoLimits );

					if( bAddList )
					{
						if( eff.fLife > 0.0f )
							__addSkillPerk( _curTempSkillPerkEff, eff );
						else
							__addSkillPerk( _curConstSkillPerkEff, eff );
					}
				}
				break;
			}
			// 명중도변화
			case eSkillPerk_What.Accuracy:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;

				_ownerTank._accuracy.Add( type, eff.iValue1, eff.bNoLimits );

				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}
			// 자신이 이동중일때의 명중도변화
			case eSkillPerk_What.Accuracy_Moving:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;
				// The moving-accuracy correction takes no bNoLimits argument, unlike the plain
				// Accuracy case.
				_ownerTank._accuracy.AddMySpeedCorrection( type, eff.iValue1 );

				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}
			
			// 탱크 재장전시간 변화
			case eSkillPerk_What.Reload:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;

				_ownerTank._reload.Add( type, eff.iValue1, eff.bNoLimits );
					
				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}
			
			// 사거리변화
			case eSkillPerk_What.AttackRange:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;
					
				// AttackRange moves both ends as Attack does. MaxAttackRange and MinAttackRange
				// below each move one end.
				_ownerTank._attackRange.AddMax( type, eff.iValue1, eff.bNoLimits );
				_ownerTank._attackRange.AddMin( type, eff.iValue1, eff.bNoLimits );

				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}
			// 최대사거리변화
			case eSkillPerk_What.MaxAttackRange:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;

				_ownerTank._attackRange.AddMax( type, eff.iValue1, eff.bNoLimits );
				
				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}
			// 최소사거리변화
			case eSkillPerk_What.MinAttackRange:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;
				_ownerTank._attackRange.AddMin( type, eff.iValue1, eff.bNoLimits );

				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}
			
			// 전탄도변화
			case eSkillPerk_What.DamageArea:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;

				_ownerTank._damageArea.Add( type, eff.iValue1, eff.bNoLimits );

				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}
			// 탱크 부품별 내구도 변화
			case eSkillPerk_What.Troubleproof:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;

				// 모두 내구도 변화
				_ownerTank._tpWeapon.Add( type, eff.iValue1, eff.bNoLimits );
				// Troubleproof applies the same change to all three part durabilities: weapon, top
				// and leg. Each of the three cases that follow changes only one of them.
				_ownerTank._tpTop.Add( type, eff.iValue1, eff.bNoLimits );
				_ownerTank._tpLeg.Add( type, eff.iValue1, eff.bNoLimits );

				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}
			// 탱크 부품별 내구도 변화
			case eSkillPerk_What.Weapon_Troubleproof:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;

				_ownerTank._tpWeapon.Add( type, eff.iValue1, eff.bNoLimits );

				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}
			// 탱크 부품별 내구도 변화
			case eSkillPerk_What.Top_Troubleproof:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;

				_ownerTank._tpTop.Add( type, eff.iValue1, eff.bNoLimits );

				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}
			// 탱크 부품별 내구도 변화
			case eSkillPerk_What.Leg_Troubleproof:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;

				_ownerTank._tpLeg.Add( type, eff.iValue1, eff.bNoLimits );

				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}
			// 무게
			case eSkillPerk_What.Weight:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;
				_ownerTank._weight.Add( type, eff.iValue1, eff.bNoLimits );
				
				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}
			
			// 최대체력양
			case eSkillPerk_What.MaxHp:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;

				// MaxHp changes only the HP capability. Unlike AddMaxHP_FillHP further down, it
				// heals nothing.
				_ownerTank._HP.Add( type, eff.iValue1, eff.bNoLimits );

				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}

			// 상성
			case eSkillPerk_What.Resist:
			{
				// Resist swaps the roles of the two values: iValue1 == 2 selects the genre form,
				// and iValue2 is the amount passed to _resist.Add.
				bool isGenre = eff.iValue1 == 2 ? true : false;

				_ownerTank._resist.Add( isGenre, eff.iValue2, eff.bNoLimits );

				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}

			// 서치 범위
			case eSkillPerk_What.SearchRange:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;

				_ownerTank._searchRange.Add( type, eff.iValue1, eff.bNoLimits );

				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}

				break;
			}

			// 서치 범위
			case eSkillPerk_What.ChangeSearchRange:
			{
				// ChangeSearchRange switches the search type to iValue1 and is never registered,
				// whatever bAddList is.
				_ownerTank._searchRange.ChangeCurrentSearchType( eff.iValue1 );
				break;
			}

			// 탱크 히트스탑감소
			case eSkillPerk_What.Reduction:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;

				_ownerTank._reduction.Add( type, eff.iValue1, eff.bNoLimits );

				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}

			// 가속력
			case eSkillPerk_What.Accel:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;

				_ownerTank._accel.Add( type, eff.iValue1, eff.bNoLimits );
					
				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}
			// 최대 이동속도 
			case eSkillPerk_What.MaxSpeed:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;

				_ownerTank._speed.Add( type, eff.iValue1, eff.bNoLimits );
					
				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}
			// 레이돔 범위
			case eSkillPerk_What.Radius:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;

				_ownerTank._radius.Add( type, eff.iValue1, eff.bNoLimits );

				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}

			// 자신의 공격력 x%에 x(%)만큼 증감
			case eSkillPerk_What.AddAttack_Percentage_Count:
			{
				// This case uses the _What26 variants of AddMin and AddMax with iValue1 only; no
				// value type or bNoLimits is passed.
				_ownerTank._attack.AddMin_What26( eff.iValue1 );
				_ownerTank._attack.AddMax_What26( eff.iValue1 );

				if( bAddList )
				{
					// The _Count cases keep iValue2 as a countdown in iCurCount and always go to
					// _curIfSkillPerkEff, whatever fLife is.
					eff.iCurCount = eff.iValue2;
					__addSkillPerk( _curIfSkillPerkEff, eff );
				}
				break;
			}

			// 자신의 치명타율 x%에 x(%)만큼 증감
			case eSkillPerk_What.AddCriticalPercent_Percentage_Count:
			{
				// The type is fixed to Percentage rather than read from iValue2, because in these
				// cases iValue2 holds the count.
				Defines.TankCapability.eValueType type = Defines.TankCapability.eValueType.Percentage;
				_ownerTank._criticalPercent.Add( type, eff.iValue1, eff.bNoLimits );
					
				if( bAddList )
				{
					eff.iCurCount = eff.iValue2;
					__addSkillPerk( _curIfSkillPerkEff, eff );
				}
				break;
			}

			// 자신의 명중도 x%에 x(%)만큼 증감
			case eSkillPerk_What.AddAccuracy_Percentage_Count:
			{
				Defines.TankCapability.eValueType type = Defines.TankCapability.eValueType.Percentage;

				_ownerTank._accuracy.Add( type, eff.iValue1, eff.bNoLimits );
					
				if( bAddList )
				{
					eff.iCurCount = eff.iValue2;
					__addSkillPerk( _curIfSkillPerkEff, eff );
				}
				break;
			}

			// 자신의 전탄도 x%에 x(%)만큼 증감
			case eSkillPerk_What.AddDamageArea_Percentage_Count:
			{
				// Both the damage-area change and the registration happen only when the origin
				// damage area is above 0. A tank with origin 0 gets neither.
				if( _ownerTank._damageArea.GetOrigin() > 0 )
				{
					Defines.TankCapability.eValueType type = Defines.TankCapability.eValueType.Percentage;
					_ownerTank._damageArea.Add( type, eff.iValue1, eff.bNoLimits );
					
					if( bAddList )
					{
						eff.iCurCount = eff.iValue2;
						__addSkillPerk( _curIfSkillPerkEff, eff );
					}
				}
				break;
			}
			
			// 모든 수치에 일정량 증가
			case eSkillPerk_What.All_Capa:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;
				// All_Capa passes the same type, amount and bNoLimits that the single-stat cases
				// use to __add_All_Capa.
				__add_All_Capa( type, eff.iValue1, eff.bNoLimits );
					
				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}

			// 최소공격력을 최대공격력값으로 변경해준다
			case eSkillPerk_What.Set_MinAttack_To_MaxAttack:
			{
				break;
			}

			// 공격예제
			case eSkillPerk_What.Order_MoveAttack:
			case eSkillPerk_What.Order_StopAttack:
			case eSkillPerk_What.Order_NoneAttack:
			case eSkillPerk_What.Order_Auto:
			{
				// The four Order cases are registered before the order is applied. The tank's
				// current order is read from the battle UI by _iTankId and passed with eff to
				// __playerChangeOrder. With no SBattle instance, only the registration happens.
				if( bAddList )
					__addSkillPerk( _curIfSkillPerkEff, eff );

				if( SBattle._this != null )
				{
					BattleUICommand.OrderType order = SBattle._this._uiCommand.GetOrder( _ownerTank._iTankId );
					__playerChangeOrder( order, eff );
				}
				break;
			}
			
			// 장전시간 감소, 늘임
			case eSkillPerk_What.Reload_Time_Percentage:
			{
				// Reload_Time_Percentage changes the reload time through AddTimeValue with
				// iValue1. This is separate from the reload capability that the Reload case
				// changes with Add.
				_ownerTank._reload.AddTimeValue( eff.iValue1 );

				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}
			
			// 에피소드 시간대 관련 스킬 1
			// 에피소드 시간대 관련 스킬 2
			// 에피소드 시간대 관련 스킬 3
			// 에피소드 시간대 관련 스킬 4
			case eSkillPerk_What.Episode_Time_1:
			case eSkillPerk_What.Episode_Time_2:
			case eSkillPerk_What.Episode_Time_3:
			case eSkillPerk_What.Episode_Time_4:
			{
				if( bAddList )
					__addSkillPerk( _curIfSkillPerkEff, eff );

				// A fixed offset is subtracted from the raw perk index so that the result can be
				// compared, as an int, with the current episode's timeLocation.
				int test = eff.iSkillPerkIndex - 38 + 1;

				// The episode is looked up by SharedData.iEpisodeId. The capability change is
				// applied only when the episode exists and its time location matches, but eff is
				// registered on a registering call either way.
				EpisodeData.Param episodeData = ga.util.Singleton<EpisodeManager>.instance.GetEpisodeData( SharedData.iEpisodeId );				
				if( episodeData != null && (int)episodeData.timeLocation == test ) // 시간타입
				{
					// __add_Capa receives iValue2 as the capability selector and iValue1 as the
					// percentage, with true as its last argument.
					__add_Capa( eff.iValue2, Defines.TankCapability.eValueType.Percentage, eff.iValue1, true );
				}
				break;
			}

			// 자신의 치명타율 x에 x(%)만큼 증감
			case eSkillPerk_What.AddCritical_Percentage_Count:
			{
				// AddCritical_Percentage_Count adds directly to the tank's _iCriticalPercent_Add
				// field instead of going through a capability object.
				_ownerTank._iCriticalPercent_Add += eff.iValue1;

				if( bAddList )
				{
					eff.iCurCount = eff.iValue2;
					__addSkillPerk( _curIfSkillPerkEff, eff );
				}
				break;
			}
			
			// 자신의 장전시간 x%에 x(%)만큼 증감
			case eSkillPerk_What.AddReload_Percentage_Count:
			{
				Defines.TankCapability.eValueType type = Defines.TankCapability.eValueType.Percentage;
				_ownerTank._reload.Add( type, eff.iValue1, eff.bNoLimits );
					
				if( bAddList )
				{
					eff.iCurCount = eff.iValue2;
					__addSkillPerk( _curIfSkillPerkEff, eff );
				}
				break;
			}
			
			// 자신이 이동하고 있는 상황에서 적용
			case eSkillPerk_What.SkillOwner_Moving_Percentage:
			{
				if( bAddList )
				{
					// The moving and stopping cases change no stat here. They reset iCurValue1 to
					// 0 and register in _curIfSkillPerkEff, so a reapply with bAddList false does
					// nothing in these cases.
					eff.iCurValue1 = 0;
					
					__addSkillPerk( _curIfSkillPerkEff, eff );
				}
				break;
			}			
			
			// 자신이 정지하고 있는 상황에서 적용
			case eSkillPerk_What.SkillOwner_Stopping_Percentage:
			{
				if( bAddList )
				{
					eff.iCurValue1 = 0;
					
					__addSkillPerk( _curIfSkillPerkEff, eff );
				}
				break;
			}

			// 스킬시전 시 탱크HP가 적을 수록 공격력 증가
			case eSkillPerk_What.AddAttack_HPRate:
			{
				if( bAddList )
				{
					// On registration, the bonus is interpolated from iValue1 at full HP to
					// iValue2 at zero HP and stored in iCurValue1. Example: iValue1 = 10, iValue2
					// = 50 and an HP rate of 0.25 give 10 + 0.75 * 40 = 40. The int cast
					// truncates, and Mathf.Min caps the result at iValue2.
					float rate = _ownerTank._HP.GetRate();
					int setValue = (int)( eff.iValue1 + ( ( 1.0f - rate ) * ( eff.iValue2 - eff.iValue1 ) ) );
					setValue = Mathf.Min( setValue, eff.iValue2 );
					eff.iCurValue1 = setValue;
					
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				
				// The bonus is applied as a percentage from iCurValue1 on every call. A reapply
				// therefore keeps the bonus computed at registration, even if HP has changed
				// since.
				_ownerTank._attack.AddMax( Defines.TankCapability.eValueType.Percentage, eff.iCurValue1, eff.bNoLimits );
				_ownerTank._attack.AddMin( Defines.TankCapability.eValueType.Percentage, eff.iCurValue1, eff.bNoLimits );
				break;
			}
			// 스킬 적용시 탱크의 체력이 적을 수록 공격력 증가
			case eSkillPerk_What.OnAttack_AddAttack_HPRate:
			{
		
				// OnAttack_AddAttack_HPRate only registers by the fLife rule; it changes no stat
				// here.
				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}
			// 자신의 공격력 증가N% 최대 M까지 N+1%씩 증가
			case eSkillPerk_What.AddAttack_RangeIn_Enemy:
			{
				// Only player tanks receive this bonus. For other owners the case exits before it
				// registers eff or changes attack.
				if (eff.ownerTank.IsPlayerTank() == false)
					break;

				if( bAddList )
				{
					int count = 0;

					Tank tank;
					// An enemy is counted only if it passes every filter: it is not a net tank,
					// not dead, not a bonus enemy, not a skill-created tank according to
					// SequenceManager, not the owner itself, and within iValue1 of the owner
					// according to IsTankInRange.
					List<Tank> list = ga.util.SingletonMono<BattleTankManager>.instance.GetTankList( Defines.E_TANK_SIDE.ENEMY );
					for( int i = 0; i < list.Count; i++ )
					{
						tank = list[i];
						if( tank.IsNetTank() )
							continue;
						if( tank.IsDead )
							continue;
						if( tank._bIsBonusEnemy )
							continue;
						if( ga.util.Singleton<SequenceManager>.instance.IsSkillTank( tank._iTankId ) )
							continue;
						if( _ownerTank == tank )
							continue;

						if( IsTankInRange( _ownerTank, tank, eff.iValue1 ) == true )
							count++;
					}

					// iValue2 is overwritten with the per-enemy bonus times the count, so the
					// effect object itself carries the total. Example: iValue2 = 5 with 3 enemies
					// in range becomes 15, and a later reapply uses 15 without recounting. With no
					// enemy in range it becomes 0.
					eff.iValue2 = eff.iValue2 * count;

					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}

				// The total is applied to both attack ends as a percentage on every call, whether
				// or not the call registers eff.
				_ownerTank._attack.AddMax( Defines.TankCapability.eValueType.Percentage, eff.iValue2, eff.bNoLimits );
				_ownerTank._attack.AddMin( Defines.TankCapability.eValueType.Percentage, eff.iValue2, eff.bNoLimits );
				break;
			}
			// 자신의 공격력 증가N% 최대 M까지 N+1%씩 증가
			case eSkillPerk_What.AddAttack_RangeIn_MySide:
			{
				if (eff.ownerTank.IsPlayerTank() == false)
					break;

				if( bAddList )
				{
					int count = 0;

					Tank tank;
					List<Tank> list = ga.util.SingletonMono<BattleTankManager>.instance.GetTankList( Defines.E_TANK_SIDE.PLAYER );
					for( int i = 0; i < list.Count; i++ )
					{
						tank = list[i];
						// The PLAYER-side list is filtered again with IsPlayerTank, so only player
						// tanks count as allies. They must also be alive and must not be the
						// owner.
						if( tank.IsPlayerTank() == false )
							continue;
						if( tank.IsDead )
							continue;
						if( _ownerTank == tank )
							continue;
						
						if( IsTankInRange( _ownerTank, tank, eff.iValue1 ) == true )
							count++;
					}

					// iValue2 is overwritten as in the enemy case: the per-ally bonus times the
					// number of allies in range.
					eff.iValue2 = eff.iValue2 * count;

					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}

				_ownerTank._attack.AddMax( Defines.TankCapability.eValueType.Percentage, eff.iValue2, eff.bNoLimits );
				_ownerTank._attack.AddMin( Defines.TankCapability.eValueType.Percentage, eff.iValue2, eff.bNoLimits );
				break;
			}

			// 무기 크기에 따라 장전시간 감소, 늘임
			case eSkillPerk_What.Reload_Time_WeaponSize:
			{
				// This case applies only when the owner's weapon scale equals iValue2. __add_Capa
				// then takes iValue3 as the selector and iValue1 as the percentage, and only a
				// matching call registers eff.
				if( eff.ownerTank._stWeaponData.iScale == eff.iValue2 )
				{
					__add_Capa( eff.iValue3, Defines.TankCapability.eValueType.Percentage, eff.iValue1, true );
				
					if( bAddList )
					{
						if( eff.fLife > 0.0f )
							__addSkillPerk( _curTempSkillPerkEff, eff );
						else
							__addSkillPerk( _curConstSkillPerkEff, eff );
					}
				}
				break;
			}

			// 현재 스킬이 적용되어있는 동안 명중도의 x%만큼 증감
			case eSkillPerk_What.RealTime_Accuracy_Percentage:
			{
				// RealTime_Accuracy_Percentage changes nothing here; it only registers by the
				// usual fLife rule.
				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}

			// x% or x만큼 맥스 HP늘리며 그만큼 HP도 늘림 리프레쉬 불필요 스킬삭제시 감소되면 안됨
			case eSkillPerk_What.AddMaxHP_FillHP:
			{	
				// beforeMaxHP stays 0 on a reapply, and the heal block below runs only on
				// registration. A reapply therefore raises max HP without healing.
				int beforeMaxHP = 0;
				if( bAddList )
				{
					beforeMaxHP = _ownerTank._HP.GetMaxHP();
					// The current HP rate is saved before max HP grows. eff goes to
					// _curTempSkillPerkEff regardless of fLife.
					_ownerTank._HP._fBackupHPRate = _ownerTank._HP.GetRate();
					__addSkillPerk( _curTempSkillPerkEff, eff );
				}

				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;

				_ownerTank._HP.Add( type, eff.iValue1, eff.bNoLimits );

				if( bAddList )
				{
					// On a registering call, the HP log is written here and again after the
					// switch.
					_ownerTank._HP.AddLog_Int_CapaData();

					// The heal equals the max HP gained. Example: max HP 1000 with a 10 percent
					// rise becomes 1100, so 100 HP is healed. A change that lowers max HP or
					// leaves it the same heals nothing.
					int healValue = _ownerTank._HP.GetMaxHP() - beforeMaxHP;
					if( healValue > 0 )
						_ownerTank.SetHeal( healValue, false );
				}
				break;
			}

			// 기본공격 N회 공격시 M의 모델의 능력치 X% 증감
			case eSkillPerk_What.CommonAttackCount_Capa_Percentage:
			{
				// eff is registered in _curIfSkillPerkEff with iValue2 as the countdown. The
				// capability change through __add_Capa (iValue1 as selector, iValue3 as
				// percentage) runs on every call.
				if( bAddList )
				{
					__addSkillPerk( _curIfSkillPerkEff, eff );
					eff.iCurCount = eff.iValue2;
				}
				__add_Capa( eff.iValue1, Defines.TankCapability.eValueType.Percentage, eff.iValue3, true );
				break;
			}

			// 기본공격 N회 공격시 M의 모델의 능력치 X% 증감
			case eSkillPerk_What.CommonSkillAttackCount_Capa_Percentage:
			{
				if( bAddList )
				{
					__addSkillPerk( _curIfSkillPerkEff, eff );
					eff.iCurCount = eff.iValue2;
				}
				__add_Capa( eff.iValue1, Defines.TankCapability.eValueType.Percentage, eff.iValue3, true );
				break;
			}
			// 스킬 치명타율이 x%만큼 증감
			case eSkillPerk_What.RealTime_CriticalPercent_Percentage:
			{
				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}

			// 현재 스킬 범위 변화
			case eSkillPerk_What.SkillRange:
			{
				Defines.TankCapability.eValueType type = eff.iValue2 == 1 ? Defines.TankCapability.eValueType.Value : Defines.TankCapability.eValueType.Percentage;
				_ownerTank._skillRange.Add( type, eff.iValue1, eff.bNoLimits );
					
				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				break;
			}

			// 탱크유닛의 공격력 증감
			case eSkillPerk_What.Unit_Attack:
			{
				// The Unit cases index per-unit arrays with iUnitIndex - 1, so iUnitIndex is
				// 1-based and a value of 0 or below skips the change. iValue2 == 1 adds to the
				// flat array; any other iValue2 adds to the percentage array. These cases never
				// register eff, whatever bAddList is.
				if( eff.iUnitIndex > 0 )
				{
					if( eff.iValue2 == 1 )
						_ownerTank._iCurAttackAdd[eff.iUnitIndex-1] += eff.iValue1;
					else
						_ownerTank._iCurAttackAddPer[eff.iUnitIndex-1] += eff.iValue1;
				}
				break;
			}
			// 탱크유닛의 명중률 증감
			case eSkillPerk_What.Unit_Accuracy:
			{	
				if( eff.iUnitIndex > 0 )
				{
					if( eff.iValue2 == 1 )
						_ownerTank._iCurAccuracyAdd[eff.iUnitIndex-1] += eff.iValue1;
					else
						_ownerTank._iCurAccuracyAddPer[eff.iUnitIndex-1] += eff.iValue1;
				}
				break;
			}
			
			// 탱크유닛의 장전속도 증감
			case eSkillPerk_What.Unit_Reload:
			{
				break;
			}
			
			// 탱크유닛의 체력 증감
			case eSkillPerk_What.Unit_HP:
			{
				if( eff.iUnitIndex > 0 )
				{
					if( eff.iValue2 == 1 )
						_ownerTank._iCurHPAdd[eff.iUnitIndex-1] += eff.iValue1;
					else
						_ownerTank._iCurHPAddPer[eff.iUnitIndex-1] += eff.iValue1;
				}
				break;
			}
			
			// 탱크유닛의 서치율 증감
			case eSkillPerk_What.Unit_SearchRange:
			{
				break;
			}
			
			// 탱크유닛의 히트스탑감소 증감
			case eSkillPerk_What.Unit_Reduction:
			{
				if( eff.iUnitIndex > 0 )
				{
					if( eff.iValue2 == 1 )
						_ownerTank._iCurHitstopReductionAdd[eff.iUnitIndex-1] += eff.iValue1;
					else
						_ownerTank._iCurHitstopReductionAddPer[eff.iUnitIndex-1] += eff.iValue1;
				}
				break;
			}

			// 탱크유닛의 가속력 증감
			case eSkillPerk_What.Unit_Accel:
			{
				if( eff.iUnitIndex > 0 )
				{
					if( eff.iValue2 == 1 )
						_ownerTank._iCurAccelAdd[eff.iUnitIndex-1] += eff.iValue1;
					else
						_ownerTank._iCurAccelAddPer[eff.iUnitIndex-1] += eff.iValue1;
				}
				break;
			}
			
			// 탱크유닛의 최대속도 증감
			case eSkillPerk_What.Unit_MaxSpeed:
			{
				break;
			}
			
			// 탱크유닛의 레이돔범위 증감
			case eSkillPerk_What.Unit_Radius:
			{
				break;
			}

			// 탱크유닛 통합
			case eSkillPerk_What.Unit_All:
			{
				// Unit_All adds iValue1 to six per-unit stats at once: attack, accuracy, HP,
				// hitstop reduction, accel and critical rate. All six are flat or all six are
				// percentage, depending on iValue2.
				if( eff.iUnitIndex > 0 )
				{
					if( eff.iValue2 == 1 )
					{
						_ownerTank._iCurAttackAdd[eff.iUnitIndex-1] += eff.iValue1;
						_ownerTank._iCurAccuracyAdd[eff.iUnitIndex-1] += eff.iValue1;
						_ownerTank._iCurHPAdd[eff.iUnitIndex-1] += eff.iValue1;
						_ownerTank._iCurHitstopReductionAdd[eff.iUnitIndex-1] += eff.iValue1;
						_ownerTank._iCurAccelAdd[eff.iUnitIndex-1] += eff.iValue1;
						_ownerTank._iCurCriticalPercentAdd[eff.iUnitIndex-1] += eff.iValue1;
					}
					else
					{
						_ownerTank._iCurAttackAddPer[eff.iUnitIndex-1] += eff.iValue1;
						_ownerTank._iCurAccuracyAddPer[eff.iUnitIndex-1] += eff.iValue1;
						_ownerTank._iCurHPAddPer[eff.iUnitIndex-1] += eff.iValue1;
						_ownerTank._iCurHitstopReductionAddPer[eff.iUnitIndex-1] += eff.iValue1;
						_ownerTank._iCurAccelAddPer[eff.iUnitIndex-1] += eff.iValue1;
						_ownerTank._iCurCriticalPercentAddPer[eff.iUnitIndex-1] += eff.iValue1;
					}
				}
				break;
			}

			// 탱크유닛의 치명타율 증감
			case eSkillPerk_What.Unit_CriticalPercent:
			{
				if( eff.iUnitIndex > 0 )
				{
					if( eff.iValue2 == 1 )
						_ownerTank._iCurCriticalPercentAdd[eff.iUnitIndex-1] += eff.iValue1;
					else
						_ownerTank._iCurCriticalPercentAddPer[eff.iUnitIndex-1] += eff.iValue1;
				}
				break;
			}

			// 사이드 모랄게이지 채워준다.
			case eSkillPerk_What.Fill_MoraleGauge_Value:
			{
                // The morale gauge is filled by iValue1 when the attack UI and its skill gauge
                // exist. Nothing is registered.
                if( SBattle._this._uiAttack != null && SBattle._this._uiAttack._skillGauge != null )
                {
                    SBattle._this._uiAttack._skillGauge.FillMoraleGauge(eff.iValue1);
                }

				break;
			}

			// 사이드 모랄게이지 빨리차게 해준다.
			case eSkillPerk_What.MoraleGaugeFaster_Percentage:
			{
				// The faster and slower morale cases both register by fLife and then ask the gauge
				// to recompute its speed. The faster case rebuilds only on registration; the
				// slower one rebuilds on every call.
				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );

					if( SBattle._this._uiAttack != null && SBattle._this._uiAttack._skillGauge != null )
					{
						SBattle._this._uiAttack._skillGauge.RebuildMoraleGaugeSpeed();
					}
				}

				break;
			}

			// 사이드 모랄게이지 느리게 해준다.
			case eSkillPerk_What.MoraleGaugeSlower_Percentage:
			{
				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}

				if( SBattle._this._uiAttack != null && SBattle._this._uiAttack._skillGauge != null )
				{
					SBattle._this._uiAttack._skillGauge.RebuildMoraleGaugeSpeed();
				}
				break;
			}

			case eSkillPerk_What.ClearReward_Exp_Percentage:
			case eSkillPerk_What.ClearReward_Fame_Percentage:
			case eSkillPerk_What.ClearReward_Mtl_Percentage:
			case eSkillPerk_What.ClearReward_ExpFameMtl_Percentage:
			{
				break;
			}


			// 모랄 MAX 변경
			case eSkillPerk_What.Max_MoraleGauge_Value:
			{
				// Max_MoraleGauge_Value registers by fLife and then has the gauge rebuild its
				// maximum. The rebuild runs on every call, provided the gauge exists.
				if( bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}

				if( SBattle._this._uiAttack != null && SBattle._this._uiAttack._skillGauge != null )
				{
					SBattle._this._uiAttack._skillGauge.Rebuild_Max_MoraleGauge();
				}
				
				break;
			}
			
			case eSkillPerk_What.Item_Fill_MoraleGauge_Value:
			{
				// The Item_ morale variants act only for the tank whose _iTankId is 0; for any
				// other tank they do nothing.
				if( _ownerTank._iTankId == 0 && SBattle._this._uiAttack != null && SBattle._this._uiAttack._skillGauge != null )
				{
					SBattle._this._uiAttack._skillGauge.FillMoraleGauge(eff.iValue1);
				}
				break;
			}

			case eSkillPerk_What.Item_MoraleGaugeFaster_Percentage:
			{
				if( _ownerTank._iTankId == 0 && bAddList )
				{
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );

					if( SBattle._this._uiAttack != null && SBattle._this._uiAttack._skillGauge != null )
					{
						SBattle._this._uiAttack._skillGauge.RebuildMoraleGaugeSpeed();
					}
				}
				break;
			}

			case eSkillPerk_What.Item_Max_MoraleGauge_Value:
			{
				if( _ownerTank._iTankId == 0 )
				{
					if( bAddList )
					{
						if( eff.fLife > 0.0f )
							__addSkillPerk( _curTempSkillPerkEff, eff );
						else
							__addSkillPerk( _curConstSkillPerkEff, eff );
					}

					if( SBattle._this._uiAttack != null && SBattle._this._uiAttack._skillGauge != null )
					{
						SBattle._this._uiAttack._skillGauge.Rebuild_Max_MoraleGauge();
					}
				}
				
				break;
			}

			// 체력회복 % or 값 일정시간 마다 체력 회복
			case eSkillPerk_What.FillHP_Time_Percentage:
			case eSkillPerk_What.FillHP_Time_Value:
			{
				// Periodic healing is registered only for an active, living tank, and always in
				// _curTempSkillPerkEff. iValue2 becomes the interval, and the elapsed interval
				// starts at 0. No HP is restored in this call.
				if( _ownerTank.IsActive == true && _ownerTank.IsDead == false && bAddList )
				{
					eff.fTimeInterval = eff.iValue2;
					eff.fCurTimeInterval = 0.0f;

					__addSkillPerk( _curTempSkillPerkEff, eff );
				}
				break;
			}

			// 체력 회복 % or 값 한번만 회복
			case eSkillPerk_What.FillHP_Percentage:
			{
				if( _ownerTank.IsActive == true && _ownerTank.IsDead == false )
				{
					// The heal is a percentage of the current max HP, computed with integer math.
					// Example: max HP 1234 and iValue1 = 15 give 18510 / 100 = 185.
					int damageValue = _ownerTank._HP.GetMaxHP() * eff.iValue1 / 100;

					// SetHeal's second argument is true only when the skill's iWhenType equals 33.
					bool bInstallValueCalc = eff.skillData.iWhenType == 33 ? true : false;
					_ownerTank.SetHeal( damageValue, bInstallValueCalc );
				}

				break;
			}

			case eSkillPerk_What.FillHP_Value:
			{
				if( _ownerTank.IsActive == true && _ownerTank.IsDead == false )
				{
					bool bInstallValueCalc = eff.skillData.iWhenType == 33 ? true : false;
					_ownerTank.SetHeal( eff.iValue1, bInstallValueCalc );
				}
				break;
			}

			// 탱크 부활 % or 값 한번만 회복 (체력 회복)
			case eSkillPerk_What.Rebirth_FillHP_Percentage:
			{
				// 죽어있을 때
				if( _ownerTank.IsDead == true )
				{
					// 부활시킴
					_ownerTank.SetRevival();

					// 풀피로 회복
					int damageValue = _ownerTank._HP.GetMaxHP() * eff.iValue1 / 100;

					// 체력 조정
					_ownerTank._HP.SetCurHP( damageValue );
					// 체력바 갱신
					_ownerTank._tankHP.SetHP(damageValue);
				}

				break;
			}

			case eSkillPerk_What.Once_FillHP_Damage_Percentage:
			{
 				// Once_FillHP_Damage_Percentage goes to the once list, and
 				// FillHP_Damage_Percentage below goes to the conditional list. Neither heals here.
 				if( bAddList )
					__addSkillPerk( _curOnceSkillPerkEff, eff );

				break;
			}
			case eSkillPerk_What.FillHP_Damage_Percentage:
			{
				if( bAddList )
					__addSkillPerk( _curIfSkillPerkEff, eff );

				break;
			}

			case eSkillPerk_What.Release_Sleep:
			{
				// The sleep action value is cleared first. Then the distinct skill IDs are
				// gathered from temp and const effects whose raw index is 801, so two such perks
				// from the same skill yield one ID.
				_uActionValue_Sleep = 0;
				SkillPerkEff eff2 = null;

				List<SkillPerkEff>[] arr = { _curTempSkillPerkEff, _curConstSkillPerkEff };

				List<SkillPerkEff> es = null;
				List<int> skillID = new List<int>();
				for( int m=0; m<arr.Length; m++ )
				{
					es = arr[m];
					for( int i=0; i<es.Count; i++ )
					{
						eff2 = es[i];
						if( eff2.iSkillPerkIndex == 801 )
						{
							if( skillID.Contains( eff2.skillData.iId ) == false )
								skillID.Add( eff2.skillData.iId );
						}
					}
				}

				// Removal starts only after both scans finish, so RemoveApplySkill is never called
				// while the lists are being walked.
				for( int i=0; i<skillID.Count; i++ )
				{
					RemoveApplySkill( skillID[i] );
				}

				break;
			}

			// 데미지를 입으면 한번만 피해를 되돌려줌 (x%의 데미지를 돌려줌)
			case eSkillPerk_What.Once_NoDamage_ReflexDamage_Percentage_Time:
			case eSkillPerk_What.Once_ReflexDamage_Percentage_Time:
			{
				if( bAddList )
				{
					// The Time-variant reflect cases start with one use in iCurCount and take
					// iValue2 as the interval, with the elapsed interval reset to 0.
					eff.iCurCount = 1;
					eff.fTimeInterval = eff.iValue2;
					eff.fCurTimeInterval = 0.0f;
					__addSkillPerk( _curIfSkillPerkEff, eff );
				}
				break;
			}
			// 특정 타입만 한번만 피해를 되돌려줌 (x%의 데미지를 돌려줌)
			// 데미지를 입을 때마다 피해를 되돌려줌 (x%의 데미지를 돌려줌)
			// 특정 타입에게 공격 받을 떄만 되돌려줌(x%의 데미지를 돌려줌)
			case eSkillPerk_What.Once_NoDamage_ReflexDamage_Percentage_AttackerType:
			case eSkillPerk_What.Once_ReflexDamage_Percentage_AttackerType:
			{
				// The AttackerType reflect variants and Once_Avoidance go to _curOnceSkillPerkEff,
				// while Avoidance_Percentage goes to _curIfSkillPerkEff. None of them acts here.
				if( bAddList )
					__addSkillPerk( _curOnceSkillPerkEff, eff );

				break;
			}
			// 데미지를 입으면 한번만 회피
			case eSkillPerk_What.Once_Avoidance_Percentage:
			{
				if( bAddList )
					__addSkillPerk( _curOnceSkillPerkEff, eff );
				break;
			}
			// 특정 조건으로 회피
			case eSkillPerk_What.Avoidance_Percentage:
			{
				if( bAddList )
					__addSkillPerk( _curIfSkillPerkEff, eff );
				
				break;
			}

			// 데미지를 입을 때마다 피해를 되돌려줌 (x%의 데미지를 돌려줌)
			// 데미지를 입을 때마다 피해를 되돌려줌 (지정된 시간동안)(공통)
			case eSkillPerk_What.NoDamage_ReflexDamage_Percentage_Time:
			// The repeating reflect cases set up the same one-use count and iValue2 interval as
			// the once-only Time variants, and they also go to the conditional list.
			case eSkillPerk_What.ReflexDamage_Percentage_Time:
			{
				if( bAddList )
				{
					eff.iCurCount = 1;
					eff.fTimeInterval = eff.iValue2;
					eff.fCurTimeInterval = 0.0f;

					__addSkillPerk( _curIfSkillPerkEff, eff );
				}
				break;
			}

			// 특정 타입만 피해를 되돌려줌 (지정된 시간동안)(공통)
			// 특정 타입에게 공격 받을 떄만 되돌려줌(x%의 데미지를 돌려줌)
			case eSkillPerk_What.NoDamage_ReflexDamage_Percentage_AttackerType:
			case eSkillPerk_What.ReflexDamage_Percentage_AttackerType:
			{	
				if( bAddList )
					__addSkillPerk( _curIfSkillPerkEff, eff );
				
				break;
			}

			// 모든공격 N회 회피 (공통)
			case eSkillPerk_What.Count_All_Damage_To_Miss:
			{
				if( bAddList )
				{
					// Miss counters start at iValue1 and are registered by the fLife rule. The
					// all-damage, normal-damage and skill-damage cases differ only in their perk
					// index.
					eff.iCurCount = eff.iValue1;
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}

				break;
			}
			// 기본공격 N회 회피 (지정된 시간동안)(공통)
			case eSkillPerk_What.Count_Normal_Damage_To_Miss:
			{
				if( bAddList )
				{
					eff.iCurCount = eff.iValue1;
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}

				break;
			}
			// 스킬공격 N회 회피 (지정된 시간동안)(공통)
			case eSkillPerk_What.Count_Skill_Damage_To_Miss:
			{
				if( bAddList )
				{
					eff.iCurCount = eff.iValue1;
					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}
				
				break;
			}

			// 입은 피해를 확률적으로 회피
			case eSkillPerk_What.Once_Avoidance_Random_AttackerType:
			{
				if( bAddList )
				{
					// Both random avoidance cases always go to the temp list, even when fLife is 0
					// or below.
					__addSkillPerk( _curTempSkillPerkEff, eff );
				}
				
				break;
			}
			// 입은 피해를 확률적으로 회피
			case eSkillPerk_What.Avoidance_Random_AttackerType:
			{	
				if( bAddList )
				{
					__addSkillPerk( _curTempSkillPerkEff, eff );
				}

				break;
			}

			// 탱크가 공격을 할 때마다 피해를 되돌려줌 (x%의 데미지를 돌려줌),
			// 상대의 탱크 weight에 따라 되돌려줄 데미지 퍼센트가 정해짐, Max 100, Min 10 (v값으로 무게별 퍼센티지를 받음)
			case eSkillPerk_What.ReflexDamage_Attack_Weight:
			{
				// The two weight-based reflect cases only register in the conditional list.
				if( bAddList )
					__addSkillPerk( _curIfSkillPerkEff, eff );

				break;
			}

			// 탱크가 공격을 할 때마다 피해를 되돌려줌 (x%의 데미지를 돌려줌),
			// 상대의 탱크 무기 weight에 따라 되돌려줄 데미지 퍼센트가 정해짐 Max 100, Min 10 (v값으로 무게별 퍼센티지를 받음)
			case eSkillPerk_What.ReflexDamage_Attack_TopWeaponWeight:
			{
				if( bAddList )
					__addSkillPerk( _curIfSkillPerkEff, eff );			
				break;
			}

			// 직접 입력값으로 데미지를 주고 strParam 변수에 저장한 만큼 공격했을 시 기본 공격모션
			case eSkillPerk_What.Damage_Value_Count:
			{
				// When iValue2 is 1 or less, one hit of iValue1 lands at once as Skill damage from
				// eff.ownerTank. Otherwise this call deals no damage: on registration it stores
				// iValue2 as the hit count and a 0.3 second interval in the conditional list.
				if( eff.iValue2 <= 1 )
				{
					_ownerTank.SetDamage( eff.iValue1, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
				}
				else
				{
					if( bAddList )
					{
						eff.iCurCount = eff.iValue2;
						eff.fTimeInterval = 0.3f;
						eff.fCurTimeInterval = 0.0f;

						__addSkillPerk( _curIfSkillPerkEff, eff );
					}
				}
				// This call runs on both branches, and on a reapply too, with the caster as its
				// argument.
				__SetAddCounting_At_IfSkillPerkEff( eff.ownerTank ); // 추가카운팅
				break;
			}

			// 스킬 시전자의 공격력 value2에 입력한 퍼센티지 만큼 데미지를 주고 value3에 입력한 만큼 공격 했을 시 기본 공격모션
			case eSkillPerk_What.Damage_SelfAttackValuePercentage_Count:
			{
				// Damage is based on the caster's attack (flags true, true), scaled by iValue1
				// percent. Example: 400 attack with iValue1 = 25 gives 100. In the multi-hit
				// branch, the per-hit value is stored in iCurValue1.
				int damagePercent = eff.ownerTank.GetAttackDamage_For_SkillPerk( eff.ownerTank, true, true );
				damagePercent = damagePercent * eff.iValue1 / 100;

				if( eff.iValue2 <= 1 )
				{
					_ownerTank.SetDamage( damagePercent, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
				}
				else
				{
					if( bAddList )
					{
						eff.iCurValue1 = damagePercent;
						eff.iCurCount = eff.iValue2;
						eff.fTimeInterval = 0.3f;
						eff.fCurTimeInterval = 0.0f;
						
						__addSkillPerk( _curIfSkillPerkEff, eff );
					}
				}
				__SetAddCounting_At_IfSkillPerkEff( eff.ownerTank ); // 추가카운팅

				break;
			}

			// 스킬 시전자의 전체체력 value2에 입력한 퍼센티지 만큼 데미지를 주고 value3에 입력한 만큼 공격 했을 시 기본 공격모션
			case eSkillPerk_What.Damage_SelfHPValuePercentage_Count:
			{
				// This case follows the same single-or-queued pattern, with damage taken as
				// iValue1 percent of the caster's max HP. It does not call the extra counting
				// helper.
				int damagePercent = eff.ownerTank._HP.GetMaxHP() * eff.iValue1 / 100;

				if( eff.iValue2 <= 1 )
				{
					_ownerTank.SetDamage( damagePercent, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
				}
				else
				{
					if( bAddList )
					{
						eff.iCurValue1 = damagePercent;
						eff.iCurCount = eff.iValue2;
						eff.fTimeInterval = 0.3f;
						eff.fCurTimeInterval = 0.0f;

						__addSkillPerk( _curIfSkillPerkEff, eff );
					}
				}

				break;
			}

			// 대상의 공격력 value2에 입력한 퍼센티지 만큼 데미지를 주고 value3에 입력한 만큼 공격했을 시 기본 공격모션
			case eSkillPerk_What.Damage_AttackValuePercentage_Count:
			{
				// Here the attack value comes from _ownerTank, the tank receiving the effect, with
				// the first flag false, rather than from the caster.
				int damagePercent = _ownerTank.GetAttackDamage_For_SkillPerk( _ownerTank, false, true );
				damagePercent = damagePercent * eff.iValue1 / 100;

				if( eff.iValue2 <= 1 )
				{
					_ownerTank.SetDamage( damagePercent, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
				}
				else
				{
					if( bAddList )
					{
						eff.iCurValue1 = damagePercent;
						eff.iCurCount = eff.iValue2;
						eff.fTimeInterval = 0.3f;
						eff.fCurTimeInterval = 0.0f;

						__addSkillPerk( _curIfSkillPerkEff, eff );
					}
				}

				break;
			}

			// 스킬 시전자의 전체체력 value2에 입력한 퍼센티지 만큼 데미지를 줌
			case eSkillPerk_What.Damage_HPValuePercentage_Count:
			{
				// The receiving tank's max HP, not the caster's, is the base for the percentage.
				int damagePercent = _ownerTank._HP.GetMaxHP() * eff.iValue1 / 100;

				if( eff.iValue2 <= 1 )
				{
					_ownerTank.SetDamage( damagePercent, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
				}
				else
				{
					if( bAddList )
					{
						eff.iCurValue1 = damagePercent;
						eff.iCurCount = eff.iValue2;
						eff.fTimeInterval = 0.3f;
						eff.fCurTimeInterval = 0.0f;

						__addSkillPerk( _curIfSkillPerkEff, eff );
					}
				}

				break;
			}
			case eSkillPerk_What.Damgae_CriticalPercentValuePercentage:
			{
				bool bCritical = false;
				// The critical-aware helper takes iValue2 and reports through bCritical whether
				// the hit is critical. That flag is passed to SetDamage, and the amount is scaled
				// by iValue1 percent.
				int damagePercent = eff.ownerTank.GetAttackDamage_Critical_For_SkillPerk( out bCritical, eff.ownerTank, eff.iValue2 );
				damagePercent = damagePercent * eff.iValue1 / 100;
				_ownerTank.SetDamage( damagePercent, 1, bCritical, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
				__SetAddCounting_At_IfSkillPerkEff( eff.ownerTank ); // 추가카운팅

				break;
			}

			// 대상의 현재체력 value2에 입력한 퍼센티지 만큼 데미지를 줌
			case eSkillPerk_What.Damage_CurHP:
			{
				// Damage is iValue1 percent of the receiving tank's current HP, so it shrinks as
				// HP drops. Example: 800 current HP with iValue1 = 10 deals 80. SetDamage gets 1
				// as its last argument here, where the other cases pass 0.
				int damagePercent = _ownerTank._HP.GetCurHP() * eff.iValue1 / 100;
				_ownerTank.SetDamage( damagePercent, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 1 );

				break;
			}


			// x%으로 일반 공격 스킬을 뺀 조건에 맞는 데미지를 N회 되돌려줌 (n=3)
			case eSkillPerk_What.LastDamage_Precentage_Count:
			// x에 해당하는 % or 값을로 일반 공격 스킬을 뺀 조건에 맞는 데미지를 N회 되돌려줌 (n=3)
			case eSkillPerk_What.LastDamage_Value_Count:
			{
				// Both LastDamage cases keep iValue2 as the remaining count and only register.
				if( bAddList )
				{
					eff.iCurCount = eff.iValue2;
					__addSkillPerk( _curIfSkillPerkEff, eff );
				}
				break;
			}

			// 일정 시간 동안 탱크 현재 체력의 % or 값으로 입힘
			case eSkillPerk_What.Damage_HPPercentage_Time:
			case eSkillPerk_What.Damage_Value_Time:
			{
				// Timed damage is refused for an inactive or dead tank, even on registration.
				// Otherwise iValue2 is the interval, and eff always goes to the temp list.
				if( !_ownerTank.IsActive || _ownerTank.IsDead )
					break;

				if( bAddList )
				{
					eff.fTimeInterval = eff.iValue2;
					eff.fCurTimeInterval = 0.0f;
					
					__addSkillPerk( _curTempSkillPerkEff, eff );
				}
				break;
			}

			// 불구(일정시간동안 팅겨냄) 
			case eSkillPerk_What.Destroyed:
			{
				// 일정 시간동안 팅겨냄
				if( eff.iValue1 <= 0 ) 
					_ownerTank.SetDamage( 0, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, true, 0 );
				else
				{
					// With a positive iValue1, the effect is registered with both interval fields
					// set to iValue1, and nothing happens immediately. An iValue1 of 0 or below
					// instead issues one zero-damage SetDamage call with its eighth argument true.
					if( bAddList )
					{
						// 게이지가 줄어드는 시간
						eff.fTimeInterval = eff.iValue1;
						// 현재 오브젝트의 남은 라이프 시간
						eff.fCurTimeInterval = eff.iValue1;

						__addSkillPerk( _curTempSkillPerkEff, eff );
					}
				}

				break;
			}

			case eSkillPerk_What.Once_Damage_Percentage_Type:
			case eSkillPerk_What.Once_Damage_Value_Type:
			case eSkillPerk_What.Once_Damage_Percentage_AttackerType:
			case eSkillPerk_What.Once_Damage_Value_AttackerType:
			{
				if( bAddList )
					__addSkillPerk( _curOnceSkillPerkEff, eff );

				break;
			}

			case eSkillPerk_What.Damage_Percentage_Type:
			case eSkillPerk_What.Damage_Value_Type:
			case eSkillPerk_What.Damage_Percentage_AttackerType:
			case eSkillPerk_What.Damage_Value_AttackerType:
			{
				if( bAddList )
					__addSkillPerk( _curIfSkillPerkEff, eff );
				break;
			}

			// 전장탱크(스킬시전자)의 최대공격력N%의 데미지를 상대탱크에게 입힘
			case eSkillPerk_What.Damage_MyTankAttack_MyTankHPRate_Value:
			{
				// The caster's attack is scaled by the caster's own HP rate and by iValue1
				// percent, in float, before truncation. Example: 200 attack, HP rate 0.5 and
				// iValue1 = 80 give 200 * 0.5 * 80 / 100 = 80.
				int damagePercent = eff.ownerTank.GetAttackDamage_For_SkillPerk( eff.ownerTank, false, true );
				damagePercent = (int)( damagePercent * eff.ownerTank._HP.GetRate() * eff.iValue1 / 100.0f );

				_ownerTank.SetDamage( damagePercent, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
				break;
			}
			// 전장탱크(스킬시전자)의 최대공격력(100-N)%의 데미지를 상대탱크에게 입힘
			case eSkillPerk_What.Damage_MyTankAttack_MyTankHPRateRev_Value:
			{
				int damagePercent = eff.ownerTank.GetAttackDamage_For_SkillPerk( eff.ownerTank, false, true );
				// The reverse form uses 1 - HP rate, so damage grows as the caster loses HP.
				// Example: 200 attack, HP rate 0.25 and iValue1 = 80 give 200 * 0.75 * 0.8 = 120;
				// at full HP the damage is 0.
				damagePercent = (int)( damagePercent * ( 1.0f - eff.ownerTank._HP.GetRate() ) * eff.iValue1 / 100.0f );
				_ownerTank.SetDamage( damagePercent, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
				break;
			}
			// 전장탱크(스킬시전자)의 기본무기(근접)에 따른 최대공격력N%의 데미지를 상대탱크에게 입힘
			case eSkillPerk_What.Damage_MyTankAttack_Weapon_CLOSE:
			{
				// The weapon cases use iValue2 when the caster's weapon genre matches the case
				// (genre 1 here, up to 8 for SNIPER) and iValue1 otherwise, so damage lands either
				// way. Example: 300 attack, iValue1 = 100 and iValue2 = 150 give 450 with a
				// matching weapon and 300 without.
				int currentValue = ( eff.ownerTank._stWeaponData.iGenre == 1 ) ? eff.iValue2 : eff.iValue1;
				int damagePercent = eff.ownerTank.GetAttackDamage_For_SkillPerk( eff.ownerTank, true, true );
				damagePercent = damagePercent * currentValue / 100;
				_ownerTank.SetDamage( damagePercent, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
				__SetAddCounting_At_IfSkillPerkEff( eff.ownerTank ); // 추가카운팅
				break;
			}
			// 전장탱크(스킬시전자)의 기본무기(광역)에 따른 최대공격력N%의 데미지를 상대탱크에게 입힘
			case eSkillPerk_What.Damage_MyTankAttack_Weapon_SHOT_GUN:
			{
				int currentValue = ( eff.ownerTank._stWeaponData.iGenre == 2 ) ? eff.iValue2 : eff.iValue1;
				int damagePercent = eff.ownerTank.GetAttackDamage_For_SkillPerk( eff.ownerTank, true, true );
				damagePercent = damagePercent * currentValue / 100;
				_ownerTank.SetDamage( damagePercent, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
				__SetAddCounting_At_IfSkillPerkEff( eff.ownerTank ); // 추가카운팅
				break;
			}
			// 전장탱크(스킬시전자)의 기본무기(직사)에 따른 최대공격력N%의 데미지를 상대탱크에게 입힘
			case eSkillPerk_What.Damage_MyTankAttack_Weapon_HAND_GUN:
			{	
				int currentValue = ( eff.ownerTank._stWeaponData.iGenre == 3 ) ? eff.iValue2 : eff.iValue1;
				int damagePercent = eff.ownerTank.GetAttackDamage_For_SkillPerk( eff.ownerTank, true, true );
				damagePercent = damagePercent * currentValue / 100;
				_ownerTank.SetDamage( damagePercent, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
				__SetAddCounting_At_IfSkillPerkEff( eff.ownerTank ); // 추가카운팅
				break;
			}
			// 전장탱크(스킬시전자)의 기본무기(돌격)에 따른 최대공격력N%의 데미지를 상대탱크에게 입힘
			case eSkillPerk_What.Damage_MyTankAttack_Weapon_ASSULT:
			{
				int currentValue = ( eff.ownerTank._stWeaponData.iGenre == 4 ) ? eff.iValue2 : eff.iValue1;
				int damagePercent = eff.ownerTank.GetAttackDamage_For_SkillPerk( eff.ownerTank, true, true );
				damagePercent = damagePercent * currentValue / 100;
				_ownerTank.SetDamage( damagePercent, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
				__SetAddCounting_At_IfSkillPerkEff( eff.ownerTank ); // 추가카운팅
				break;
			}
			// 전장탱크(스킬시전자)의 기본무기(파괴)에 따른 최대공격력N%의 데미지를 상대탱크에게 입힘
			case eSkillPerk_What.Damage_MyTankAttack_Weapon_BUSTER:
			{
				int currentValue = ( eff.ownerTank._stWeaponData.iGenre == 5 ) ? eff.iValue2 : eff.iValue1;
				int damagePercent = eff.ownerTank.GetAttackDamage_For_SkillPerk( eff.ownerTank, true, true );
				damagePercent = damagePercent * currentValue / 100;
				_ownerTank.SetDamage( damagePercent, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
				__SetAddCounting_At_IfSkillPerkEff( eff.ownerTank ); // 추가카운팅
				break;
			}
			// 전장탱크(스킬시전자)의 기본무기(로켓)에 따른 최대공격력N%의 데미지를 상대탱크에게 입힘
			case eSkillPerk_What.Damage_MyTankAttack_Weapon_ROCKET:
			{
				int currentValue = ( eff.ownerTank._stWeaponData.iGenre == 6 ) ? eff.iValue2 : eff.iValue1;
				int damagePercent = eff.ownerTank.GetAttackDamage_For_SkillPerk( eff.ownerTank, true, true );
				damagePercent = damagePercent * currentValue / 100;
				_ownerTank.SetDamage( damagePercent, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
				__SetAddCounting_At_IfSkillPerkEff( eff.ownerTank ); // 추가카운팅
				break;
			}

			// 전장탱크(스킬시전자)의 기본무기(미사일)에 따른 최대공격력N%의 데미지를 상대탱크에게 입힘
			case eSkillPerk_What.Damage_MyTankAttack_Weapon_MISSILE:
			{
				int currentValue = ( eff.ownerTank._stWeaponData.iGenre == 7 ) ? eff.iValue2 : eff.iValue1;
				int damagePercent = eff.ownerTank.GetAttackDamage_For_SkillPerk( eff.ownerTank, true, true );
				damagePercent = damagePercent * currentValue / 100;
				_ownerTank.SetDamage( damagePercent, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
				__SetAddCounting_At_IfSkillPerkEff( eff.ownerTank ); // 추가카운팅
				break;
			}

			// 전장탱크(스킬시전자)의 기본무기(저격)에 따른 최대공격력N%의 데미지를 상대탱크에게 입힘
			case eSkillPerk_What.Damage_MyTankAttack_Weapon_SNIPER:
			{
				int currentValue = ( eff.ownerTank._stWeaponData.iGenre == 8 ) ? eff.iValue2 : eff.iValue1;
				int damagePercent = eff.ownerTank.GetAttackDamage_For_SkillPerk( eff.ownerTank, true, true );
				damagePercent = damagePercent * currentValue / 100;
				_ownerTank.SetDamage( damagePercent, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
				__SetAddCounting_At_IfSkillPerkEff( eff.ownerTank ); // 추가카운팅
				break;
			}

			// 전장탱크의 치명타율에 기본무기(근접)에 따른 치명타N%의 데미지를 상대탱크에게 입힘
			case eSkillPerk_What.Damgae_CriticalPercent_Weapon_CLOSE:
			{
				// The critical weapon cases, unlike the attack-based weapon cases, act only when
				// the caster's genre matches. Otherwise no damage is dealt and the counting helper
				// is not called.
				if( eff.ownerTank._stWeaponData.iGenre == 1 )
				{
					bool bCritical = false;
					int damagePercent = eff.ownerTank.GetAttackDamage_Critical_For_SkillPerk( out bCritical, eff.ownerTank, eff.iValue2 );
					damagePercent = damagePercent * eff.iValue1 / 100;
					_ownerTank.SetDamage( damagePercent, 1, bCritical, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
					__SetAddCounting_At_IfSkillPerkEff( eff.ownerTank ); // 추가카운팅
				}
				break;
			}
			// 전장탱크의 치명타율에 기본무기(광역)에 따른 치명타N%의 데미지를 상대탱크에게 입힘
			case eSkillPerk_What.Damgae_CriticalPercent_Weapon_SHOT_GUN:
			{
				if( eff.ownerTank._stWeaponData.iGenre == 2 )
				{
					bool bCritical = false;
					int damagePercent = eff.ownerTank.GetAttackDamage_Critical_For_SkillPerk( out bCritical, eff.ownerTank, eff.iValue2 );
					damagePercent = damagePercent * eff.iValue1 / 100;
					_ownerTank.SetDamage( damagePercent, 1, bCritical, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
					__SetAddCounting_At_IfSkillPerkEff( eff.ownerTank ); // 추가카운팅
				}
				break;
			}
			
			// 전장탱크의 치명타율에 기본무기(직사)에 따른 치명타N%의 데미지를 상대탱크에게 입힘
			case eSkillPerk_What.Damgae_CriticalPercent_Weapon_HAND_GUN:
			{
				if( eff.ownerTank._stWeaponData.iGenre == 3 )
				{
					bool bCritical = false;
					int damagePercent = eff.ownerTank.GetAttackDamage_Critical_For_SkillPerk( out bCritical, eff.ownerTank, eff.iValue2 );
					damagePercent = damagePercent * eff.iValue1 / 100;
					_ownerTank.SetDamage( damagePercent, 1, bCritical, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
					__SetAddCounting_At_IfSkillPerkEff( eff.ownerTank ); // 추가카운팅
				}
				break;
			}
			
			// 전장탱크의 치명타율에 기본무기(돌격)에 따른 치명타N%의 데미지를 상대탱크에게 입힘
			case eSkillPerk_What.Damgae_CriticalPercent_Weapon_ASSULT:
			{
				if( eff.ownerTank._stWeaponData.iGenre == 4 )
				{
					bool bCritical = false;
					int damagePercent = eff.ownerTank.GetAttackDamage_Critical_For_SkillPerk( out bCritical, eff.ownerTank, eff.iValue2 );
					damagePercent = damagePercent * eff.iValue1 / 100;
					_ownerTank.SetDamage( damagePercent, 1, bCritical, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
					__SetAddCounting_At_IfSkillPerkEff( eff.ownerTank ); // 추가카운팅
				}
				break;
			}
			
			// 전장탱크의 치명타율에 기본무기(파괴)에 따른 치명타N%의 데미지를 상대탱크에게 입힘
			case eSkillPerk_What.Damgae_CriticalPercent_Weapon_BUSTER:
			{
				if( eff.ownerTank._stWeaponData.iGenre == 5 )
				{
					bool bCritical = false;
					int damagePercent = eff.ownerTank.GetAttackDamage_Critical_For_SkillPerk( out bCritical, eff.ownerTank, eff.iValue2 );
					damagePercent = damagePercent * eff.iValue1 / 100;
					_ownerTank.SetDamage( damagePercent, 1, bCritical, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
					__SetAddCounting_At_IfSkillPerkEff( eff.ownerTank ); // 추가카운팅
				}
				break;
			}
			
			// 전장탱크의 치명타율에 기본무기(로켓)에 따른 치명타N%의 데미지를 상대탱크에게 입힘
			case eSkillPerk_What.Damgae_CriticalPercent_Weapon_ROCKET:
			{
				if( eff.ownerTank._stWeaponData.iGenre == 6 )
				{
					bool bCritical = false;
					int damagePercent = eff.ownerTank.GetAttackDamage_Critical_For_SkillPerk( out bCritical, eff.ownerTank, eff.iValue2 );
					damagePercent = damagePercent * eff.iValue1 / 100;
					_ownerTank.SetDamage( damagePercent, 1, bCritical, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
					__SetAddCounting_At_IfSkillPerkEff( eff.ownerTank ); // 추가카운팅
				}
				break;
			}
			
			// 전장탱크의 치명타율에 기본무기(미사일)에 따른 치명타N%의 데미지를 상대탱크에게 입힘
			case eSkillPerk_What.Damgae_CriticalPercent_Weapon_MISSILE:
			{
				if( eff.ownerTank._stWeaponData.iGenre == 7 )
				{
					bool bCritical = false;
					int damagePercent = eff.ownerTank.GetAttackDamage_Critical_For_SkillPerk( out bCritical, eff.ownerTank, eff.iValue2 );
					damagePercent = damagePercent * eff.iValue1 / 100;
					_ownerTank.SetDamage( damagePercent, 1, bCritical, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
					__SetAddCounting_At_IfSkillPerkEff( eff.ownerTank ); // 추가카운팅
				}
				break;
			}
			
			// 전장탱크의 치명타율에 기본무기(저격)에 따른 치명타N%의 데미지를 상대탱크에게 입힘
			case eSkillPerk_What.Damgae_CriticalPercent_Weapon_SNIPER:
			{
				if( eff.ownerTank._stWeaponData.iGenre == 8 )
				{
					bool bCritical = false;
					int damagePercent = eff.ownerTank.GetAttackDamage_Critical_For_SkillPerk( out bCritical, eff.ownerTank, eff.iValue2 );
					damagePercent = damagePercent * eff.iValue1 / 100;
					_ownerTank.SetDamage( damagePercent, 1, bCritical, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
					__SetAddCounting_At_IfSkillPerkEff( eff.ownerTank ); // 추가카운팅
				}
				break;
			}

			// 현재 체력이 많을 수록 데미지를 증가
			case eSkillPerk_What.Damage_Percentage_HPRate:
			case eSkillPerk_What.Damaged_Damage_Percentage_HPRate:
			{
				if( bAddList )
					__addSkillPerk( _curIfSkillPerkEff, eff );

				break;
			}

			// 스킬 적용 대상으로부터 이동중일 때 N초마다 기본 공격의 % 데미지
			case eSkillPerk_What.Damage_Interval_SkillOwner_Moving:
			{
				if( bAddList )
				{
					// The interval and the elapsed interval both start at iValue2 seconds; the
					// effect only registers here.
					eff.fTimeInterval = eff.iValue2;
					eff.fCurTimeInterval = eff.iValue2;

					__addSkillPerk( _curIfSkillPerkEff, eff );
				}
				break;
			}

			// 상대편 탱크가 불구일 때 b% 기본 공격 추가 데미지 n회
			case eSkillPerk_What.Damage_Attack_BrokenCount:
			{
				// Base damage uses the caster's attack with flags true, false. It is multiplied by
				// the number of broken parts on the caster (leg, top and weapon, so 0 to 3).
				// Example: 200 attack, two broken parts and iValue1 = 50 give 200 * 2 * 50 / 100 =
				// 200; with no broken part the damage is 0.
				int damagePercent = eff.ownerTank.GetAttackDamage_For_SkillPerk( eff.ownerTank, true, false );
				int temp = 0;
				if( eff.ownerTank.IsLegBroken() )
					temp++;
				if( eff.ownerTank.IsTopBroken() )
					temp++;
				if( eff.ownerTank.IsWeaponBroken() )
					temp++;
				
				damagePercent = damagePercent * temp * eff.iValue1 / 100;
				
				// Whether the damage is one immediate hit or queued hits follows the same iValue2
				// rule as the other _Count damage cases.
				if( eff.iValue2 <= 1 )
				{
					_ownerTank.SetDamage( damagePercent, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
				}
				else
				{
					if( bAddList )
					{
						eff.iCurValue1 = damagePercent;
						eff.iCurCount = eff.iValue2;
						eff.fTimeInterval = 0.3f;
						eff.fCurTimeInterval = 0.0f;
					
						__addSkillPerk( _curIfSkillPerkEff, eff );
					}
				}
					
				__SetAddCounting_At_IfSkillPerkEff( eff.ownerTank ); // 추가카운팅
				break;
			}

			// 전장 N내에 있는 적 탱크의 체력이 X% 이하면 N% 추가하여 데미지를 가한다. 일반 공격 시간만큼 V회 추가 공격을 한다.
			case eSkillPerk_What.Damage_Count_InRange:
			{
				if( bAddList )
				{
					// 기본 데미지 정보 셋팅
					int damagePercent = eff.ownerTank.GetAttackDamage_For_SkillPerk( eff.ownerTank, true, true );
					// Only a registering call does anything in this case. Example: caster attack
					// 300 with iValue3 = 40 stores 120 as the per-hit damage in iCurValue2.
					damagePercent = damagePercent * eff.iValue3 / 100;
					
					// 검사할 적 체력 셋팅.
					eff.iCurValue1 = eff.iValue1;
					// 데미지 셋팅.
					eff.iCurValue2 = damagePercent;		// v3 조정

					// 횟수 셋팅
					eff.iCurCount = eff.iValue4;		// v5

					// 타임 셋팅
					eff.fTimeInterval = eff.iValue2;	// v2
					eff.fCurTimeInterval = 0.0f;		// 0 으로 체크

					// 시전자 위치 셋팅
					Vector3 pos = _ownerTank.transform.position;
					// The x and z of the holding tank's position are frozen at registration in
					// fCurValue1 and fCurValue2; y is not kept.
					eff.fCurValue1 = pos.x;
					eff.fCurValue2 = pos.z;

					// 리스트에 추가
					__addSkillPerk( _curTempSkillPerkEff, eff );
				}

				break;
			}

			// 플레이어 탱크가 N 이 충족 되었으면 p에 해당하는 수치를 N(N1^N2^N3)+N4만큼 적용
			// ->  최대 5배 ( N1=3, N2=2, N3=1, N4=2 )
			case eSkillPerk_What.Damage_PlayerTank_Value:
			{
				if( _ownerTank.IsActive == true && _ownerTank.IsDead == false )
				{
					int damageValue = 0;

					int capaValue = 0;
					float capaValueF = 0.0f;
					// __get_Capa fills either the int slot or the float slot for the capability
					// chosen by iValue1, and its return value says which of the two to read.
					bool bPercentage = __get_Capa( ref capaValue, ref capaValueF, eff.iValue1, eff.ownerTank ); // t 1

					// 값을 변경합니다.
					if( bPercentage )
					{
						// Damage is the capability value times the global attack coefficient times
						// iValue2 percent, truncated to int.
						damageValue = (int)( (float)capaValue * ga.util.Singleton<CoefficientDataMgr>.instance.Attack * eff.iValue2 / 100.0f ); // n 2
					}
					else
					{
						damageValue = (int)( capaValueF * ga.util.Singleton<CoefficientDataMgr>.instance.Attack * eff.iValue2 / 100.0f ); // n 2
					}

					int count = 0;
					// Player slots 0 to 2 are checked. Empty or dead slots add nothing, and each
					// living tank adds what __getValueTypeCount_PlayerTank returns for iValue3.
					for( int i=0; i<3; i++ )
					{
						Tank tank = ga.util.SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, i );
						if( tank != null )
						{
							if( tank.IsDead == true ) // 죽은 캐릭터는 계산 안함
								continue;
							count += __getValueTypeCount_PlayerTank( tank, eff.iValue3 ); // n 3
						}
					}

					// 전투스킬 추가타격
					for( int i=0; i<count; i++ )
					{
						// The same damage is dealt count times, so a count of 0 deals nothing.
						_ownerTank.SetDamage( damageValue, 1, false, 0f, eff.ownerTank, null, Tank.DamageType.Skill, false, 0 );
					}
				}
				break;
			}


			// 스킬시전자(공격자 탱크 : 전장) 파츠(탑: V01, 하체: V02, 무기: V03, 최상위: V04) N이 불구상태일 때 특정 타입 p에 해당하는 수치에 n% 증감
			case eSkillPerk_What.Once_Broken_Percentage_PartsType:
			{
				if( bAddList )
					__addSkillPerk( _curOnceSkillPerkEff, eff );

				break;
			}

			// 탱크 캐릭터가 파츠(하체: V2, 무기:V03, 탑V04, 최상V05)에 상관없이 n%확률로 불구 됨 (자신에게 적용)
			case eSkillPerk_What.WhenBroken_Percentage_PartsType:
			{
				// n 확률로 불구
				if( eff.iValue2 == 1 )
				{
					// Integer Random.Range excludes its upper bound, so rand is 1 to 99, and the
					// roll succeeds when rand <= iValue1. An iValue1 of 99 or more always
					// succeeds, and 0 or below never does. With iValue2 == 1 each part rolls on
					// its own, and each broken part gets 20 seconds.
					int rand = UnityEngine.Random.Range( 1, 100 );
					if( rand <= eff.iValue1 )
					{
						_ownerTank.SetLegBrokenTime( 20f );
					}
					rand = UnityEngine.Random.Range( 1, 100 );
					if( rand <= eff.iValue1 )
					{
						_ownerTank.SetTopBrokenTime( 20f );
					}
					rand = UnityEngine.Random.Range( 1, 100 );
					if( rand <= eff.iValue1 )
					{
						_ownerTank.SetWeaponBrokenTime( 20f );
					}
				}
				else
				{
					// Any other iValue2 uses a single roll, and iValue2 picks the part: 2 for
					// weapon, 3 for top, 4 for leg. Other values break nothing.
					int rand = UnityEngine.Random.Range( 1, 100 );
					if( rand <= eff.iValue1 )
					{
						if( eff.iValue2 == 2 )
							_ownerTank.SetWeaponBrokenTime( 20f );
						else if( eff.iValue2 == 3 )
							_ownerTank.SetTopBrokenTime( 20f );
						else if( eff.iValue2 == 4 )
							_ownerTank.SetLegBrokenTime( 20f );
					}
				}

				// OnBroken runs whenever the tank is broken after the rolls, including when it was
				// already broken before this call.
				if( _ownerTank.IsBroken() == true )
				{
					OnBroken();
				}
				
				break;
			}

			// 장전시간에 영향을 받는 스킬들의 쿨타임 n%만큼 증가 (버프형)
			case eSkillPerk_What.CoolTime_Percentage:
			{
				// CoolTime_Percentage works by adding a percentage to the reload capability and
				// always goes to the temp list.
				_ownerTank._reload.Add( Defines.TankCapability.eValueType.Percentage, eff.iValue1, eff.bNoLimits );

				if( bAddList )
					__addSkillPerk( _curTempSkillPerkEff, eff );

				break;
			}

			// 데미지를 입었을 때 n%만큼 해세드라인에 슬라이딩이 진행 됨
			case eSkillPerk_What.Sliding_Percentage:
			{	
				// iValue1 is added to _iAntiSlidingPer, and nothing in this case subtracts it, so
				// each apply, including a reapply, stacks on the previous total.
				_ownerTank._iAntiSlidingPer += eff.iValue1;

				if( bAddList )
					__addSkillPerk( _curTempSkillPerkEff, eff );

				break;
			}

			// 상대편의 탱크의 위치를 실시간으로 파악 (유닛 타입, 비율)
			// 비율 레벨순 ( 스킬 타입 1=사령관, 2=공격수, 3=조종사, 4=전부)
			case eSkillPerk_What.ShowTankCommandMap_Type_Time:
			{
				// This case sets the search flag and search type on the tank; nothing in it clears
				// them.
				_ownerTank._bEnemyTankAllSearched = true;
				_ownerTank._iEnemyTankSearchedType = eff.iValue1;

				if( bAddList )
					__addSkillPerk( _curTempSkillPerkEff, eff );

				break;
			}

			// 상대편의 오브젝트 위치를 실시간으로 파악
			case eSkillPerk_What.ShowFieldObjectCommandMap:
			{
				_ownerTank._bEnemyFieldObjectAllSearched = true;

				if( bAddList )
					__addSkillPerk( _curTempSkillPerkEff, eff );

				break;
			}

			// n(n1+n2+n3)확률로 스킬시전자(공격자 탱크 : 전장)에게 적용된 탱크의 히트스탑을 무시 ( 단발 )
			case eSkillPerk_What.IgnoreHitstop_Percentage:
			{				
				// Single-use hitstop perks go to the once list and change nothing here.
				if( bAddList )
					__addSkillPerk( _curOnceSkillPerkEff, eff );

				break;
			}

			// 데미지를 입었을 때 n%만큼 자신의 캐릭터 히트스탑 증감 ( 단발 )
			case eSkillPerk_What.HitstopTime_Percentage:
			{				
				if( bAddList )
					__addSkillPerk( _curOnceSkillPerkEff, eff );

				break;
			}

			// 버프/디버프 효과가 n%만큼 증가
			case eSkillPerk_What.BuffTime_Percentage:
			{
				// The percentage is converted to a rate before it is summed. Example: iValue1 = 25
				// adds 0.25, and a second such apply adds another 0.25.
				_ownerTank._fAddBuffTimeRate += (float)eff.iValue1 * 0.01f;

				if( bAddList )
					__addSkillPerk( _curTempSkillPerkEff, eff );

				break;
			}

			// 딜러의 버프/디버프를 n% 만큼 감소 적용시간 calc =(v1=n1*0.01으로 %이기 때문에 연산 필요)
			case eSkillPerk_What.DeBuffTime_Percentage:
			{
				// The debuff-time reduction rate uses the same conversion: iValue1 times 0.01,
				// added to the running total.
				_ownerTank._fSubtractDeBuffTimeRate += (float)eff.iValue1 * 0.01f;

				if( bAddList )
					__addSkillPerk( _curTempSkillPerkEff, eff );

				break;
			}

			// 일정시간동안 스킬시전자에게 n(n1+n2+n3)확률로 유닛을 등장시킴
			case eSkillPerk_What.AppearTank_Value_Time:
			{
				// 터레인 정보
				Vector2 terrainSize = SBattle._this.TerrainSize;
				
				// 스킬 시전자 좌표
				Vector3 pos = eff.ownerTank.transform.position;
				// 터레인 체크
				pos.x = Mathf.Max( -( terrainSize.x*0.5f), pos.x );
				// The caster's x and z are clamped into the terrain, which is centred on the
				// origin. Example: a terrain width of 200 and x = 130 give x = 100.
				pos.x = Mathf.Min( ( terrainSize.x*0.5f), pos.x );
				pos.z = Mathf.Max( -( terrainSize.y*0.5f), pos.z );
				pos.z = Mathf.Min( ( terrainSize.y*0.5f), pos.z );
				
				// y값 체크
				if( AppUtil.GetGroundPosition_By_SphereCast( pos + Vector3.up * 1000f, 3f, out pos, 1 << Define.LAYER_BG ) == false )
				{
					// When the downward sphere cast from 1000 units up finds no ground, the
					// unclamped caster position is used instead.
					pos = eff.ownerTank.transform.position;
				}
				// 땅에 걸치지 않도록 조정
				pos.y += 0.5f;
				
				// 유닛의 회전 각도
				Vector3 rotation = eff.ownerTank.transform.localRotation.eulerAngles;
				// 다른 값들은 전부 방어..하늘보고 쏘게 되는 현상이 발생
				rotation.x = 0f;
				// Only the caster's yaw is kept for the summoned unit.
				rotation.z = 0f;

				// 소환되는 몬스터 정보 설정().
				int level = 0;
				// 플레이어 캐릭터는 맥스레벨을 기준 100%로 잡고 스킬 캐릭터의 레벨을 비율화 해서 뽑을려고 하려고 수정함
				if( eff.ownerTank.IsPlayerTank() && eff.iValue2 == 1 )		// 1
				{
					if( eff.iUnitIndex == 1 ) // 전장
					{
						// Level is the chosen unit's level as a percent of iMaxLevelRaise, cast to
						// int. Example: level 30 of 60 gives 50. An iUnitIndex outside 1 to 3
						// leaves 0, which the Max below raises to 1. Non-player casters, or an
						// iValue2 other than 1, pass level 0.
						level = (int)( ( (float)eff.ownerTank._stCommander.iLevel / (float)eff.ownerTank._stCommander.iMaxLevelRaise ) * 100.0f );
					}
					else if( eff.iUnitIndex == 2 ) // 전장
					{
						level = (int)( ( (float)eff.ownerTank._stAttacker.iLevel / (float)eff.ownerTank._stAttacker.iMaxLevelRaise ) * 100.0f );
					}
					else if( eff.iUnitIndex == 3 ) // 전장
					{
						level = (int)( ( (float)eff.ownerTank._stDriver.iLevel / (float)eff.ownerTank._stDriver.iMaxLevelRaise ) * 100.0f );
					}
					level = Mathf.Max( level, 1 );
				}

				// 탱크 생성 (소환할 대상, 팀, 유닛 타입, 캐릭터 인덱스, 생성 위치, 회전, Npc 여부 )	// 2
				Tank tank = ga.util.Singleton<SequenceManager>.instance.CreateTank( SequenceManager.eCteateTankType.Skill_Tank,
				                                                        eff.ownerTank._eTankSide,
				                                                        0, // 필요없음
				                                                        eff.iValue1,
																		pos,
				                                                        rotation,
				                                                        false,
				                                                        level,
				                                                        0 );

				// The summoned tank lives for fLife seconds, or gets -1 when fLife is 0 or below.
				// It records the caster and the caster's skill group.
				tank._fCurLife = ( eff.fLife > 0.0f ) ? eff.fLife : -1.0f;
				tank._summonerTank = eff.ownerTank;

				// 소환자의 스킬 셋팅
				tank._iSummonerSkillGroupID = eff.iSkillGroupID;
				
				break;
			}

			// 오브젝트 N에 따라 일정시간 동안 파티의 n 프로퍼티 만큼 안개처럼 등장시킴
			case eSkillPerk_What.AppearObject_Value_Time:
			{
				// iValue2 == 1 turns on the install value calculation passed to __appearObject,
				// together with iValue1, fLife, iUnitIndex and the skill group.
				bool bInstallValueCalc = eff.iValue2 == 1 ? true : false; // 1
				__appearObject( eff.iValue1, eff.fLife, eff.iUnitIndex, eff.iSkillGroupID, bInstallValueCalc, eff.ownerTank );
				break;
			}
				
			// 데미지를 입었을 때 N%로 IgnoreHitstop (버프/디버프)
			case eSkillPerk_What.OnAttacked_IgnoreHitstop_Percentage:
			{
				// These hitstop perks go to the conditional list instead of the once list and act
				// nowhere in this method.
				if( bAddList )
					__addSkillPerk( _curIfSkillPerkEff, eff );

				break;
			}

			// 공격을 했을 때 적 탱크의 히트스탑 증감 (버프/디버프)
			case eSkillPerk_What.OnAttack_HitstopTime_Percentage:
			{	
				if( bAddList )
					__addSkillPerk( _curIfSkillPerkEff, eff );

				break;
			}
			// 탱크캐릭터의 파츠(하체: V2, 무기:V03, 탑V04, 최상V05)가 불구 됐을 때n%확률로 불구 됨 (자신에게 적용)
			case eSkillPerk_What.Broken_Percentage_PartsType:
			{
				if( bAddList )
					__addSkillPerk( _curIfSkillPerkEff, eff );

				break;
			}

			// 스킬 시전자(공격자 탱크 : 전장)의 파츠(무기, 하체, 탑) 불구상태를 n%확률로 회복
			case eSkillPerk_What.RepairAll_Percentage:
			{
				// This uses the same 1-to-99 roll as above; success clears all three broken timers
				// by setting them to 0.
				int rand = UnityEngine.Random.Range( 1, 100 );
				if( rand <= eff.iValue1 )
				{
					_ownerTank.SetLegBrokenTime( 0 );
					_ownerTank.SetTopBrokenTime( 0 );
					_ownerTank.SetWeaponBrokenTime( 0 );
				}
				break;
			}
			case eSkillPerk_What.RepairWeapon_Percentage:
			{
				int rand = UnityEngine.Random.Range( 1, 100 );
				if( rand <= eff.iValue1 )
				{
					_ownerTank.SetWeaponBrokenTime( 0 );
				}
				break;
			}
			case eSkillPerk_What.RepairTop_Percentage:
			{
				int rand = UnityEngine.Random.Range( 1, 100 );
				if( rand <= eff.iValue1 )
				{
					_ownerTank.SetTopBrokenTime( 0 );
				}
				break;
			}
			case eSkillPerk_What.RepairLeg_Percentage:
			{
				int rand = UnityEngine.Random.Range( 1, 100 );
				if( rand <= eff.iValue1 )
				{
					_ownerTank.SetLegBrokenTime( 0 );
				}
				break;
			}

			// 스킬 캐릭터(플레이어 캐릭터가 아닐 때)가 스킬 적용 전 AI -> 해당 AI로 변경
			case eSkillPerk_What.ChangeMovingAI_Type:
			{
				// AI changes apply only to tanks that are not player tanks. The AI type comes from
				// iValue1 and the second parameter from iValue2.
				if( _ownerTank.IsPlayerTank() == false )
				{
					// 무빙 타입을 변경한다.
					_ownerTank._AiController.ChangeAIMovingType_BySkill( (TankAIController.AIMoveType)eff.iValue1, eff.iValue2, true ); // 1, 2

					if( bAddList )
					{
						if( eff.fLife > 0.0f )
							__addSkillPerk( _curTempSkillPerkEff, eff );
						else
							__addSkillPerk( _curConstSkillPerkEff, eff );
					}
				}
				break;
			}

			// 스킬 캐릭터(플레이어 캐릭터가 아닐 때)가 스킬 적용 전 AI에서 해당 AI로 변경
			case eSkillPerk_What.ChangeAttackAI_Type:
			{
				if( _ownerTank.IsPlayerTank() == false )
				{
					// 공격 타입을 변경한다.
					_ownerTank._AiController.ChangeAIAttackType_BySkill( (TankAIController.AIAttackType)eff.iValue1, (TankAIController.TargetingPattern)eff.iValue2, true ); // 1, 2

					if( bAddList )
					{
						if( eff.fLife > 0.0f )
							__addSkillPerk( _curTempSkillPerkEff, eff );
						else
							__addSkillPerk( _curConstSkillPerkEff, eff );
					}
				}

				break;
			}
			
			// 스킬 캐릭터를 Ai 적들이 찾는다
			case eSkillPerk_What.TargettingCaster:
			{
				if( _ownerTank.IsPlayerTank() == false )
				{
					if( bAddList )
						__addSkillPerk( _curTempSkillPerkEff, eff );

					// RebuildFirstAttackTank runs after registration, and only for owners that are
					// not player tanks.
					RebuildFirstAttackTank();
				}
				break;
			}

			// % 스킬 쿨타임을 감소시킴
			case eSkillPerk_What.SkillCoolTimeShorten_Percentage:
			{
				_ownerTank._iSkillCoolTime_ReducePer += eff.iValue1;

				if( bAddList )
					__addSkillPerk( _curTempSkillPerkEff, eff );
				break;
			}

			// 스킬 쿨타임 초기화
			case eSkillPerk_What.SkillCoolTimeReset:
			{
				if( _ownerTank.IsPlayerTank() == true )
				{
					// Only slots 0 and 1 of the owner's skills are reset, and only for a player
					// tank; empty slots are skipped.
					for( int i=0; i<2; i++ )
					{
						SkillPerk.TankSkill setSkill = _ownerTank.GetSkillPerk().GetSkill( i );
						if( setSkill != null )
						{
							setSkill.fCurCoolTime = 0.0f;
						}
					}
				}
				break;
			}

			// 적에게 뽑히지 않음 (지정된 시간동안)
			case eSkillPerk_What.NonTarget:
			{
				// 일단 타겟 된 것은 초기화 시키고..
				if( bAddList )
					__addSkillPerk( _curTempSkillPerkEff, eff );

				// NonTarget rebuilds the first-attack tank on every call, whether or not the call
				// registers eff.
				RebuildFirstAttackTank();
				break;
			}

			case eSkillPerk_What.SkillPerkCutAndPaste:
			{
				// This case moves effects between SkillPerk objects. Each effect in any of the
				// four lists whose category1 or category2 equals iValue1 is undone, removed,
				// reset, and reapplied with registration through eff.ownerTank's SkillPerk. The
				// three flags record which UI or targeting rebuilds the removed effects call for.
				bool bRebuildMaxMoraleGauge = false;
				bool bRebuildMoraleGaugeSpeed = false;
				bool bRebuildFirstAttackTank = false;

				// 버프 디버프 일괄 검색
				List<SkillPerkEff>[] listBuffs = { _curConstSkillPerkEff, _curTempSkillPerkEff, _curIfSkillPerkEff, _curOnceSkillPerkEff };
				List<SkillPerkEff> curBuffs = null;

				SkillPerkEff curEffect = null;

				for( int i=0; i<listBuffs.Length; i++ )
				{
					curBuffs = listBuffs[i];
					for( int j=0; j<curBuffs.Count; j++ )
					{
						curEffect = curBuffs[j];

						// 대상자 수 설정 후 다시 호출
						if( (int)curEffect.skillData.eCategory1 == eff.iValue1 || (int)curEffect.skillData.eCategory2 == eff.iValue1 )
						{
							// 이속, 공속 빠르게, 느려지기 설정
							__offSkillPerk_ByRemoved( curEffect, ref bRebuildMaxMoraleGauge, ref bRebuildMoraleGaugeSpeed, ref bRebuildFirstAttackTank );

							// 리스트에서 제거
							__removeSkillPerk( curBuffs, j );
							// j is stepped back so that the element that slid into the removed
							// slot is not skipped.
							j--;

							// Age, timers, iCurValue1 and the counter are cleared so that the
							// receiving case sets them up again as it would for a new effect.
							curEffect.fCurAge = 0.0f;
							curEffect.fTimeInterval = 0.0f;
							curEffect.fCurTimeInterval = 0.0f;
							curEffect.iCurValue1 = 0;
							curEffect.iCurCount = 0;
							
							eff.ownerTank.GetSkillPerk().ApplyWhat_SkillPerk( curEffect, true );
						}
					}
				}

				// Rebuilds wait until the scan ends, and each runs at most once. The gauge
				// rebuilds also need the battle UI and its skill gauge to exist.
				if( bRebuildMaxMoraleGauge && SBattle._this != null && SBattle._this._uiAttack != null && SBattle._this._uiAttack._skillGauge != null )
				{
					SBattle._this._uiAttack._skillGauge.RebuildMoraleGaugeSpeed();
				}
				if( bRebuildMoraleGaugeSpeed && SBattle._this != null && SBattle._this._uiAttack != null && SBattle._this._uiAttack._skillGauge != null )
				{
					SBattle._this._uiAttack._skillGauge.Rebuild_Max_MoraleGauge();
				}
				if( bRebuildFirstAttackTank )
				{
					RebuildFirstAttackTank();
				}

				break;
			}

			// 자신이 n형태의 동작을 하지 못하도록 설정. 
			case eSkillPerk_What.Action_Type:
			{
				if( bAddList )
				{
					// _uActionValue is overwritten with iValue1, not combined with it, and only on
					// registration.
					_uActionValue = (uint)eff.iValue1;

					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}

				break;
			}

			// 부품 성능 저하시 . v%비율로 최대 이동속도가 감소. 최소값 5
			case eSkillPerk_What.Broken_But_CanUsing_Value:
			{
				if( bAddList )
					__addSkillPerk( _curIfSkillPerkEff, eff );

				// The broken-capability recomputation runs on every call, after the optional
				// registration.
				__rebuildBrokenCapaPercentage();
				break;
			}

			// 부품 파괴 시 수색 범위 v만큼 증가
			case eSkillPerk_What.Destroyed_But_CanUsing_Search:
			{
				if( bAddList )
					__addSkillPerk( _curIfSkillPerkEff, eff );

				__rebuildDestroySearchRangeCapaPercentage();
				break;
			}

			// 스킬 시전자 부품 불구 지속시간 v%만큼 증감
			case eSkillPerk_What.BrokenTime_Percentage:
			{
				if( bAddList )
					__addSkillPerk( _curIfSkillPerkEff, eff );
				break;
			}

			// 수색되지 않음
			case eSkillPerk_What.NoSearch_To_Enemy:
            {
				if( bAddList )
					__addSkillPerk( _curTempSkillPerkEff, eff );

				// The no-search flag is set on the caster, eff.ownerTank, which may not be the
				// tank that holds this SkillPerk.
				eff.ownerTank._bIsNosearchToEnemy = true;
				break;
            }

			// 현재 사용중인 스킬 취소
			case eSkillPerk_What.What633_SkillCancel:
			{
				SkillPerkEff tempEff = null; 
				// This releases the skill group of each temp effect whose raw index is 633 and of
				// each conditional effect whose raw index is 635. eff itself is not registered.
				for( int i=0; i<_curTempSkillPerkEff.Count; i++ )
				{
					tempEff = _curTempSkillPerkEff[i];
					if( tempEff.iSkillPerkIndex == 633 )
					{
						__releaseSkillGroup( tempEff );
					}
				}

				for( int i=0; i<_curIfSkillPerkEff.Count; i++ )
				{
					tempEff = _curIfSkillPerkEff[i];
					if( tempEff.iSkillPerkIndex == 635 )
					{
						__releaseSkillGroup( tempEff );
					}
				}


				break;
			}

			// 플레이어 타켓 - 이동하지 않음
			// 플레이어 타켓 - 멈추지 않고 이동하려고 시도함
			// 플레이어 타켓 - 모두 쏘지 않음
			// 플레이어 타켓 - 특정 적만 공격함
			case eSkillPerk_What.Order_NoSearch_To_Enemy:
			{
				// This case acts only for player tanks: it registers in the conditional list, then
				// reruns the current UI order through __playerChangeOrder.
				if( _ownerTank.IsPlayerTank() == true )
				{
					if( bAddList )
						__addSkillPerk( _curIfSkillPerkEff, eff );

					if(SBattle._this != null) 
					{
						BattleUICommand.OrderType order = SBattle._this._uiCommand.GetOrder( _ownerTank._iTankId );
						__playerChangeOrder(order, eff);
					}
				}
				
				break;
			}
			
			// N만큼 기본 공격을 하면 일시적으로 스킬의 효과가 없어짐
			case eSkillPerk_What.AttackCount_SkillCancel:
			{
				if( bAddList )
				{
					// 일단 공격 횟수 셋팅
					eff.iCurCount = eff.iValue1;
					__addSkillPerk( _curIfSkillPerkEff, eff );
				}

				break;
			}
			// N만큼 전장 스킬공격을 하면 일시적으로 스킬의 효과가 없어짐
			case eSkillPerk_What.AttackActiveSkillCount_SkillCancel:
			{
				if( bAddList )
				{
					eff.iCurCount = eff.iValue1;
					__addSkillPerk( _curIfSkillPerkEff, eff );
				}
				break;
			}
			// 탱크가 움직일 때 N형태의 동작을 하지 못하도록 설정. 
			// 행동의 경우 움직일 때 정지된 상태 값으로 적용
			// 스피드의 경우 움직일 때 +-값 연산을 하여 정지된 상태의 스피드 수치 값으로 적용
			case eSkillPerk_What.Moving_SkillCancel:
			{
				if( bAddList )
				{
					__addSkillPerk( _curIfSkillPerkEff, eff );
				}
				break;
			}

			// 탱크가 움직일 때 N형태의 모션->AI->스킬 취소->AI복구->스킬 적용에 따른 소멸 탱크 리스폰, 탱크 캐릭터가 생존 할 경우 부활
			case eSkillPerk_What.Moving_SkillCancel_DisappearTank:
			{
				if( bAddList )
				{
					__addSkillPerk( _curIfSkillPerkEff, eff );
				}
				break;
			}

			// 전투 BGM 변경
			case eSkillPerk_What.ChangeBattleBGM:
			{
				if( bAddList && SBattle._this != null )
				{
					// An iValue2 of 1 or 2 picks the Skill_1 or Skill_2 play type. Any other
					// value, or a battle that refuses that type, leaves the music and the lists
					// unchanged. iValue1 is the BGM passed to PlayBattleBGM.
					if( eff.iValue2 == 1 || eff.iValue2 == 2 )
					{
						SBattle.eBattleBGMPlayType playType = eff.iValue2 == 1 ? SBattle.eBattleBGMPlayType.Skill_1 : SBattle.eBattleBGMPlayType.Skill_2;
						if( SBattle._this.IsAblePlayBattleBGM( playType ) )
						{
							SBattle._this.PlayBattleBGM( eff.iValue1, playType );

							// Earlier temp entries whose raw index is 650 are removed before eff
							// itself is added to the temp list.
							for( int i=0; i<_curTempSkillPerkEff.Count; i++ )
							{
								if( _curTempSkillPerkEff[i].iSkillPerkIndex == 650 )
									__removeSkillPerk( _curTempSkillPerkEff, i );
							}

							__addSkillPerk( _curTempSkillPerkEff, eff );
						}
					}
				}
				break;
			}

			// 적 탱크 파괴 시 유닛 등장
			case eSkillPerk_What.OnDestroyEnemy_AppearTank:
			{
				if( bAddList )
					__addSkillPerk( _curTempSkillPerkEff, eff );
				break;
			}

			// 시전자의 능력치를 기준으로 일정시간 동안 유닛을 등장시킴
			case eSkillPerk_What.AppearTank_OwnerCapa_Value_Time:
			{
				// 스킬 시전자 좌표
				Vector3 pos = eff.ownerTank.transform.position;

				// y값 체크
				if( AppUtil.GetGroundPosition_By_SphereCast( pos + Vector3.up * 1000f, 3f, out pos, 1 << Define.LAYER_BG ) == false )
				{
					// This case works like AppearTank_Value_Time but without terrain clamping, and
					// the unit is always created on the PLAYER side at level 0.
					pos = eff.ownerTank.transform.position;
				}
				// 땅에 걸치지 않도록 조정
				pos.y += 0.5f;

				// 유닛의 회전 각도
				Vector3 rotation = eff.ownerTank.transform.localRotation.eulerAngles;
				rotation.x = 0f;
				rotation.z = 0f;

				Tank tank = ga.util.Singleton<SequenceManager>.instance.CreateTank( SequenceManager.eCteateTankType.Skill_Tank,
				                                                        Defines.E_TANK_SIDE.PLAYER,
				                                                        0,
				                                                        eff.iValue1,
				                                                        pos,
				                                                        rotation,
				                                                        false,
				                                                        0,
				                                                        0 );

				// Lifetime and summoner are set as in the other summon case. The unit then copies
				// fractions of the caster's stats: attack by iValue2 percent, critical rate by
				// iValue3 percent, reload by iValue4 percent. Example: caster max attack 400 with
				// iValue2 = 50 gives 200.
				tank._fCurLife = ( eff.fLife > 0.0f ) ? eff.fLife : -1.0f;
				tank._summonerTank = eff.ownerTank;

				// 소환자의 스킬 셋팅
				tank._iSummonerSkillGroupID = eff.iSkillGroupID;

				// 시전자의 능력치 비율 셋팅
				tank._iSettingAttackMax = eff.ownerTank._attack.GetMax_ApplyWhen1_2() * eff.iValue2 / 100;
				tank._iSettingAttackMin = eff.ownerTank._attack.GetMin_ApplyWhen1_2() * eff.iValue2 / 100;
				tank._iSettingCriticalPercent = eff.ownerTank._criticalPercent.Get_ApplyWhen1_2() * eff.iValue3 / 100;
				tank._iSettingReload = eff.ownerTank._reload.Get_ApplyWhen1_2() * eff.iValue4 / 100;
				break;
			}

			// 오브젝트를 등장시키고 소환 체력 감소값 셋팅
			case eSkillPerk_What.AppearObject_Value_Time_DecreaseHP:
			{
				bool bInstallValueCalc = eff.iValue2 == 1 ? true : false;
				FieldObject fieldObject = __appearObject( eff.iValue1, eff.fLife, eff.iUnitIndex, eff.iSkillGroupID, bInstallValueCalc, eff.ownerTank );
				if( fieldObject != null )
				{
					// The summon HP decrease is set from iValue3 only when an object was created.
					fieldObject._iSummon_DecreaseHP = eff.iValue3;
				}
				break;
			}

			case eSkillPerk_What.OnAttacked_MyTank_Value_Damage_Percentage:
			case eSkillPerk_What.Onattack_MySide_Value_Damage_Percentage:
			{
				if( bAddList )
					__addSkillPerk( _curIfSkillPerkEff, eff );
				break;
			}

			// 플레이어 탱크 조건 수만큼 모든 수치 % 증감
			case eSkillPerk_What.PlayerTank_Value_Capa_Percentage:
			{
				if( bAddList )
				{
					// This counts, over living player tanks in slots 0 to 2, the matches that
					// __getValueTypeCount_PlayerTank returns for iValue1.
					int count = 0;
					for( int i=0; i<3; i++ )
					{
						Tank tank = ga.util.SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, i );
						if( tank != null )
						{
							if( tank.IsDead == true ) // 죽은 캐릭터는 계산 안함
								continue;
							count += __getValueTypeCount_PlayerTank( tank, eff.iValue1 );
						}
					}

					// iValue2 per match is stored in iCurValue1. Example: iValue2 = 5 with 3
					// matches gives a 15 percent change on all capabilities, which a reapply
					// reuses without recounting.
					eff.iCurValue1 = eff.iValue2 * count;

					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}

				__add_All_Capa( Defines.TankCapability.eValueType.Percentage, eff.iCurValue1, eff.bNoLimits );
				break;
			}

			// 플레이어 탱크 조건 수만큼 체력 % 회복
			case eSkillPerk_What.PlayerTank_Value_FillHP_Percentage:
			{
				if( _ownerTank.IsActive == true && _ownerTank.IsDead == false )
				{
					int count = 0;
					for( int i=0; i<3; i++ )
					{
						Tank tank = ga.util.SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, i );
						if( tank != null )
						{
							if( tank.IsDead == true ) // 죽은 캐릭터는 계산 안함
								continue;
							count += __getValueTypeCount_PlayerTank( tank, eff.iValue1 );
						}
					}

					// The heal is based on the original max HP, not the current one. Example:
					// iValue2 = 10, 2 matches and an original max HP of 1000 give 10 * 2 * 1000 /
					// 100 = 200.
					int healValue = eff.iValue2 * count * _ownerTank._HP.GetOriginMaxHP() / 100;

					bool bInstallValueCalc = eff.skillData.iWhenType == 33 ? true : false;
					_ownerTank.SetHeal( healValue, bInstallValueCalc );
				}
				break;
			}

			case eSkillPerk_What.Onattack_MyTank_Value_Damage_Percentage:
			{
				if( bAddList )
					__addSkillPerk( _curIfSkillPerkEff, eff );
				break;
			}

			// 플레이어 탱크 조건 수만큼 최대체력 % 증감
			case eSkillPerk_What.PlayerTank_Value_MaxHPCapa_Percentage:
			{
				if( bAddList )
				{
					int count = 0;
					for( int i=0; i<3; i++ )
					{
						Tank tank = ga.util.SingletonMono<BattleTankManager>.instance.GetTankIdx( Defines.E_TANK_SIDE.PLAYER, i );
						if( tank != null )
						{
							if( tank.IsDead == true ) // 죽은 캐릭터는 계산 안함
								continue;
							count += __getValueTypeCount_PlayerTank( tank, eff.iValue1 );
						}
					}

					eff.iCurValue1 = eff.iValue2 * count;

					if( eff.fLife > 0.0f )
						__addSkillPerk( _curTempSkillPerkEff, eff );
					else
						__addSkillPerk( _curConstSkillPerkEff, eff );
				}

				// The change is applied from iCurValue1 on every call, as in the all-capability
				// case.
				_ownerTank._HP.Add( Defines.TankCapability.eValueType.Percentage, eff.iCurValue1, eff.bNoLimits );
				break;
			}

			// 마킹
			case eSkillPerk_What.Marking:
			{
				if( bAddList )
					__addSkillPerk( _curIfSkillPerkEff, eff );
				break;
			}

			// 수면
			case eSkillPerk_What.Sleep:
			{
				if( _ownerTank.IsNPCTank() == false )
				{
					// The sleep action value is set for non-NPC tanks only; Release_Sleep above
					// sets it back to 0.
					_uActionValue_Sleep = 31;

					if( bAddList )
					{
						if( eff.fLife > 0.0f )
							__addSkillPerk( _curTempSkillPerkEff, eff );
						else
							__addSkillPerk( _curConstSkillPerkEff, eff );
					}
				}
				break;
			}

			case eSkillPerk_What.Titai:
			{
				// Set_Titai runs on every call; only a registering call adds eff to the
				// conditional list.
				_ownerTank._speed.Set_Titai();

				if( bAddList )
					__addSkillPerk( _curIfSkillPerkEff, eff );
				break;
			}
		}

		// This logging runs on every registering call, whichever case ran, including cases that
		// changed none of these stats.
		if( bAddList )
		{
			// 스킬 적용 시 레이돔범위/최대이동속도/가속/체력 기록
			_ownerTank._radius.AddLog_Float_CapaData();
			_ownerTank._speed.AddLog_Float_CapaData();
			_ownerTank._accel.AddLog_Float_CapaData();
			_ownerTank._HP.AddLog_Int_CapaData();
		}
	}

}
