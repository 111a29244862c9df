namespace Defines
{
	/// <summary>
	/// Indexes the four part slots of TankReplaceFunction.
	/// </summary>
	public enum eAccessories_Tank_parts
	{
		eWeapon,
		eTop,
		eLeg,
		eSet,
	}
}
