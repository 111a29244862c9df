/// <summary>
/// Two toast looks; DEFAULT comes first, so it is value zero.
/// </summary>
public enum E_TOAST_TYPE
{
	DEFAULT,
	DARK,
}
