/*
 * Keeps the artist and actor table in a private static field. Init replaces it on every call.
 */
using Stream = System.IO.Stream;
using File = System.IO.File;
using Path = System.IO.Path;
using FileStream = System.IO.FileStream;
using UnityEngine;
using System.IO;

public class ArtistAndActorManager
{
	public static void Init()
	{
		ArtistAndActorManager._dataArtistAndActor = new ArtistAndActorData();
	}

	public static ArtistAndActorData GetData()
	{
		return ArtistAndActorManager._dataArtistAndActor;
	}

	public static ArtistAndActorData.Param Get(int iActorId)
	{
		// Before Init has run, lookups return null instead of failing.
		if (ArtistAndActorManager._dataArtistAndActor == null)
		{
			return null;
		}
		ArtistAndActorData.Param param = ArtistAndActorManager._dataArtistAndActor.param.Find(iActorId);
		return param;
	}

	private static ArtistAndActorData _dataArtistAndActor = null;
}
