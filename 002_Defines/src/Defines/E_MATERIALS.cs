/*
 * Six materials numbered 0 to 5, SCREW first and UME last.
 */
namespace Defines
{
	public enum E_MATERIALS
	{
		SCREW,
		NUT,
		GEAR,
		PIPE,
		ENGINE,
		UME,
	}
}
