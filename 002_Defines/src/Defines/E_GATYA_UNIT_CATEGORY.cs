namespace Defines
{
	public enum E_GATYA_UNIT_CATEGORY
	{
		ONLY_ICON = 1,	// the table's values (GatyaUnitByteData.Datas.eCategory: 1 icon only, 2 pickup, 3 new)
		PICKUP,
		NEW,
	}
}
