/*
 * Three battle conversation modes, numbered 0 to 2 in declared order.
 */
namespace Defines
{
	public enum E_CONVERSATION_BATTLE
	{
		NOTSTOP_TIME,
		STOP,
		BATTLE_START,
	}
}
