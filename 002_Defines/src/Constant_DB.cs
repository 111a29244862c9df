/// <summary>
/// Text ids of fixed labels, read with TextManager.Get(id, TextManager.E_TYPE.TEXT).
/// </summary>
public class Constant_DB
{
	public enum TEXT
	{
		PARTY_COMMANDER_COMMANDER_TEXT = 2101,
		PARTY_COMMANDER_ATTACKER_TEXT = 2100,
		PARTY_COMMANDER_DRIVER_TEXT = 2102,
		ORGANIZE_EQUIPED = 3502,
		UNIT_MANAGMENT_TEXT_11 = 11,
	}
}
