/// <summary>
/// Sound ids of the UI sounds played by id through SoundManager.
/// </summary>
public class Sound
{
	public enum _UI
	{
		FEVER_START,
		FEVER_BEFORE_EXPLOSION,
		FEVER_FX_EXPLOSION_AIRBURST,
		FEVER_FX_EXPLOSION_AIRBURST_2,
		FEVER_FX_EXPLOSION_AIRBURST_3,
		FEVER_END_502S,
	}
}
