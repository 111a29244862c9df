using System.Collections.Generic;

/// <summary>
/// Static access to what the fame recruits give; Get takes a gatya index.
/// </summary>
public class FameGatyaObjectManager
{
	public static FameGatyaObjectByteData fameGatyaObjectData;

	/// <summary>
	/// Each call reloads the table.
	/// </summary>
	public static void Init()
	{
		fameGatyaObjectData = new FameGatyaObjectByteData();
	}

	/// <summary>
	/// Returns null for an unknown id.
	/// </summary>
	public static FameGatyaObjectByteData.Param Get(int iId)
	{
		return fameGatyaObjectData.param.Find(iId);
	}

	public static List<FameGatyaObjectByteData.Param> GetList()
	{
		return fameGatyaObjectData.param.GetList();
	}
}
