namespace Defines
{
	/// <summary>
	/// The three mission difficulties shown on a base.
	/// </summary>
	public enum MissionMode
	{
		MAX = 3,
	}
}
