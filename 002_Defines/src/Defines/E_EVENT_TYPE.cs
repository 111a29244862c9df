namespace Defines
{
	/// <summary>
	/// A daily mission's genre.
	/// </summary>
	public enum E_EVENT_TYPE
	{
		eDaily,
		eEventFever,
	}
}
