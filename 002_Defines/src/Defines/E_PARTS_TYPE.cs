namespace Defines
{
	/// <summary>
	/// Bit flags: Tank keeps the parts being changed as a set of these bits, SGallery makes sort kind n the bit 1 << (n - 1). AMOUNT is the number of part kinds (WEAPON, TOP, LEG, SET).
	/// </summary>
	[System.Flags]
	public enum E_PARTS_TYPE
	{
		NULL = 0,
		WEAPON = 1,
		TOP = 2,
		LEG = 4,
		SET = 8,
		ALL_3PARTS = WEAPON | TOP | LEG,
		AMOUNT = 4,
	}
}
