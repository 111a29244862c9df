using System.Collections.Generic;

/// <summary>
/// Static access to the fame recruit table.
/// </summary>
public class FameGatyaSettingManager
{
	public static FameGatyaSettingByteData fameGatyaData;

	/// <summary>
	/// Each call reloads the table.
	/// </summary>
	public static void Init()
	{
		fameGatyaData = new FameGatyaSettingByteData();
	}

	public static List<FameGatyaSettingByteData.Param> GetList()
	{
		return fameGatyaData.param.GetList();
	}
}
