/*
 * Parts manage scene states: NONE 0, DESTRUCTION 1, KEEP 2.
 */
namespace Defines
{
	public enum E_PARTSMANAGE_SCENE_STATE
	{
		NONE,
		DESTRUCTION,
		KEEP,
	}
}
