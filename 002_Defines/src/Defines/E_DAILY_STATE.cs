/*
 * Two daily mission states: SELECTABLE is 0, IN_PROGRESS is 1.
 */
namespace Defines
{
	public enum E_DAILY_STATE
	{
		SELECTABLE,
		IN_PROGRESS,
	}
}
