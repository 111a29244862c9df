/// <summary>
/// Lists three nations, with NONE first so it takes value zero.
/// </summary>
public enum E_NATION
{
	NONE,
	JPN,
	ENG,
	KOR,
}
