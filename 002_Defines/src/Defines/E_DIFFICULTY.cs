namespace Defines
{
	/// <summary>
	/// EASY to HELL are 0 to 3 (SMission3 walks them as 0..3; CellMission3 makes row i difficulty i + 1).
	/// </summary>
	public enum E_DIFFICULTY
	{
		EASY,
		NORMAL,
		HARD,
		HELL,
		NONE,
	}
}
