namespace Defines
{
	public enum E_PARTY_COMPOSITION
	{
		NONE,
	}
}
