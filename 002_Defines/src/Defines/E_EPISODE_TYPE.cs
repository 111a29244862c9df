namespace Defines
{
	public enum E_EPISODE_TYPE
	{
		STORY,
		DAILY,
		EVENT,
		EMERGENCY,
		CHARACTER_STORY,
		EVENT_01,
		BASE_ANNOUNCE,
		END_DRAMA,
	}
}
