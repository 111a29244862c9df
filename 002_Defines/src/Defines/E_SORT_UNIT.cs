namespace Defines
{
	/// <summary>
	/// The sort toggles end in the value they select.
	/// </summary>
	public enum E_SORT_UNIT
	{
		OBTAIN,
		NAME,
		LEVEL_HIGH,
		RARE_HIGH,
		RARE_LOW,
		SAME_TYPE,
		ATTACK_HIGH,
		ACCURACY_HIGH,
		HP_HIGH,
		HIT_STOP_REDUCTION_HIGH,
		ACCELERATION_HIGH,
	}
}
