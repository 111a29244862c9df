namespace Defines
{
	/// <summary>
	/// The eleven (Define.PARAMETER_COUNT) graph rows in StatsGraphs order; QADebug lists SPEED + i.
	/// </summary>
	public enum E_STATS_CATEGORIES
	{
		ATTACKAVERAGE,
		CRITICAL,
		ACCURACY,
		CHARGE,
		RANGE,
		HEALTH,
		SEARCH,
		REDUCTION,
		SPEED,
		ACCELERATION,
		RADIUS,
	}
}
