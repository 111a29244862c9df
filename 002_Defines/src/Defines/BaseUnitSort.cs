/*
 * Computes a signed weight that orders two STUnitData records by the E_SORT_UNIT_NEW key in
 * _eSort, in the same way as BaseSort. The primary key adds ±100 and iId adds ±10, so iId settles
 * only ties on the primary key. COMMANDER, ATTACKER and DRIVER rank by the average of two stats.
 * The final weight is multiplied by iSign, so a caller can reverse the entire order, tie-break
 * included, with one argument.
 */
using System;
using UnityEngine;


namespace Defines
{
	public class BaseUnitSort
	{
		protected E_SORT_UNIT_NEW _eSort;

		public BaseUnitSort()
		{
		}
		
		/// <summary>
		/// iSign 1 keeps the order and -1 reverses it; 0 makes every pair return 0. iWeightParam is
		/// added before the multiplication, so its sign is flipped as well.
		/// </summary>
		protected virtual int CompareUnit(STUnitData a, STUnitData b, int iSign, int iWeightParam = 0)
		{
			var iWeight = iWeightParam;
			switch (_eSort)
			{
			case E_SORT_UNIT_NEW.OBTAIN:
				if (a.lUnitSn > b.lUnitSn)
				{
					iWeight += 100;
				}
				else if (a.lUnitSn < b.lUnitSn)
				{
					iWeight -= 100;
				}
				break;

			case E_SORT_UNIT_NEW.NAME:
				var strNameA = a.GetName();
				var strNameB = b.GetName();
				var iCompareValue = String.Compare(strNameA, strNameB);
				if (iCompareValue > 0)
				{
					iWeight += 100;
				}
				else if (iCompareValue < 0)
				{
					iWeight -= 100;
				}
				break;

			// Every key except OBTAIN and NAME gives -100 when a has the larger value, so under a
			// negative-first comparer higher values come first.
			case E_SORT_UNIT_NEW.RARITY:
				if (a.eRarity > b.eRarity)
				{
					iWeight -= 100;
				}
				else if (a.eRarity < b.eRarity)
				{
					iWeight += 100;
				}
				break;

			case E_SORT_UNIT_NEW.LEVEL:
				if (a.iLevel > b.iLevel)
				{
					iWeight -= 100;
				}
				else if (a.iLevel < b.iLevel)
				{
					iWeight += 100;
				}
				break;

			case E_SORT_UNIT_NEW.CATEGORY:
				if (a.iGroup > b.iGroup)
				{
					iWeight -= 100;
				}
				else if (a.iGroup < b.iGroup)
				{
					iWeight += 100;
				}
				break;

			case E_SORT_UNIT_NEW.COMMANDER:
				// The sum is divided as an integer before the cast to float, so the half is
				// dropped. Critical 5 plus health 100 gives 105 / 2 = 52, which becomes 52.0f.
				// Sums of 104 and 105 therefore tie and fall through to the iId tie-break.
				var fTotalHpCriticalA = (float)((a.iCriticalPercent + a.iHealth) / 2);
				var fTotalHpCriticalB = (float)((b.iCriticalPercent + b.iHealth) / 2);
				if (fTotalHpCriticalA > fTotalHpCriticalB)
				{
					iWeight -= 100;
				}
				else if (fTotalHpCriticalA < fTotalHpCriticalB)
				{
					iWeight += 100;
				}
				break;

			case E_SORT_UNIT_NEW.CRITICAL:
				if (a.iCriticalPercent > b.iCriticalPercent)
				{
					iWeight -= 100;
				}
				else if (a.iCriticalPercent < b.iCriticalPercent)
				{
					iWeight += 100;
				}
				break;

			case E_SORT_UNIT_NEW.HP:
				if (a.iHealth > b.iHealth)
				{
					iWeight -= 100;
				}
				else if (a.iHealth < b.iHealth)
				{
					iWeight += 100;
				}
				break;

			case E_SORT_UNIT_NEW.ATTACKER:
				// Integer division truncates here as well: attack 11 plus accuracy 0 and attack 10
				// plus accuracy 0 both give 5.
				var fTotalAttackA = (float)((a.iAttack + a.iAccuracy) / 2);
				var fTotalAttackB = (float)((b.iAttack + b.iAccuracy) / 2);
				if (fTotalAttackA > fTotalAttackB)
				{
					iWeight -= 100;
				}
				else if (fTotalAttackA < fTotalAttackB)
				{
					iWeight += 100;
				}
				break;

			case E_SORT_UNIT_NEW.ATTACK:
				if (a.iAttack > b.iAttack)
				{
					iWeight -= 100;
				}
				else if (a.iAttack < b.iAttack)
				{
					iWeight += 100;
				}
				break;

			case E_SORT_UNIT_NEW.ACCURACY:
				if (a.iAccuracy > b.iAccuracy)
				{
					iWeight -= 100;
				}
				else if (a.iAccuracy < b.iAccuracy)
				{
					iWeight += 100;
				}
				break;

			case E_SORT_UNIT_NEW.DRIVER:
				// The same truncation applies: a hit-stop reduction plus acceleration sum of 7 or
				// 6 both average to 3.
				var fTotalDriverA = (float)((a.iHitstopReduction + a.iAcceleration) / 2);
				var fTotalDriverB = (float)((b.iHitstopReduction + b.iAcceleration) / 2);
				if (fTotalDriverA > fTotalDriverB)
				{
					iWeight -= 100;
				}
				else if (fTotalDriverA < fTotalDriverB)
				{
					iWeight += 100;
				}
				break;

			case E_SORT_UNIT_NEW.HIT_STOP:
				if (a.iHitstopReduction > b.iHitstopReduction)
				{
					iWeight -= 100;
				}
				else if (a.iHitstopReduction < b.iHitstopReduction)
				{
					iWeight += 100;
				}
				break;

			case E_SORT_UNIT_NEW.ACCEL:
				if (a.iAcceleration > b.iAcceleration)
				{
					iWeight -= 100;
				}
				else if (a.iAcceleration < b.iAcceleration)
				{
					iWeight += 100;
				}
				break;
			}

			if (a.iId > b.iId)
			{
				iWeight -= 10;
			}
			else if (a.iId < b.iId)
			{
				iWeight += 10;
			}

			// Example with iSign -1: a.iLevel 10 and b.iLevel 5 under LEVEL give -100, and a
			// higher a.iId adds -10. The total of -110 becomes +110, so the lower level now comes
			// first.
			return iWeight * iSign;
		}
	}
}
