/*
 * Fourteen unit sort keys numbered 0 to 13, OBTAIN first.
 */
namespace Defines
{
	public enum E_SORT_UNIT_NEW
	{
		OBTAIN,
		NAME,
		RARITY,
		LEVEL,
		CATEGORY,
		COMMANDER,
		CRITICAL,
		HP,
		ATTACKER,
		ATTACK,
		ACCURACY,
		DRIVER,
		HIT_STOP,
		ACCEL,
	}
}
