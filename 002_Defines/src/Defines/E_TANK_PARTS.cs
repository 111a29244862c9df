namespace Defines
{
	/// <summary>
	/// A part id's leading digit minus 1 (id / Define.CIPHER_OF_PARTSID - 1).
	/// </summary>
	public enum E_TANK_PARTS
	{
		WEAPON,
		TOP,
		LEG,
		SET,
		EMPTY,
	}
}
