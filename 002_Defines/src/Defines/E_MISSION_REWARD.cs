/*
 * Six mission reward kinds, NORMAL 0 through ALL_SRANK 5.
 */
namespace Defines
{
	public enum E_MISSION_REWARD
	{
		NORMAL,
		ALL,
		SINGLE_FIRST,
		SINGLE_SRANK,
		ALL_FIRST,
		ALL_SRANK,
	}
}
