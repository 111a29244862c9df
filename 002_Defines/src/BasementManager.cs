/*
 * Keeps one BaseByteData in a static field, rebuilt by each Init. Returns the row for an id, or
 * null when the id is absent.
 */
using UnityEngine;

public class BasementManager
{
	public static void Init()
	{
		BasementManager.baseByteData = new BaseByteData();
	}

	public static BaseByteData.Param Get(int iId)
	{
		if (BasementManager.baseByteData.param.GetDictionary().ContainsKey(iId))
		{
			return BasementManager.baseByteData.param.Find(iId);
		}
		return null;
	}

	public static BaseByteData baseByteData;
}
