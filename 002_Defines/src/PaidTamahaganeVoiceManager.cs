/*
 * Holds one shared PaidTamahaganeVoiceData in a static field, which Init rebuilds on every call,
 * and looks entries up by id; Get throws before Init because stData is still null.
 */
using ProtoBuf;

/// <summary>
/// ボイステーブルマネージャークラス
/// </summary>
public class PaidTamahaganeVoiceManager {

    // データクラス
    public static PaidTamahaganeVoiceData stData;

    /// <summary>
    /// 初期化
    /// </summary>
    public static void Init() {
        stData = new PaidTamahaganeVoiceData();
    }

    /// <summary>
    /// データ取得
    /// </summary>
    public static PaidTamahaganeVoiceData.Param Get(int iId) {

        // Checking the dictionary first makes Get return null for an unknown id instead of relying
        // on Find.
        if ( stData.param.GetDictionary().ContainsKey( iId)) {
            return stData.param.Find( iId);
        }

        return null;
    }
}
