namespace Defines
{
	public enum eMechaPartsType
	{
		ALL,
		WEAPON,
		TOP,
		LEG,
	}
}
