namespace Defines
{
	/// <summary>
	/// Bit flags of the login response's Temp.
	/// </summary>
	[System.Flags]
	public enum E_SERVER_TEMP
	{
		LOGIN_BONUS = 1,
	}
}
