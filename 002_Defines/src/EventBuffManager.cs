using System.Collections.Generic;

/// <summary>
/// Static access to the event buff table.
/// </summary>
public class EventBuffManager
{
	public static EventBuffByteData eventBuffData;

	/// <summary>
	/// Each call reloads the table.
	/// </summary>
	public static void Init()
	{
		eventBuffData = new EventBuffByteData();
	}

	/// <summary>
	/// Returns null for an unknown id.
	/// </summary>
	public static EventBuffByteData.Param Get(int iId)
	{
		return eventBuffData.param.Find(iId);
	}
}
