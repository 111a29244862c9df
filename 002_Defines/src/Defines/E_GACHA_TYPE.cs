/*
 * Two recruit types: NORMAL is 0, TIME_LIMIT is 1.
 */
namespace Defines
{
	public enum E_GACHA_TYPE
	{
		NORMAL,
		TIME_LIMIT,
	}
}
