/*
 * Init builds the shared table; byteData stays null until Init runs.
 */
using UnityEngine;

public class TutorialLimitFunctionManager
{
	public static TutorialLimitFunctionByteData byteData;

	public static void Init()
	{
		byteData = new TutorialLimitFunctionByteData();
	}
}
