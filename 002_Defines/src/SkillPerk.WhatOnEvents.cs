///////////////////////////////////////////////////////////////////////////////////////////////////////
// 스킬 효과를 관리하는 클래스
///////////////////////////////////////////////////////////////////////////////////////////////////////

using System;
using System.Collections.Generic;
using UnityEngine;
using ga.util;

public partial class SkillPerk
{
    //------------------------------------------------- 상시 -------------------------------------------------//
    protected void __rebuildDestroySearchRangeCapaPercentage()
    {
        // Recomputes the owner's CurDeadSearch_Capa from scratch. Every _curIfSkillPerkEff entry
        // with index 631 contributes its iValue1, and the total replaces the old value rather than
        // adding to it, so repeated calls never stack. Two entries of 15 and 10 give 25; no
        // matching entry gives 0.
        int             iAdd = 0;
        SkillPerkEff    pSkillPerkEff = null;

        for (int i = 0; i < _curIfSkillPerkEff.Count; i++)
        {
            pSkillPerkEff = _curIfSkillPerkEff[i];
            if (pSkillPerkEff.iSkillPerkIndex == 631)
            {
                iAdd += pSkillPerkEff.iValue1;
            }
        }

        _ownerTank.CurDeadSearch_Capa = iAdd;
    }
    protected void __rebuildBrokenCapaPercentage()
    {
        // Rebuilds the owner's three part-break capabilities from the if-list in one pass. Each
        // counter starts at 0 and is assigned at the end, so an empty list clears all three.
        int             iAddLeg     = 0;
        int             iAddTop     = 0;
        int             iAddWeapon  = 0;
        SkillPerkEff    pSkillPerkEff = null;

        for (int i = 0; i < _curIfSkillPerkEff.Count; i++)
        {
            pSkillPerkEff = _curIfSkillPerkEff[i];
            // For index 630, iValue1 names the part type and iValue2 is the amount. A part type
            // outside the four handled values contributes nothing.
            if (pSkillPerkEff.iSkillPerkIndex == 630)
            {
                // ALL adds the amount to every part, and later entries add on top. Example: one
                // ALL entry of 10 and one WEAPON entry of 5 give leg 10, top 10, weapon 15.
                if (pSkillPerkEff.iValue1 == (int)Defines.eMechaPartsType.ALL)
                {
                    iAddLeg     += pSkillPerkEff.iValue2;
                    iAddTop     += pSkillPerkEff.iValue2;
                    iAddWeapon  += pSkillPerkEff.iValue2;
                }
                else if (pSkillPerkEff.iValue1 == (int)Defines.eMechaPartsType.WEAPON)
                {
                    iAddWeapon  += pSkillPerkEff.iValue2;
                }
                else if (pSkillPerkEff.iValue1 == (int)Defines.eMechaPartsType.TOP)
                {
                    iAddTop     += pSkillPerkEff.iValue2;
                }
                else if (pSkillPerkEff.iValue1 == (int)Defines.eMechaPartsType.LEG)
                {
                    iAddLeg     += pSkillPerkEff.iValue2;
                }
            }
        }

        // These are plain assignments, so the capabilities reflect only the effects present in the
        // list at this call.
        _ownerTank.CurLegBroken_Capa    = iAddLeg;
        _ownerTank.CurTopBroken_Capa    = iAddTop;
        _ownerTank.CurWeaponBroken_Capa = iAddWeapon;
    }
    public int GetBrokenAddTimePercentage(int iPartsType)
    {
        // Returns the total extra percentage for the given part type from if-list effects with
        // index 632. As with 630, iValue1 holds the part type and iValue2 the amount.
        int             iAdd = 0;
        SkillPerkEff    pSkillPerkEff = null;

        for (int i = 0; i < _curIfSkillPerkEff.Count; i++)
        {
            pSkillPerkEff = _curIfSkillPerkEff[i];
            if (pSkillPerkEff.iSkillPerkIndex == 632)
            {
                // An ALL entry counts for any requested part type, while a specific entry counts
                // only when it equals iPartsType. Example: entries ALL 10 and LEG 20 give 30 for
                // LEG and 10 for TOP.
                if (pSkillPerkEff.iValue1 == (int)Defines.eMechaPartsType.ALL)
                {
                    iAdd    += pSkillPerkEff.iValue2;
                }
                else if (pSkillPerkEff.iValue1 == iPartsType)
                {
                    iAdd    += pSkillPerkEff.iValue2;
                }
            }
        }

        return iAdd;
    }
    protected void __playerChangeOrder(BattleUICommand.OrderType orderType, SkillPerkEff eff)
    {
        // Each order type pairs with exactly one effect index: ASK_FIRE with 32, MOVE_STOP_ATTACK
        // with 33, MOVE_ONLY with 34, DELEGATE_TO_UNIT with 35. Any other pairing adds no
        // capability here.
        if (orderType == BattleUICommand.OrderType.ASK_FIRE)
        {
            if (eff.iSkillPerkIndex == 32)
            {
				// iValue1 is passed as the capability to raise and iValue2 as a percentage amount.
				// The final argument is true in all four branches.
				__add_Capa(eff.iValue1, Defines.TankCapability.eValueType.Percentage, eff.iValue2, true);
            }
        }
        else if (orderType == BattleUICommand.OrderType.MOVE_STOP_ATTACK)
        {
            if (eff.iSkillPerkIndex == 33)
            {
				__add_Capa(eff.iValue1, Defines.TankCapability.eValueType.Percentage, eff.iValue2, true);
            }
        }
        else if (orderType == BattleUICommand.OrderType.MOVE_ONLY)
        {
            if (eff.iSkillPerkIndex == 34)
            {
				__add_Capa(eff.iValue1, Defines.TankCapability.eValueType.Percentage, eff.iValue2, true);
            }
        }
        else if (orderType == BattleUICommand.OrderType.DELEGATE_TO_UNIT)
        {
            if (eff.iSkillPerkIndex == 35)
            {
				__add_Capa(eff.iValue1, Defines.TankCapability.eValueType.Percentage, eff.iValue2, true);
            }
        }

        // Index 635 is checked after the order branches and independently of them, so it can apply
        // on any order type.
        if (eff.iSkillPerkIndex == 635)
        {
            // iValue1 stores the order's integer value plus one; for example, an order whose enum
            // value is 2 matches iValue1 3. This method only ever sets the flag and never clears
            // it.
            if (eff.iValue1 == ((int)orderType) + 1)
            {
                _ownerTank._bIsNosearchToEnemy = true;
            }
        }
    }
    //------------------------------------------------- 일시 -------------------------------------------------//
    public void                     RebuildFirstAttackTank()
    {
        // Picks the tank to reserve as this owner's target from the temporary effects, or null
        // when none qualifies. The result is handed to SetReserveTarget unconditionally, so a null
        // reaches it as well.
        Tank            firstAttackTank     = null;
        SkillPerkEff    pSkillPerkEff       = null;
        SkillPerkEff    pSkillPerkEff_2     = null;

        // Scans from the end of the list toward the start, so index-624 entries that sit later in
        // the list are considered first.
        for (int i = _curTempSkillPerkEff.Count - 1; i >= 0; i--)
        {
            pSkillPerkEff   = _curTempSkillPerkEff[i];

            if (pSkillPerkEff.iSkillPerkIndex == 624)
            {
                // The candidate starts as the 624 entry's owner tank. It is cleared if a 627 entry
                // from that same tank is found.
                firstAttackTank     = pSkillPerkEff.ownerTank;

                // Only entries after position i are checked for a cancelling 627, so a 627 placed
                // before the 624 entry does not cancel it.
                for (int j = _curTempSkillPerkEff.Count - 1; j > i; j--)
                {
                    pSkillPerkEff_2 = _curTempSkillPerkEff[j];
                    if(pSkillPerkEff_2.iSkillPerkIndex == 627)
                    {
                        if (pSkillPerkEff.ownerTank == pSkillPerkEff_2.ownerTank)
                        {
                            firstAttackTank     = null;
                            break;
                        }
                    }
                }

                // The first 624 entry that survives the check wins and ends the outer scan. If
                // every one is cancelled, firstAttackTank stays null.
                if (firstAttackTank != null)
                {
                    break;
                }
            }
        }

        _ownerTank._AiController.SetReserveTarget(firstAttackTank, null);
    }
    public bool                     IsNoAttack_Tank(Tank target)
    {
        // Decides from the temporary effects owned by target whether it must not be attacked.
        // Scanning from the end, whichever of index 624 or 627 sits last in the list decides: 624
        // gives false and 627 gives true.
        SkillPerkEff    pSkillPerkEff = null;

        for (int i = _curTempSkillPerkEff.Count - 1; i >= 0; i--)
        {
            pSkillPerkEff   = _curTempSkillPerkEff[i];
            if (pSkillPerkEff.ownerTank == target)
            {
                if (pSkillPerkEff.iSkillPerkIndex == 624)
                {
                    return false;
                }
                else if (pSkillPerkEff.iSkillPerkIndex == 627)
                {
                    return true;
                }
            }
        }

        // No entry from target with either index means the tank may be attacked.
        return false;
    }
    //------------------------------------------------- 공격시 -------------------------------------------------//
    public int                      GetRealTimeAddAttackPercentage()
    {
        // Adds a percentage bonus for every index-47 effect in both the temporary and constant
        // lists, scaled by how much HP the owner has lost.
        int             iAdd = 0;
        SkillPerkEff    pSkillPerkEff = null;

        // The two lists are wrapped in a fresh array on each call, so one nested loop walks the
        // temporary effects first and the constant effects second.
        List<SkillPerkEff>[]    listArray = new List<SkillPerkEff>[2] { _curTempSkillPerkEff, _curConstSkillPerkEff };
        List<SkillPerkEff>      list = null;
        for (int i = 0; i < listArray.Length; i++)
        {
            list = listArray[i];
            for (int j = 0; j < list.Count; j++)
            {
                pSkillPerkEff = list[j];

                if (pSkillPerkEff.iSkillPerkIndex == 47)
                {
                    // Blends linearly from iValue1 at full HP to iValue2 at zero HP. Example:
                    // iValue1 10, iValue2 50 and HP rate 0.25 give fRateReverse 0.75 and 10 + 0.75
                    // * 40 = 40. The int cast truncates any fraction.
                    float fRateReverse      = 1.0f - _ownerTank._HP.GetRate();
                    int iRatio = (int)(pSkillPerkEff.iValue1 + (fRateReverse * (pSkillPerkEff.iValue2 - pSkillPerkEff.iValue1)));
                    // Mathf.Min keeps each entry's share at most iValue2.
                    iRatio  = Mathf.Min(iRatio, pSkillPerkEff.iValue2);
                    iAdd    += iRatio;
                }
            }
        }

        return iAdd;
    }
    protected void                  __SetAddCounting_At_IfSkillPerkEff(Tank applyTank)
    {
        // Spends one charge of the counting effects held by applyTank, which need not be this
        // owner. If any effect ran out, that tank's capabilities are rebuilt.
        bool    bUpRebuild = false;
        SkillPerkEff    pSkillPerkEff           = null;

        SkillPerk       pSkillPerk = applyTank.GetSkillPerk();
        // A tank without a SkillPerk has nothing to count down.
        if (pSkillPerk == null)
        {
            return;
        }

        // The list comes from applyTank's SkillPerk, not from this instance, so the charges spent
        // here belong to that tank.
        List<SkillPerkEff>      listIf = pSkillPerk.CurIfSkillPerkEff;
        for (int i = 0; i < listIf.Count; i++)
        {
            pSkillPerkEff = listIf[i];
            // Only these six indices are counted; other if-list effects keep their charges.
            if (pSkillPerkEff.iSkillPerkIndex == 26 ||
                pSkillPerkEff.iSkillPerkIndex == 27 ||
                pSkillPerkEff.iSkillPerkIndex == 28 ||
                pSkillPerkEff.iSkillPerkIndex == 29 ||
                pSkillPerkEff.iSkillPerkIndex == 42 ||
                pSkillPerkEff.iSkillPerkIndex == 43)
            {
                pSkillPerkEff.iCurCount --;
                // A count that reaches 0 or below causes the entry to be removed at once.
                if (pSkillPerkEff.iCurCount <= 0)
                {
                    pSkillPerk.RemoveSkillPerk(pSkillPerk.CurIfSkillPerkEff, i);
                    bUpRebuild = true;
                    // Stepping i back makes the loop look at the same slot again, so an entry
                    // moved into slot i by the removal is not skipped.
                    --i;
                }
            }
        }

        // ReBuildCapa runs once after the loop rather than once per removal.
        if (bUpRebuild)
        {
            applyTank.ReBuildCapa(false);
        }
    }
    protected int                   __onAttack_GetRealTimeAccuracyAddPercentage(Tank targetTank)
    {
        // Sums the extra accuracy percentage from index-51 effects in the temporary and constant
        // lists. An effect counts only when its iValue2 type test matches targetTank, and it then
        // adds iValue1.
        int     iAdd = 0;
        SkillPerkEff    pSkillPerkEff = null;

        List<SkillPerkEff>[]    listArray = new List<SkillPerkEff>[ 2 ] { _curTempSkillPerkEff, _curConstSkillPerkEff };
        List<SkillPerkEff>      list = null;
        for (int i = 0; i < listArray.Length; i++)
        {
            list    = listArray[ i ];
            for (int j = 0; j < list.Count; j++)
            {
                pSkillPerkEff   = list[ j ];
                if (pSkillPerkEff.iSkillPerkIndex == 51)
                {
                    if (__isType_What(pSkillPerkEff.iValue2 , targetTank))
                    {
                        iAdd    += pSkillPerkEff.iValue1;
                    }
                }
            }
        }

        return iAdd;
    }
    protected int                   __onAttack_GetRealTimeCriticalPercentAddPercentage( Tank targetTank )
    {
        // Follows the same pattern for critical chance: index-55 effects whose iValue2 test
        // matches targetTank add their iValue1. Example: two matching entries of 5 and 8 give 13,
        // while a non-matching entry adds nothing.
        int             iAdd = 0;
        SkillPerkEff    pSkillPerkEff = null;

        List<SkillPerkEff>[]    listArray = new List<SkillPerkEff>[2] { _curTempSkillPerkEff, _curConstSkillPerkEff };
        List<SkillPerkEff>      list = null;
        for (int i = 0; i < listArray.Length; i++)
        {
            list = listArray[ i ];
            for (int j = 0; j < list.Count; j++)
            {
                pSkillPerkEff = list[j];
                if (pSkillPerkEff.iSkillPerkIndex == 55)
                {
                    if (__isType_What(pSkillPerkEff.iValue2, targetTank))
                    {
                        iAdd += pSkillPerkEff.iValue1;
                    }
                }
            }
        }

        return iAdd;
    }
    protected void                  __onAttack_After_What()
    {
        // Runs the same charge countdown as __SetAddCounting_At_IfSkillPerkEff, but on this
        // owner's own if-list.
        SkillPerkEff    pSkillPerkEff = null;

        bool bUpCapaRecalc = false;
        for (int i = 0; i < _curIfSkillPerkEff.Count; i++)
        {
            pSkillPerkEff = _curIfSkillPerkEff[ i ];
            if( pSkillPerkEff.iSkillPerkIndex == 26 ||
                pSkillPerkEff.iSkillPerkIndex == 27 ||
                pSkillPerkEff.iSkillPerkIndex == 28 ||
                pSkillPerkEff.iSkillPerkIndex == 29 ||
                pSkillPerkEff.iSkillPerkIndex == 42 ||
                pSkillPerkEff.iSkillPerkIndex == 43 )
            {
                pSkillPerkEff.iCurCount --;
                if (pSkillPerkEff.iCurCount <= 0)
                {
                    // Removal here goes through this instance's __removeSkillPerk, and i is
                    // stepped back so the following entry is still visited.
                    __removeSkillPerk(_curIfSkillPerkEff, i);
                    --i;
                    bUpCapaRecalc = true;
                }
            }
        }

        // A single rebuild covers any number of expired entries.
        if (bUpCapaRecalc)
        {
            _ownerTank.ReBuildCapa(false);
        }
    }
    //------------------------------------------------- 피격시 -------------------------------------------------//
    protected void                  __onAttackDamaged_What(int iDamage)
    {
        // Heals the owner by a share of the damage it took. Index-306 if-list effects heal on
        // every call; index-305 once-list effects heal once and are then removed.
        SkillPerkEff    pSkillPerkEff = null;
        for (int i = 0; i < _curIfSkillPerkEff.Count; i++)
        {
            pSkillPerkEff = _curIfSkillPerkEff[ i ];
            if (pSkillPerkEff.iSkillPerkIndex == 306)
            {
                // Integer arithmetic truncates: 120 damage at iValue1 25 heals 30, but 3 damage at
                // iValue1 25 heals 0.
                int iRecoveryHp = iDamage * pSkillPerkEff.iValue1 / 100;
                _ownerTank.SetHeal(iRecoveryHp, false);
            }
        }

        // Every matching once-list entry fires in the same call, so two 305 entries both heal and
        // are both removed.
        for (int i = 0; i < _curOnceSkillPerkEff.Count; ++i)
        {
            pSkillPerkEff   = _curOnceSkillPerkEff[ i ];
            if (pSkillPerkEff.iSkillPerkIndex == 305)
            {
                int iRecoveryHp = iDamage * pSkillPerkEff.iValue1 / 100;
                _ownerTank.SetHeal(iRecoveryHp, false);

                // Removal comes after the heal, so the entry still supplies iValue1 for its own
                // heal.
                __removeSkillPerk(_curOnceSkillPerkEff, i);
                --i;
            }
        }
    }
    //------------------------------------------------- 내가 공격시 데미지 배율 계산 -------------------------------------------------//
    protected void                  __onAttackDamage_What(ref int iOutAddDamage, ref float fOutAddDamageRate, int iOriginAttackDamage, Tank targetTank)
    {
        // Both outputs are reset first, so callers receive only this call's flat bonus and rate
        // bonus. Rates are fractions, where 1.0 means 100 percent.
        iOutAddDamage       = 0;
        fOutAddDamageRate   = 0.0f;

        SkillPerkEff    pSkillPerkEff = null;
        int             iPlayerTankCount = 0;

        for (int i = 0; i < _curIfSkillPerkEff.Count; i++)
        {
            pSkillPerkEff   = _curIfSkillPerkEff[i];
            if (pSkillPerkEff.iSkillPerkIndex == 517)
            {
                if (__isType_What(pSkillPerkEff.iValue2, targetTank))
                {
                    // iValue1 is a whole-number percentage, so 20 becomes 0.2.
                    fOutAddDamageRate   += pSkillPerkEff.iValue1 * 0.01f;
                }
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 518)
            {
                if (__isType_What(pSkillPerkEff.iValue2, targetTank))
                {
                    iOutAddDamage       += pSkillPerkEff.iValue1;
                }
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 550)
            {
                // Uses the same HP-loss blend as GetRealTimeAddAttackPercentage, added here as a
                // rate. Example: iValue1 10 and iValue2 50 at HP rate 0.5 give 30, which adds 0.3.
                float fRateReverse      = 1.0f - _ownerTank._HP.GetRate();
                int iRatio = (int)(pSkillPerkEff.iValue1 + (fRateReverse * (pSkillPerkEff.iValue2 - pSkillPerkEff.iValue1)));
                iRatio = Mathf.Min(iRatio, pSkillPerkEff.iValue2);
                fOutAddDamageRate += iRatio * 0.01f;
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 701)
            {
                // The counter is reset for each index-701 entry, so each entry scales only by its
                // own count.
                iPlayerTankCount = 0;
                // Counts over the PLAYER side list. For each tank that passes the checks below,
                // iValue1 is passed to __getValueTypeCount_PlayerTank and the results are summed.
                List<Tank> tanks = SingletonMono<BattleTankManager>.instance.GetTankList(Defines.E_TANK_SIDE.PLAYER);
                for (int j = 0; j < tanks.Count; ++j)
                {
                    // Tanks in the PLAYER side list that are not player tanks add nothing to the
                    // count.
                    if (!tanks[j].IsPlayerTank())
                    {
                        continue;
                    }

                    // 디버그를 위해 죽은 플레이어는 건드리지 말자.
                    if (tanks[j].IsDead)
                    {
                        continue;
                    }

                    iPlayerTankCount += __getValueTypeCount_PlayerTank(tanks[j], pSkillPerkEff.iValue1);
                }
                // Example: iValue2 5 with a summed count of 3 adds 5 * 0.01 * 3 = 0.15.
                fOutAddDamageRate += pSkillPerkEff.iValue2 * 0.01f * iPlayerTankCount;
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 704)
            {
                iPlayerTankCount = 0;

                // Index 704 counts only the tank that owns the effect, and only while it is a
                // living player tank. Otherwise the count stays 0 and the entry adds nothing.
                var tank = pSkillPerkEff.ownerTank;

                if (tank.IsPlayerTank() && !tank.IsDead)
                {
                    iPlayerTankCount += __getValueTypeCount_PlayerTank(tank, pSkillPerkEff.iValue1);
                }

                fOutAddDamageRate += pSkillPerkEff.iValue2 * 0.01f * iPlayerTankCount;
            }
        }

        // Once-list bonuses are consumed only when their type test matches targetTank.
        // Non-matching entries stay for a later attack.
        for (int i = 0; i < _curOnceSkillPerkEff.Count; i++)
        {
            pSkillPerkEff = _curOnceSkillPerkEff[i];

            if (pSkillPerkEff.iSkillPerkIndex == 513)
            {
                if (__isType_What(pSkillPerkEff.iValue2, targetTank))
                {
                    fOutAddDamageRate   += pSkillPerkEff.iValue1 * 0.01f;
                    // Removal and the step back happen only inside the matching branch, so an
                    // unmatched 513 or 514 entry keeps its slot.
                    __removeSkillPerk(_curOnceSkillPerkEff, i);
                    i--;
                }
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 514)
            {
                if (__isType_What(pSkillPerkEff.iValue2, targetTank))
                {
                    iOutAddDamage += pSkillPerkEff.iValue1;
                    __removeSkillPerk(_curOnceSkillPerkEff, i);
                    i--;
                }
            }
        }
    }
    //------------------------------------------------- 상대의 공격에 대한 방어 계산 -------------------------------------------------//
    protected void                  __onDamaged_AttackerAccuracyCalc_What()
    {
        SkillPerkEff    pSkillPerkEff = null;

        // 수치 초기화
        _ownerTank._iAvoidance      = 0;
        // Both fields are reset before summing; without this, the += below would carry values over
        // from earlier calls.
        _ownerTank._iAvoidance_Once = 0;

        for (int i = 0; i < _curIfSkillPerkEff.Count; i++)
        {
            pSkillPerkEff   = _curIfSkillPerkEff[ i ];
            // Index 414 adds its iValue1 on every call for as long as it stays in the if-list.
            if (pSkillPerkEff.iSkillPerkIndex == 414)
            {
                _ownerTank._iAvoidance += pSkillPerkEff.iValue1;
            }
        }

        for (int i = 0; i < _curOnceSkillPerkEff.Count; i++)
        {
            pSkillPerkEff   = _curOnceSkillPerkEff[ i ];
            // Index 408 adds to the separate one-time field and is then removed, so it counts for
            // a single call.
            if (pSkillPerkEff.iSkillPerkIndex == 408)
            {
                _ownerTank._iAvoidance_Once  += pSkillPerkEff.iValue1;
                __removeSkillPerk(_curOnceSkillPerkEff, i);
                --i;
            }
        }
    }
    //------------------------------------------------- 빗나감 회피 계산 -------------------------------------------------//
    protected bool                  __onAvoid_For_NormalAttack_What(Tank tankAttacker)
    {
        // Returns true when a temporary or constant effect lets the owner avoid a normal attack.
        // The first avoidance found returns immediately, so later entries are neither checked nor
        // consumed.
        SkillPerkEff    pSkillPerkEff = null;
        List<SkillPerkEff>[]    listArray = new List<SkillPerkEff>[ 2 ] { _curTempSkillPerkEff, _curConstSkillPerkEff };
        List<SkillPerkEff>      list = null;
        for (int i = 0; i < listArray.Length; i++)
        {
            list = listArray[ i ];
            for (int j = 0; j < list.Count; j++)
            {
                pSkillPerkEff = list[ j ];
                if (pSkillPerkEff.iSkillPerkIndex == 415 || 
                    pSkillPerkEff.iSkillPerkIndex == 416 )
                {
                    // Indices 415 and 416 act as charges: with a count above 0, one charge is
                    // spent and the attack is avoided. An entry with no charges left is passed
                    // over.
                    if (pSkillPerkEff.iCurCount > 0)
                    {
                        pSkillPerkEff.iCurCount --;

                        // On the last charge the entry is removed and capabilities are rebuilt
                        // before returning.
                        if (pSkillPerkEff.iCurCount <= 0)
                        {
                            __removeSkillPerk(list, j);
                            --j;
                            _ownerTank.ReBuildCapa(false);
                        }
                        return  true;
                    }
                }
                else if (pSkillPerkEff.iSkillPerkIndex == 418)
                {
                    // Index 418 is removed as soon as its iValue1 type test matches the attacker,
                    // before the roll. It is therefore spent whether or not the avoidance
                    // succeeds.
                    if (__isType_What(pSkillPerkEff.iValue1, tankAttacker))
                    {
                        __removeSkillPerk(list, j);
                        --j;
                        _ownerTank.ReBuildCapa(false);

                        // Random.Range with int bounds excludes the maximum, so the roll runs from
                        // 1 to 100. iValue2 30 avoids on 30 of the 100 values.
                        int iRate = UnityEngine.Random.Range(1, 100 + 1);
                        if (pSkillPerkEff.iValue2 >= iRate)
                        {
                            return  true;
                        }
                    }
                }
                else if (pSkillPerkEff.iSkillPerkIndex == 419)
                {
                    // Index 419 rolls the same way but stays in the list, so it can avoid any
                    // number of attacks.
                    if (__isType_What(pSkillPerkEff.iValue1, tankAttacker))
                    {
                        int iRate = UnityEngine.Random.Range(1, 100 + 1);
                        if (pSkillPerkEff.iValue2 >= iRate)
                        {
                            return  true;
                        }
                    }
                }
            }
        }

        return false;
    }
    protected bool                  __onAvoid_For_OtherAttack_What( Tank.DamageType eDamageType )
    {
        // Only Skill and BossSkill damage can be avoided here; any other damage type returns false
        // without touching a charge.
        SkillPerkEff    pSkillPerkEff = null;
        List<SkillPerkEff>[]    listArray = new List<SkillPerkEff>[2] { _curTempSkillPerkEff, _curConstSkillPerkEff };
        List<SkillPerkEff>      list = null;

        for (int i = 0; i < listArray.Length; i++)
        {
            list = listArray[ i ];
            for (int j = 0; j < list.Count; j++)
            {
                pSkillPerkEff = list[j];

                if (eDamageType == Tank.DamageType.Skill || eDamageType == Tank.DamageType.BossSkill)
                {
                    // Index 415 is also checked by the normal-attack avoidance, so both kinds of
                    // attack draw on the same charges.
                    if (pSkillPerkEff.iSkillPerkIndex == 415 || pSkillPerkEff.iSkillPerkIndex == 417)
                    {
                        if (pSkillPerkEff.iCurCount > 0)
                        {
                            pSkillPerkEff.iCurCount--;

                            // On the last charge the entry is removed and capabilities are
                            // rebuilt, and the attack is still avoided.
                            if (pSkillPerkEff.iCurCount <= 0)
                            {
                                __removeSkillPerk(list, j);
                                --j;
                                _ownerTank.ReBuildCapa(false);
                            }
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }
    //------------------------------------------------- 내가 피격시 데미지 계산 -------------------------------------------------//
    protected void                  __onDamaged_What(
        ref bool            bNoDamage, 
        ref int             iAddDamage, 
        ref float           fAddDamageRate, 
        int                 iOriginDamage, 
        int                 iRounds, Tank tankAttacker, 
        Tank.DamageType     eDamageType)
    {
        // Resets all three outputs, then applies if-list effects, then once-list effects, then the
        // sleep bonus. bNoDamage ends true if any blocking effect fired.
        iAddDamage      = 0;
        fAddDamageRate  = 0.0f;
        SkillPerkEff    pSkillPerkEff = null;
        bNoDamage       = false;

        for (int i = 0; i < _curIfSkillPerkEff.Count; i++)
        {
            pSkillPerkEff = _curIfSkillPerkEff[ i ];
            if (pSkillPerkEff.iSkillPerkIndex == 400)
            {
                // Index 400 spends a charge to block the hit. It records a share of the original
                // damage, the damage type and the attacker on the effect itself; with no charges
                // left it does not block.
                if (pSkillPerkEff.iCurCount > 0)
                {
                    pSkillPerkEff.iCurCount --;
                    // Example: 200 original damage at iValue1 30 stores 60 in iCurValue1.
                    pSkillPerkEff.iCurValue1    = iOriginDamage * pSkillPerkEff.iValue1 / 100;
                    pSkillPerkEff.iCurValue2    = (int)eDamageType;
                    pSkillPerkEff.curTypeValue  = tankAttacker;

                    bNoDamage   = true;
                }
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 401)
            {
                // Index 401 records the same values per charge but does not set bNoDamage.
                if (pSkillPerkEff.iCurCount > 0)
                {
                    pSkillPerkEff.iCurCount --;
                    pSkillPerkEff.iCurValue1    = iOriginDamage * pSkillPerkEff.iValue1 / 100;
                    pSkillPerkEff.iCurValue2    = (int)eDamageType;
                    pSkillPerkEff.curTypeValue  = tankAttacker;
                }
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 410)
            {
                // Index 410 blocks the hit whether or not it has charges left.
                int     iReflectDamage = iOriginDamage * pSkillPerkEff.iValue1 / 100;

                bNoDamage   = true;
                if (pSkillPerkEff.iCurCount > 0)
                {
                    pSkillPerkEff.iCurCount --;
                    pSkillPerkEff.iCurValue1    = iReflectDamage;
                    pSkillPerkEff.iCurValue2    = (int)eDamageType;
                    pSkillPerkEff.curTypeValue  = tankAttacker;
                }
                else
                {
                    // Without charges, the code looks for an if-list entry with this attacker and
                    // the same skill id, or creates one and adds it to the if-list. That entry is
                    // filled with this effect's settings plus the new reflected amount, and its
                    // count is set to 0.
                    SkillPerkEff    comparePerkEff = null;
                    for (int j = 0; j < _curIfSkillPerkEff.Count; j++)
                    {
                        // curTypeValue is cast to Tank to compare with the attacker. The first
                        // entry matching both attacker and skill id is reused, so repeated hits
                        // from one attacker update a single entry.
                        if ((Tank)_curIfSkillPerkEff[j].curTypeValue == tankAttacker &&
                            _curIfSkillPerkEff[j].skillData.iId == pSkillPerkEff.skillData.iId)
                        {
                            comparePerkEff   = _curIfSkillPerkEff[j];
                            break;
                        }
                    }

                    if (comparePerkEff == null)
                    {
                        comparePerkEff = GetNewSkillPerkEff();
                        __addSkillPerk(_curIfSkillPerkEff, comparePerkEff);
                    }

                    // Settings are copied field by field from the source effect, so the copy
                    // carries the same skill data, values, life and age.
                    comparePerkEff.iUnitIndex       = pSkillPerkEff.iUnitIndex;
                    comparePerkEff.ownerTank        = pSkillPerkEff.ownerTank;
                    comparePerkEff.bNoLimits        = pSkillPerkEff.bNoLimits;
                    comparePerkEff.skillData        = pSkillPerkEff.skillData;
                    comparePerkEff.iSkillPerkIndex  = pSkillPerkEff.iSkillPerkIndex;
                    comparePerkEff.fLife            = pSkillPerkEff.fLife;
                    comparePerkEff.iValue1          = pSkillPerkEff.iValue1;
                    comparePerkEff.iValue2          = pSkillPerkEff.iValue2;
                    comparePerkEff.fTimeInterval    = pSkillPerkEff.fTimeInterval;
                    comparePerkEff.fCurLife         = pSkillPerkEff.fCurLife;
                    comparePerkEff.fCurAge          = pSkillPerkEff.fCurAge;
                    // The copy's interval timer starts at 0, unlike index 411 below, which starts
                    // it at fTimeInterval.
                    comparePerkEff.fCurTimeInterval = 0.0f;

                    comparePerkEff.iCurValue1       = iReflectDamage;
                    comparePerkEff.iCurValue2       = (int)eDamageType;
                    comparePerkEff.iCurCount        = 0;
                    comparePerkEff.curTypeValue     = tankAttacker;
                }
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 411)
            {
                // Index 411 follows the same charge-then-copy scheme as 410 but never blocks the
                // hit.
                int     iReflectDamage = iOriginDamage * pSkillPerkEff.iValue1 / 100;

                if (pSkillPerkEff.iCurCount > 0)
                {
                    pSkillPerkEff.iCurCount --;
                    pSkillPerkEff.iCurValue1    = iReflectDamage;
                    pSkillPerkEff.iCurValue2    = (int)eDamageType;
                    pSkillPerkEff.curTypeValue  = tankAttacker;
                }
                else
                {
                    SkillPerkEff    comparePerkEff = null;
                    for (int j = 0; j < _curIfSkillPerkEff.Count; j++)
                    {
                        if ((Tank)_curIfSkillPerkEff[j].curTypeValue == tankAttacker &&
                            _curIfSkillPerkEff[j].skillData.iId == pSkillPerkEff.skillData.iId)
                        {
                            comparePerkEff   = _curIfSkillPerkEff[j];
                            break;
                        }
                    }

                    if (comparePerkEff == null)
                    {
                        comparePerkEff = GetNewSkillPerkEff();
                        __addSkillPerk(_curIfSkillPerkEff, comparePerkEff);
                    }

                    comparePerkEff.iUnitIndex       = pSkillPerkEff.iUnitIndex;
                    comparePerkEff.ownerTank        = pSkillPerkEff.ownerTank;
                    comparePerkEff.bNoLimits        = pSkillPerkEff.bNoLimits;
                    comparePerkEff.skillData        = pSkillPerkEff.skillData;
                    comparePerkEff.iSkillPerkIndex  = pSkillPerkEff.iSkillPerkIndex;
                    comparePerkEff.fLife            = pSkillPerkEff.fLife;
                    comparePerkEff.iValue1          = pSkillPerkEff.iValue1;
                    comparePerkEff.iValue2          = pSkillPerkEff.iValue2;
                    comparePerkEff.fTimeInterval    = pSkillPerkEff.fTimeInterval;
                    comparePerkEff.fCurLife         = pSkillPerkEff.fCurLife;
                    comparePerkEff.fCurAge          = pSkillPerkEff.fCurAge;
                    comparePerkEff.fCurTimeInterval = comparePerkEff.fTimeInterval;

                    comparePerkEff.iCurValue1       = iReflectDamage;
                    comparePerkEff.iCurValue2       = (int)eDamageType;
                    comparePerkEff.iCurCount        = 0;
                    comparePerkEff.curTypeValue     = tankAttacker;
                }
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 412)
            {
                // Index 412 blocks the hit and sends iValue1 percent of the original damage back
                // to the attacker, with the owner as source and the same damage type. Index 413
                // below reflects without blocking.
                if (__isType_What(pSkillPerkEff.iValue2, tankAttacker))
                {
                    bNoDamage   = true;
                    int iReflectDamage = iOriginDamage * pSkillPerkEff.iValue1 / 100;
                    tankAttacker.SetDamage(iReflectDamage, 1, false, 0.0f, _ownerTank, null, eDamageType, false, 0);
                }
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 413)
            {
                if (__isType_What(pSkillPerkEff.iValue2, tankAttacker))
                {
                    int iReflectDamage = iOriginDamage * pSkillPerkEff.iValue1 / 100;
                    tankAttacker.SetDamage(iReflectDamage, 1, false, 0.0f, _ownerTank, null, eDamageType, false, 0);
                }
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 420)
            {
                if (__isType_What(pSkillPerkEff.iValue2, tankAttacker))
                {
                    // The counter is built from the owner's attack value plus its weight, scaled
                    // by the global Attack coefficient and then by iValue1 percent. Example:
                    // attack 200, weight 50 and coefficient 1.2 give 300, and iValue1 40 gives
                    // 120.
                    int iWeapon         = _ownerTank.GetAttack__For_SkillPerk(_ownerTank, true);
                    int iWeight         = _ownerTank._weight.GetWeight();
                    int iCounterDamage      = (int)((iWeapon + iWeight) * Singleton<CoefficientDataMgr>.instance.Attack);
                    iCounterDamage          = iCounterDamage * pSkillPerkEff.iValue1 / 100;
                    // The counter's damage type is always Common, whatever the incoming damage
                    // type was.
                    tankAttacker.SetDamage(iCounterDamage, 1, false, 0.0f, _ownerTank, null, Tank.DamageType.Common, false, 0);
                    __SetAddCounting_At_IfSkillPerkEff(_ownerTank);   // 카운팅 버프가 있다면 처리
                }
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 421)
            {
                if (__isType_What(pSkillPerkEff.iValue2, tankAttacker))
                {
                    // Distance is measured on the ground plane: y is zeroed so height differences
                    // are ignored.
                    Vector3 vDistance   = tankAttacker.transform.position - _ownerTank.transform.position;
                    vDistance.y         = 0.0f;
                    float   fSqrDistance = vDistance.sqrMagnitude;

                    // The squared distance is compared with the squared range bounds, which avoids
                    // a square root. Example: with range 3 to 10, an attacker 12 units away gives
                    // 144 > 100, so there is no counter.
                    if (fSqrDistance >= _ownerTank._attackRange.GetRangeMin() * _ownerTank._attackRange.GetRangeMin() &&
                        fSqrDistance <= _ownerTank._attackRange.GetRangeMax() * _ownerTank._attackRange.GetRangeMax())
                    {
                        int iWeapon = _ownerTank.GetAttack__For_SkillPerk(_ownerTank, true);
                        // Unlike index 420, the weight here is the top plus weapon part data
                        // weights, and the counter keeps the incoming damage type.
                        int iParts = _ownerTank._stTopData.iWeight + _ownerTank._stWeaponData.iWeight;
                        int iCounterDamage = (int)((iWeapon + iParts) * Singleton<CoefficientDataMgr>.instance.Attack);
                        iCounterDamage = iCounterDamage * pSkillPerkEff.iValue1 / 100;
                        tankAttacker.SetDamage(iCounterDamage, 1, false, 0.0f, _ownerTank, null, eDamageType, false, 0);
                        __SetAddCounting_At_IfSkillPerkEff(_ownerTank);   // 카운팅 버프가 있다면 처리
                    }
                }
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 519)
            {
                if (__isType_What(pSkillPerkEff.iValue2, tankAttacker))
                {
                    // Indices 519 and 520 add to the rate and flat outputs when the attacker
                    // matches iValue2.
                    fAddDamageRate  += pSkillPerkEff.iValue1 * 0.01f;
                }
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 520)
            {
                if (__isType_What(pSkillPerkEff.iValue2, tankAttacker))
                {
                    iAddDamage += pSkillPerkEff.iValue1;
                }
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 551)
            {
                // Uses the same HP-loss blend as index 550 on the attack side, feeding the rate
                // output here.
                float fRateReverse      = 1.0f - _ownerTank._HP.GetRate();
                int iRatio = (int)(pSkillPerkEff.iValue1 + (fRateReverse * (pSkillPerkEff.iValue2 - pSkillPerkEff.iValue1)));
                iRatio = Mathf.Min(iRatio, pSkillPerkEff.iValue2);
                fAddDamageRate += iRatio * 0.01f;
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 700)
            {
                // Index 700 counts only the owner tank, without the player or alive checks used by
                // 701. Example: iValue2 3 and a count of 2 add 0.06.
                int iPlayerTankCount = __getValueTypeCount_PlayerTank(_ownerTank, pSkillPerkEff.iValue1);
                fAddDamageRate += pSkillPerkEff.iValue2 * 0.01f * iPlayerTankCount;
            }
        }

        // Once-list entries are consumed only when their iValue2 type test matches the attacker.
        // Index 402 blocks and reflects, 403 reflects only, and 515 and 516 add rate and flat
        // bonuses.
        for (int i = 0; i < _curOnceSkillPerkEff.Count; i++)
        {
            pSkillPerkEff = _curOnceSkillPerkEff[ i ];
            if (pSkillPerkEff.iSkillPerkIndex == 402)
            {
                if (__isType_What(pSkillPerkEff.iValue2, tankAttacker))
                {
                    bNoDamage   = true;
                    int iReflectDamage = iOriginDamage * pSkillPerkEff.iValue1 / 100;
                    tankAttacker.SetDamage(iReflectDamage, 1, false, 0.0f, _ownerTank, null, eDamageType, false, 0);

                    __removeSkillPerk(_curOnceSkillPerkEff, i);
                    --i;
                }
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 403)
            {
                if (__isType_What(pSkillPerkEff.iValue2, tankAttacker))
                {
                    int iReflectDamage = iOriginDamage * pSkillPerkEff.iValue1 / 100;
                    tankAttacker.SetDamage(iReflectDamage, 1, false, 0.0f, _ownerTank, null, eDamageType, false, 0);

                    __removeSkillPerk(_curOnceSkillPerkEff, i);
                    --i;
                }
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 515)
            {
                if (__isType_What(pSkillPerkEff.iValue2, tankAttacker))
                {
                    fAddDamageRate += pSkillPerkEff.iValue1 * 0.01f;

                    __removeSkillPerk(_curOnceSkillPerkEff, i);
                    --i;
                }
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 516)
            {
                if (__isType_What(pSkillPerkEff.iValue2, tankAttacker))
                {
                    iAddDamage += pSkillPerkEff.iValue1;

                    __removeSkillPerk(_curOnceSkillPerkEff, i);
                    --i;
                }
            }
        }

        // When IsSleep() is true, a fixed 0.1 is added to the rate after all effects.
        if (IsSleep())
        {
            fAddDamageRate += 0.1f;
        }
    }
    protected void                  __onDamaged_Last_What(ref int iAddDamage, ref float fAddDamageRate, int iOriginDamage)
    {
        // Each index-507 or 508 if-list entry with charges left adds its iValue1, as a percent
        // rate or a flat amount, and spends one charge. The entry is removed when its charges
        // reach 0.
        iAddDamage      = 0;
        fAddDamageRate  = 0.0f;
        SkillPerkEff    pSkillPerkEff = null;

        for (int i = 0; i < _curIfSkillPerkEff.Count; i++)
        {
            pSkillPerkEff   = _curIfSkillPerkEff[i];
            if (pSkillPerkEff.iSkillPerkIndex == 507)
            {
                // An entry whose count is already 0 contributes nothing and is left in the list.
                if (pSkillPerkEff.iCurCount > 0)
                {
                    fAddDamageRate  += pSkillPerkEff.iValue1 * 0.01f;
                    pSkillPerkEff.iCurCount --;
                    if (pSkillPerkEff.iCurCount <= 0)
                    {
                        __removeSkillPerk(_curIfSkillPerkEff, i);
                        --i;
                    }
                }
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 508)
            {
                if (pSkillPerkEff.iCurCount > 0)
                {
                    iAddDamage      += pSkillPerkEff.iValue1;
                    pSkillPerkEff.iCurCount --;
                    if (pSkillPerkEff.iCurCount <= 0)
                    {
                        __removeSkillPerk(_curIfSkillPerkEff, i);
                        --i;
                    }
                }
            }
        }
    }
    public  void                    __onSetDamage_Last_What(int iDamage, Tank tankAttacker, Tank.DamageType eDamageType)
    {
        // Spends charges of index-53 effects on hits that actually did damage.
        bool            bUpCapaRecalc       = false;
        SkillPerkEff    pSkillPerkEff       = null;

        for (int i = 0; i < _curIfSkillPerkEff.Count; i++)
        {
            pSkillPerkEff   = _curIfSkillPerkEff[ i ];
            // A hit counts when iDamage is above 0 and its type is Common, Skill or BossSkill.
            // Common hits go through this first branch and the other two types through the second;
            // zero damage or other types leave the charges alone.
            if (pSkillPerkEff.iSkillPerkIndex == 53 && eDamageType == Tank.DamageType.Common && iDamage > 0)
            {
                pSkillPerkEff.iCurCount --;
                if (pSkillPerkEff.iCurCount <= 0)
                {
                    __removeSkillPerk( _curIfSkillPerkEff, i );
                    --i;
                    bUpCapaRecalc  = true;
                }
            }
            else if (pSkillPerkEff.iSkillPerkIndex == 53)
            {
                if (eDamageType == Tank.DamageType.Common || 
                    eDamageType == Tank.DamageType.Skill ||
                    eDamageType == Tank.DamageType.BossSkill)
                {
                    if (iDamage > 0)
                    {
                        pSkillPerkEff.iCurCount --;
                        if (pSkillPerkEff.iCurCount <= 0)
                        {
                            __removeSkillPerk( _curIfSkillPerkEff, i );
                            --i;
                            bUpCapaRecalc  = true;
                        }
                    }
                }
                
            }
        }

        // One rebuild after the loop covers all expired entries.
        if (bUpCapaRecalc)
        {
            _ownerTank.ReBuildCapa(false);
        }
    }
    //------------------------------------------------- 히트스톱 계산 -------------------------------------------------//
    public void                     __onHitStopCalc_What(ref int iAddPercentage)
    {
        SkillPerkEff    pSkillPerkEff = null;
        // The output is reset to 0, then index-615 if-list effects add on every call and index-607
        // once-list effects add once and are removed.
        iAddPercentage      = 0;

        for (int i = 0; i < _curIfSkillPerkEff.Count; ++i)
        {
            pSkillPerkEff = _curIfSkillPerkEff[i];
            if (pSkillPerkEff.iSkillPerkIndex == 615)
            {
                iAddPercentage += pSkillPerkEff.iValue1;
            }
        }

        for (int i = 0; i < _curOnceSkillPerkEff.Count; ++i)
        {
            pSkillPerkEff = _curOnceSkillPerkEff[i];
            if (pSkillPerkEff.iSkillPerkIndex == 607)
            {
                iAddPercentage += pSkillPerkEff.iValue1;

                // Every matching once entry is spent in the same call, not just the first one.
                __removeSkillPerk(_curOnceSkillPerkEff, i);
                --i;
            }
        }
    }
    protected void                  __onHitStopCalc_Attacker_What(ref int iAddTimePercentage)
    {
        SkillPerkEff    pSkillPerkEff = null;
        // Works like __onHitStopCalc_What for the attacking side: index 616 adds on every call,
        // while index 608 adds once and is removed.
        iAddTimePercentage  = 0;

        for (int i = 0; i < _curIfSkillPerkEff.Count; ++i)
        {
            pSkillPerkEff = _curIfSkillPerkEff[i];
            if (pSkillPerkEff.iSkillPerkIndex == 616)
            {
                iAddTimePercentage += pSkillPerkEff.iValue1;
            }
        }

        for (int i = 0; i < _curOnceSkillPerkEff.Count; ++i)
        {
            pSkillPerkEff = _curOnceSkillPerkEff[i];
            if (pSkillPerkEff.iSkillPerkIndex == 608)
            {
                iAddTimePercentage += pSkillPerkEff.iValue1;

                __removeSkillPerk(_curOnceSkillPerkEff, i);
                --i;
            }
        }
    }
    //------------------------------------------------- 부서짐 계산 -------------------------------------------------//
    protected void                  __onBrokenCalc_Attacker_What(ref int iLeg, ref int iTop, ref int iWeapon)
    {
        // Sums extra break amounts per part. Unlike indices 630 and 632, here iValue2 is the part
        // type and iValue1 the amount.
        iLeg    = 0;
        iTop    = 0;
        iWeapon = 0;
        SkillPerkEff pSkillPerkEff = null;

        for (int i = 0; i < _curOnceSkillPerkEff.Count; i++)
        {
            pSkillPerkEff = _curOnceSkillPerkEff[ i ];
            if (pSkillPerkEff.iSkillPerkIndex == 600)
            {
                if (pSkillPerkEff.iValue2 == (int)Defines.eMechaPartsType.ALL)
                {
                    iLeg    += pSkillPerkEff.iValue1;
                    iTop    += pSkillPerkEff.iValue1;
                    iWeapon += pSkillPerkEff.iValue1;
                }
                else if (pSkillPerkEff.iValue2 == (int)Defines.eMechaPartsType.WEAPON)
                {
                    iWeapon += pSkillPerkEff.iValue1;
                }
                else if (pSkillPerkEff.iValue2 == (int)Defines.eMechaPartsType.TOP)
                {
                    iTop    += pSkillPerkEff.iValue1;
                }
                else if (pSkillPerkEff.iValue2 == (int)Defines.eMechaPartsType.LEG)
                {
                    iLeg    += pSkillPerkEff.iValue1;
                }

                // Each 600 entry is removed after use, even when its part type matched none of the
                // four branches.
                __removeSkillPerk(_curOnceSkillPerkEff, i);
                --i;
            }
        }

        // Index-617 if-list entries add on every call and are not consumed. Example: a 600 entry
        // for TOP 10 and a 617 entry for ALL 5 give leg 5, top 15, weapon 5, and the 600 entry is
        // gone afterwards.
        for (int i = 0; i < _curIfSkillPerkEff.Count; ++i)
        {
            pSkillPerkEff = _curIfSkillPerkEff[i];
            if (pSkillPerkEff.iSkillPerkIndex == 617)
            {
                if (pSkillPerkEff.iValue2 == (int)Defines.eMechaPartsType.ALL)
                {
                    iLeg += pSkillPerkEff.iValue1;
                    iTop += pSkillPerkEff.iValue1;
                    iWeapon += pSkillPerkEff.iValue1;
                }
                else if (pSkillPerkEff.iValue2 == (int)Defines.eMechaPartsType.WEAPON)
                {
                    iWeapon += pSkillPerkEff.iValue1;
                }
                else if (pSkillPerkEff.iValue2 == (int)Defines.eMechaPartsType.TOP)
                {
                    iTop += pSkillPerkEff.iValue1;
                }
                else if (pSkillPerkEff.iValue2 == (int)Defines.eMechaPartsType.LEG)
                {
                    iLeg += pSkillPerkEff.iValue1;
                }
            }
        }
    }
    //------------------------------------------------- 어떤 탱크가 파괴될 때 -------------------------------------------------//
    protected void                  __onTankDestroyed_What(Tank attackerTank, Tank destroyedTank)
    {
        // When any tank is destroyed, each temporary index-651 effect may summon a copy of the
        // destroyed tank on the owner's side.
        SkillPerkEff    pSkillPerkEff = null;
        // The count is read once, before the loop, so only the first iCount entries are visited.
        int             iCount = _curTempSkillPerkEff.Count;
        for (int i = 0; i < iCount; ++i)
        {
            pSkillPerkEff = _curTempSkillPerkEff[i];
            if (pSkillPerkEff.iSkillPerkIndex == 651)
            {
                // Tanks are compared by _iTankId, so only kills made by this owner count.
                if (_ownerTank._iTankId == attackerTank._iTankId)
                {
                    // The roll runs from 1 to 100, so iValue1 25 succeeds on 25 of the values.
                    // Several 651 entries roll separately, and each can summon.
                    int     iRate = UnityEngine.Random.Range(1, 101);
                    if (pSkillPerkEff.iValue1 >= iRate)
                    {
                        // The summon uses the destroyed tank's enemy data id, its position raised
                        // by 0.5 on y, and its local rotation as Euler angles.
                        int                             createTankId        = destroyedTank._iEnemyDataId;
                        Vector3                         createPos           = destroyedTank.transform.position;
                        createPos.y                                         += 0.5f;
                        Vector3                         createRot           = destroyedTank.transform.localRotation.eulerAngles;

                        // The tank is created through SequenceManager with the Skill_Tank creation
                        // type and the owner's _eTankSide.
                        Tank                            summonedTank        = ga.util.Singleton<SequenceManager>.instance.CreateTank(SequenceManager.eCteateTankType.Skill_Tank
                                                                              , _ownerTank._eTankSide
                                                                              , 0
                                                                              , createTankId
                                                                              , createPos
                                                                              , createRot
                                                                              , false
                                                                              , 0
                                                                              , 0);

                        // The summoned tank is given no summoner tank and a summoner skill group
                        // id of -1.
                        summonedTank._summonerTank          = null;
                        summonedTank._iSummonerSkillGroupID = -1;
                    }
                }
            }
        }
    }
}
