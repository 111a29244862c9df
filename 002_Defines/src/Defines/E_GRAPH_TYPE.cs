/*
 * Two graph modes when organizing: ORGANIZE_SELECT 0, ORGANIZE_ALREADY 1.
 */
namespace Defines
{
	public enum E_GRAPH_TYPE
	{
		ORGANIZE_SELECT,
		ORGANIZE_ALREADY,
	}
}
