/*
 * Computes a signed weight that orders two STUnitData records by the key chosen in _eSortUnit,
 * with iId as a tie-breaker. The primary key adds ±100 and iId adds ±10. With the default starting
 * weight of zero, the primary key therefore decides the sign whenever it differs, and iId decides
 * only on a tie. Subclasses are expected to set _eSortUnit and may override CompareUnit.
 */
using System;
using UnityEngine;

namespace Defines
{
	public class BaseSort
	{
		protected E_SORT_UNIT _eSortUnit;

		public BaseSort()
		{
		}

		/// <summary>
		/// Under a comparer that puts negative results first, OBTAIN, NAME and RARE_LOW rank
		/// ascending and the *_HIGH keys rank descending. Example with LEVEL_HIGH: a.iLevel 10 and
		/// b.iLevel 5 give -100, and a.iId 3 against b.iId 7 adds +10, so the result is -90. An
		/// _eSortUnit value with no case skips the switch and leaves only the iId tie-break.
		/// </summary>
		protected virtual int CompareUnit(STUnitData a, STUnitData b, int iWeight = 0)
		{
			switch (_eSortUnit)
			{
			case E_SORT_UNIT.OBTAIN:
				if (a.lUnitSn > b.lUnitSn)
				{
					iWeight += 100;
				}
				else if (a.lUnitSn < b.lUnitSn)
				{
					iWeight -= 100;
				}
				break;

			case E_SORT_UNIT.NAME:
				var strNameA = a.GetName();
				var strNameB = b.GetName();
				// String.Compare is culture-sensitive and ranks a null name before any non-null
				// string; two null names compare equal and fall through to the iId tie-break.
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

			case E_SORT_UNIT.LEVEL_HIGH:
				if (a.iLevel > b.iLevel)
				{
					iWeight -= 100;
				}
				else if (a.iLevel < b.iLevel)
				{
					iWeight += 100;
				}
				break;

			case E_SORT_UNIT.RARE_HIGH:
				if (a.eRarity > b.eRarity)
				{
					iWeight -= 100;
				}
				else if (a.eRarity < b.eRarity)
				{
					iWeight += 100;
				}
				break;

			case E_SORT_UNIT.RARE_LOW:
				if (a.eRarity > b.eRarity)
				{
					iWeight += 100;
				}
				else if (a.eRarity < b.eRarity)
				{
					iWeight -= 100;
				}
				break;

			// Two keys are used here. Equal iLibId with higher rarity gives +100, which sorts
			// lower rarity first. Rarity is compared only when iLibId is equal, so units of the
			// same type stay grouped.
			case E_SORT_UNIT.SAME_TYPE:
				if (a.iLibId > b.iLibId)
				{
					iWeight -= 100;
				}
				else if (a.iLibId < b.iLibId)
				{
					iWeight += 100;
				}
				else if (a.eRarity > b.eRarity)
				{
					iWeight += 100;
				}
				else if (a.eRarity < b.eRarity)
				{
					iWeight -= 100;
				}
				break;

			case E_SORT_UNIT.ATTACK_HIGH:
				if (a.iAttack > b.iAttack)
				{
					iWeight -= 100;
				}
				else if (a.iAttack < b.iAttack)
				{
					iWeight += 100;
				}
				break;

			case E_SORT_UNIT.ACCURACY_HIGH:
				if (a.iAccuracy > b.iAccuracy)
				{
					iWeight -= 100;
				}
				else if (a.iAccuracy < b.iAccuracy)
				{
					iWeight += 100;
				}
				break;

			case E_SORT_UNIT.HP_HIGH:
				if (a.iHealth > b.iHealth)
				{
					iWeight -= 100;
				}
				else if (a.iHealth < b.iHealth)
				{
					iWeight += 100;
				}
				break;

			case E_SORT_UNIT.HIT_STOP_REDUCTION_HIGH:
				if (a.iHitstopReduction > b.iHitstopReduction)
				{
					iWeight -= 100;
				}
				else if (a.iHitstopReduction < b.iHitstopReduction)
				{
					iWeight += 100;
				}
				break;

			case E_SORT_UNIT.ACCELERATION_HIGH:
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

			// When iId is higher, the weight gets -10, so among equal primary keys the higher id
			// comes first. If the ids are also equal, iWeight is returned unchanged.
			if (a.iId > b.iId)
			{
				iWeight -= 10;
			}
			else if (a.iId < b.iId)
			{
				iWeight += 10;
			}
			return iWeight;
		}

	}
}
