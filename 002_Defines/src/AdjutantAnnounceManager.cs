/*
 * Builds the adjutant announcement data once, on the first Init, and keeps it in a static field.
 */
using UnityEngine;

public class AdjutantAnnounceManager
{
	public static void Init()
	{
		if (AdjutantAnnounceManager.stData == null)
		{
			AdjutantAnnounceManager.stData = new AdjutantAnnounceByteData();
		}
	}

	public static AdjutantAnnounceByteData stData;
}
