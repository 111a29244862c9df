/*
 * One experience type, UNIT, with the value 0.
 */
namespace Defines
{
	public enum E_EXPERIENCE_TYPE
	{
		UNIT,
	}
}
