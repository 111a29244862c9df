/*
 * Static access point for RaidSettingData. Init rebuilds the table on each call, Get hands the
 * raid id to Find with no presence check, and GetTable returns the whole table. Both getters throw
 * before Init, because byteData is still null.
 */
using ProtoBuf;

public class RaidSettingDataManager {

    /// <summary>
    /// レイド設定テーブルクラスのメンバー
    /// </summary>
    public static RaidSettingData byteData;

    /// <summary>
    /// 初期化
    /// </summary>
    public static void Init() {

        byteData = new RaidSettingData();
    }

    /// <summary>
    /// データ取得
    /// </summary>
    public static RaidSettingData.Param Get(int iRaidId) {
        return byteData.param.Find(iRaidId);
    }

    public static Table<int, RaidSettingData.Param> GetTable() {
        return byteData.param;
    }
}
