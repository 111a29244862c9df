/*
 * Fixed team open states, NONE 0 to T_FIXED_2_3 2.
 */
namespace Defines
{
	public enum E_FIXED_TEAM_OPEN
	{
		NONE,
		T_FIXED_2,
		T_FIXED_2_3,
	}
}
