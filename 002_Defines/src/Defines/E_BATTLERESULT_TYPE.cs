namespace Defines
{
	/// <summary>
	/// The result handed to SBattle.FadeOutStart: 0 success, 1 failed, 2 the mission left
	/// (SBattle.BATTLE_SCENE_STATE.F_OUT_EXIT).
	/// </summary>
	public enum E_BATTLERESULT_TYPE
	{
		SUCCESS,
		FAILED,
		MISSION_FAIL,
		MATERIALFEVER,
	}
}
