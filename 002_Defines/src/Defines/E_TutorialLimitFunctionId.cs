/*
 * One tutorial-limited function id, SORTIE_MISSION_MENU, with the value 105.
 */
namespace Defines
{
	public enum E_TutorialLimitFunctionId
	{
		SORTIE_MISSION_MENU = 105,
	}
}
