/*
 * One popup option, ONE_SELECT, with the value 0.
 */
namespace Defines
{
	public enum E_POPUP_OPTION
	{
		ONE_SELECT,
	}
}
