/*
 * Keeps the event mission rows in a static field built once by Init, and finds a row by episode
 * id.
 */
using ga.util;
using UnityEngine;

public class EventMissionDataManager : UnityEngine.MonoBehaviour
{
	public static void Init()
	{
		if (EventMissionDataManager.stData == null)
		{
			EventMissionDataManager.stData = new EventMissionByteData();
		}
	}

	public static EventMissionByteData.Param getEventMissionData(int iEpisodeId)
	{
		// Returns the first matching row, or null if none matches.
		EventMissionByteData.Param param = EventMissionDataManager.stData.param.Find((EventMissionByteData.Param item) => item.iEpisodeId == iEpisodeId);
		return param;
	}

	public static EventMissionByteData stData;
}
