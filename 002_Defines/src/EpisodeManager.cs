using ga.util;

/// <summary>
/// Holds the episode table. Init must run before PreparedDataMgr.Init.
/// </summary>
public class EpisodeManager : Singleton<EpisodeManager>
{
	public enum E_EPISODE_ID
	{
	}

	private EpisodeData _data;

	public override void Init()
	{
		_data = new EpisodeData();
	}

	public EpisodeData GetData()
	{
		return _data;
	}

	/// <summary>
	/// Returns null for an unknown episode.
	/// </summary>
	public EpisodeData.Param GetEpisodeData(int iEpisodeId)
	{
		EpisodeData.Param param = null;
		_data.dic.TryGetValue(iEpisodeId, out param);
		return param;
	}
}
