/*
 * Stage time zones: NOON 0, EVENING 1, NIGHT 2, Tutorial 3.
 */
namespace Defines
{
	public enum E_STAGE_TIME_ZONE
	{
		NOON,
		EVENING,
		NIGHT,
		Tutorial,
	}
}
