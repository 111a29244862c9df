/*
 * Serves lookups into PlayerExpData by player level as a singleton. Init must run before any
 * getter, because each getter first calls GetPlayerMaxLv, which reads _stData. Every getter clamps
 * a level above the table maximum down to that maximum, then looks the row up with Find. Levels
 * below the lowest key are passed through unchanged.
 */
using ProtoBuf;
using ga.util;

public class PlayerExpMgr : Singleton< PlayerExpMgr> {
    
    private PlayerExpData           _stData;

    public override void Init() {
        // Runs the Singleton base setup before the table is built.
        base.Init();

        _stData = new PlayerExpData();
    }

    /// <summary>
    /// データ取得
    /// </summary>
    public PlayerExpData.Param GetData( int iPlayerLv) {

        // Example: if the last row is level 100, GetData(150) returns the level 100 row, while
        // GetData(100) is looked up as given.
        int maxLv = GetPlayerMaxLv();
        if( iPlayerLv > maxLv) {
            iPlayerLv = maxLv;
        }

        PlayerExpData.Param data = _stData.param.Find( iPlayerLv);
        return data;
    }

    /// <summary>
    /// 必要経験値取得
    /// </summary>
    public int GetExp( int iPlayerLv) {
        int maxLv = GetPlayerMaxLv();
        if( iPlayerLv > maxLv) {
            iPlayerLv = maxLv;
        }

        PlayerExpData.Param data = _stData.param.Find( iPlayerLv);
        // There is no null check here: if Find returns null for the level, reading iExp throws a
        // NullReferenceException.
        return data.iExp;
    }

    /// <summary>
    /// 経験値総量取得
    /// </summary>
    public int GetTotalExp( int iPlayerLv) {
        int maxLv = GetPlayerMaxLv();
        if( iPlayerLv > maxLv) {
            iPlayerLv = maxLv;
        }

        PlayerExpData.Param data = _stData.param.Find( iPlayerLv);
        return data.iTotalExp;
    }

    /// <summary>
    /// 装備数の増加があるかの確認
    /// </summary>
    public bool IsPartsCountUp( int iPlayerLv) {
        int maxLv = GetPlayerMaxLv();
        if( iPlayerLv > maxLv) {
            iPlayerLv = maxLv;
        }

        PlayerExpData.Param data = _stData.param.Find( iPlayerLv);
        // A zero increase at this level gives false; any other value, even a negative one, gives
        // true.
        if( data.iUpPartsCount == 0) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 装備所持上限取得
    /// </summary>
    public int GetMaxPartsCount( int iPlayerLv) {
        int maxLv = GetPlayerMaxLv();
        if( iPlayerLv > maxLv) {
            iPlayerLv = maxLv;
        }

        PlayerExpData.Param data = _stData.param.Find( iPlayerLv);
        return data.iMaxPartsCount;
    }

    /// <summary>
    /// 所持指揮官総数取得
    /// </summary>
    public int GetMaxUnitCount( int iPlayerLv) {
        int maxLv = GetPlayerMaxLv();
        if( iPlayerLv > maxLv) {
            iPlayerLv = maxLv;
        }

        PlayerExpData.Param data = _stData.param.Find( iPlayerLv);
        return data.iMaxUnitCount;
    }

    /// <summary>
    /// 燃料最大値の増加があるかの確認
    /// </summary>
    public bool IsUpFuel( int iPlayerLv) {
        int maxLv = GetPlayerMaxLv();
        if( iPlayerLv > maxLv) {
            iPlayerLv = maxLv;
        }

        PlayerExpData.Param data = _stData.param.Find( iPlayerLv);
        // Same rule as IsPartsCountUp: only an iUpFuel of 0 gives false.
        if( data.iUpFuel == 0) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 燃料の最大量取得
    /// </summary>
    public int GetMaxFuel( int iPlayerLv) {
        int maxLv = GetPlayerMaxLv();
        if( iPlayerLv > maxLv) {
            iPlayerLv = maxLv;
        }

        PlayerExpData.Param data = _stData.param.Find( iPlayerLv);
        // Among the getters that read a field, only this one checks for a missing row, returning 0
        // instead.
        if( data != null) {
            return data.iMaxfuel;
        }
        return 0;
    }

    /// <summary>
    /// プレイヤーのレベル上限
    /// </summary>
    public int GetPlayerMaxLv() {
        // The maximum is the level of the last entry in list order, not the largest level found by
        // a search, so it depends on rows being stored in ascending level. An empty table makes
        // the index -1, and the indexer throws.
        int last = _stData.param.GetList().Count;
        PlayerExpData.Param data = _stData.param.GetList()[last - 1];

        return data.iLevel;
    }
}
