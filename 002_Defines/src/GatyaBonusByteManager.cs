using System.Collections.Generic;

/// <summary>
/// Static access to the bonus recruit table.
/// </summary>
public class GatyaBonusByteManager
{
	public static GatyaBonusByteData gatyaBonusData;

	/// <summary>
	/// Each call reloads the table.
	/// </summary>
	public static void Init()
	{
		gatyaBonusData = new GatyaBonusByteData();
	}

	public static List<GatyaBonusByteData.Param> GetList()
	{
		return gatyaBonusData.param.GetList();
	}
}
