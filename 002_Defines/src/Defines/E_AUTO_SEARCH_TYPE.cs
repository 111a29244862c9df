/*
 * Two auto-search start points, WEAPON_START 0 and SEARCH_START 1.
 */
namespace Defines
{
	public enum E_AUTO_SEARCH_TYPE
	{
		WEAPON_START,
		SEARCH_START,
	}
}
