/*
 * Episode kinds 0 to 3 and 5 to 8; none is 4.
 */
namespace Defines
{
	public enum E_EPISODE_TYPE
	{
		STORY,
		DAILY,
		EVENT,
		EMERGENCY,
		CHARACTER_STORY = 5,
		EVENT_01,
		BASE_ANNOUNCE,
		END_DRAMA,
	}
}
