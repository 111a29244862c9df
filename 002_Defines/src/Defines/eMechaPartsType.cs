/*
 * Mecha part types: ALL 0, then WEAPON 2, TOP 3, LEG 4.
 */
namespace Defines
{
	public enum eMechaPartsType
	{
		ALL,
		WEAPON = 2,
		TOP,
		LEG,
	}
}
