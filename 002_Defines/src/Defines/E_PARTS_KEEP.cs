/*
 * Two parts keep modes: DEFAULT is 0, ALL_KEEP is 1.
 */
namespace Defines
{
	public enum E_PARTS_KEEP
	{
		DEFAULT,
		ALL_KEEP,
	}
}
