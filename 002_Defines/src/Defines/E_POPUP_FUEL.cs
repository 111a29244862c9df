/*
 * Two fuel popup modes: DEFAULT is 0, NEEDCOUNT is 1.
 */
namespace Defines
{
	public enum E_POPUP_FUEL
	{
		DEFAULT,
		NEEDCOUNT,
	}
}
