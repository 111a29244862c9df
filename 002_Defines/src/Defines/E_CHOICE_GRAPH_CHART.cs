/*
 * Graph display choice: RADAR_CHART is 0, NONE_VIEW is 1.
 */
namespace Defines
{
	public enum E_CHOICE_GRAPH_CHART
	{
		RADAR_CHART,
		NONE_VIEW,
	}
}
