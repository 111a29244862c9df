/*
 * Three parameter sources: UNITS 0, PARTS 1, ATTRIBUTE 2.
 */
namespace Defines
{
	public enum E_PARAMETER_TYPE
	{
		UNITS,
		PARTS,
		ATTRIBUTE,
	}
}
