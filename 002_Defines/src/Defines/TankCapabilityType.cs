/*
 * Capability kinds numbered 0 to 7; HP, Radius and Speed tag log entries.
 */
namespace Defines
{
	public enum TankCapabilityType
	{
		Attack,
		Accuracy,
		HP,
		Reduction,
		Accel,
		CriticalPercent,
		Radius,
		Speed,
	}
}
