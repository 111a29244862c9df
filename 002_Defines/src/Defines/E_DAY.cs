/*
 * Four times of day, MORNING through NIGHT, numbered 0 to 3.
 */
namespace Defines
{
	public enum E_DAY
	{
		MORNING,
		NOON,
		EVENING,
		NIGHT,
	}
}
