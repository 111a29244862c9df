/*
 * Item ids start at 1: FUEL_HALF 1, EPISODE_CONTINUE 2.
 */
namespace Defines
{
	public enum E_ITEM_ID
	{
		FUEL_HALF = 1,
		EPISODE_CONTINUE,
	}
}
