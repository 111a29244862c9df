namespace Defines
{
	public enum E_ITEM_ID
	{
		FUEL_HALF,
		EPISODE_CONTINUE,
	}
}
