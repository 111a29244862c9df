/*
 * Three parts purposes: ENTIRE 0, EMPTY 1, INFORMATION 2.
 */
namespace Defines
{
	public enum E_PARTS_PURPOSE
	{
		ENTIRE,
		EMPTY,
		INFORMATION,
	}
}
