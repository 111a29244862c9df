namespace Defines
{
	/// <summary>
	/// Indexes the cell sprites of CellRaidCharacter.
	/// </summary>
	public enum E_UNIT_CELL
	{
		NORMAL,
		SELECTED,
		USED,
	}
}
