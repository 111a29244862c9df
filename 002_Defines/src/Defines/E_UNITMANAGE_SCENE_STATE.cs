/*
 * Unit manage scene states from NONE 0 to SUCCESSION 4.
 */
namespace Defines
{
	public enum E_UNITMANAGE_SCENE_STATE
	{
		NONE,
		FIRE,
		KEEP,
		EVOLUTION,
		SUCCESSION,
	}
}
