namespace Defines
{
	/// <summary>
	/// Passed as the object kind of an STInventory.
	/// </summary>
	public enum E_INVENTORY_TYPE
	{
		MATERIAL = E_OBJECT_KIND.MATERIAL,
	}
}
