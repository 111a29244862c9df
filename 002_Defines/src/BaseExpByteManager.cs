/*
 * Rebuilds the level experience table on each Init and reads it by level.
 */
using Stream = System.IO.Stream;
using File = System.IO.File;
using Path = System.IO.Path;
using FileStream = System.IO.FileStream;
using UnityEngine;
using System.IO;

public class BaseExpByteManager
{
	public static void Init()
	{
		BaseExpByteManager.byteData = new BaseExpByteData();
	}

	public static BaseExpByteData.Param Get(int iLevel)
	{
		return BaseExpByteManager.byteData.param.Find(iLevel);
	}

	/// <summary>
	/// Needs rows for both iLevel and iLevel + 1. If either is missing, it returns false and leaves
	/// both ref values untouched. For level 3, it sets iCurExp to level 3's total exp and iNextExp
	/// to level 4's.
	/// </summary>
	public static bool GetExpForNext(int iLevel, ref int iCurExp, ref int iNextExp)
	{
		BaseExpByteData.Param param = BaseExpByteManager.byteData.param.Find(iLevel);
		BaseExpByteData.Param param2 = BaseExpByteManager.byteData.param.Find(iLevel + 1);
		if (param == null || param2 == null)
		{
			return false;
		}
		iCurExp = param.iTotalExp;
		iNextExp = param2.iTotalExp;
		return true;
	}

	public static BaseExpByteData byteData;
}
