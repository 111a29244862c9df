/*
 * Team types: OWN 0, FRIEND 1, RANDOM 2, MUST_ATTEND_ALLY 3, TRAINING 4.
 */
namespace Defines
{
	public enum E_TEAM_TYPE
	{
		OWN,
		FRIEND,
		MUST_ATTEND_ALLY = 3,
		TRAINING,
		RANDOM = 2,
	}
}
