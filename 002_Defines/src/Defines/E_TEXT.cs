/*
 * One text id, WINDOW_NAME, with the value 0.
 */
namespace Defines
{
	public enum E_TEXT
	{
		WINDOW_NAME,
	}
}
