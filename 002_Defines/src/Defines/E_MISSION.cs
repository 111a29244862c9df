namespace Defines
{
	/// <summary>
	/// The tab toggles of SMission end in the value they select; toggle 2 is EMERGENCY. NORMAL is the story list with its favourites.
	/// </summary>
	public enum E_MISSION
	{
		STORY,
		EVENT,
		EMERGENCY,
		CHARACTER_STORY,
		NORMAL = STORY,
	}
}
