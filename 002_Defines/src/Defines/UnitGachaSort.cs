using System;

namespace Defines
{
	/// <summary>
	/// Orders the units a recruit gave: rarest first, then by unit id, as BaseUnitSort does.
	/// </summary>
	public class UnitGachaSort
	{
		protected int CompareUnitByRarity(STUnitData a, STUnitData b, int iWeightParam)
		{
			int iWeight = iWeightParam;
			if (a.eRarity > b.eRarity)
			{
				iWeight -= 100;
			}
			else if (a.eRarity < b.eRarity)
			{
				iWeight += 100;
			}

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
