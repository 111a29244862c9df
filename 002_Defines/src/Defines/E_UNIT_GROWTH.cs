namespace Defines
{
	/// <summary>
	/// The growth (raise) type of a unit, as the tables and the protocol give it.
	/// </summary>
	public enum E_UNIT_GROWTH
	{
	}
}
