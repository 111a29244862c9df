namespace Defines
{
	/// <summary>
	/// A card rarity packs the grade in the tens (1 N, 2 HN, 3 R, 4 SR, 5 SSR, 6 UR) and the step in the ones; 100 is added for the event line.
	/// </summary>
	public enum E_RARITY_CARD
	{
		SSR = 50,
		UR = 60,
	}
}
