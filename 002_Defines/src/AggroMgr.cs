/*
 * Keeps a running aggro total for each tank ID. AddAggroValue creates an entry or adds to it,
 * UpdateAggroMgr lowers every entry over time, and GetAggro reads a total. Entries are removed
 * only when the whole dictionary is cleared.
 */
using UnityEngine;
using System.Collections.Generic;

public class AggroMgr
{
    public class AggroData
    {
        public int _iTankID;
        public int _iCurAggro;
        public float _fDeltaTime;
    };

    protected Dictionary<int, AggroData> _aggroDataList = new Dictionary<int, AggroData>();
    protected float _fReducingTime = 1.0f;
    protected int _iReducingValue = 100;
    
    public void InitAggroMgr()
    {
        _aggroDataList.Clear();
    }

    public void ResetAggroMgr()
    {
        _aggroDataList.Clear();
    }

    public void UpdateAggroMgr(float fDeltaTime)
    {
        foreach (KeyValuePair<int, AggroData> curData in _aggroDataList)
        {
            curData.Value._fDeltaTime += fDeltaTime;

            // Each entry drops at most one step per call. With a 1.0 period and a 2.5 delta, the
            // timer goes from 2.5 to 1.5 and aggro drops by 100 once; the leftover 1.5 triggers
            // another step on the next call.
            if(curData.Value._fDeltaTime > _fReducingTime)
            {
                curData.Value._fDeltaTime -= _fReducingTime;
                curData.Value._fDeltaTime = Mathf.Max(0.0f, curData.Value._fDeltaTime);

                curData.Value._iCurAggro -= _iReducingValue;
                curData.Value._iCurAggro = Mathf.Max(0, curData.Value._iCurAggro);
            }
        }
    }

    public void AddAggroValue(int iTankID, int iDamage)
    {
        if(_aggroDataList.ContainsKey(iTankID) == false)
        {
            AggroData newData = new AggroData();

            newData._iTankID = iTankID;
            newData._iCurAggro = iDamage;
            newData._fDeltaTime = 0.0f;

            _aggroDataList.Add(iTankID, newData);
        }
        else
        {
            _aggroDataList[iTankID]._iCurAggro += iDamage;
        }
    }

    /// <summary>
    /// An unknown ID reads as 0, the same as an entry that has fully decayed.
    /// </summary>
    public int GetAggro(int iTankID)
    {
        if(_aggroDataList.ContainsKey(iTankID) == false)
        {
            return 0;
        }

        return _aggroDataList[iTankID]._iCurAggro;
    }
}
