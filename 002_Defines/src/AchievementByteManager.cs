/*
 * Holds one lazily built achievement table in a static field and looks rows up by id. Init must
 * run before Get.
 */
using Stream = System.IO.Stream;
using File = System.IO.File;
using Path = System.IO.Path;
using FileStream = System.IO.FileStream;
using UnityEngine;
using System.IO;

public class AchievementByteManager
{
	public static void Init()
	{
		if (AchievementByteManager.achieveData == null)
		{
			AchievementByteManager.achieveData = new AchievementByteData();
		}
	}

	public static AchievementByteData.Param Get(int iId)
	{
		// Checks the key first, so a missing id returns null.
		if (AchievementByteManager.achieveData.param.GetDictionary().ContainsKey(iId))
		{
			return AchievementByteManager.achieveData.param.Find(iId);
		}
		return null;
	}

	public static AchievementByteData achieveData;
}
