namespace Defines
{
	/// <summary>
	/// Rarities from 1 (SharedData indexes its sprites with rarity - 1: c, r, hr, l, u, Ippin). HEAVY_RARE is HIGH_RARE and MASTERPIECE is HIGHLEGEND ("ippin").
	/// </summary>
	public enum E_PARTS_RARITY
	{
		NONE,
		COMMON,
		RARE,
		HIGH_RARE,
		HEAVY_RARE = HIGH_RARE,
		LEGEND,
		UNIQUE,
		HIGHLEGEND,
		MASTERPIECE = HIGHLEGEND,
	}
}
