namespace Defines
{
	public enum E_GATYA_UNIT_CATEGORY
	{
		ONLY_ICON,
		PICKUP,
		NEW,
	}
}
