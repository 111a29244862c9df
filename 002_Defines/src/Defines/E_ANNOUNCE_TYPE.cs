namespace Defines
{
	public enum E_ANNOUNCE_TYPE
	{
		DRAMA,
		WEB = 82,   // SWebview.OnClickClose keeps the view open for a next announcement of type 82
	}
}
