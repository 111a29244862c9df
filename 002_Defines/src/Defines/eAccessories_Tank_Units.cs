namespace Defines
{
	/// <summary>
	/// Indexes the three unit slots of TankReplaceFunction.
	/// </summary>
	public enum eAccessories_Tank_Units
	{
		eCommander,
		eAttacker,
		eDriver,
	}
}
