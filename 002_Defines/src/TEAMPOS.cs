/// <summary>
/// The three crew places of a team (commander, attacker, driver).
/// </summary>
public enum TEAMPOS
{
	MAX = 3,
}
