/// <summary>
/// Text ids of fixed labels, read with TextManager.Get(id, TextManager.E_TYPE.TEXT).
/// </summary>
public class Constant_DB
{
	public enum TEXT
	{
		PARTY_COMMANDER_COMMANDER_TEXT,
		PARTY_COMMANDER_ATTACKER_TEXT,
		PARTY_COMMANDER_DRIVER_TEXT,
		ORGANIZE_EQUIPED,
		UNIT_MANAGMENT_TEXT_11,
	}
}
