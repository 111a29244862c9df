/*
 * Singleton wrapper that builds PreparedData in Init and hands out the whole table, its header row
 * count, its list, or single rows by id. GetPreparedData returns null both before Init and for an
 * unknown id; the other getters assume Init has run.
 */
using ProtoBuf;
using System.Collections.Generic;
using ga.util;


public class PreparedDataMgr : Singleton<PreparedDataMgr>
{
    private PreparedData _dataPrepared;


    public override void Init()
    {
        _dataPrepared = new PreparedData();
    }

    public PreparedData GetData()
    {
        return _dataPrepared;
    }

    /// <summary>
    /// Returns the header's row count, which can differ from GetList().Count.
    /// </summary>
    public int GetRow()
    {
        return _dataPrepared.iRow;
    }

    public PreparedData.Param GetPreparedData( int iPreparedId)
    {
        if ( _dataPrepared == null)
        {
            return null;
        }

        PreparedData.Param data = null;
        if( _dataPrepared.dic.ContainsKey( iPreparedId))
        {
            data = _dataPrepared.dic[ iPreparedId];
        }
        return data;
    }


    /// <summary>
    /// プレパレートリスト取得
    /// </summary>
    public List<PreparedData.Param> GetList() {
        return _dataPrepared.param;
    }
}
