/*
 * Three raid chat categories, numbered 0 to 2 in declared order.
 */
namespace Defines
{
	public enum E_RAID_CHATTING_CATEGORY
	{
		eWhen_OtherReceiver_Entrance_Mission,
		eWhen_OtherReceiver_Complete_Mission,
		eWhen_LastAttack_Whom_AnotherPlayer,
	}
}
