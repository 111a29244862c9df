/*
 * Picks which tanks a skill perk reaches and attaches the skill's effects to them.
 * TestWhom2_SkillPerk walks a list of candidate tanks and tries the skill's ordinary listWhom2
 * codes on each through TestWhom2_One; the first code a tank passes calls __applyWhatList for that
 * tank. Codes 35–37 and 75–78 are set aside in that loop. Afterwards each of them picks one tank
 * from the whole list by HP rate, chance, search range or max HP. Each tank carries a
 * _bTemp_IsApplyWhat flag during the call, so a special pick skips a tank that has already been
 * served. __applyWhatList applies the skill's duplicate rule, builds one SkillPerkEff per listWhat
 * entry and then rebuilds the target's capabilities; the nested classes hold per-unit skill state,
 * delayed skills, effect sounds and tank skill slots.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class SkillPerk {

    ////////////////////////////////////////////////////////////////////////////////

    protected bool __isAttackRangeIn(Tank attacker, Vector3 vTargetPos) {
        // Tests whether vTargetPos lies inside the attacker's maximum attack range on the ground
        // plane. Zeroing y ignores any height difference, and the code compares squared values so
        // no square root is needed. Example: an offset of (3, 10, 4) becomes (3, 0, 4), whose
        // squared length is 25; with a range of 5 that passes, because the test is inclusive.
        Vector3 dist = vTargetPos - attacker.transform.position;
        dist.y = 0.0f;
        float fDistSqr =  dist.sqrMagnitude;
        if (fDistSqr <= attacker._attackRange.GetRangeMax() * attacker._attackRange.GetRangeMax()) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same horizontal, inclusive test as __isAttackRangeIn, but against the radius fRange supplied
    /// by the caller. A range of 0 passes only for a position straight above or below the tank. A
    /// negative range is squared, so it acts like its absolute value.
    /// </summary>
    protected bool __isRangeIn(Tank tank, Vector3 vPos,  float fRange) {
        Vector3 dist = vPos - tank.transform.position;
        dist.y = 0.0f;
        float fDistSqr =  dist.sqrMagnitude;
        if (fDistSqr <= fRange * fRange) {
            return true;
        }
        return false;
    }

    ////////////////////////////////////////////////////////////////////////////////

    protected void __applyWhatList(UnitSkillPerkData unitSkillPerkData, Tank tank, bool bNoLimits, eApplyWhatType applyType) {

        // The skill's iDuplicate decides what a repeat application does. With 0, any effects
        // already applied under this skill id are removed before fresh ones are added, so the
        // effect is refreshed rather than stacked. With 2, a skill already applied is left alone
        // and the method returns. Any other value falls through and adds another set of effects
        // next to the existing ones.
        if (unitSkillPerkData.skillData.iDuplicate == 0) {
            //--Remove skillPerk
            SkillPerk skillPerk = tank.GetSkillPerk();
            // When GetSkillPerk returns null there is nothing to remove, and the new effects are
            // still added below.
            if (skillPerk != null) {
                skillPerk.RemoveApplySkill(unitSkillPerkData.skillData.iId);
            }
        } else if (unitSkillPerkData.skillData.iDuplicate == 2) {
            //--add : return
            SkillPerk skillPerk = tank.GetSkillPerk();
            // Returning here means this tank gets no new effects, no capability rebuild and no
            // effect sound.
            if (skillPerk != null && skillPerk.IsAppliedSkillPerk(unitSkillPerkData.skillData.iId) == true) {
                return;
            }
        }
        ////////////////////////////////////////////////////////////////////////////////

        SkillPerkEff skillPerkEff = null;
        // One serial is drawn per application and shared by every effect the loop builds, which
        // ties all listWhat entries of this cast together.
        int iSkillSerial = GetNewSkillSerial();
        for (int i = 0; i < unitSkillPerkData.skillData.listWhat.Count; ++i) {
            // Each listWhat entry becomes its own effect object filled from the skill data; an
            // empty listWhat creates no effect at all.
            skillPerkEff = GetNewSkillPerkEff();
            // Group index and unit index come from the skill entry, so each effect records which
            // skill group and crew slot produced it.
            skillPerkEff.iSkillGroupID = unitSkillPerkData.skillGroup.iIndex;

            skillPerkEff.iUnitIndex = unitSkillPerkData.iUnitIndex;

            skillPerkEff.iSkillSerial = iSkillSerial;
            // ownerTank is this SkillPerk's own tank, the caster, while the effect itself is
            // attached to the target tank passed in.
            skillPerkEff.ownerTank = _ownerTank;
            skillPerkEff.bNoLimits = bNoLimits;
            skillPerkEff.skillData = unitSkillPerkData.skillData;
            /////////////////////////////////////////////////////////////////////////
            skillPerkEff.iSkillPerkIndex = unitSkillPerkData.skillData.listWhat[i].iType;
            // The entry's integer effect time becomes the effect's float life.
            skillPerkEff.fLife = unitSkillPerkData.skillData.listWhat[i].iEffectTime;
            /////////////////////////////////////////////////////////////////////////
            skillPerkEff.iValue1 = unitSkillPerkData.skillData.listWhat[i].iValue1;
            skillPerkEff.iValue2 = unitSkillPerkData.skillData.listWhat[i].iValue2;
            skillPerkEff.iValue3 = unitSkillPerkData.skillData.listWhat[i].iValue3;
            skillPerkEff.iValue4 = unitSkillPerkData.skillData.listWhat[i].iValue4;
            /////////////////////////////////////////////////////////////////////////
            if (tank != null) {
                // Only the target tank receives the effect; the caster is not touched here.
                tank.AddSkillPerkEff(skillPerkEff);
            }
        }

        // Capabilities are rebuilt once after all effects are attached rather than once per
        // effect, so the stats reflect the whole set.
        tank.ReBuildCapa(false);
        // The sound hook receives the last effect built in the loop, or null when listWhat is
        // empty.
        tank.AddSkillPerkEff_EffectSound(unitSkillPerkData.skillData, skillPerkEff);
    }

    /// <summary>
    /// Applies a skill to those tanks in tankList that pass its listWhom2 codes. An empty list
    /// returns at once. The list is cleared at the end, so the caller gives up its contents and
    /// must refill the list before the next call.
    /// </summary>
    protected void TestWhom2_SkillPerk(UnitSkillPerkData unitSkillPerkData, List<Tank> tankList, bool bNoLimits, eApplyWhatType applyType) {
        Tank tank = null;

        int iCountTank = tankList.Count;
        bool bSpecialWhom2 = false;
        if (iCountTank <= 0)
            return;

        for (int i = 0; i < iCountTank; ++i) {
            tank = tankList[i];
            // The flag is reset for each tank at the start of the call. It marks tanks that have
            // already received the effects, so the special selection pass below skips them.
            tank._bTemp_IsApplyWhat = false;

            for (int j = 0; j < unitSkillPerkData.skillData.listWhom2.Count; ++j) {
                // Each of these codes picks one tank by comparing the whole list, so it cannot be
                // decided one tank at a time. Here the code only raises bSpecialWhom2 and is
                // resolved after this loop.
                if (unitSkillPerkData.skillData.listWhom2[j] == 35 || 
                    unitSkillPerkData.skillData.listWhom2[j] == 36 ||
                    unitSkillPerkData.skillData.listWhom2[j] == 37 ||
                    unitSkillPerkData.skillData.listWhom2[j] == 75 ||
                    unitSkillPerkData.skillData.listWhom2[j] == 76 ||
                    unitSkillPerkData.skillData.listWhom2[j] == 77 ||
                    unitSkillPerkData.skillData.listWhom2[j] == 78
                    ) {
                    bSpecialWhom2 = true;
                    continue;
                }

                // Ordinary codes act as alternatives. The first one a tank passes applies the
                // skill once, and the break stops the remaining codes for that tank.
                if (TestWhom2_One(unitSkillPerkData.skillData.listWhom2[j], unitSkillPerkData, tank, null, bNoLimits)) {
                    __applyWhatList(unitSkillPerkData, tank, bNoLimits, applyType);

                    tank._bTemp_IsApplyWhat = true;
                    break;
                }
            }
        }

        // Each special code in listWhom2 picks at most one tank, taken in the order the codes
        // appear. A skill holding both 35 and 36 can therefore reach two different tanks, or reach
        // one tank only once when both picks agree.
        if (bSpecialWhom2 == true) {
            Tank targetTank = null;
            for (int j = 0; j < unitSkillPerkData.skillData.listWhom2.Count; ++j) {
                // Code 35 picks the highest HP rate and scans every tank, dead ones included.
                // Starting at -100 lets the first tank win, and the strict comparison keeps the
                // earliest tank on a tie.
                if (unitSkillPerkData.skillData.listWhom2[j] == 35) {
                    float fNewOrder = -100.0f;
                    targetTank = null;
                    for (int i = 0; i < iCountTank; ++i) {
                        tank = tankList[i];

                        float fRate = tank._HP.GetRate();
                        if (fNewOrder < fRate) {
                            fNewOrder = fRate;
                            targetTank = tank;
                        }
                    }
                } else if (unitSkillPerkData.skillData.listWhom2[j] == 36) {
                    // Code 36 picks the lowest HP rate among living tanks, starting from 200. If
                    // every tank is dead, targetTank stays null and nothing is applied.
                    float fOldOrder = 200.0f;
                    targetTank = null;
                    for (int i = 0; i < iCountTank; ++i) {
                        tank = tankList[i];

                        // Dead tanks and tanks in a dead-damage state are skipped, so the
                        // lowest-HP pick falls on a living tank.
                        if (tank.IsDead || tank.IsDeadDamage) continue;

                        float fRate = tank._HP.GetRate();
                        if (fOldOrder > fRate) {
                            fOldOrder = fRate;
                            targetTank = tank;
                        }
                    }
                } else if (unitSkillPerkData.skillData.listWhom2[j] == 37) {
                    // Code 37 picks a random tank from the whole list, dead or alive; a single
                    // tank is taken directly.
                    if (iCountTank == 1) {
                        targetTank = tankList[0];
					} else {
						// The integer form of Random.Range returns 1 to 99 here, and dividing by
						// 100 / count + 1 spreads that range over the indices. With 3 tanks the
						// gap is 34, so 1–33 gives index 0, 34–67 gives index 1 and 68–99 gives
						// index 2. The clamp keeps the index inside the list if the division ever
						// reaches count or more.
						int iRand = UnityEngine.Random.Range(1, 100);
						int iRangeGap = 100 / iCountTank + 1;
						iRand = iRand / iRangeGap;
						if (iRand >= iCountTank)
							iRand = iCountTank - 1;
						targetTank = tankList[iRand];
					}
				} else if (unitSkillPerkData.skillData.listWhom2[j] == 75) {
                    // Code 75 picks the living non-NPC tank with the smallest search range.
                    // Starting at float.MaxValue lets any tank replace the start value, and a tie
                    // keeps the earlier tank.
                    float fOldOrder = float.MaxValue;
                    targetTank = null;
                    for (int i = 0; i < iCountTank; ++i) {
                        tank = tankList[i];

                        if (tank.IsDead || tank.IsDeadDamage) continue;
                        // NPC tanks are left out of the search-range and max-HP picks, along with
                        // dead ones.
                        if (tank.IsNPCTank()) continue;

                        float fRate = tank._searchRange.GetRange();
                        if (fOldOrder > fRate) {
                            fOldOrder = fRate;
                            targetTank = tank;
                        }
                    }
                } else if (unitSkillPerkData.skillData.listWhom2[j] == 76) {
                    // Code 76 mirrors 75 and keeps the largest search range; starting at -1 still
                    // admits a range of 0.
                    float fOldOrder = -1.0f;
                    targetTank = null;
                    for (int i = 0; i < iCountTank; ++i) {
                        tank = tankList[i];

                        if (tank.IsDead || tank.IsDeadDamage) continue;
                        if (tank.IsNPCTank()) continue;

                        float fRate = tank._searchRange.GetRange();
                        if (fOldOrder < fRate) {
                            fOldOrder = fRate;
                            targetTank = tank;
                        }
                    }
                } else if (unitSkillPerkData.skillData.listWhom2[j] == 77) {
                    // Starting at int.MaxValue lets any living non-NPC tank replace it.
                    int iOldOrder = int.MaxValue;
                    targetTank = null;
                    for (int i = 0; i < iCountTank; ++i) {
                        tank = tankList[i];

                        if (tank.IsDead || tank.IsDeadDamage) continue;
                        if (tank.IsNPCTank()) continue;

                        // Code 77 compares maximum HP, not current HP or rate, so a damaged tank
                        // is not favoured. The smallest max HP wins, and a tie keeps the earlier
                        // tank.
                        int iMaxHP = tank._HP.GetMaxHP();
                        if (iOldOrder > iMaxHP) {
                            iOldOrder = iMaxHP;
                            targetTank = tank;
                        }
                    }
                } else if (unitSkillPerkData.skillData.listWhom2[j] == 78) {
                    // Code 78 keeps the largest max HP among living non-NPC tanks; starting at -1
                    // lets a tank with max HP 0 still be chosen.
                    int iOldOrder = -1;
                    targetTank = null;
                    for (int i = 0; i < iCountTank; ++i) {
                        tank = tankList[i];

                        if (tank.IsDead || tank.IsDeadDamage) continue;
                        if (tank.IsNPCTank()) continue;

                        int iMaxHP = tank._HP.GetMaxHP();
                        if (iOldOrder < iMaxHP) {
                            iOldOrder = iMaxHP;
                            targetTank = tank;
                        }
                    }
                }

                // A chosen tank that an ordinary code or an earlier special code has already
                // served is skipped, so each special code adds effects to at most one new tank. A
                // scan that finds no candidate leaves targetTank null.
                if (targetTank != null && targetTank._bTemp_IsApplyWhat == false) {
                    __applyWhatList(unitSkillPerkData, targetTank, bNoLimits, applyType);
                    targetTank._bTemp_IsApplyWhat = true;
                }
            }
        }

        // Clearing the caller's list is part of the contract: after this call tankList is empty.
        tankList.Clear();
    }

    /// <summary>
    /// Checks one Whom2 code against a tank and returns true on a match; any value the switch does
    /// not handle returns false. Most cases return false for a null tank. The crew cases (Male,
    /// Female, UnitGroup2) and the four owner-range cases read tank directly, so callers must pass
    /// a non-null tank for those.
    /// </summary>
    protected bool TestWhom2_One(int iWhom2, UnitSkillPerkData unitSkillPerkData, Tank tank, FieldObject fieldObject, bool bNoLimits) {
        bool bResult = false;

        switch ((eSkillPerk_Whom2)iWhom2) {
            // Null matches every tank and None matches none, which gives the data an always code
            // and a never code.
            case eSkillPerk_Whom2.Null:
                bResult = true;
                break;

            case eSkillPerk_Whom2.None:
                bResult = false;
                break;

            // The weapon, top and leg genre cases compare that part's iGenre with a fixed value,
            // so a tank matches at most one genre per part.
            case eSkillPerk_Whom2.WeaponGenre_CLOSE:
                if (tank != null && tank._stWeaponData.iGenre == 1)
                    bResult = true;
                break;

            case eSkillPerk_Whom2.WeaponGenre_SHOT_GUN:
                if (tank != null && tank._stWeaponData.iGenre == 2)
                    bResult = true;
                break;

            case eSkillPerk_Whom2.WeaponGenre_HAND_GUN:
                if (tank != null && tank._stWeaponData.iGenre == 3)
                    bResult = true;
                break;

            case eSkillPerk_Whom2.WeaponGenre_ASSULT:
                if (tank != null && tank._stWeaponData.iGenre == 4)
                    bResult = true;
                break;

            case eSkillPerk_Whom2.WeaponGenre_BUSTER:
                if (tank != null && tank._stWeaponData.iGenre == 5)
                    bResult = true;
                break;

            case eSkillPerk_Whom2.WeaponGenre_ROCKET:
                if (tank != null && tank._stWeaponData.iGenre == 6)
                    bResult = true;
                break;

            case eSkillPerk_Whom2.WeaponGenre_MISSILE:
                if (tank != null && tank._stWeaponData.iGenre == 7)
                    bResult = true;
                break;

            case eSkillPerk_Whom2.WeaponGenre_SNIPER:
                if (tank != null && tank._stWeaponData.iGenre == 8)
                    bResult = true;
                break;

            case eSkillPerk_Whom2.TopGenre_HEAVY:
                if (tank != null && tank._stTopData.iGenre == 2)
                    bResult = true;
                break;

            case eSkillPerk_Whom2.TopGenre_LIGHT:
                if (tank != null && tank._stTopData.iGenre == 3)
                    bResult = true;
                break;

            case eSkillPerk_Whom2.TopGenre_SEARCH:
                if (tank != null && tank._stTopData.iGenre == 4)
                    bResult = true;
                break;

            case eSkillPerk_Whom2.TopGenre_TANK:
                if (tank != null && tank._stTopData.iGenre == 1)
                    bResult = true;
                break;
            case eSkillPerk_Whom2.Leg_Genre_INVERSE:
                if (tank != null && tank._stLegData.iGenre == 4)
                    bResult = true;
                break;

            case eSkillPerk_Whom2.Leg_Genre_LEG2:
                if (tank != null && tank._stLegData.iGenre == 3)
                    bResult = true;
                break;


            case eSkillPerk_Whom2.Leg_Genre_LEG4:
                if (tank != null && tank._stLegData.iGenre == 2)
                    bResult = true;
                break;

            case eSkillPerk_Whom2.Leg_Genre_CATERPILLER:
                if (tank != null && tank._stLegData.iGenre == 1)
                    bResult = true;
                break;

            // Heavier and Lighter compare against the casting tank's weight with strict
            // inequality. A tank of equal weight, the owner itself included, matches neither.
            case eSkillPerk_Whom2.Heavier:
                if (tank != null && _ownerTank._weight.GetWeight() < tank._weight.GetWeight())
                    bResult = true;
                break;

            case eSkillPerk_Whom2.Lighter:
                if (tank != null && _ownerTank._weight.GetWeight() > tank._weight.GetWeight())
                    bResult = true;
                break;

            // The enemy type, class and size cases share one gate: the tank must not be a net tank
            // and must be an enemy or an NPC. Its EnemyData row is then looked up by
            // _iEnemyDataId, and a missing row gives false.
            case eSkillPerk_Whom2.EnemyType_TANK:
                if (tank != null && !tank.IsNetTank() && (tank.IsEnemyTank() || tank.IsNPCTank())) {
                    EnemyData.Param enemyData = EnemyManager.Get(tank._iEnemyDataId);
                    if (enemyData != null && enemyData.iType == 2)
                        bResult = true;
                }
                break;

            case eSkillPerk_Whom2.EnemyType_DOGFIGHT:
                if (tank != null && !tank.IsNetTank() && (tank.IsEnemyTank() || tank.IsNPCTank())) {
                    EnemyData.Param enemyData = EnemyManager.Get(tank._iEnemyDataId);
                    if (enemyData != null && enemyData.iType == 3)
                        bResult = true;
                }
                break;

            case eSkillPerk_Whom2.EnemyType_ASSULT:
                if (tank != null && !tank.IsNetTank() && (tank.IsEnemyTank() || tank.IsNPCTank())) {
                    EnemyData.Param enemyData = EnemyManager.Get(tank._iEnemyDataId);
                    if (enemyData != null && enemyData.iType == 4)
                        bResult = true;
                }
                break;

            case eSkillPerk_Whom2.EnemyType_SNIPER:
                if (tank != null && !tank.IsNetTank() && (tank.IsEnemyTank() || tank.IsNPCTank())) {
                    EnemyData.Param enemyData = EnemyManager.Get(tank._iEnemyDataId);
                    if (enemyData != null && enemyData.iType == 5)
                        bResult = true;
                }
                break;
            
            case eSkillPerk_Whom2.EnemyType_SEARCH:
                if (tank != null && !tank.IsNetTank() && (tank.IsEnemyTank() || tank.IsNPCTank())) {
                    EnemyData.Param enemyData = EnemyManager.Get(tank._iEnemyDataId);
                    if (enemyData != null && enemyData.iType == 6)
                        bResult = true;
                }
                break;

            case eSkillPerk_Whom2.EnemyType_SUPPORT:
                if (tank != null && !tank.IsNetTank() && (tank.IsEnemyTank() || tank.IsNPCTank())) {
                    EnemyData.Param enemyData = EnemyManager.Get(tank._iEnemyDataId);
                    if (enemyData != null && enemyData.iType == 7)
                        bResult = true;
                }
                break;

            case eSkillPerk_Whom2.EnemyType_GUERRILLA:
                if (tank != null && !tank.IsNetTank() && (tank.IsEnemyTank() || tank.IsNPCTank())) {
                    EnemyData.Param enemyData = EnemyManager.Get(tank._iEnemyDataId);
                    if (enemyData != null && enemyData.iType == 8)
                        bResult = true;
                }
                break;

            case eSkillPerk_Whom2.EnemyType_BIO:
                if (tank != null && !tank.IsNetTank() && (tank.IsEnemyTank() || tank.IsNPCTank())) {
                    EnemyData.Param enemyData = EnemyManager.Get(tank._iEnemyDataId);
                    if (enemyData != null && enemyData.iType == 9)
                        bResult = true;
                }
                break;

            // Boss and NotBoss each test one iClass value, so a tank of any other class matches
            // neither.
            case eSkillPerk_Whom2.Boss:
                if (tank != null && !tank.IsNetTank() && (tank.IsEnemyTank() || tank.IsNPCTank())) {
                    EnemyData.Param enemyData = EnemyManager.Get(tank._iEnemyDataId);
                    if (enemyData != null && enemyData.iClass == 21)
                        bResult = true;
                }
                break;

            case eSkillPerk_Whom2.NotBoss:
                if (tank != null && !tank.IsNetTank() && (tank.IsEnemyTank() || tank.IsNPCTank())) {
                    EnemyData.Param enemyData = EnemyManager.Get(tank._iEnemyDataId);
                    if (enemyData != null && enemyData.iClass == 20)
                        bResult = true;
                }
                break;

            // EnemyTank and Object split enemy tanks that have data by whether iClass is 22, so
            // for such a tank exactly one of the two is true.
            case eSkillPerk_Whom2.EnemyTank:
                if (tank != null && !tank.IsNetTank() && (tank.IsEnemyTank() || tank.IsNPCTank())) {
                    EnemyData.Param enemyData = EnemyManager.Get(tank._iEnemyDataId);
                    if (enemyData != null && enemyData.iClass != 22)
                        bResult = true;
                }
                break;

            case eSkillPerk_Whom2.Object:
                if (tank != null && !tank.IsNetTank() && (tank.IsEnemyTank() || tank.IsNPCTank())) {
                    EnemyData.Param enemyData = EnemyManager.Get(tank._iEnemyDataId);
                    if (enemyData != null && enemyData.iClass == 22)
                        bResult = true;
                }
                break;

            // Broken relies on the tank's own IsBroken check.
            case eSkillPerk_Whom2.Broken:
                if (tank != null && tank.IsBroken())
                    bResult = true;
                break;


            // The crew cases choose the crew member by iUnitIndex: 1 reads the commander, 2 the
            // attacker and 3 the driver. Any other index, including the default -1, leaves the
            // result false.
            case eSkillPerk_Whom2.Male:
                if (unitSkillPerkData.iUnitIndex == 1) {
                    if (tank._stCommander.iSex == 1)
                        bResult = true;

                } else if (unitSkillPerkData.iUnitIndex == 2) {
                    if (tank._stAttacker.iSex == 1)
                        bResult = true;

                } else if (unitSkillPerkData.iUnitIndex == 3) {
                    if (tank._stDriver.iSex == 1)
                        bResult = true;
                }
                break;
            
            // Uses the same crew selection as Male but matches iSex 2 instead of 1.
            case eSkillPerk_Whom2.Female:
                if (unitSkillPerkData.iUnitIndex == 1) {
                    if (tank._stCommander.iSex == 2)
                        bResult = true;

                } else if (unitSkillPerkData.iUnitIndex == 2) {
                    if (tank._stAttacker.iSex == 2)
                        bResult = true;

                } else if (unitSkillPerkData.iUnitIndex == 3) {
                    if (tank._stDriver.iSex == 2)
                        bResult = true;
                }
                break;


            // Uses the same crew selection, matching the chosen member's iGroup against 2.
            case eSkillPerk_Whom2.UnitGroup2:
                if (unitSkillPerkData.iUnitIndex == 1) {
                    if (tank._stCommander.iGroup == 2)
                        bResult = true;

                } else if (unitSkillPerkData.iUnitIndex == 2) {
                    if (tank._stAttacker.iGroup == 2)
                        bResult = true;

                } else if (unitSkillPerkData.iUnitIndex == 3) {
                    if (tank._stDriver.iGroup == 2)
                        bResult = true;
                }
                break;

            // The size cases match one exact iSize value from 1 to 6 in the enemy data, behind the
            // same enemy gate as the type cases.
            case eSkillPerk_Whom2.EnemyNPC_Size_S:
                if (tank != null && !tank.IsNetTank() && (tank.IsEnemyTank() || tank.IsNPCTank())) {
                    EnemyData.Param enemyData = EnemyManager.Get(tank._iEnemyDataId);
                    if (enemyData != null && enemyData.iSize == 1)
                        bResult = true;
                }
                break;

            case eSkillPerk_Whom2.EnemyNPC_Size_M: {
                    if (tank != null && !tank.IsNetTank() && (tank.IsEnemyTank() || tank.IsNPCTank())) {
                        EnemyData.Param enemyData = EnemyManager.Get(tank._iEnemyDataId);
                        if (enemyData != null && enemyData.iSize == 2)
                            bResult = true;
                    }
                }
                break;

            case eSkillPerk_Whom2.EnemyNPC_Size_L: {
                    if (tank != null && !tank.IsNetTank() && (tank.IsEnemyTank() || tank.IsNPCTank())) {
                        EnemyData.Param enemyData = EnemyManager.Get(tank._iEnemyDataId);
                        if (enemyData != null && enemyData.iSize == 3)
                            bResult = true;
                    }
                }
                break;

            case eSkillPerk_Whom2.EnemyNPC_Size_LL: {
                    if (tank != null && !tank.IsNetTank() && (tank.IsEnemyTank() || tank.IsNPCTank())) {
                        EnemyData.Param enemyData = EnemyManager.Get(tank._iEnemyDataId);
                        if (enemyData != null && enemyData.iSize == 4)
                            bResult = true;
                    }
                }
                break;

            case eSkillPerk_Whom2.EnemyNPC_Size_XL: {
                    if (tank != null && !tank.IsNetTank() && (tank.IsEnemyTank() || tank.IsNPCTank())) {
                        EnemyData.Param enemyData = EnemyManager.Get(tank._iEnemyDataId);
                        if (enemyData != null && enemyData.iSize == 5)
                            bResult = true;
                    }
                }
                break;

            case eSkillPerk_Whom2.EnemyNPC_Size_SPL: {
                    if (tank != null && !tank.IsNetTank() && (tank.IsEnemyTank() || tank.IsNPCTank())) {
                        EnemyData.Param enemyData = EnemyManager.Get(tank._iEnemyDataId);
                        if (enemyData != null && enemyData.iSize == 6)
                            bResult = true;
                    }
                }
                break;

            // The six affiliation codes share one body and work out the wanted affiliation from
            // the code itself as iWhom2 - 44 + 1; a code of 45, for example, asks for affiliation
            // 2. Only player tanks are tested, and the crew member is chosen by iUnitIndex as in
            // the Male case.
            case eSkillPerk_Whom2.Unit_Affiliation_1:
            case eSkillPerk_Whom2.Unit_Affiliation_2:
            case eSkillPerk_Whom2.Unit_Affiliation_3:
            case eSkillPerk_Whom2.Unit_Affiliation_4:
            case eSkillPerk_Whom2.Unit_Affiliation_5:
            case eSkillPerk_Whom2.Unit_Affiliation_6: {
                    if (tank != null && tank.IsPlayerTank()) {
                        int iAffiliation = iWhom2 - 44 + 1;
                        if (unitSkillPerkData.iUnitIndex == 1) {
                            if (tank._stCommander.iAffiliation == iAffiliation)
                                bResult = true;

                        } else if (unitSkillPerkData.iUnitIndex == 2) {
                            // Writes the tank name and attacker data to the log through
                            // Debug.LogGreen every time this branch runs.
                            Debug.LogGreen(tank.name + "  " + tank._stAttacker);
                            if (tank._stAttacker.iAffiliation == iAffiliation)
                                bResult = true;

                        } else if (unitSkillPerkData.iUnitIndex == 3) {
                            if (tank._stDriver.iAffiliation == iAffiliation)
                                bResult = true;
                        }
                    } 
                }
                break;

            // The attack-range cases measure horizontal distance from the owner and square
            // GetRangeMax before comparing. In is inclusive and Out is its exact complement, so
            // any tank passes one of the two.
            case eSkillPerk_Whom2.Owner_AttackRange_In: {
                    Vector3 dist = tank.transform.position - _ownerTank.transform.position;
                    dist.y = 0.0f;
                    float fDistSqr = dist.sqrMagnitude;
                    float fRange = _ownerTank._attackRange.GetRangeMax();
                    if (fDistSqr <= fRange * fRange) {
                        bResult = true;
                    }
                }
                break;

            case eSkillPerk_Whom2.Owner_AttackRange_Out: {
                    Vector3 dist = tank.transform.position - _ownerTank.transform.position;
                    dist.y = 0.0f;
                    float fDistSqr = dist.sqrMagnitude;
                    float fRange = _ownerTank._attackRange.GetRangeMax();
                    if (fDistSqr > fRange * fRange) {
                        bResult = true;
                    }
                }
                break;

            case eSkillPerk_Whom2.Owner_SearchRange_In: {
                    Vector3 dist = tank.transform.position - _ownerTank.transform.position;
                    dist.y = 0.0f;
                    float fDistSqr = dist.sqrMagnitude;
                    // The search-range cases compare the value from GetRangeSqr with the squared
                    // distance as it is, without squaring it again as the attack-range cases do.
                    float fRange = _ownerTank._searchRange.GetRangeSqr();
                    if (fDistSqr <= fRange) {
                        bResult = true;
                    }
                }
                break;

            case eSkillPerk_Whom2.Owner_SearchRange_Out: {
                    Vector3 dist = tank.transform.position - _ownerTank.transform.position;
                    dist.y = 0.0f;
                    float fDistSqr = dist.sqrMagnitude;
                    float fRange = _ownerTank._searchRange.GetRangeSqr();
                    if (fDistSqr > fRange) {
                        bResult = true;
                    }
                }
                break;

            // The weapon, top and leg size cases match one iScale value from 1 to 3 on the given
            // part.
            case eSkillPerk_Whom2.Weapon_Size_S: {
                    if (tank != null && tank._stWeaponData.iScale == 1)
                        bResult = true;
                }
                break;

            case eSkillPerk_Whom2.Weapon_Size_M: {
                    if (tank != null && tank._stWeaponData.iScale == 2)
                        bResult = true;
                }
                break;

            case eSkillPerk_Whom2.Weapon_Size_L: {
                    if (tank != null && tank._stWeaponData.iScale == 3)
                        bResult = true;
                }
                break;

            case eSkillPerk_Whom2.Top_Size_S: {
                    if (tank != null && tank._stTopData.iScale == 1)
                        bResult = true;
                }
                break;

            case eSkillPerk_Whom2.Top_Size_M: {
                    if (tank != null && tank._stTopData.iScale == 2)
                        bResult = true;
                }
                break;

            case eSkillPerk_Whom2.Top_Size_L: {
                    if (tank != null && tank._stTopData.iScale == 3)
                        bResult = true;
                }
                break;

            case eSkillPerk_Whom2.Leg_Size_S: {
                    if (tank != null && tank._stLegData.iScale == 1)
                        bResult = true;
                }
                break;

            case eSkillPerk_Whom2.Leg_Size_M: {
                    if (tank != null && tank._stLegData.iScale == 2)
                        bResult = true;
                }
                break;

            case eSkillPerk_Whom2.Leg_Size_L: {
                    if (tank != null && tank._stLegData.iScale == 3)
                        bResult = true;
                }
                break;

            // The order cases read the order the battle UI command currently holds for the tank,
            // keyed by _iTankId. Only player tanks are checked, so other tanks never match.
            case eSkillPerk_Whom2.Order_MoveAttack: {
                    if (tank != null && tank.IsPlayerTank()) {
                        BattleUICommand.OrderType eOrderType = SBattle._this._uiCommand.GetOrder(tank._iTankId);
                        if (eOrderType == BattleUICommand.OrderType.MOVE_ATTACK) {
                            bResult = true;
                        }
                    }
                }
                break;

            case eSkillPerk_Whom2.Order_StopAttack: {
                    if (tank != null && tank.IsPlayerTank()) {
                        BattleUICommand.OrderType eOrderType = SBattle._this._uiCommand.GetOrder(tank._iTankId);
                        if (eOrderType == BattleUICommand.OrderType.MOVE_STOP_ATTACK) {
                            bResult = true;
                        }
                    }
                }
                break;

            case eSkillPerk_Whom2.Order_Auto: {
                    if (tank != null && tank.IsPlayerTank()) {
                        BattleUICommand.OrderType eOrderType = SBattle._this._uiCommand.GetOrder(tank._iTankId);
                        if (eOrderType == BattleUICommand.OrderType.DELEGATE_TO_UNIT) {
                            bResult = true;
                        }
                    }
                }
                break;

            case eSkillPerk_Whom2.Order_NoneAttack: {
                    if (tank != null && tank.IsPlayerTank()) {
                        BattleUICommand.OrderType eOrderType = SBattle._this._uiCommand.GetOrder(tank._iTankId);
                        if (eOrderType == BattleUICommand.OrderType.MOVE_ONLY) {
                            bResult = true;
                        }
                    }
                }
                break;

            // These cases match tanks already in a given state, either a flag on the tank or a
            // query on its SkillPerk. A tank whose GetSkillPerk returns null fails the
            // SkillPerk-based ones.
            case eSkillPerk_Whom2.Apply_What633: {
                    if (tank != null && tank._bIsNosearchToEnemy) { //-No_Search_To_Enemy
                        bResult = true;
                    }
                }
                break;

            case eSkillPerk_Whom2.Apply_What801: {  //--Sleep
                    if (tank != null && tank.GetSkillPerk() != null && tank.GetSkillPerk().IsSleep()) {
                        bResult = true;
                    }
                }
                break;

            case eSkillPerk_Whom2.TopGenre_Support: {
                    if (tank != null && tank._stTopData.iGenre == 5)
                        bResult = true;
                }
                break;

            case eSkillPerk_Whom2.Leg_Genre_Hover: {
                    if (tank != null && tank._stLegData.iGenre == 5)
                        bResult = true;
                }
                break;

            case eSkillPerk_Whom2.Apply_What800: {  //--Marking
                    if (tank != null && tank.GetSkillPerk() != null && tank.GetSkillPerk().IsMarking()) {
                        bResult = true;
                    }
                }
                break;

            case eSkillPerk_Whom2.Apply_What802: {  //--Titai
                    if(tank != null && tank.GetSkillPerk() != null && tank.GetSkillPerk().IsTitai()) {
                        bResult = true;
                    }
                }
                break;

            // Each of the weapon, top and leg parts must have iScale 1; any larger part fails the
            // test.
            case eSkillPerk_Whom2.AllParts_Size_S: {
                    if (tank != null && tank._stWeaponData.iScale == 1 && tank._stTopData.iScale == 1 && tank._stLegData.iScale == 1) {
                        bResult = true;
                    }
                }
                break;
        }
        return bResult;
    }

    /// <summary>
    /// Pairs a skill's effect data and one effect instance with a float timer; the class holds data
    /// only.
    /// </summary>
    public class SkillPerkEffectSound {
        public float fCurTime;
        public SkillData.Param effectData;
        public SkillPerkEff eff;
    }

    ////////////////////////////////////////////////////////////////////////////////

    public class UnitSkillPerkData {
        /// <summary>
        /// Only None and UnitPerk have explicit values. The rest count up in order, so Passive is 1
        /// and BossSkill is 7.
        /// </summary>
        public enum eType {
            None = -1,
            UnitPerk = 0,
            Passive, 
            PassiveItem, 
            PassiveEventBuff, 
            SequenceSkill, 
            ActiveSkill, 
            ActiveItem, 

            BossSkill,
        }

        public eType type;
        
        public int iSkillGroupIndex;
        public SkillGroupData.Param skillGroup;

        /// <summary>
        /// Both flags start true, so a new entry stays enabled until something clears them.
        /// </summary>
        public bool bUpdateEnable = true;   //-전체 Check 기능
        public bool bIsWhenEnable = true;   //-When 조건

        public SkillData.Param skillData;
        /// <summary>
        /// iTypeValue and iUnitIndex start at -1. An iUnitIndex outside 1 to 3 makes every
        /// crew-based test in TestWhom2_One return false.
        /// </summary>
        public int iTypeValue = -1;

        public int iUnitIndex = -1;
        public float fAge;
        public bool bHasAgeIf;
        public int iUsedCount;
        public float fCurLife;

        public bool bEnable;

        /// <summary>
        /// childList and parents link entries into a tree. The list is created along with the
        /// object, so it is never null on a new instance.
        /// </summary>
        public List<UnitSkillPerkData> childList = new List<UnitSkillPerkData>();

        public UnitSkillPerkData parents;
    }

    /// <summary>
    /// Holds one skill entry together with its own float timer, kept apart from that entry's
    /// fCurLife.
    /// </summary>
    public class DelaySkillPerk {
        public UnitSkillPerkData skill;
        public float fCurLife;
    }

    /// <summary>
    /// One skill slot of a tank: its skill entries, group data, cooldown timer and use count.
    /// iUnitIndex starts at -1, as in UnitSkillPerkData.
    /// </summary>
    public class TankSkill {
        public int iUnitIndex = -1;
        public int iSlotIndex;
        public List<UnitSkillPerkData> skillList = new List<UnitSkillPerkData>();
        public float fCurCoolTime;
        public SkillGroupData.Param skillGroup;
        public int iUsingCount;
    }
}
