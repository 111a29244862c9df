using System.Collections.Generic;

/// <summary>
/// Static access to the field object table.
/// </summary>
public class FieldObjectDataManager
{
	public static FieldObjectData fieldObjectData;

	/// <summary>
	/// Each call reloads the table.
	/// </summary>
	public static void Init()
	{
		fieldObjectData = new FieldObjectData();
	}

	/// <summary>
	/// Returns null for an unknown id.
	/// </summary>
	public static FieldObjectData.Param Get(int iId)
	{
		return fieldObjectData.param.Find(iId);
	}
}
