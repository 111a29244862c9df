/*
 * Singleton that owns the loaded skill table, skill group table and per-skill use counts, and
 * serves lookups by id. Init must run before any lookup.
 */
using UnityEngine;
using System.Collections.Generic;
using ga.util;

public class SkillManager : Singleton<SkillManager> {

	private SkillData _skillData;
	private SkillGroupData _skillGroupData;
    private List<CurrentUseNum> _listCurrentUseNum;

	/// <summary>
	/// Builds both tables, which read their buffers from SharedData immediately, and starts an
	/// empty use-count list.
	/// </summary>
	public override void Init()
	{
		_skillData = new SkillData();
		_skillGroupData = new SkillGroupData();
		_listCurrentUseNum = new List<CurrentUseNum>();
	}
    // 팝업 창에서 스킬 정보 레퍼런스
    public SkillData.Param GetSkillData(int iSkillId)
    {
        // Ids of 0 or below return null without logging. An unknown positive id logs an error and
        // returns null.
        if (iSkillId <= 0)
            return null;

        SkillData.Param data_param = _skillData.param.Find(iSkillId);
        if (data_param == null)
        {
            Debug.LogError("[SkillData call in GetSkillData] Error\ni_SkillId:" + iSkillId + " was not found.");
            return null;
        }
        return data_param;
	}

    public SkillGroupData.Param GetSkillGroupData(int iIndex)
    {
        // Same rule as GetSkillData: non-positive indices return null silently, and unknown ones
        // are logged.
        if (iIndex <= 0)
            return null;

        SkillGroupData.Param data_param = _skillGroupData.param.Find(iIndex);
        if (data_param == null)
        {
            Debug.LogError("[SkillGroupData call in GetSkillGroupData] Error\ni_SkillGroupId:" + iIndex + " was not found.");
            return null;
        }
        return data_param;
    }
		
	public int GetSkillUseNum(int i_SkillId)
	{
		// Linear search by skill id. Returns 0 when no record exists for that id.
		CurrentUseNum stData = _listCurrentUseNum.Find(item => item.m_SkillId == i_SkillId);
		if(stData == null)	return 0;
		return stData.m_UseNumber;
	}

    [System.Serializable]
    private class CurrentUseNum
    {
        public int m_SkillId;
        public int m_UseNumber;

        public CurrentUseNum(int iSkillId)
        {
            m_SkillId = iSkillId;
            m_UseNumber = 0;
        }
    }

    public void GetWhatNotInBattle(SkillData.Param stSkillData)
    {
    }
}
