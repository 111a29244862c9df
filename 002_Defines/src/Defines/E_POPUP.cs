/*
 * Two popup button layouts: YES is 0, YES_NO is 1.
 */
namespace Defines
{
	public enum E_POPUP
	{
		YES,
		YES_NO,
	}
}
