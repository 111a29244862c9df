/// <summary>
/// A unit's partner flag (iPartnerFlag).
/// </summary>
public enum USER_PARTY_STATE
{
	none,
	weakness = -1,
	best = 1,
}
