namespace Defines
{
	/// <summary>
	/// Indexes the six mission state sprites of SharedData.
	/// </summary>
	public enum BaseMissionState
	{
		PLAYED,
		COMPLETE,
		NEW,
		PERFECT,
		TRANSPARENCE,
		NEW_UPDATE,
	}
}
