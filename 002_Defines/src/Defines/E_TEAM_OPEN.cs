namespace Defines
{
	/// <summary>
	/// In opening order (compared with < and >=).
	/// </summary>
	public enum E_TEAM_OPEN
	{
		T_1,
		T_1_4,
		T_1_4_5,
		T_1_4_5_2,
		T_1_4_5_2_3,
	}
}
