using System.Collections.Generic;

/// <summary>
/// Static access to the recruit settings table (GatyaSettingData).
/// </summary>
public class GatyaSettingByteManager
{
	public static GatyaSettingByteData gatyaData;

	/// <summary>
	/// Each call reloads the table.
	/// </summary>
	public static void Init()
	{
		gatyaData = new GatyaSettingByteData();
	}
}
