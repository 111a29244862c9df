/// <summary>
/// Decides whether the enemy special-attack warning shows, using the first enemy that is alive,
/// active, has an AI controller and has a non-negative wait. Only that enemy is considered. A wait
/// over 10 or a hidden renderer sets the interval to 999 and leaves the warning off. Otherwise the
/// warning is on, and the interval keeps the smallest wait seen unless a forced update overwrites
/// it.
/// </summary>
public class SpecialAttack
{
	private bool m_Valid = false;
	private int m_Interval = 99;		//!< 敵の特殊攻撃開始までのインターバル

	public SpecialAttack()
	{
	}

	//! 特殊攻撃予報の表示更新
	public void UpdateSpAtk(bool i_ForceUpdate = false)
	{
		BattleTankManager btm = ga.util.SingletonMono<BattleTankManager>.instance;
		System.Collections.Generic.List<Tank> enemyList = btm.GetTankList(Defines.E_TANK_SIDE.ENEMY);
		m_Valid = false;

		foreach (Tank enemy in enemyList) {
			if (enemy.IsDead || !enemy.IsActive) {
				continue;
			}

			if (enemy._AiController == null) {
				continue;
			}

			int waitTime = (int)enemy._AiController.GetWaitSpecialAttackInterval();
			if (waitTime < 0) {
				continue;
			}

			if (waitTime > 10 || !enemy.IsEnableRenderer) {
				m_Interval = 999;
				break;
			}

			m_Valid = true;
			if (i_ForceUpdate || waitTime < m_Interval) {
				m_Interval = waitTime;
			}

			break;
		}

		// Passing false as the second argument stops SetVisible from calling back into this
		// method.
		SetVisible(m_Valid, false);
	}

	//! 特殊攻撃予報の範囲・表示位置の更新
	public void UpdateSpAtkRangePosScale()
	{
	}

	//! 特殊攻撃の予告表示 ON/OFF
	public void SetVisible(bool i_Visible, bool i_Update = true)
	{
		// Only a request that is both visible and updating forces a refresh, which resets the
		// interval to the current wait.
		if (i_Update && i_Visible) {
			UpdateSpAtk(true);
		}
	}

	public void SetStageSize(float i_StageSizeX, float i_StageSizeY, float i_MapStageSizeX, float i_MapStageSizeY, float i_MapStageOffsetX, float i_MapStageOffsetY)
	{
		return;
	}

	public void SetMoveOffset(float i_X, float i_Y)
	{
		return;
	}

	public void SetLwfScaleBase(float i_Scale)
	{
	}
}
