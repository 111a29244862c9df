using System.Collections.Generic;

/// <summary>
/// Static access to the unit experience table; Get takes a level.
/// </summary>
public class ExpManager
{
	public static ExpByteData expData;

	/// <summary>
	/// Each call reloads the table.
	/// </summary>
	public static void Init()
	{
		expData = new ExpByteData();
	}

	/// <summary>
	/// Returns null for an unknown id.
	/// </summary>
	public static ExpByteData.Param Get(int iId)
	{
		return expData.param.Find(iId);
	}

	/// <summary>
	/// The highest level in the table.
	/// </summary>
	public static int GetUnitMaxLevel()
	{
		int iMax = 0;
		List<ExpByteData.Param> list = expData.param.GetList();
		for (int i = 0; i < list.Count; ++i)
		{
			if (iMax < list[i].iLevel)
				iMax = list[i].iLevel;
		}
		return iMax;
	}
}
