/*
 * Splits a tank's stats into what its parts give (_afParts) and what its crew gives (_afUnits),
 * then draws them either on the StatsGraphs rows under the "OrganizeParameterFrame" object or on
 * two NUIRadar charts as shares of one scale. InitStats with bAllocation builds the per-stat
 * factors and the parts limits first; the row and radar methods then read those arrays. Factors
 * are static, so every instance shares the last tank's set. Most Cal_ methods refill the shared
 * _afParts and _afUnits arrays, so any value read from them belongs to the last tank split. A
 * radar call for a single part replaces _afLimits with that part's limits.
 */
using UnityEngine;
using UnityEngine.UI;
using Defines;

/// <summary>
/// The stat calculator behind StatsValuesMgr: it splits a tank's stats into the parts and the crew
/// shares, holds the factors and limits of each stat, fills the StatsGraphs rows of the
/// "OrganizeParameterFrame" and the two radar charts, and keeps the stats saved before a change so
/// the rows can show the difference.
/// Tank rows follow E_STATS_CATEGORIES; single part rows follow the weapon (8), top (4) and leg (5)
/// row lists of StatsGraphs, unit rows the six unit stats.
/// </summary>
public class StatsValues
{
	/// <summary>
	/// Coarse stat groups that the rows use in simple assessment mode; __simpleCategory maps each
	/// tank stat to one of them, and eNone is passed when no grouping applies.
	/// </summary>
	public enum eSimpleParameterCategories
	{
		eAttackPerformance,
		eDurablePerformance,
		eReloadTime,
		eSpeedPerformance,
		eRadius,
		eAccuracy,
		eTroubleProof,
		eLaunchDistance,
		eSearchRange,
		eNone,
	}

	// Room for the longest row list (17 detail rows: 8 weapon, 4 top, 5 leg).
	const int ROW_MAX = 17;

	/// <summary>Factor of each tank stat; null until InitStats or CreateFactors ran.</summary>
	public static float[] _afFactors = null;

	/// <summary>
	/// Indexed by E_STATS_CATEGORIES after CreateLimits, but a single-part radar call overwrites it
	/// with the part's limits in that part's row order, so the index meaning depends on the last
	/// call.
	/// </summary>
	float[] _afLimits = new float[ROW_MAX];
	/// <summary>
	/// Both arrays are cleared and refilled by __splitTank on every call that splits a tank.
	/// </summary>
	float[] _afParts = new float[ROW_MAX];
	float[] _afUnits = new float[ROW_MAX];
	float[] _afPerks = new float[ROW_MAX];
	float[] _afPartner = new float[ROW_MAX];
	/// <summary>
	/// Null means no saved baseline; the getters return these same arrays, not copies.
	/// </summary>
	float[] _afOriginValues = null;
	float[] _afSimpleOriginValues = null;
	/// <summary>
	/// Only its length is read, by Cal_ForEmptyHangane, to choose how many radar corners to reset.
	/// </summary>
	float[] _afGraph = null;

	E_PARAMETER_USED _ePurpose = E_PARAMETER_USED.FOR_ENTIRECAL;
	Tank _tank = null;
	NUIRadar _radarOrigin = null;
	NUIRadar _radarMax = null;

	/// <summary>
	/// bAllocation rebuilds the shared factors and this instance's limits from the tank; passing
	/// false for bMaintainOriginValue drops any saved baseline.
	/// </summary>
	public void InitStats(E_PARAMETER_USED ePurpose, Tank tank, bool bAllocation, bool bMaintainOriginValue)
	{
		_ePurpose = ePurpose;
		_tank = tank;
		if (bAllocation)
		{
			CreateFactors(tank);
			CreateLimits(tank);
		}
		if (!bMaintainOriginValue)
			ResetOriginValue();
	}

	public void Allocation_Graph(int iAllocCnt)
	{
		// A negative count gives an empty array, and Cal_ForEmptyHangane then falls back to three
		// corners.
		_afGraph = new float[Mathf.Max(iAllocCnt, 0)];
	}

	public void CreateFactors(Tank tank)
	{
		// What one point of a stat's parts and crew share is worth in the tank's shown value
		// (coefficients, units); 1 where the tank has no share of that stat.
		_afFactors = new float[ROW_MAX];
		float[] afView = __viewValues(tank);
		__splitTank(tank);
		for (int i = 0; i < _afFactors.Length; ++i)
		{
			float fRaw = _afParts[i] + _afUnits[i];
			// Example: parts attack 100 and crew attack 50 give raw 150; if the tank shows 300,
			// the factor is 2. With no part (raw 0) or a shown value of 0 the factor is 1, as it
			// is for every index past the tank stats.
			_afFactors[i] = 0f < fRaw && 0f < afView[i] ? afView[i] / fRaw : 1f;
		}
	}

	/// <summary>The limits of the tank's parts, one per E_STATS_CATEGORIES.</summary>
	public void CreateLimits(Tank tank)
	{
		// Cleared first so a missing part leaves its limits at 0 instead of keeping the previous
		// tank's.
		System.Array.Clear(_afLimits, 0, _afLimits.Length);
		if (null == tank)
			return;
		TankWeaponData.Param w = tank._stWeaponData;
		TankTopData.Param t = tank._stTopData;
		TankLegData.Param l = tank._stLegData;
		if (null != w)
		{
			_afLimits[(int)E_STATS_CATEGORIES.ATTACKAVERAGE] = w.iAttackLimit;
			_afLimits[(int)E_STATS_CATEGORIES.CRITICAL] = w.iCriticalLimit;
			_afLimits[(int)E_STATS_CATEGORIES.ACCURACY] = w.iAccuracyLimit;
			_afLimits[(int)E_STATS_CATEGORIES.CHARGE] = w.iReloadLimit;
			_afLimits[(int)E_STATS_CATEGORIES.RANGE] = w.iRangeLimit;
		}
		if (null != t)
		{
			_afLimits[(int)E_STATS_CATEGORIES.HEALTH] = t.iHealthLimit;
			_afLimits[(int)E_STATS_CATEGORIES.SEARCH] = t.iSearchLimit;
			_afLimits[(int)E_STATS_CATEGORIES.REDUCTION] = t.iReductionLimit;
		}
		if (null != l)
		{
			_afLimits[(int)E_STATS_CATEGORIES.SPEED] = l.iSpeedLimit;
			_afLimits[(int)E_STATS_CATEGORIES.ACCELERATION] = l.iAccelLimit;
			_afLimits[(int)E_STATS_CATEGORIES.RADIUS] = l.iRadiusLimit;
		}
	}

	/// <summary>Every tank stat gets the same limit.</summary>
	public void CreateLimits(Tank tank, int iLimitValue)
	{
		// Only the first PARAMETER_COUNT entries are set; any later entries keep their earlier
		// values.
		for (int i = 0; i < Define.PARAMETER_COUNT; ++i)
			_afLimits[i] = iLimitValue;
	}

	public void ResetOriginValue()
	{
		// Set to null rather than zeros so callers of the getters can tell that no baseline
		// exists.
		_afOriginValues = null;
		_afSimpleOriginValues = null;
	}

	public void Set_Radar(NUIRadar OriginRadar, NUIRadar MaxRadar)
	{
		_radarOrigin = OriginRadar;
		_radarMax = MaxRadar;
	}

	public void Set_EmptyRadar(NUIRadar EmptyRadar, NUIRadar EmptyMaxRadar)
	{
		Set_Radar(EmptyRadar, EmptyMaxRadar);
	}

	public void Set_ActiveArrow(bool bActive)
	{
		// The rows are searched in the scene on every call; with no frame, nothing happens.
		foreach (StatsGraphs graph in __rows())
			graph.SetArrowActive(bActive);
	}

	//---------------------------------------
	// Saved stats, for the difference arrows
	//---------------------------------------
	public void Set_OriginalValues(Tank tank)
	{
		_afOriginValues = __viewValues(tank);
	}

	public void Set_OriginalValues()
	{
		// Uses the tank stored by the last InitStats or Cal_CurrentTankStats; a null tank saves an
		// all-zero array.
		_afOriginValues = __viewValues(_tank);
	}

	public void Set_OriginalValuesForSimple(Tank tank, bool bResetString)
	{
		_afSimpleOriginValues = __viewValues(tank);
		if (bResetString)
		{
			// Also clears the static origin text cache of StatsGraphs, so simple rows drop the
			// previous baseline text.
			for (int i = 0; i < StatsGraphs._astrSaveOrginTextForSimple.Length; ++i)
				StatsGraphs._astrSaveOrginTextForSimple[i] = string.Empty;
		}
	}

	public float[] Get_OriginalValues()
	{
		return _afOriginValues;
	}

	public float[] Get_SimpleOriginalValues()
	{
		return _afSimpleOriginValues;
	}

	//---------------------------------------
	// Whole tank
	//---------------------------------------
	public void Cal_CurrentTankStats(Tank tank, E_CHOICE_GRAPH_CHART eType)
	{
		// A null tank leaves every array and the stored tank as they were.
		if (null == tank)
			return;
		_tank = tank;
		__splitTank(tank);
		if (E_CHOICE_GRAPH_CHART.RADAR_CHART == eType)
		{
			// Three corners: weapon, top and leg averages against the averages of their limits, on
			// a scale of the largest factored limit. Example: an attack limit of 200 with factor 2
			// gives 400; if that is the largest, a weapon average of 100 sits at 0.25.
			float fRate = __maximumRate(true);
			__setRadar(new float[] { Cal_TotalFireAverage(tank), Cal_TotalTopAverage(tank), Cal_TotalLegAverage(tank) },
			           new float[] { __average(_afLimits, 0, 5), __average(_afLimits, 5, 3), __average(_afLimits, 8, 3) }, fRate);
			return;
		}
		StatsGraphs[] aGraph = __rows();
		// Row i gets tank stat i; rows beyond PARAMETER_COUNT are left untouched.
		for (int i = 0; i < aGraph.Length && i < Define.PARAMETER_COUNT; ++i)
		{
			// Outside simple assessment mode every row gets eNone.
			eSimpleParameterCategories eCategory = StatsValuesMgr._IsSimpleAssessment ? __simpleCategory((E_STATS_CATEGORIES)i) : eSimpleParameterCategories.eNone;
			aGraph[i].AdjustGauge(tank, i, _afParts[i], _afUnits[i], _afPerks[i], _afLimits[i], __factor(i), _afPartner[i], -1, eCategory);
		}
	}

	/// <summary>The rows of one part type of the tank, from the part the tank carries.</summary>
	public void Cal_PartsStatsInTotal(Tank tank, E_PARTS_TYPE ePartsType)
	{
		if (null == tank)
			return;
		// A missing part leaves id 0; if the part table has no row for it, Cal_StatsForSingleParts
		// returns without drawing.
		int iId = 0;
		switch (ePartsType)
		{
			case E_PARTS_TYPE.WEAPON: iId = null != tank._stWeaponData ? tank._stWeaponData.iId : 0; break;
			case E_PARTS_TYPE.TOP: iId = null != tank._stTopData ? tank._stTopData.iId : 0; break;
			case E_PARTS_TYPE.LEG: iId = null != tank._stLegData ? tank._stLegData.iId : 0; break;
		}
		// NONE_VIEW sends the part down the row path, not the radar path.
		Cal_StatsForSingleParts(tank, iId, ePartsType, E_CHOICE_GRAPH_CHART.NONE_VIEW);
	}

	/// <summary>The six unit rows from the tank's whole crew.</summary>
	public void Cal_UnitsStatsInTotal(Tank tank)
	{
		// All three crew seats must be filled; otherwise the rows keep what they showed.
		if (null == tank || !__hasCrew(tank))
			return;
		float[] afValue = { tank.GetUnitsCapa_Attack(), tank.GetUnitsCapa_Accuracy(), tank.GetUnitCapa_CriticalPercent(),
		                    tank.GetUnitsCapa_HP(), tank.GetUnitsCapa_HitstopReduction(), tank.GetUnitsCapa_Accel() };
		// The unit rows are drawn with every limit 0.
		__fillRows(afValue, new float[afValue.Length], false);
	}

	public void Cal_StatsForSingleParts(Tank tank, int iPartsId, E_PARTS_TYPE ePartsType, E_CHOICE_GRAPH_CHART eType)
	{
		float[] afValue, afLimit;
		// An unknown part or type returns here, so the rows or radars keep their previous state.
		if (!__partRows(iPartsId, ePartsType, out afValue, out afLimit))
			return;
		if (E_CHOICE_GRAPH_CHART.RADAR_CHART == eType)
		{
			// From here on _afLimits holds the part's limits padded to 17, e.g. a weapon fills
			// entries 0 to 7 and leaves 8 to 16 at 0; later scale reads use these.
			_afLimits = __padded(afLimit);
			// Unfactored, because the factors follow tank stat order, not a part's row order.
			__setRadar(afValue, afLimit, __maximumRate(false));
			return;
		}
		__fillRows(afValue, afLimit, false);
	}

	public void Cal_StatsForSingleUnit(int iUnitId, E_CHOICE_GRAPH_CHART eType, long lUnitSn, int iUnitLevel, bool bRealValue)
	{
		// A positive serial wins; otherwise the id is used.
		STUnitData stUnit = __unit(0 < lUnitSn ? lUnitSn : iUnitId, iUnitLevel);
		if (null == stUnit)
			return;
		float[] afValue = __unitRows(stUnit);
		if (E_CHOICE_GRAPH_CHART.RADAR_CHART == eType)
		{
			STUnitData stMax = __unitAtMax(stUnit);
			float[] afMax = __unitRows(stMax);
			int iRate = 0;
			// The scale is the unit's largest stat at its top level, e.g. top stats {30, 20, 10,
			// 50, 5, 8} give 50, so a current attack of 15 sits at 0.3. If the unit is not found
			// iRate stays 0 and __setRadar uses the largest of afMax.
			Obtain_BasedLimitValueOnlyUnit(ref iRate, 0 < lUnitSn ? lUnitSn : iUnitId);
			__setRadar(afValue, afMax, iRate);
			return;
		}
		__fillRows(afValue, new float[afValue.Length], bRealValue);
	}

	/// <summary>An empty slot: every radar corner at the centre.</summary>
	public void Cal_ForEmptyHangane(E_CHOICE_GRAPH_CHART eChoice)
	{
		int iCount = null != _afGraph && 0 < _afGraph.Length ? _afGraph.Length : 3;
		// All values are 0 with a scale of 1, so every corner lands at the centre.
		__setRadar(new float[iCount], new float[iCount], 1f);
	}

	//---------------------------------------
	// Maximum of the radar scale
	//---------------------------------------
	public void Obtain_BasedLimitValue(ref int iMaximumRate, bool bUseFactor)
	{
		// The float scale is truncated, e.g. 123.7 becomes 123.
		iMaximumRate = (int)__maximumRate(bUseFactor);
	}

	/// <summary>The largest stat the unit reaches at its highest level.</summary>
	public void Obtain_BasedLimitValueOnlyUnit(ref int iMaximumRate, long lUnitSn)
	{
		// Level 0 keeps an owned unit's own level; a table id is read at level 1. Either way the
		// maximum comes from __unitAtMax.
		STUnitData stUnit = __unit(lUnitSn, 0);
		if (null == stUnit)
			return;
		float fMax = 0f;
		foreach (float f in __unitRows(__unitAtMax(stUnit)))
			fMax = Mathf.Max(fMax, f);
		iMaximumRate = (int)fMax;
	}

	//---------------------------------------
	// Crew aptitudes: the stats a crew seat counts in full (Tank.GetUnitsCapa_*)
	//---------------------------------------
	public static float GetCommand(STUnitData stUnit)
	{
		// Each aptitude is the sum of two unit stats, e.g. health 40 and critical 5 give a command
		// aptitude of 45.
		return stUnit.iHealth + stUnit.iCriticalPercent;
	}

	public static float GetAttacker(STUnitData stUnit)
	{
		return stUnit.iAttack + stUnit.iAccuracy;
	}

	public static float GetDriver(STUnitData stUnit)
	{
		return stUnit.iHitstopReduction + stUnit.iAcceleration;
	}

	public float Cal_CommanderAptitude(long lUnitSn, int iLevel)
	{
		STUnitData stUnit = __unit(lUnitSn, iLevel);
		return null == stUnit ? 0f : GetCommand(stUnit);
	}

	public float Cal_AttackerAptitude(long lUnitSn, int iLevel)
	{
		STUnitData stUnit = __unit(lUnitSn, iLevel);
		return null == stUnit ? 0f : GetAttacker(stUnit);
	}

	public float Cal_DriverAptitude(long lUnitSn, int iLevel)
	{
		STUnitData stUnit = __unit(lUnitSn, iLevel);
		return null == stUnit ? 0f : GetDriver(stUnit);
	}

	//---------------------------------------
	// Averages: weapon stats 0-4, top 5-7, leg 8-10
	//---------------------------------------
	public float Cal_TotalFireAverage(Tank tank)
	{
		// Each average re-splits the tank, overwriting the shared parts and crew arrays.
		__splitTank(tank);
		// Example: parts 100, 10, 80, 50 and 300 with no crew give 540 / 5 = 108.
		return __averageTotal(0, 5);
	}

	public float Cal_TotalTopAverage(Tank tank)
	{
		__splitTank(tank);
		return __averageTotal(5, 3);
	}

	public float Cal_TotalLegAverage(Tank tank)
	{
		__splitTank(tank);
		return __averageTotal(8, 3);
	}

	public float Cal_PureWeaponStats(int iWeaponId)
	{
		TankWeaponData.Param w = TeamDatabase.GetTankWeaponData(iWeaponId);
		// Attack counts as the mean of min and max, e.g. 90 and 110 give 100, then is averaged
		// with the four other weapon stats.
		return ((w.iAttackMin + w.iAttackMax) / 2f + w.iCritical + w.iAccuracy + w.iReload + w.iRangeMax) / 5f;
	}

	public float Cal_PureTopStats(int iTopId)
	{
		TankTopData.Param t = TeamDatabase.GetTankTopData(iTopId);
		return (t.iHealth + t.iSearch + t.iReduction) / 3f;
	}

	public float Cal_PureLegStats(int iLegId)
	{
		TankLegData.Param l = TeamDatabase.GetTankLegData(iLegId);
		return (l.iSpeed + l.iAccel + l.iRadius) / 3f;
	}

	public float Cal_PureSetHaganeStats(int iSetId)
	{
		int iWeapon = 0, iTop = 0, iLeg = 0;
		// The set id is resolved to its three part ids through the ref arguments.
		TeamDatabase.GetTankPartsID_From_Set(ref iWeapon, ref iTop, ref iLeg, iSetId);
		return (Cal_PureWeaponStats(iWeapon) + Cal_PureTopStats(iTop) + Cal_PureLegStats(iLeg)) / 3f;
	}

	public float Cal_WeaponLimitsAverage(int iWeaponId)
	{
		TankWeaponData.Param w = TeamDatabase.GetTankWeaponData(iWeaponId);
		return (w.iAttackLimit + w.iCriticalLimit + w.iAccuracyLimit + w.iReloadLimit + w.iRangeLimit) / 5f;
	}

	public float Cal_TopLimitsAverage(int iTopId)
	{
		TankTopData.Param t = TeamDatabase.GetTankTopData(iTopId);
		return (t.iHealthLimit + t.iSearchLimit + t.iReductionLimit) / 3f;
	}

	public float Cal_LegLimitsAverage(int iLegId)
	{
		TankLegData.Param l = TeamDatabase.GetTankLegData(iLegId);
		return (l.iSpeedLimit + l.iAccelLimit + l.iRadiusLimit) / 3f;
	}

	public float Cal_SetHaganeLimitsAverage(int iSetId)
	{
		int iWeapon = 0, iTop = 0, iLeg = 0;
		TeamDatabase.GetTankPartsID_From_Set(ref iWeapon, ref iTop, ref iLeg, iSetId);
		return (Cal_WeaponLimitsAverage(iWeapon) + Cal_TopLimitsAverage(iTop) + Cal_LegLimitsAverage(iLeg)) / 3f;
	}

	//---------------------------------------
	// Helpers
	//---------------------------------------
	static bool __hasCrew(Tank tank)
	{
		// A crew share exists only when commander, attacker and driver are all set.
		return null != tank._stCommander && null != tank._stAttacker && null != tank._stDriver;
	}

	/// <summary>Parts and crew share of each E_STATS_CATEGORIES stat of the tank.</summary>
	void __splitTank(Tank tank)
	{
		// Cleared first so a missing part or crew leaves zeros rather than the previous tank's
		// values.
		System.Array.Clear(_afParts, 0, _afParts.Length);
		System.Array.Clear(_afUnits, 0, _afUnits.Length);
		if (null == tank)
			return;
		TankWeaponData.Param w = tank._stWeaponData;
		TankTopData.Param t = tank._stTopData;
		TankLegData.Param l = tank._stLegData;
		if (null != w)
		{
			_afParts[(int)E_STATS_CATEGORIES.ATTACKAVERAGE] = (w.iAttackMin + w.iAttackMax) / 2f;
			_afParts[(int)E_STATS_CATEGORIES.CRITICAL] = w.iCritical;
			_afParts[(int)E_STATS_CATEGORIES.ACCURACY] = w.iAccuracy;
			_afParts[(int)E_STATS_CATEGORIES.CHARGE] = w.iReload;
			_afParts[(int)E_STATS_CATEGORIES.RANGE] = w.iRangeMax;
		}
		if (null != t)
		{
			_afParts[(int)E_STATS_CATEGORIES.HEALTH] = t.iHealth;
			_afParts[(int)E_STATS_CATEGORIES.SEARCH] = t.iSearch;
			_afParts[(int)E_STATS_CATEGORIES.REDUCTION] = t.iReduction;
		}
		if (null != l)
		{
			_afParts[(int)E_STATS_CATEGORIES.SPEED] = l.iSpeed;
			_afParts[(int)E_STATS_CATEGORIES.ACCELERATION] = l.iAccel;
			_afParts[(int)E_STATS_CATEGORIES.RADIUS] = l.iRadius;
		}
		// Only six stats get a crew share; search, charge, range, speed and radius stay parts
		// only, so their factors come from the parts alone.
		if (__hasCrew(tank))
		{
			_afUnits[(int)E_STATS_CATEGORIES.ATTACKAVERAGE] = tank.GetUnitsCapa_Attack();
			_afUnits[(int)E_STATS_CATEGORIES.CRITICAL] = tank.GetUnitCapa_CriticalPercent();
			_afUnits[(int)E_STATS_CATEGORIES.ACCURACY] = tank.GetUnitsCapa_Accuracy();
			_afUnits[(int)E_STATS_CATEGORIES.HEALTH] = tank.GetUnitsCapa_HP();
			_afUnits[(int)E_STATS_CATEGORIES.REDUCTION] = tank.GetUnitsCapa_HitstopReduction();
			_afUnits[(int)E_STATS_CATEGORIES.ACCELERATION] = tank.GetUnitsCapa_Accel();
		}
	}

	/// <summary>The values the rows show for the tank (StatsGraphs.SetRmsString), by stat.</summary>
	static float[] __viewValues(Tank tank)
	{
		float[] af = new float[ROW_MAX];
		if (null == tank || null == tank._attack)
			return af;
		// A missing part still counts as present here; only the dummy weapon or top id skips its
		// stats, leaving them at 0.
		bool bWeapon = null == tank._stWeaponData || tank._stWeaponData.iId != Define.WEAPON_DUMMY_ID;
		bool bTop = null == tank._stTopData || tank._stTopData.iId != Define.TOP_DUMMY_ID;
		if (bWeapon)
		{
			af[(int)E_STATS_CATEGORIES.ATTACKAVERAGE] = (tank._attack.Get() + tank._attack.GetMax()) / 2;
			// Shown as a percentage of the coefficient, e.g. 5 against a coefficient of 50 gives
			// 10.
			af[(int)E_STATS_CATEGORIES.CRITICAL] = ((float)tank._criticalPercent.Get() / (float)ga.util.Singleton<CoefficientDataMgr>.instance.Critical) * 100f;
			af[(int)E_STATS_CATEGORIES.ACCURACY] = tank._accuracy.Calc(0f, 0f, tank) * 100f;
			af[(int)E_STATS_CATEGORIES.CHARGE] = tank._reload.GetReload();
			af[(int)E_STATS_CATEGORIES.RANGE] = (int)tank._attackRange.GetRangeMax();
		}
		if (bTop)
		{
			af[(int)E_STATS_CATEGORIES.HEALTH] = tank._HP.GetMaxHP();
			af[(int)E_STATS_CATEGORIES.SEARCH] = (int)tank._searchRange.GetRange();
			af[(int)E_STATS_CATEGORIES.REDUCTION] = tank._reduction.Get();
		}
		// Speed and acceleration are scaled by 3.6, e.g. 10 becomes 36, whatever parts the tank
		// carries.
		af[(int)E_STATS_CATEGORIES.SPEED] = tank._speed.Get() * 3.6f;
		af[(int)E_STATS_CATEGORIES.ACCELERATION] = tank._accel.Get() * 3.6f;
		af[(int)E_STATS_CATEGORIES.RADIUS] = (int)tank._radius.Get();
		return af;
	}

	/// <summary>A part's rows and limits in the StatsGraphs order of its type.</summary>
	static bool __partRows(int iPartsId, E_PARTS_TYPE ePartsType, out float[] afValue, out float[] afLimit)
	{
		afValue = null;
		afLimit = null;
		switch (ePartsType)
		{
			case E_PARTS_TYPE.WEAPON:
				TankWeaponData.Param w = TeamDatabase.GetTankWeaponData(iPartsId);
				if (null == w) return false;
				// Attack max comes before attack min and both use the attack limit; the
				// trouble-proof row has limit 0.
				afValue = new float[] { w.iAttackMax, w.iAttackMin, w.iCritical, w.iAccuracy, w.iReload, w.iRangeMax, w.iDamageArea, w.iTroubleProof };
				afLimit = new float[] { w.iAttackLimit, w.iAttackLimit, w.iCriticalLimit, w.iAccuracyLimit, w.iReloadLimit, w.iRangeLimit, w.iDamageAreaLimit, 0f };
				return true;
			case E_PARTS_TYPE.TOP:
				TankTopData.Param t = TeamDatabase.GetTankTopData(iPartsId);
				if (null == t) return false;
				afValue = new float[] { t.iHealth, t.iSearch, t.iReduction, t.iTroubleProof };
				afLimit = new float[] { t.iHealthLimit, t.iSearchLimit, t.iReductionLimit, 0f };
				return true;
			case E_PARTS_TYPE.LEG:
				TankLegData.Param l = TeamDatabase.GetTankLegData(iPartsId);
				if (null == l) return false;
				// Weight capacity and trouble-proof rows have limit 0.
				afValue = new float[] { l.iSpeed, l.iAccel, l.iRadius, l.iWeightCapacity, l.iTroubleProof };
				afLimit = new float[] { l.iSpeedLimit, l.iAccelLimit, l.iRadiusLimit, 0f, 0f };
				return true;
		}
		return false;
	}

	/// <summary>The six unit rows: attack, accuracy, critical, health, reduction, accel.</summary>
	static float[] __unitRows(STUnitData stUnit)
	{
		return new float[] { stUnit.iAttack, stUnit.iAccuracy, stUnit.iCriticalPercent, stUnit.iHealth, stUnit.iHitstopReduction, stUnit.iAcceleration };
	}

	/// <summary>An owned unit by serial, else a unit row by id; iLevel above 0 replaces its level.</summary>
	static STUnitData __unit(long lUnitSnOrId, int iLevel)
	{
		// An owned unit is looked up by serial first; with a positive level it is rebuilt from the
		// table at that level, leaving the owned record unchanged.
		STUnitData stUnit = SharedData.FindUnit(lUnitSnOrId);
		if (null != stUnit)
		{
			if (0 < iLevel)
			{
				stUnit = new STUnitData(TeamDatabase.GetUnit(stUnit.iUnitId), iLevel);
			}
			return stUnit;
		}
		// Otherwise the value must be a positive table id that fits an int.
		if (lUnitSnOrId <= 0 || lUnitSnOrId > int.MaxValue)
			return null;
		UnitByteData.Param param = TeamDatabase.GetUnit((int)lUnitSnOrId);
		if (null == param)
			return null;
		// A table unit defaults to level 1 when no level is given.
		return new STUnitData(param, 0 < iLevel ? iLevel : 1);
	}

	static STUnitData __unitAtMax(STUnitData stUnit)
	{
		UnitByteData.Param param = TeamDatabase.GetUnit(stUnit.iUnitId);
		// Without a table row the unit is returned as given, so the maximum equals the current
		// stats.
		if (null == param)
			return stUnit;
		STUnitData stMax = new STUnitData(param, 1);
		stMax.iLevel = stMax.iMaxLevelRaise;
		return stMax;
	}

	float __factor(int iIdx)
	{
		// Falls back to 1 when factors have not been built or the index is beyond them.
		return null != _afFactors && iIdx < _afFactors.Length ? _afFactors[iIdx] : 1f;
	}

	float __maximumRate(bool bUseFactor)
	{
		// Zero when every limit is 0, which makes __setRadar fall back to its own maximum.
		float fMax = 0f;
		for (int i = 0; i < _afLimits.Length; ++i)
			fMax = Mathf.Max(fMax, bUseFactor ? _afLimits[i] * __factor(i) : _afLimits[i]);
		return fMax;
	}

	float __averageTotal(int iStart, int iCount)
	{
		float fSum = 0f;
		for (int i = iStart; i < iStart + iCount; ++i)
			fSum += _afParts[i] + _afUnits[i] + _afPerks[i] + _afPartner[i];
		// Adds all four shares of each stat, then divides by the stat count.
		return fSum / iCount;
	}

	static float __average(float[] af, int iStart, int iCount)
	{
		float fSum = 0f;
		for (int i = iStart; i < iStart + iCount; ++i)
			fSum += af[i];
		return fSum / iCount;
	}

	static float[] __padded(float[] af)
	{
		float[] afOut = new float[ROW_MAX];
		// Longer arrays are cut at 17 entries; shorter ones are padded with zeros.
		System.Array.Copy(af, afOut, Mathf.Min(af.Length, ROW_MAX));
		return afOut;
	}

	/// <summary>
	/// Pairs of tank stats share a group: attack and critical, health and reduction, speed and
	/// acceleration; stats not listed get eNone.
	/// </summary>
	static eSimpleParameterCategories __simpleCategory(E_STATS_CATEGORIES e)
	{
		switch (e)
		{
			case E_STATS_CATEGORIES.ATTACKAVERAGE:
			case E_STATS_CATEGORIES.CRITICAL: return eSimpleParameterCategories.eAttackPerformance;
			case E_STATS_CATEGORIES.ACCURACY: return eSimpleParameterCategories.eAccuracy;
			case E_STATS_CATEGORIES.CHARGE: return eSimpleParameterCategories.eReloadTime;
			case E_STATS_CATEGORIES.RANGE: return eSimpleParameterCategories.eLaunchDistance;
			case E_STATS_CATEGORIES.HEALTH:
			case E_STATS_CATEGORIES.REDUCTION: return eSimpleParameterCategories.eDurablePerformance;
			case E_STATS_CATEGORIES.SEARCH: return eSimpleParameterCategories.eSearchRange;
			case E_STATS_CATEGORIES.SPEED:
			case E_STATS_CATEGORIES.ACCELERATION: return eSimpleParameterCategories.eSpeedPerformance;
			case E_STATS_CATEGORIES.RADIUS: return eSimpleParameterCategories.eRadius;
		}
		return eSimpleParameterCategories.eNone;
	}

	/// <summary>The StatsGraphs rows ("stats0", "stats1", ...) of the parameter frame, in order.</summary>
	static StatsGraphs[] __rows()
	{
		// GameObject.Find only finds active objects; with no frame an empty array keeps callers'
		// loops from running.
		GameObject goFrame = GameObject.Find("OrganizeParameterFrame");
		if (null == goFrame)
			return new StatsGraphs[0];
		// The frame's children as they are (rows are made in index order; InitParameterFrame removes old rows at once).
		System.Collections.Generic.List<StatsGraphs> list = new System.Collections.Generic.List<StatsGraphs>();
		Transform trFrame = goFrame.transform;
		for (int i = 0; i < trFrame.childCount; ++i)
		{
			Transform tf = trFrame.GetChild(i);
			// Rows are taken in child order, not by the number in their names; children not named
			// "stats..." are skipped.
			if (null == tf || !tf.name.StartsWith("stats"))
				continue;
			StatsGraphs graph = tf.GetComponent<StatsGraphs>();
			if (null != graph)
				list.Add(graph);
		}
		return list.ToArray();
	}

	/// <summary>Rows without a tank: the values are the row's parts share, converted by the row.</summary>
	void __fillRows(float[] afValue, float[] afLimit, bool bRealValue)
	{
		StatsGraphs[] aGraph = __rows();
		// Stops at the shorter of rows and values, e.g. four top values update only the first four
		// rows and the rest keep their old state.
		for (int i = 0; i < aGraph.Length && i < afValue.Length; ++i)
			aGraph[i].AdjustGauge(null, i, afValue[i], 0f, 0f, afLimit[i], 0f, 0f, -1, eSimpleParameterCategories.eNone, bRealValue);
	}

	/// <summary>
	/// Radar corners as shares of the scale: the origin radar shows the values, the max radar the
	/// limits. One value per corner; missing corners stay at the centre.
	/// </summary>
	void __setRadar(float[] afValue, float[] afMax, float fRate)
	{
		// A scale of 0 or below falls back to the largest max value, and then to 1 so no division
		// by zero occurs.
		if (fRate <= 0f)
		{
			fRate = 0f;
			foreach (float f in afMax)
				fRate = Mathf.Max(fRate, f);
		}
		if (fRate <= 0f)
			fRate = 1f;
		if (null != _radarOrigin)
			_radarOrigin.ChangePos(__ratios(afValue, fRate, _radarOrigin._iVertex));
		if (null != _radarMax)
			_radarMax.ChangePos(__ratios(afMax, fRate, _radarMax._iVertex));
	}

	static float[] __ratios(float[] af, float fRate, int iVertex)
	{
		float[] afRatio = new float[Mathf.Max(iVertex, 0)];
		for (int i = 0; i < afRatio.Length && i < af.Length; ++i)
			afRatio[i] = Mathf.Clamp01(af[i] / fRate);
		return afRatio;
	}
}
