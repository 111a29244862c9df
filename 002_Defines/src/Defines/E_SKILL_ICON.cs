/*
 * Skill icons from NONE 0 to Broken_Weapon 8.
 */
namespace Defines
{
	public enum E_SKILL_ICON
	{
		NONE,
		UP,
		DOWN,
		UP_DOWN,
		REPAIR,
		DOT,
		Broken_Leg,
		Broken_Top,
		Broken_Weapon,
	}
}
