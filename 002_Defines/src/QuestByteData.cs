/*
 * Loads the "DataDailyQuest" blob into a table of quest definitions keyed by iQuestId. Each row
 * carries a category, a target id and count, an icon path, one or two reward ObjectData entries, a
 * message id, and start and end DateTimes. The header is a row count, a column count and 2 bytes
 * per column, and exactly 16 columns are accepted. Missing data, a mismatch, a rejected Add or a
 * read exception raises a popup on "overlay". A rejected Add also stops the loop.
 */
using UnityEngine;
using System;

/// <summary>
/// クエストテーブルデータクラス
/// </summary>
public class QuestByteData {

    /// <summary>
    /// クエストクラスのメンバー
    /// </summary>
    public Table<int, Param> param;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public QuestByteData() {

        // Created before the try, so param is never null, even when loading fails early.
        param = new Table<int, Param>();
        // Doubles as the loop index. The catch reports it as the failing row, and it stays 0 if
        // reading fails before the loop.
        int iRow = 0;
        try
        {
            string dataName = "DataDailyQuest";                    // データ名設定

            // データがない場合はエラー
            if ( !SharedData.dicDatas.ContainsKey( dataName))
            {
                string strErrorMsg = dataName + ".bytes is null";
                PopupError.InstantiatePopup( GameObject.Find( "overlay"), string.Format( "<color=#ff0000>{0}</color>", strErrorMsg), PopupError.E_ACTION.NONE);
                return;
            }

            byte[] bytes = SharedData.dicDatas[dataName];               // 格納先バイナリ作成
            CIn cin = new CIn(bytes);                                   // バイナリから読み込みクラス作成

            int iLength = cin.ReadInt();                                // 行数取得
            int iCol = cin.ReadInt();                                   // 列数取得

            // Skips 32 header bytes for the expected 16 columns.
            cin.ReadBytes(2 * (iCol));

            // エラーチェック
            if (iCol != 16) {
                string strErrorMsg = dataName + "\nnumber of columns is wrong\n" + string.Format("old:{0} != new:{1}", iCol, 16);
                PopupError.InstantiatePopupWithLog( GameObject.Find( "overlay"), strErrorMsg, PopupError.E_ACTION.NONE);
                return;
            }

            for ( iRow = 0 ; iRow < iLength ; iRow++ ) {
                Param data = new Param();

                data.iQuestId = cin.ReadInt();                  // クエストID
                // Cast straight to QuestCategory without checking that the value names a member.
                data.eQuestCategory = (QuestCategory)cin.ReadShort(); // クエスト分類
                data.iQuestTarget = cin.ReadInt();              // 何を対象にしているか ここに偵察オブジェクトのIDが入る
                data.iQuestCount = cin.ReadInt();               // クエストが達成するべき対象の回数
                data.strIconId = cin.ReadString();              // アイコン画像ホルダーのパス

                ObjectData objData = new ObjectData();

                // The first reward is always added, whatever its id.
                objData.ObjectKind = (sbyte)cin.ReadByte();     // オブジェクトの種類
                objData.ObjectId = cin.ReadInt();               // オブジェクトID
                objData.ObjectParam = cin.ReadInt();            // オブジェクトのパラメータ
                objData.ObjectCount = cin.ReadInt();            // オブジェクトの数
                                                                // クエスト報酬
                data.listReward.Add( objData);

                objData = new ObjectData();                 // 2つ目の報酬

                objData.ObjectKind = (sbyte)cin.ReadByte();     // オブジェクトの種類
                objData.ObjectId = cin.ReadInt();               // オブジェクトID
                objData.ObjectParam = cin.ReadInt();            // オブジェクトのパラメータ
                objData.ObjectCount = cin.ReadInt();            // オブジェクトの数

                // The second reward slot is always read to keep the cursor aligned, but it is kept
                // only when its ObjectId is non-zero, so listReward ends with one or two entries.
                if ( objData.ObjectId != 0) {
                    data.listReward.Add( objData);
                }
                data.iStrMessageId = cin.ReadInt();             // クエスト名
                data.dtStartDate           = cin.ReadDateTime();           // 開始日
                data.dtEndDate           = cin.ReadDateTime();           // 終了日

                // When Add returns false the loop breaks, so later quests are not loaded.
                if ( !param.Add( data.iQuestId, data)) {
                    PopupError.InstantiatePopupWithLog( GameObject.Find( "overlay"), ToString() + "\n" + String.Format( "<color=#ff0000>{0}</color>", "Same Id")
                                                                                                      + String.Format( "\n<color=#ffff00>Array Is {0}</color>", iRow), PopupError.E_ACTION.NONE);
                    break;
                }
            }
        } catch( Exception ex) {
            PopupError.InstantiatePopupWithLog( GameObject.Find( "overlay"), ToString() + "\n" + String.Format( "<color=#ff0000>{0}</color>", ex)
                                                                                              + String.Format( "\n<color=#ffff00>Line Is {0}</color>", iRow), PopupError.E_ACTION.NONE);
        }
    }

    /// <summary>
    /// パラメータクラス(インナークラスとして宣言)
    /// </summary>
    public class Param {

        public int iQuestId;                    // クエストID
        public QuestCategory eQuestCategory;	// クエストカテゴリ
        public int iQuestTarget;                // クエスト対象ID
        public int iQuestCount;                 // クエスト対象回数
        public string strIconId;                // アイコン画像ホルダーパス
        public int iStrMessageId;               // クエスト文章ID
        public DateTime dtStartDate;            // 開始日付
        public DateTime dtEndDate;              // 終了日付
        public System.Collections.Generic.List< ObjectData>  listReward = new System.Collections.Generic.List<ObjectData>();
        /// <summary>
        /// Not read from the binary; eQuestState and iRequireCount keep their default values after
        /// loading.
        /// </summary>
        public QuestState eQuestState; //今のクエストの直接状態
        public int iRequireCount; //サーバに要求する状態
    }
}
