/*
 * Picks the first set of target tanks for a skill perk from the perk's iWhom1 mode, then hands
 * that set to TestWhom2_SkillPerk and plays the perk's effects. TestWhom1_SkillPerk switches on
 * the mode. Each case gathers tanks from BattleTankManager side lists, the owner's AI search
 * lists, the owner's attack target, _attackMeTankList or a physics box query, and passes each
 * chosen tank to __addWhomList. Several cases hand selection to distance helpers instead. Two
 * pieces of state are shared: _curWhom1TankList, read from __getCurrentWhom1TankList at the start
 * and passed on at the end, and the local effectSize, which some cases set so that a sized effect
 * plays on the owner after selection.
 */
using Defines;
using ga.util;
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class SkillPerk
{
	/// <summary>
	/// Runs once per perk application; bNoLimits and applyType are not read here but are forwarded
	/// unchanged to the distance helpers and to TestWhom2_SkillPerk.
	/// </summary>
	protected void TestWhom1_SkillPerk(SkillPerk.UnitSkillPerkData unitSkillPerkData, bool bNoLimits, SkillPerk.eApplyWhatType applyType)
	{
		// Effect sizes are stored as whole numbers and shown at a tenth: an iWhom1Value of 50
		// plays effect 4 at size 5.
		float effectSizeDivisor = 10f;
		// Stays 0 unless a case sets it; only a positive value makes effect 4 play on the owner at
		// the end.
		float effectSize = 0f;
		// The list is refreshed from __getCurrentWhom1TankList and is expected to be empty here. A
		// non-empty list only logs an error; nothing clears it, and selection continues on top of
		// what it holds.
		this._curWhom1TankList = this.__getCurrentWhom1TankList();
		if (this._curWhom1TankList.Count > 0)
		{
			global::Debug.LogError("Whom1 List Error!!!!");
		}
		// Null, None and All_Enemy select no tank, and neither does a value matching no label, so
		// TestWhom2_SkillPerk still runs, with whatever the list already holds.
		switch ((SkillPerk.eSkillPerk_Whom1)unitSkillPerkData.skillData.iWhom1)
		{
		case SkillPerk.eSkillPerk_Whom1.Null:
			break;
		case SkillPerk.eSkillPerk_Whom1.None:
			break;
		case SkillPerk.eSkillPerk_Whom1.MyTank:
			this.__addWhomList(this._ownerTank, unitSkillPerkData);
			break;
		// The distance cases record iWhom1Value as the effect size and leave selection to
		// TestWhom1_By_MyTankDistance for the given side.
		case SkillPerk.eSkillPerk_Whom1.MyTank_Dist_MySide:
			effectSize = (float)unitSkillPerkData.skillData.iWhom1Value;
			this.TestWhom1_By_MyTankDistance(unitSkillPerkData, this._ownerTank._eTankSide, bNoLimits, applyType);
			break;
		case SkillPerk.eSkillPerk_Whom1.MyTank_Dist_Enemy:
			effectSize = (float)unitSkillPerkData.skillData.iWhom1Value;
			// The opposite side is ENEMY for an owner on any side other than ENEMY, otherwise
			// PLAYER.
			this.TestWhom1_By_MyTankDistance(unitSkillPerkData, (this._ownerTank._eTankSide != E_TANK_SIDE.ENEMY) ? E_TANK_SIDE.ENEMY : E_TANK_SIDE.PLAYER, bNoLimits, applyType);
			break;
		case SkillPerk.eSkillPerk_Whom1.MyTank_Dist:
			effectSize = (float)unitSkillPerkData.skillData.iWhom1Value;
			// Both sides are searched, own side first, so TestWhom1_By_MyTankDistance runs twice.
			this.TestWhom1_By_MyTankDistance(unitSkillPerkData, this._ownerTank._eTankSide, bNoLimits, applyType);
			this.TestWhom1_By_MyTankDistance(unitSkillPerkData, (this._ownerTank._eTankSide != E_TANK_SIDE.ENEMY) ? E_TANK_SIDE.ENEMY : E_TANK_SIDE.PLAYER, bNoLimits, applyType);
			break;
		case SkillPerk.eSkillPerk_Whom1.ExceptSelf_MySide:
		{
			// Every own-side tank except the owner; network tanks are skipped here and in most
			// side-list loops below.
			List<Tank> tankList = SingletonMono<BattleTankManager>.instance.GetTankList(this._ownerTank._eTankSide);
			foreach (Tank tank in tankList)
			{
				if (tank.IsNetTank())
				{
					continue;
				}
				if (this._ownerTank == tank)
				{
				}
				else
				{
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.PlayerTank:
		{
			// Player slots 0 to 2 only; an empty slot returns null and is passed over.
			Tank tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(E_TANK_SIDE.PLAYER, 0);
			if (tank != null)
			{
				this.__addWhomList(tank, unitSkillPerkData);
			}
			tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(E_TANK_SIDE.PLAYER, 1);
			if (tank != null)
			{
				this.__addWhomList(tank, unitSkillPerkData);
			}
			tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(E_TANK_SIDE.PLAYER, 2);
			if (tank != null)
			{
				this.__addWhomList(tank, unitSkillPerkData);
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.PlayerFriendGuestTank:
		{
			// Player slots 0 to 4, with no friend or guest check, so any tank in those slots is
			// taken.
			Tank tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(E_TANK_SIDE.PLAYER, 0);
			if (tank != null)
			{
				this.__addWhomList(tank, unitSkillPerkData);
			}
			tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(E_TANK_SIDE.PLAYER, 1);
			if (tank != null)
			{
				this.__addWhomList(tank, unitSkillPerkData);
			}
			tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(E_TANK_SIDE.PLAYER, 2);
			if (tank != null)
			{
				this.__addWhomList(tank, unitSkillPerkData);
			}
			tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(E_TANK_SIDE.PLAYER, 3);
			if (tank != null)
			{
				this.__addWhomList(tank, unitSkillPerkData);
			}
			tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(E_TANK_SIDE.PLAYER, 4);
			if (tank != null)
			{
				this.__addWhomList(tank, unitSkillPerkData);
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.FriendTank:
		{
			// Only slot 3 is checked, and only a tank that reports itself as a friend is taken.
			Tank tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(E_TANK_SIDE.PLAYER, 3);
			if (tank != null && tank.IsPlayerTank_Friend())
			{
				this.__addWhomList(tank, unitSkillPerkData);
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.GuestTank:
		{
			// Slots 3 and 4 are scanned and only tanks that report themselves as guests are taken;
			// FriendGuestTank below scans the same slots without that check.
			for (int i = 3; i < 5; i++)
			{
				Tank tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(E_TANK_SIDE.PLAYER, i);
				if (tank != null)
				{
					if (tank.IsPlayerTank_Guest())
					{
						this.__addWhomList(tank, unitSkillPerkData);
					}
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.FriendGuestTank:
		{
			for (int i = 3; i < 5; i++)
			{
				Tank tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(E_TANK_SIDE.PLAYER, i);
				if (tank != null)
				{
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.MyTank_SearchIn_MySide:
		{
			// The effect size here is the owner's search range rather than iWhom1Value.
			effectSize = this._ownerTank._searchRange.GetRange();
			// Uses the owner's AI list of own-side tanks found by its local search, skipping the
			// owner if it appears there.
			foreach (Tank tank in this._ownerTank._AiController._listLocalSearchTarget_MySideTank)
			{
				if (this._ownerTank == tank)
				{
				}
				else
				{
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.MyTank_SearchOut_MySide:
		{
			// Complement of the search list: own-side non-network tanks, other than the owner,
			// that are absent from _listLocalSearchTarget_MySideTank. Membership is found by a
			// linear scan per tank.
			bool bFound = false;
			List<Tank> tankList = SingletonMono<BattleTankManager>.instance.GetTankList(this._ownerTank._eTankSide);
			foreach (Tank tank in tankList)
			{
				if (tank.IsNetTank())
				{
					continue;
				}
				if (tank == this._ownerTank)
				{
					continue;
				}
				// Reset per tank so a match for one tank does not carry over to the next.
				bFound = false;
				foreach (Tank searchTank in this._ownerTank._AiController._listLocalSearchTarget_MySideTank)
				{
					if (tank == searchTank)
					{
						bFound = true;
						break;
					}
				}
				if (!bFound)
				{
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.MyTank_SearchIn_Enemy:
		{
			effectSize = this._ownerTank._searchRange.GetRange();
			// Enemy tanks from the AI search list are taken as they are, with no network or owner
			// check.
			foreach (Tank tank in this._ownerTank._AiController._listLocalSearchTarget_Tank)
			{
				this.__addWhomList(tank, unitSkillPerkData);
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.MyTank_SearchOut_Enemy:
		{
			bool bFound = false;
			E_TANK_SIDE eSide = (this._ownerTank._eTankSide != E_TANK_SIDE.PLAYER) ? E_TANK_SIDE.PLAYER : E_TANK_SIDE.ENEMY;
			List<Tank> tankList = SingletonMono<BattleTankManager>.instance.GetTankList(eSide);
			foreach (Tank tank in tankList)
			{
				if (tank.IsNetTank())
				{
					continue;
				}
				bFound = false;
				// Opposite-side non-network tanks not present in the AI enemy search list are
				// selected.
				foreach (Tank searchTank in this._ownerTank._AiController._listLocalSearchTarget_Tank)
				{
					if (tank == searchTank)
					{
						bFound = true;
						break;
					}
				}
				if (!bFound)
				{
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.MyTank_SearchIn:
		{
			// Union of the two search-in cases: own-side searched tanks except the owner, then
			// every enemy searched tank.
			effectSize = this._ownerTank._searchRange.GetRange();
			foreach (Tank tank in this._ownerTank._AiController._listLocalSearchTarget_MySideTank)
			{
				if (this._ownerTank == tank)
				{
				}
				else
				{
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			foreach (Tank tank in this._ownerTank._AiController._listLocalSearchTarget_Tank)
			{
				this.__addWhomList(tank, unitSkillPerkData);
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.Target:
			// Only the owner's current attack target, when it has one.
			if (this._ownerTank._tankAttackTarget != null)
			{
				this.__addWhomList(this._ownerTank._tankAttackTarget, unitSkillPerkData);
			}
			break;
		case SkillPerk.eSkillPerk_Whom1.Target_Dist_Enemy:
		{
			// With no attack target nothing is selected, and effectSize stays 0, so the closing
			// effect 4 is not played either.
			if (!(this._ownerTank._tankAttackTarget != null))
			{
				break;
			}
			// Effect 4 plays once on the target at a tenth of iWhom1Value. effectSize is then
			// reset so the closing block does not play it again on the owner.
			effectSize = (float)unitSkillPerkData.skillData.iWhom1Value;
			if (effectSize > 0f)
			{
				effectSize /= effectSizeDivisor;
				this.__playPerkEffectSound(this._ownerTank._tankAttackTarget, unitSkillPerkData.skillData.effNode4, unitSkillPerkData.skillData.strEffect4, unitSkillPerkData.skillData.iSe4, effectSize, null);
			}
			effectSize = 0f;
			// The target itself is added, and tanks near it on its own side are chosen by
			// TestWhom1_By_TargetTankDistance.
			this.__addWhomList(this._ownerTank._tankAttackTarget, unitSkillPerkData);
			this.TestWhom1_By_TargetTankDistance(unitSkillPerkData, this._ownerTank._tankAttackTarget._eTankSide, bNoLimits, applyType);
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.Target_Dist_MySide:
		{
			if (!(this._ownerTank._tankAttackTarget != null))
			{
				break;
			}
			effectSize = (float)unitSkillPerkData.skillData.iWhom1Value;
			if (effectSize > 0f)
			{
				effectSize /= effectSizeDivisor;
				this.__playPerkEffectSound(this._ownerTank._tankAttackTarget, unitSkillPerkData.skillData.effNode4, unitSkillPerkData.skillData.strEffect4, unitSkillPerkData.skillData.iSe4, effectSize, null);
			}
			effectSize = 0f;
			// Unlike Target_Dist_Enemy, the target is not added here; only tanks on the owner's
			// side near the target are chosen.
			this.TestWhom1_By_TargetTankDistance(unitSkillPerkData, this._ownerTank._eTankSide, bNoLimits, applyType);
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.Target_Dist:
		{
			if (!(this._ownerTank._tankAttackTarget != null))
			{
				break;
			}
			effectSize = (float)unitSkillPerkData.skillData.iWhom1Value;
			if (effectSize > 0f)
			{
				effectSize /= effectSizeDivisor;
				this.__playPerkEffectSound(this._ownerTank._tankAttackTarget, unitSkillPerkData.skillData.effNode4, unitSkillPerkData.skillData.strEffect4, unitSkillPerkData.skillData.iSe4, effectSize, null);
			}
			effectSize = 0f;
			// Both sides around the target are searched, owner's side first, and the target itself
			// is added last.
			this.TestWhom1_By_TargetTankDistance(unitSkillPerkData, this._ownerTank._eTankSide, bNoLimits, applyType);
			this.TestWhom1_By_TargetTankDistance(unitSkillPerkData, this._ownerTank._tankAttackTarget._eTankSide, bNoLimits, applyType);
			this.__addWhomList(this._ownerTank._tankAttackTarget, unitSkillPerkData);
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.AttackMyTank_Enemy:
			// _attackMeTankList is read as is; each attacker in it is passed on.
			foreach (Tank attacker in this._attackMeTankList)
			{
				this.__addWhomList(attacker, unitSkillPerkData);
			}
			break;
		case SkillPerk.eSkillPerk_Whom1.AttackMyTank_N_Dist_Enemy:
		{
			// For each attacker, effect 4 plays on it and it is added. Then every other
			// opposite-side non-network tank within iWhom1Value of it on the ground plane is
			// added.
			foreach (Tank attacker in this._attackMeTankList)
			{
				effectSize = (float)unitSkillPerkData.skillData.iWhom1Value;
				if (effectSize > 0f)
				{
					effectSize /= effectSizeDivisor;
					this.__playPerkEffectSound(attacker, unitSkillPerkData.skillData.effNode4, unitSkillPerkData.skillData.strEffect4, unitSkillPerkData.skillData.iSe4, effectSize, null);
				}
				effectSize = 0f;
				this.__addWhomList(attacker, unitSkillPerkData);
				E_TANK_SIDE eSide = (this._ownerTank._eTankSide != E_TANK_SIDE.PLAYER) ? E_TANK_SIDE.PLAYER : E_TANK_SIDE.ENEMY;
				List<Tank> tankList = SingletonMono<BattleTankManager>.instance.GetTankList(eSide);
				foreach (Tank tank in tankList)
				{
					if (tank.IsNetTank())
					{
						continue;
					}
					if (attacker == tank)
					{
						continue;
					}
					Vector3 offset = attacker.transform.position - tank.transform.position;
					offset.y = 0f;
					// Squared distances avoid a square root. With iWhom1Value 30 the limit is 900,
					// so a tank at flat offset (20, 0, 25), squared length 1025, is left out. The
					// square is computed in int before the cast.
					if (offset.sqrMagnitude <= (float)(unitSkillPerkData.skillData.iWhom1Value * unitSkillPerkData.skillData.iWhom1Value))
					{
						// A tank near two attackers reaches __addWhomList once per attacker; this
						// loop does not check for repeats.
						this.__addWhomList(tank, unitSkillPerkData);
					}
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.SearchIn_Enemy:
		{
			// Takes every non-network tank from the manager's target list for the owner's side.
			List<Tank> allTargetList_Tank = SingletonMono<BattleTankManager>.instance.GetAllTargetList_Tank(this._ownerTank._eTankSide);
			foreach (Tank tank in allTargetList_Tank)
			{
				if (tank.IsNetTank())
				{
				}
				else
				{
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.SearchOut_Enemy:
		{
			bool bFound = false;
			E_TANK_SIDE eSide = (this._ownerTank._eTankSide != E_TANK_SIDE.PLAYER) ? E_TANK_SIDE.PLAYER : E_TANK_SIDE.ENEMY;
			List<Tank> tankList = SingletonMono<BattleTankManager>.instance.GetTankList(eSide);
			foreach (Tank tank in tankList)
			{
				if (tank.IsNetTank())
				{
					continue;
				}
				bFound = false;
				// The target list is fetched again for every tank of the outer loop, and is used
				// only to test membership.
				List<Tank> allTargetList_Tank = SingletonMono<BattleTankManager>.instance.GetAllTargetList_Tank(this._ownerTank._eTankSide);
				foreach (Tank targetTank in allTargetList_Tank)
				{
					if (tank == targetTank)
					{
						bFound = true;
						break;
					}
				}
				if (!bFound)
				{
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.Current_All_Enemy:
		{
			// All opposite-side tanks present now, minus network tanks.
			E_TANK_SIDE eSide = (this._ownerTank._eTankSide != E_TANK_SIDE.PLAYER) ? E_TANK_SIDE.PLAYER : E_TANK_SIDE.ENEMY;
			List<Tank> tankList = SingletonMono<BattleTankManager>.instance.GetTankList(eSide);
			foreach (Tank tank in tankList)
			{
				if (tank.IsNetTank())
				{
				}
				else
				{
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.All_Enemy:
			// No tank is selected for this mode here.
			break;
		case SkillPerk.eSkillPerk_Whom1.Unit:
		{
			// Same selection as MyTank.
			this.__addWhomList(this._ownerTank, unitSkillPerkData);
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.WeaponLibID_Value:
		{
			List<Tank> tankList = SingletonMono<BattleTankManager>.instance.GetTankList(E_TANK_SIDE.PLAYER);
			foreach (Tank tank in tankList)
			{
				// Player-side tanks with ids below 5 whose weapon library id equals iWhom1Value;
				// the Top and Leg cases below do the same against the top and leg parts.
				if (tank._iTankId < 5 && tank._stWeaponData.iLibId == unitSkillPerkData.skillData.iWhom1Value)
				{
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.TopLibID_Value:
		{
			List<Tank> tankList = SingletonMono<BattleTankManager>.instance.GetTankList(E_TANK_SIDE.PLAYER);
			foreach (Tank tank in tankList)
			{
				if (tank._iTankId < 5 && tank._stTopData.iLibId == unitSkillPerkData.skillData.iWhom1Value)
				{
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.LegLibID_Value:
		{
			List<Tank> tankList = SingletonMono<BattleTankManager>.instance.GetTankList(E_TANK_SIDE.PLAYER);
			foreach (Tank tank in tankList)
			{
				if (tank._iTankId < 5 && tank._stLegData.iLibId == unitSkillPerkData.skillData.iWhom1Value)
				{
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.MyTank_AttackRangeIn_MySide:
		{
			// The effect size is the owner's maximum attack range.
			effectSize = this._ownerTank._attackRange.GetRangeMax();
			List<Tank> tankList = SingletonMono<BattleTankManager>.instance.GetTankList(this._ownerTank._eTankSide);
			foreach (Tank tank in tankList)
			{
				if (tank.IsNetTank())
				{
				}
				else
				{
					// The owner always passes this test and is selected. Other own-side tanks are
					// kept only when __isAttackRangeIn places their position in the owner's attack
					// range.
					if (!(this._ownerTank == tank) && !this.__isAttackRangeIn(this._ownerTank, tank.transform.position))
					{
						continue;
					}
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.MyTank_AttackRangeOut_MySide:
		{
			// Own-side tanks outside the attack range; the owner is never selected here.
			List<Tank> tankList = SingletonMono<BattleTankManager>.instance.GetTankList(this._ownerTank._eTankSide);
			foreach (Tank tank in tankList)
			{
				if (tank.IsNetTank())
				{
				}
				else if (!(tank == this._ownerTank) && !this.__isAttackRangeIn(this._ownerTank, tank.transform.position))
				{
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.MyTank_AttackRangeIn_Enemy:
		{
			effectSize = this._ownerTank._attackRange.GetRangeMax();
			E_TANK_SIDE eSide = (this._ownerTank._eTankSide != E_TANK_SIDE.PLAYER) ? E_TANK_SIDE.PLAYER : E_TANK_SIDE.ENEMY;
			List<Tank> tankList = SingletonMono<BattleTankManager>.instance.GetTankList(eSide);
			foreach (Tank tank in tankList)
			{
				if (tank.IsNetTank())
				{
				}
				else
				{
					// The owner check is kept even on the opposite-side list, and only tanks that
					// __isAttackRangeIn places in range are selected.
					if (tank == this._ownerTank)
					{
						continue;
					}
					if (!this.__isAttackRangeIn(this._ownerTank, tank.transform.position))
					{
						continue;
					}
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.MyTank_AttackRangeOut_Enemy:
		{
			E_TANK_SIDE eSide = (this._ownerTank._eTankSide != E_TANK_SIDE.PLAYER) ? E_TANK_SIDE.PLAYER : E_TANK_SIDE.ENEMY;
			List<Tank> tankList = SingletonMono<BattleTankManager>.instance.GetTankList(eSide);
			foreach (Tank tank in tankList)
			{
				if (tank.IsNetTank())
				{
				}
				else
				{
					if (tank == this._ownerTank)
					{
						continue;
					}
					// Reverse of the case above: tanks in attack range are skipped.
					if (this.__isAttackRangeIn(this._ownerTank, tank.transform.position))
					{
						continue;
					}
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.MyTank_AttackRangeIn_All:
		{
			// First the owner and own-side tanks in range, then opposite-side tanks in range; the
			// Out variant below mirrors it without the owner.
			effectSize = this._ownerTank._attackRange.GetRangeMax();
			List<Tank> tankList = SingletonMono<BattleTankManager>.instance.GetTankList(this._ownerTank._eTankSide);
			foreach (Tank tank in tankList)
			{
				if (tank.IsNetTank())
				{
				}
				else
				{
					if (!(this._ownerTank == tank) && !this.__isAttackRangeIn(this._ownerTank, tank.transform.position))
					{
						continue;
					}
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			E_TANK_SIDE eSide = (this._ownerTank._eTankSide != E_TANK_SIDE.PLAYER) ? E_TANK_SIDE.PLAYER : E_TANK_SIDE.ENEMY;
			List<Tank> enemyTankList = SingletonMono<BattleTankManager>.instance.GetTankList(eSide);
			foreach (Tank tank in enemyTankList)
			{
				if (tank.IsNetTank())
				{
				}
				else
				{
					if (tank == this._ownerTank)
					{
						continue;
					}
					if (!this.__isAttackRangeIn(this._ownerTank, tank.transform.position))
					{
						continue;
					}
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.MyTank_AttackRangeOut_All:
		{
			List<Tank> tankList = SingletonMono<BattleTankManager>.instance.GetTankList(this._ownerTank._eTankSide);
			foreach (Tank tank in tankList)
			{
				if (tank.IsNetTank())
				{
				}
				else
				{
					if (tank == this._ownerTank)
					{
						continue;
					}
					if (this.__isAttackRangeIn(this._ownerTank, tank.transform.position))
					{
						continue;
					}
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			E_TANK_SIDE eSide = (this._ownerTank._eTankSide != E_TANK_SIDE.PLAYER) ? E_TANK_SIDE.PLAYER : E_TANK_SIDE.ENEMY;
			List<Tank> enemyTankList = SingletonMono<BattleTankManager>.instance.GetTankList(eSide);
			foreach (Tank tank in enemyTankList)
			{
				if (tank.IsNetTank())
				{
				}
				else
				{
					if (tank == this._ownerTank)
					{
						continue;
					}
					if (this.__isAttackRangeIn(this._ownerTank, tank.transform.position))
					{
						continue;
					}
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.Assigned_Tank:
		{
			// iWhom1Value is used as the index for the single-argument GetTankIdx lookup; a null
			// result selects nothing.
			Tank tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(unitSkillPerkData.skillData.iWhom1Value);
			if (tank != null)
			{
				this.__addWhomList(tank, unitSkillPerkData);
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.MyTank_Target_Enemy_In_MaxLength_Width:
		{
			if (!(this._ownerTank._tankAttackTarget != null))
			{
				break;
			}
			// The owner-to-target vector is flattened to the ground plane, and the box is built
			// only when the target is no farther than iWhom1Value.
			Vector3 direction = this._ownerTank._tankAttackTarget.transform.position - this._ownerTank.transform.position;
			direction.y = 0f;
			float distance = direction.magnitude;
			if (distance <= (float)unitSkillPerkData.skillData.iWhom1Value)
			{
				direction = direction.normalized;
				// The box spans from owner to target. Its centre is the midpoint, its half-length
				// is half the distance, its half-width is iWhom1Value2 and its half-height is 100.
				// With the owner at the origin, the target at (0, 0, 20), iWhom1Value 30 and
				// iWhom1Value2 3, the centre is (0, 0, 10) and the box is 6 wide and 20 long.
				Vector3 center = this._ownerTank.transform.position + direction * distance * 0.5f;
				Vector3 halfExtents = new Vector3((float)unitSkillPerkData.skillData.iWhom1Value2, 100f, distance * 0.5f);
				// LookRotation aligns the box's local z axis with the owner-to-target direction.
				Quaternion orientation = Quaternion.LookRotation(direction);
				E_TANK_SIDE eSide = (this._ownerTank._eTankSide != E_TANK_SIDE.PLAYER) ? E_TANK_SIDE.PLAYER : E_TANK_SIDE.ENEMY;
				// Colliders on the background and cover layers are excluded from the query; all
				// other layers are tested.
				int layerMask = ~(1 << Define.LAYER_BG | 1 << Define.LAYER_FIELDOBJECT_COVER | 1 << Define.LAYER_NO_RENDER_FIELDOBJECT_COVER);
				Collider[] colliders = Physics.OverlapBox(center, halfExtents, orientation, layerMask);
				for (int i = 0; i < colliders.Length; i++)
				{
					Collider collider = colliders[i];
					// A collider may sit up to two levels below the object carrying Tank, so the
					// lookup climbs at most two parents before GetComponent.
					Transform transform = collider.gameObject.transform;
					if (transform.parent != null)
					{
						transform = transform.parent;
					}
					if (transform.parent != null)
					{
						transform = transform.parent;
					}
					Tank component = transform.GetComponent<Tank>();
					// Only live, active tanks of the opposite side are kept. The Contains check
					// stops a tank with several colliders in the box from being added more than
					// once.
					if (component != null && eSide == component._eTankSide && component.IsActive && !component.IsDead)
					{
						if (!this._curWhom1TankList.Contains(component))
						{
							this.__addWhomList(component, unitSkillPerkData);
						}
					}
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.MyTank_Range_TargetTank:
		{
			if (!(this._ownerTank._tankAttackTarget != null))
			{
				break;
			}
			Vector3 direction = this._ownerTank._tankAttackTarget.transform.position - this._ownerTank.transform.position;
			direction.y = 0f;
			float distance = direction.magnitude;
			// The target is taken only when its flat distance to the owner is within iWhom1Value.
			if (distance <= (float)unitSkillPerkData.skillData.iWhom1Value)
			{
				this.__addWhomList(this._ownerTank._tankAttackTarget, unitSkillPerkData);
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.MyTank_Dist_PlayerTank:
		{
			effectSize = (float)unitSkillPerkData.skillData.iWhom1Value;
			// Selection is left to TestWhom1_By_MyTankDistance_OnlyPlayerTank, with iWhom1Value as
			// the effect size.
			this.TestWhom1_By_MyTankDistance_OnlyPlayerTank(unitSkillPerkData, bNoLimits, applyType);
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.MyTank_FriendTank_GuestTank:
		{
			// Slots 3 and 4 are taken without a friend or guest check.
			for (int i = 3; i < 5; i++)
			{
				Tank tank = SingletonMono<BattleTankManager>.instance.GetTankIdx(E_TANK_SIDE.PLAYER, i);
				if (tank != null)
				{
					this.__addWhomList(tank, unitSkillPerkData);
				}
			}
			// The owner is added too, unless it reports itself as a friend or guest tank.
			if (!this._ownerTank.IsPlayerTank_Friend())
			{
				if (!this._ownerTank.IsPlayerTank_Guest())
				{
					this.__addWhomList(this._ownerTank, unitSkillPerkData);
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.AttackRange_Target_Range_DistRange:
		{
			if (!(this._ownerTank._tankAttackTarget != null))
			{
				break;
			}
			// Needs an attack target inside the owner's attack range; otherwise nothing is
			// selected.
			if (!this.__isAttackRangeIn(this._ownerTank, this._ownerTank._tankAttackTarget.transform.position))
			{
				break;
			}
			Vector3 direction = this._ownerTank._tankAttackTarget.transform.position - this._ownerTank.transform.position;
			direction.y = 0f;
			direction = direction.normalized;
			// Four probe points lie iWhom1Value2 from the target: back and front along the
			// owner-to-target line, left and right across it. With the owner at the origin, the
			// target at (0, 0, 10) and iWhom1Value2 4, they are (0, 0, 6), (0, 0, 14), (-4, 0, 10)
			// and (4, 0, 10).
			Vector3 offset = direction * (float)unitSkillPerkData.skillData.iWhom1Value2;
			Vector3 backPoint = this._ownerTank._tankAttackTarget.transform.position - offset;
			Vector3 frontPoint = this._ownerTank._tankAttackTarget.transform.position + offset;
			// Cross(up, direction) gives the horizontal perpendicular to the flattened direction.
			direction = Vector3.Cross(Vector3.up, direction);
			direction = direction.normalized;
			offset = direction * (float)unitSkillPerkData.skillData.iWhom1Value2;
			Vector3 leftPoint = this._ownerTank._tankAttackTarget.transform.position - offset;
			Vector3 rightPoint = this._ownerTank._tankAttackTarget.transform.position + offset;
			E_TANK_SIDE eSide = (this._ownerTank._eTankSide != E_TANK_SIDE.ENEMY) ? E_TANK_SIDE.ENEMY : E_TANK_SIDE.PLAYER;
			List<Tank> tankList = SingletonMono<BattleTankManager>.instance.GetTankList(eSide);
			for (int i = 0; i < tankList.Count; i++)
			{
				if (tankList[i].IsNetTank())
				{
				}
				else
				{
					// The owner and the target are skipped. The else-if chain tests the target
					// position and then the four points with __isRangeIn, using iWhom1Value, and
					// adds the tank on the first hit, so each tank is added at most once per pass.
					if (this._ownerTank != tankList[i])
					{
						if (!(this._ownerTank._tankAttackTarget != tankList[i]))
						{
						}
						else if (this.__isRangeIn(tankList[i], this._ownerTank._tankAttackTarget.transform.position, unitSkillPerkData.skillData.iWhom1Value))
						{
							this.__addWhomList(tankList[i], unitSkillPerkData);
						}
						else if (this.__isRangeIn(tankList[i], backPoint, unitSkillPerkData.skillData.iWhom1Value))
						{
							this.__addWhomList(tankList[i], unitSkillPerkData);
						}
						else if (this.__isRangeIn(tankList[i], frontPoint, unitSkillPerkData.skillData.iWhom1Value))
						{
							this.__addWhomList(tankList[i], unitSkillPerkData);
						}
						else if (this.__isRangeIn(tankList[i], leftPoint, unitSkillPerkData.skillData.iWhom1Value))
						{
							this.__addWhomList(tankList[i], unitSkillPerkData);
						}
						else if (this.__isRangeIn(tankList[i], rightPoint, unitSkillPerkData.skillData.iWhom1Value))
						{
							this.__addWhomList(tankList[i], unitSkillPerkData);
						}
					}
				}
			}
			// The target is always added last, whether or not any other tank matched.
			this.__addWhomList(this._ownerTank._tankAttackTarget, unitSkillPerkData);
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.Summoner_Tank:
		{
			// Only a non-player owner that has a summoner selects that summoner.
			if (!(!this._ownerTank.IsPlayerTank() && this._ownerTank._summonerTank != null))
			{
				break;
			}
			this.__addWhomList(this._ownerTank._summonerTank, unitSkillPerkData);
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.LegDir_Distance_Width:
		{
			// The box runs forward from the owner along its flattened facing, with length
			// iWhom1Value and full width iWhom1Value2; unlike the target-box case, the width here
			// is halved. With iWhom1Value 40 and iWhom1Value2 10, the centre is 20 ahead and the
			// half extents are (5, 100, 20).
			Vector3 forward = this._ownerTank.transform.forward;
			forward.y = 0f;
			forward = forward.normalized;
			Vector3 center = this._ownerTank.transform.position + forward * (float)unitSkillPerkData.skillData.iWhom1Value * 0.5f;
			Vector3 halfExtents = new Vector3(unitSkillPerkData.skillData.iWhom1Value2 * 0.5f, 100f, unitSkillPerkData.skillData.iWhom1Value * 0.5f);
			Quaternion orientation = Quaternion.LookRotation(forward);
			E_TANK_SIDE eSide = (this._ownerTank._eTankSide != E_TANK_SIDE.PLAYER) ? E_TANK_SIDE.PLAYER : E_TANK_SIDE.ENEMY;
			int layerMask = ~(1 << Define.LAYER_BG | 1 << Define.LAYER_FIELDOBJECT_COVER | 1 << Define.LAYER_NO_RENDER_FIELDOBJECT_COVER);
			Collider[] colliders = Physics.OverlapBox(center, halfExtents, orientation, layerMask);
			for (int i = 0; i < colliders.Length; i++)
			{
				Collider collider = colliders[i];
				Transform transform = collider.gameObject.transform;
				if (transform.parent != null)
				{
					transform = transform.parent;
				}
				if (transform.parent != null)
				{
					transform = transform.parent;
				}
				// Same parent walk and live opposite-side filter as the target-box case.
				Tank component = transform.GetComponent<Tank>();
				if (component != null && eSide == component._eTankSide && component.IsActive && !component.IsDead)
				{
					if (!this._curWhom1TankList.Contains(component))
					{
						this.__addWhomList(component, unitSkillPerkData);
					}
				}
			}
			break;
		}
		case SkillPerk.eSkillPerk_Whom1.SkillOwner_SkillRangeIn:
		{
			Tank tank = null;
			// iWhom1Value picks the filter: 2 reads the ENEMY list, every other value the PLAYER
			// list.
			E_TANK_SIDE eSide = (unitSkillPerkData.skillData.iWhom1Value != 2) ? E_TANK_SIDE.PLAYER : E_TANK_SIDE.ENEMY;
			List<Tank> tankList = SingletonMono<BattleTankManager>.instance.GetTankList(eSide);
			for (int i = 0; i < tankList.Count; i++)
			{
				tank = tankList[i];
				if (tank.IsNetTank())
				{
				}
				else
				{
					// The empty branches drop a tank. Mode 1 keeps only player tanks, 2 drops
					// PLAYER-side tanks, 3 keeps ids 0 to 2, and 4 keeps only the owner when its
					// id is 3 or 4. A surviving tank reaches the range test through the last
					// branch, which for mode 6 also requires the tank to be on the PLAYER side.
					if (unitSkillPerkData.skillData.iWhom1Value == 1 && !tank.IsPlayerTank())
					{
					}
					else if (unitSkillPerkData.skillData.iWhom1Value == 2 && tank._eTankSide == E_TANK_SIDE.PLAYER)
					{
					}
					else if (unitSkillPerkData.skillData.iWhom1Value == 3 && (tank._iTankId < 0 || tank._iTankId >= 3))
					{
					}
					else if (unitSkillPerkData.skillData.iWhom1Value == 4 && (this._ownerTank != tankList[i] || (tank._iTankId != 3 && tank._iTankId != 4)))
					{
					}
					else if (unitSkillPerkData.skillData.iWhom1Value == 5 || unitSkillPerkData.skillData.iWhom1Value != 6 || tank._eTankSide == E_TANK_SIDE.PLAYER)
					{
						Vector3 offset = tank.transform.position - this._ownerTank.transform.position;
						offset.y = 0f;
						// The skill range is squared to compare with the squared flat offset. With
						// range 12 the limit is 144, so an offset of (9, 0, 9), squared length
						// 162, is out.
						float range = this._ownerTank._skillRange.Get();
						range *= range;
						if (offset.sqrMagnitude <= range)
						{
							this.__addWhomList(tank, unitSkillPerkData);
						}
					}
				}
			}
			// Mode 5 also adds ENEMY-side non-network tanks within the owner's skill range, after
			// the PLAYER-side pass.
			if (unitSkillPerkData.skillData.iWhom1Value == 5)
			{
				tankList = SingletonMono<BattleTankManager>.instance.GetTankList(E_TANK_SIDE.ENEMY);
				for (int i = 0; i < tankList.Count; i++)
				{
					tank = tankList[i];
					if (!tank.IsNetTank())
					{
						Vector3 offset = tank.transform.position - this._ownerTank.transform.position;
						offset.y = 0f;
						float range = this._ownerTank._skillRange.Get();
						range *= range;
						if (offset.sqrMagnitude <= range)
						{
							this.__addWhomList(tank, unitSkillPerkData);
						}
					}
				}
			}
			break;
		}
		}
		// Whom2 selection runs on the collected list even when it is empty, before any effect of
		// this method plays.
		this.TestWhom2_SkillPerk(unitSkillPerkData, this._curWhom1TankList, bNoLimits, applyType);
		// Effect 1 always plays on the owner, sized by its weapon's fSize.
		this.__playPerkEffectSound(this._ownerTank, unitSkillPerkData.skillData.effNode1, unitSkillPerkData.skillData.strEffect1, unitSkillPerkData.skillData.iSe1, this._ownerTank._stWeaponData.fSize, null);
		// Effect 4 plays on the owner only when a case left effectSize positive, at a tenth of it:
		// a search range of 30 gives size 3.
		if (effectSize > 0f)
		{
			effectSize /= effectSizeDivisor;
			this.__playPerkEffectSound(this._ownerTank, unitSkillPerkData.skillData.effNode4, unitSkillPerkData.skillData.strEffect4, unitSkillPerkData.skillData.iSe4, effectSize, null);
		}
	}
}
