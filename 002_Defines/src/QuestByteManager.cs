/*
 * Keeps one static QuestByteData, built on the first Init and reused afterwards. Get looks a quest
 * up by id and returns null when the id is absent. Calling Get before Init throws, because
 * questData is still null.
 */
using ProtoBuf;

/// <summary>
/// クエストテーブルマネージャークラス
/// </summary>
public class QuestByteManager {

    // データクラス
    public static QuestByteData questData;

    /// <summary>
    /// 初期化
    /// </summary>
    public static void Init() {
        if (questData == null) {
            questData = new QuestByteData();
        }
    }

    /// <summary>
    /// データ取得
    /// </summary>
    public static QuestByteData.Param Get(int iId) {

        if ( questData.param.GetDictionary().ContainsKey( iId)) {
            return questData.param.Find( iId);
        }

        return null;
    }
}
