/// <summary>
/// Parts rarity as an index into the five rarity images, lowest first (rarity_p_c, _r, _hr, _l,
/// _u).
/// </summary>
public class TDefine
{
	public enum E_PARTS_RARITY
	{
		BRONZE,
		SILVER,
		GOLD,
		PLATINUM,
		ULTIMATE,
	}
}
