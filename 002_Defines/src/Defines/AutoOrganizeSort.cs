/*
 * Comparison helpers for automatic team organization. Each returns a weight that is lowered by 100
 * when a has the larger value and raised by 100 when b does, so used as a Comparison result the
 * larger value comes first. A tie leaves the incoming iWeight unchanged, and passing one
 * comparer's result as another's iWeight lets comparisons be chained. The three unit comparers
 * break ties through __Cal_UnitCommonCompare, which compares aptitude sums, then rarity, then how
 * many units in the player's table share each unit's library id.
 */
namespace Defines
{
	public class AutoOrganizeSort{
		/// <summary>
		/// iWeight defaults to 0. A nonzero value carries over an earlier comparison's result.
		/// </summary>
		protected int __CompareWeapon(STPartsForAutoOrganize a, STPartsForAutoOrganize b, int iWeight = 0 ){
			float fTemp_a = a.GetWeaponValue();
			float fTemp_b = b.GetWeaponValue();

			if( fTemp_a > fTemp_b ){
				iWeight -= 100;
			} else if( fTemp_b > fTemp_a ){
				iWeight += 100;
			}
			return iWeight;
		}

		protected int __CompareTop(STPartsForAutoOrganize a, STPartsForAutoOrganize b, int iWeight = 0 ){
			float fTemp_a = a.GetTopValue();
			float fTemp_b = b.GetTopValue();

			if( fTemp_a > fTemp_b ){
				iWeight -= 100;
			} else if( fTemp_b > fTemp_a ){
				iWeight += 100;
			}
		return iWeight;
		}

		protected int __CompareLeg(STPartsForAutoOrganize a, STPartsForAutoOrganize b, int iWeight = 0 ){
			float fTemp_a = a.GetLegValue();
			float fTemp_b = b.GetLegValue();

			if( fTemp_a > fTemp_b ){
				iWeight -= 100;
			} else if( fTemp_b > fTemp_a ){
				iWeight += 100;
			}
			return iWeight;
		}

		protected int __CompareCommander(STUnitsForAutoOrganize a, STUnitsForAutoOrganize b, int iWeight = 0 ){
			float fTemp_a = a.GetCommanderAptitude();
			float fTemp_b = b.GetCommanderAptitude();

			if( fTemp_a > fTemp_b ){
				iWeight -= 100;
			} else if( fTemp_b > fTemp_a ){
				iWeight += 100;
			} else if( fTemp_a == fTemp_b ){
				// Only an exact tie on this aptitude falls through to the shared tie-break.
				__Cal_UnitCommonCompare(a,b,ref iWeight);
			}
			return iWeight;
		}

		protected int __CompareAttacker(STUnitsForAutoOrganize a, STUnitsForAutoOrganize b, int iWeight = 0 ){
			float fTemp_a = a.GetAttackerAptitude();
			float fTemp_b = b.GetAttackerAptitude();

			if( fTemp_a > fTemp_b ){
				iWeight -= 100;
			} else if( fTemp_b > fTemp_a ){
				iWeight += 100;
			} else if( fTemp_a == fTemp_b ){
				__Cal_UnitCommonCompare (a , b , ref iWeight);
			}
			return iWeight;
		}

		protected int __CompareDriver(STUnitsForAutoOrganize a, STUnitsForAutoOrganize b, int iWeight = 0 ){
			float fTemp_a = a.GetDriverAptitude();
			float fTemp_b = b.GetDriverAptitude();

			if( fTemp_a > fTemp_b ){
				iWeight -= 100;
			} else if( fTemp_b > fTemp_a ){
				iWeight += 100;
			} else if( fTemp_a == fTemp_b ){
				__Cal_UnitCommonCompare(a,b,ref iWeight);
            }
			return iWeight;
		}

		protected int __CompareSearch(STPartsForAutoOrganize a, STPartsForAutoOrganize b, int iWeight = 0 ){
			// Search values come from the top-part data looked up by each part's id.
			TankTopData.Param stTankTopDataA = TeamDatabase.GetTankTopData( a.stParts.iPartsId );
			TankTopData.Param stTankTopDataB = TeamDatabase.GetTankTopData( b.stParts.iPartsId );
			float fTemp_a = stTankTopDataA.iSearch;
			float fTemp_b = stTankTopDataB.iSearch;

			if( fTemp_a > fTemp_b ){
				iWeight -= 100;
			} else if( fTemp_b > fTemp_a ){
				iWeight += 100;
			}
			return iWeight;
		}

//-----------------------------------

		protected void __Cal_UnitCommonCompare(STUnitsForAutoOrganize a, STUnitsForAutoOrganize b, ref int iWeight ){
			//総和評価
			{
				// Each step runs only on a tie in the previous one, so the whole tie-break changes
				// iWeight by at most 100.
				float fSumA = a.GetCommanderAptitude() + a.GetAttackerAptitude() + a.GetDriverAptitude();
				float fSumB = b.GetCommanderAptitude() + b.GetAttackerAptitude() + b.GetDriverAptitude();

				if( fSumA > fSumB){
					iWeight = iWeight - 100;
				} else if( fSumB > fSumA ){
					iWeight = iWeight + 100;
				} else if( fSumA == fSumB ){
					// Rarity compares by enum value, and the higher value wins.
					E_RARITY_CARD eRarityA = a.stUnit.eRarity;
					E_RARITY_CARD eRarityB = b.stUnit.eRarity;

					if( eRarityA > eRarityB){
						iWeight = iWeight - 100;
					} else if( eRarityB > eRarityA ){
						iWeight = iWeight + 100;
					} else if( eRarityA == eRarityB ){
						int iunitCount = SharedData.tableMyUnit.GetCount();
						int iSameCount_a = 0,iSameCount_b = 0;
						int iLib_a = a.stUnit.iLibId;
						int iLib_b = b.stUnit.iLibId;

						// Counts how many entries in the player's unit table have each library id,
						// and the unit with fewer copies is preferred. For example, if a has 1
						// copy and b has 3, iWeight drops by 100.
						for(int i = 0; i < iunitCount ; i++){
							int iTemp = SharedData.tableMyUnit.GetList()[i].iLibId;
							if(iLib_a == iTemp){++iSameCount_a;}
							if(iLib_b == iTemp){++iSameCount_b;}
						}

						if(iSameCount_a < iSameCount_b){
							iWeight = iWeight - 100;
						} else if( iSameCount_b < iSameCount_a ){
							iWeight = iWeight + 100;
						}

					} 
				}
			}
		}

	};
}
