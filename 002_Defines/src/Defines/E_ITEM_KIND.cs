/*
 * Two item kinds: EFFECTION is 0, PROTECT is 1.
 */
namespace Defines
{
	public enum E_ITEM_KIND
	{
		EFFECTION,
		PROTECT,
	}
}
