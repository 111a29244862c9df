/*
 * Looks banner rows up by id in a static list that is built once. Init must run first.
 */
using Stream = System.IO.Stream;
using File = System.IO.File;
using Path = System.IO.Path;
using FileStream = System.IO.FileStream;
using UnityEngine;
using System.IO;

public class BaseBannerManager
{
	public static void Init()
	{
		if (BaseBannerManager.stData == null)
		{
			BaseBannerManager.stData = new BaseBannerByteData();
		}
	}

	public static BaseBannerByteData.Param GetBannerData(int iBannerId)
	{
		// List.Find scans in order and returns null when no row has the id.
		BaseBannerByteData.Param param = BaseBannerManager.stData.param.Find((BaseBannerByteData.Param item) => item.iId == iBannerId);
		return param;
	}

	public static BaseBannerByteData stData;
}
