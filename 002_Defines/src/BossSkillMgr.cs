/*
 * Runs a boss tank's scripted skills and holds the keyword codes those skills are defined with.
 * CreateBossSkill builds a BossSkill_Default for a skill index and keeps it in a list.
 * StartBossSkill makes one skill current, and UpdateBossSkillMgr advances it each frame until
 * IsAction reports false, after which the current skill is cleared along with the condition target
 * list. Only one skill is current at a time, and queries such as IsNoDamage or
 * GetTargetPos_For_TopRot answer from it or give a neutral value when none runs. A separate
 * per-skill flag pair lets callers arm a skill and later ask whether it actually started.
 */
using UnityEngine;
using System.Collections.Generic;


public class BossSkillMgr 
{
	/// <summary>
	/// bCheckStartBossSkill arms the tracking; bIsStartBossSkill is set by SetStartBossSkill only
	/// while armed.
	/// </summary>
	public class CheckStartBossSkillData
	{
		public bool bCheckStartBossSkill;
		public bool bIsStartBossSkill;
	}

	public Tank _tank;

	protected List<BossSkillBase> _bossSkillList;

	protected BossSkillBase _curBossSkill;

	protected List<Tank> _conditionTargetList;
	public List<Tank> ConditionTargetList { 
		get { 
			return _conditionTargetList; 
		} 
	}

	public Dictionary<int, CheckStartBossSkillData> _checkStartBossSkillDataList = new Dictionary<int, CheckStartBossSkillData> ();

	/// <summary>
	/// Returns the first created skill whose data index matches, or null; needs CreateBossSkill to
	/// have run at least once, since the list is created there.
	/// </summary>
	public BossSkillBase GetBossSkillBase (int iSkillID) {
		BossSkillBase result = null;

		for (int i=0; i<_bossSkillList.Count; i++) {
			result = _bossSkillList [i];

			if (result == null)
				continue;

			if (result._bossSkillData == null)
				continue;

			if (result._bossSkillData._iIndex == iSkillID) {
				return result;
			}
		}
		return null;
	}

	/// <summary>
	/// Creates the entry on first use, and disarming also clears the started flag. Example: arming
	/// skill 5, then starting it, makes IsStartBossSkill(5) true; SetCheckStartBossSkill(5, false)
	/// turns it back to false.
	/// </summary>
	public void SetCheckStartBossSkill (int iBossSkillID, bool bIsCheck) {
		CheckStartBossSkillData current = null;

		if (_checkStartBossSkillDataList.ContainsKey (iBossSkillID) == false) {
			current = new CheckStartBossSkillData ();
			_checkStartBossSkillDataList.Add (iBossSkillID, current);
		} 
		
		current = _checkStartBossSkillDataList [iBossSkillID];
		current.bCheckStartBossSkill = bIsCheck;
		
		if (bIsCheck == false) {
			current.bIsStartBossSkill = false;
		}
	}

	public bool IsStartBossSkill (int iBossSkillID) {
		if (_checkStartBossSkillDataList.ContainsKey (iBossSkillID)) {
			return _checkStartBossSkillDataList [iBossSkillID].bIsStartBossSkill;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Does nothing for a skill that was never registered or is not armed, so starting an unarmed
	/// skill leaves IsStartBossSkill false.
	/// </summary>
	public void SetStartBossSkill (int iBossSkillID) {
		if (_checkStartBossSkillDataList.ContainsKey (iBossSkillID) == false) {
			return;
		}
		
		CheckStartBossSkillData data = _checkStartBossSkillDataList [iBossSkillID];
		
		if (data.bCheckStartBossSkill == false) {
			return;
		}
		
		data.bIsStartBossSkill = true;
	}

	/// <summary>
	/// Record codes read by BossSkillData. Each group has its own range with Start and End markers
	/// first and its commands after them, e.g. 201 and 202 bracket 203 to 208. Action commands
	/// start at 1003 and the Check_ codes at 2001; 1029 is not assigned.
	/// </summary>
	public enum KeyWord {
		Start_Define_Condition = 1, // 선행 조건.
		End_Define_Condition = 2,
		Check_PosID_Condition = 3,
		
		Start_Define_Skill = 101,
		End_Define_Skill = 102,
		Define_Skill_Type = 103,
		
		Start_Define_TargetPos = 201, // 명령 단위 이름.
		End_Define_TargetPos = 202,
		
		Target_For_TargetPos_Type = 203,
        TargetPos_Condition = 204,
        TargetPos_Count = 205,
        Add_TargetPos_1 = 206,

		Target_Type = 207,
		Target_Count = 208,
		
		Start_Define_Bullet = 301,
		End_Define_Bullet = 302,
		
		Bullet_Attack_Damage = 303,
		Bullet_Dir_TargetPosType = 304,
		Bullet_Speed = 305,
		RealTime_Hit_Effect = 306,
		RealTime_Hit_Sound = 307,
		Define_RealTime_Hit_Damage = 308,
		RealTime_Terrain_Hit_Effect = 309,
		
		Start_Define_CM_Sign = 401,
		End_Define_CM_Sign = 402,

		CM_Sign_Texture = 403,
		CM_Sign_Size= 404,
		CM_Sign_Pos_Type = 405,
		CM_Sign_Width_Size = 406,
		CM_Sign_Height_Size = 407,
		
		Start_Define_Action = 1001,
		End_Define_Action = 1002,
		
		Play_Ani = 1003,

		Play_Effect = 1004,
		Play_Hit_Effect = 1005,
		Play_Effect_TargetPos = 1006,

		Play_Sound = 1007,
		Play_Hit_Sound = 1008,

		TimeCountDown_Start = 1009,

		Bullet_Collision_Start = 1010,
		Bullet_Collision_End = 1011,

		Set_Damage = 1012,
		Set_TargetPos = 1013,
		Set_DelayTime = 1014,

		Reset_ReloadTime = 1015,

		Start_Move_Dir_Time = 1016,
		Stop_Move_Dir_Time = 1017,

		Change_Move_Ani = 1018,

		Change_AI_AttackType = 1019,

		Using_Skill = 1020,


		Pause_Move = 1021,


		Set_AI_ONOFF = 1022,
		Play_Effect_Rotation_Y_TargetPos = 1023,

		Start_Move_Bullet = 1024,


		AppearDisappear_Model = 1025,
		Warp_To_TargetPos = 1026,

		Show_CM_Sign = 1027,
		Hide_CM_Sign = 1028,

		Play_Effect_Rotation_All_TargetPos = 1030,
		Start_Move_Dir_Distance = 1031,
		Stop_Move_Dir_Distance = 1032,
		Set_TankTop_Rotation = 1033,

		Play_Moving_Effect = 1034,

		Start_Check_Damaged = 1035,
		End_Check_Damaged = 1036,
		Set_No_Damage_OnOff = 1037,

		Set_Target = 1038,
		Set_Damage_On_Target = 1039,

		Play_Effect_On_Target = 1040,
		Play_Sound_On_Target = 1041,

		TimeCountDown_Cancel = 1042,

		Stop_Sound = 1043,

		Change_Idle_Ani = 1044,

		Check_TimeCountDown_End = 2001,
		Check_Ani_Frame_End = 2002,
		Check_Bullet_Make_Complete = 2003,
		Check_DelayTime_End = 2004,
		Check_Move_Dir_Time_End = 2005,
		Check_Move_Dir_Distance_End = 2006,

	}
	
	public BossSkillMgr ()
	{
	}
	/// <summary>
	/// UpdateBossSkillMgr does nothing until a tank is set here.
	/// </summary>
	public void InitBossSkillMgr (Tank tank) {
		_tank = tank;
	}

	/// <summary>
	/// Each call creates and registers a new skill, even for an index already created;
	/// GetBossSkillBase then finds the first one.
	/// </summary>
	public BossSkillBase CreateBossSkill (int iSkillIndex) {
		if (_bossSkillList == null) {
			_bossSkillList = new List<BossSkillBase> ();
		}
		return __createSkill (iSkillIndex);
	}

	public bool IsBuffTypeBossSkill () {
		if (_curBossSkill == null) {
			return false;
		}

		return _curBossSkill._bossSkillData._skillType == BossSkillData.eSkillType.eBuffSkill ? true : false;
	}

	public bool IsBossSkillAction () {
		return _curBossSkill != null ? true : false;
	}

	public bool IsBossSkillAction_TopRot () {
		return IsBossSkillAction () && _curBossSkill.IsTopRot ? true : false;
	}

	public Vector3 GetTargetPos_For_TopRot () {
		if (_curBossSkill == null) return Vector3.zero;

		return _curBossSkill.TopRotTargetPos;
	}

	/// <summary>
	/// A tank already in the list, compared by reference, is not added twice.
	/// </summary>
	public void AddConditionTargetList (Tank _tank) {
		if (_conditionTargetList == null) {
			_conditionTargetList = new List<Tank> ();
		}
		for (int i=0; i<_conditionTargetList.Count; i++) {
			if (_conditionTargetList[i] == _tank) {
				return;
			}
		}
		_conditionTargetList.Add (_tank);
	}
	
	public void ResetConditionTargetList () {
		if (_conditionTargetList != null) {
			_conditionTargetList.Clear ();
		}
	}

	/// <summary>
	/// The skill is made current before StartSkill runs. On success it gets an immediate zero-time
	/// update, so its first step happens on the start frame, and the start flag is recorded; on
	/// failure it is cleared at once.
	/// </summary>
	public void StartBossSkill (BossSkillBase bossSkill) {
		if (bossSkill == null) {
			return;
		}

		_curBossSkill = bossSkill;
		bool bStart = _curBossSkill.StartSkill ();
		if (bStart) {
			_curBossSkill.UpdateSkill (0f);
			SetStartBossSkill (bossSkill._bossSkillData._iIndex);
		} else {
			EndBossSkill ();
		}
	}

	protected void EndBossSkill () {
		_curBossSkill = null;
		ResetConditionTargetList ();
	}

	/// <summary>
	/// Unlike the natural end in UpdateBossSkillMgr, this calls the skill's StopSkill and hides the
	/// boss countdown display.
	/// </summary>
	public void StopBossSkill () {
		if (_curBossSkill == null) {
			return;
		}

		_curBossSkill.StopSkill ();
		_curBossSkill = null;
		ResetConditionTargetList ();

		SBattle._this._uiAttack.OnOffBossCountDown (false);
	}

	/// <summary>
	/// Stops at the first sign whose icon is missing or not enabled, leaving the remaining signs
	/// unrefreshed for this call.
	/// </summary>
	public void UpdateBossSign () {
		if (_curBossSkill == null)
			return;

		BossSkillBase.CMSign sign = null;
		
		for (int i=0; i<_curBossSkill._cmSignList.Count; i++) {
			sign = _curBossSkill._cmSignList [i];

			if (sign.icon == null || sign.icon._bEnableSetActive == false)
			{
				return;
			}

			sign.icon.SetIcon ();
		}
	}

	/// <summary>
	/// While the tank is dead the current skill is kept but not updated.
	/// </summary>
	public void UpdateBossSkillMgr (float fDeltaTime) {
		if (_tank == null) return;
		
		if (IsBossSkillAction ()) {
			if (_tank.IsDead == false) {
				_curBossSkill.UpdateSkill (fDeltaTime);
				
				if (_curBossSkill.IsAction () == false) {
					EndBossSkill ();
				}
			}
		}
	}
	
	/// <summary>
	/// Returns true only when the damage was passed to a running skill that is checking damage.
	/// </summary>
	public bool OnDamaged_PreDamage (Tank _attacker, int iDamage) {
		if (_attacker == null || _curBossSkill == null || _curBossSkill.IsCheckDamaged () == false) {
			return false;
		}
		
		_curBossSkill.OnDamaged_PreDamage (_attacker, iDamage);
		
		return true;
	}

	public bool IsNoDamage () {
		if (_curBossSkill == null) {
			return false;
		}

		return _curBossSkill.IsNoDamage ();
	}

	/// <summary>
	/// Always builds BossSkill_Default; InitSkill receives this manager and the index before the
	/// skill is listed.
	/// </summary>
	protected BossSkillBase __createSkill (int iSkillIndex) {
		BossSkillBase result = null;
		
		result = new BossSkill_Default ();
		result.InitSkill (this, iSkillIndex);

		_bossSkillList.Add (result);

		return result;
	}
}
