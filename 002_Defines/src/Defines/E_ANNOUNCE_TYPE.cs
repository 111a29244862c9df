namespace Defines
{
	public enum E_ANNOUNCE_TYPE
	{
		DRAMA,
		WEB,
	}
}
