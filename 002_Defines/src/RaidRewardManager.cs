/*
 * Static access point for RaidRewardData. Init rebuilds the table on every call, Get passes the id
 * straight to Find with no presence check, and GetTable exposes the whole table. Both getters
 * throw before Init, because byteData is still null.
 */
using ProtoBuf;

public class RaidRewardManager {

    /// <summary>
    /// レイド報酬テーブルクラスのメンバー
    /// </summary>
    public static RaidRewardData byteData;

    /// <summary>
    /// 初期化
    /// </summary>
    public static void Init() {

        byteData = new RaidRewardData();
    }

    /// <summary>
    /// データ取得
    /// </summary>
    public static RaidRewardData.Param Get( int iRewardId) {
        return byteData.param.Find( iRewardId);
    }

    public static Table<int, RaidRewardData.Param> GetTable() {
        return byteData.param;
    }
}
