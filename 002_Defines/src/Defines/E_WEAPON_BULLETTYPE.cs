namespace Defines
{
	/// <summary>
	/// Bullet types from 1 (the sort filter bit of type t is 1 << (t - 1)).
	/// </summary>
	public enum E_WEAPON_BULLETTYPE
	{
		DefeatMunition = 1,
		Ammunition,
		Beam,
	}
}
