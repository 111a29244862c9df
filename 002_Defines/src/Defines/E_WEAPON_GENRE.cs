namespace Defines
{
	/// <summary>
	/// Weapon genres from 1 in the order of the random friend search (melee, shotgun, handgun, machine gun, buster, rocket, missile, sniper); NONE, after them, is the "any weapon" button.
	/// </summary>
	public enum E_WEAPON_GENRE
	{
		CLOSE = 1,
		SHOT_GUN,
		HAND_GUN,
		ASSULT,
		BUSTER,
		ROCKET,
		MISSILE,
		SNIPER,
		NONE,
	}
}
