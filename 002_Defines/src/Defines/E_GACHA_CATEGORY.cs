/*
 * Two recruit categories: NORMAL is 0, REPRINT is 1.
 */
namespace Defines
{
	public enum E_GACHA_CATEGORY
	{
		NORMAL,
		REPRINT,
	}
}
