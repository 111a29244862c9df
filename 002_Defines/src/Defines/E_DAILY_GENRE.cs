namespace Defines
{
	/// <summary>
	/// A daily mission row's genre; E_EVENT has the value of E_EVENT_TYPE.eDaily.
	/// </summary>
	public enum E_DAILY_GENRE
	{
		E_EVENT = 1,
	}
}
