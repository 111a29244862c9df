/*
 * Loads the "PaidTamahaganeVoice" blob into a table of voice entries keyed by iId. It uses the
 * same header layout as the other tables: a row count, a column count, 2 bytes per column to skip,
 * then fixed-width rows. Exactly 5 columns are accepted. On missing data, a column mismatch or a
 * read exception, a popup is shown on "overlay" and loading stops.
 */
using UnityEngine;
using System;

/// <summary>
/// ボイステーブルデータクラス
/// </summary>
public class PaidTamahaganeVoiceData {

    /// <summary>
    /// ボイスクラスのメンバー
    /// </summary>
    public Table<int, Param> param = new Table<int, Param>();

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public PaidTamahaganeVoiceData() {

        string dataName = "PaidTamahaganeVoice";                    // データ名設定

        // データがない場合はエラー
        if ( !SharedData.dicDatas.ContainsKey( dataName)) {
            string strErrorMsg = dataName + ".bytes is null";
            PopupError.InstantiatePopup( GameObject.Find( "overlay"), string.Format( "<color=#ff0000>{0}</color>", strErrorMsg), PopupError.E_ACTION.NONE);
            return;
        }

        byte[] bytes = SharedData.dicDatas[dataName];               // 格納先バイナリ作成
        CIn cin = new CIn(bytes);                                   // バイナリから読み込みクラス作成

        int iRow = cin.ReadInt();                                   // 行数取得
        int iCol = int.MinValue;

        try
        {
            iCol = cin.ReadInt();                                   // 列数取得

            // Skips 2 × iCol header bytes, which is 10 for the expected 5 columns, so the cursor
            // lands on the first row.
            cin.ReadBytes(2 * (iCol));

            // エラーチェック
            if (iCol != 5) {
                // This message reports only the column count found, without the expected value.
                string strErrorMsg = dataName + "\nnumber of columns is wrong " + iCol;
                PopupError.InstantiatePopupWithLog( GameObject.Find( "overlay"), strErrorMsg, PopupError.E_ACTION.NONE);
                return;
            }

            for( int i = 0 ; i < iRow ; i++) {
                Param data = new Param();

                data.iId        = cin.ReadInt();                    // ID
                data.iTotalCount = cin.ReadInt();                   // 累計数
                // One byte is cast straight to the enum, so any byte value is accepted even if it
                // names no member.
                data.eType      = (SShop.E_VOICE_TYPE)cin.ReadByte();             // ボイスの種類
                data.iRand      = cin.ReadByte();                   // ランダム値
                data.fPlayTime  = cin.ReadFloat();                  // 再生までの時間

                // The result of Add is not checked, so no popup is raised for a row that Add
                // rejects.
                param.Add( data.iId, data);                 // データ追加
            }
        } catch ( Exception ex) {
            // iRow here is the header's row count, not the index of the row being read when the
            // exception occurred.
            PopupError.InstantiatePopupWithLog( GameObject.Find( "overlay"), ToString() + "\n" + String.Format( "<color=#ff0000>{0}</color>", ex)
                                                                                              + String.Format( "\n<color=#ffff00>Line Is {0}</color>", iRow), PopupError.E_ACTION.NONE);
        }
    }

    /// <summary>
    /// パラメータクラス(インナークラスとして宣言)
    /// </summary>
    public class Param {
        public int iId;                                 // ID
        public int iTotalCount;                         // 累計数
        public SShop.E_VOICE_TYPE eType;                // ボイスの種類
        public int iRand;                               // ランダム値
        public float fPlayTime;                         // 再生までの時間
    }
}
