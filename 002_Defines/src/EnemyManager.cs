using System.Collections.Generic;

/// <summary>
/// Static access to the enemy table (EnemyData).
/// </summary>
public class EnemyManager
{
	public static EnemyData enemyData;

	/// <summary>
	/// Each call reloads the table.
	/// </summary>
	public static void Init()
	{
		enemyData = new EnemyData();
	}

	/// <summary>
	/// Returns null for an unknown id.
	/// </summary>
	public static EnemyData.Param Get(int iId)
	{
		return enemyData.param.Find(iId);
	}
}
