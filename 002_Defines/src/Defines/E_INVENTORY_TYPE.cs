namespace Defines
{
	/// <summary>
	/// Passed as the object kind of an STInventory: the inventory holds items (ItemData), which the
	/// readers of iObjectKind (CellFuelList, PopupFuel) name and draw as E_OBJECT_KIND.ITEM, as
	/// SUnitRecruitFame passes for inventory entries.
	/// </summary>
	public enum E_INVENTORY_TYPE
	{
		MATERIAL = E_OBJECT_KIND.ITEM,
	}
}
