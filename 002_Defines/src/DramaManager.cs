using System.Collections.Generic;

/// <summary>
/// Static access to the drama table; Get takes an episode id.
/// </summary>
public class DramaManager
{
	public static DramaByteData dramaData;

	/// <summary>
	/// Each call reloads the table.
	/// </summary>
	public static void Init()
	{
		dramaData = new DramaByteData();
	}

	/// <summary>
	/// Returns null for an unknown id.
	/// </summary>
	public static DramaByteData.Param Get(int iId)
	{
		return dramaData.param.Find(iId);
	}

	public static List<DramaByteData.Param> GetList()
	{
		return dramaData.param.GetList();
	}
}
