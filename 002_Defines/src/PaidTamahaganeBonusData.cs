/*
 * Builds an in-memory table of paid bonus rows from the binary blob stored in SharedData.dicDatas
 * under "PaidTamahaganeBonus". The constructor does all the work. It reads a row count and a
 * column count, skips the column header, and accepts exactly 7 columns. It then reads each row
 * field by field into a Param keyed by iId. Missing data, a wrong column count or an exception
 * while reading raises a popup on the "overlay" object and stops loading, leaving param with only
 * the rows already read.
 */
using UnityEngine;
using System;

/// <summary>
/// 有償玉鋼ボーナステーブルデータクラス
/// </summary>
public class PaidTamahaganeBonusData {

    /// <summary>
    /// 有償玉鋼ボーナスクラスのメンバー
    /// </summary>
    public Table<int, Param> param = new Table<int, Param>();

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public PaidTamahaganeBonusData() {

        string dataName = "PaidTamahaganeBonus";                    // データ名設定

        // データがない場合はエラー
        if ( !SharedData.dicDatas.ContainsKey( dataName)) {
            string strErrorMsg = dataName + ".bytes is null";
            PopupError.InstantiatePopup( GameObject.Find( "overlay"), string.Format( "<color=#ff0000>{0}</color>", strErrorMsg), PopupError.E_ACTION.NONE);
            return;
        }

        byte[] bytes = SharedData.dicDatas[ dataName];              // 格納先バイナリ作成
        CIn cin = new CIn( bytes);                                  // バイナリから読み込みクラス作成

        // The row count is read before the try block, so an exception from this first read is not
        // caught by the handler below.
        int iRow = cin.ReadInt();                                   // 行数取得
        int iCol = int.MinValue;

        try
        {
            iCol = cin.ReadInt();                                   // 列数取得
    
            // Skips 2 bytes per column before the first row, which is 14 bytes for 7 columns; it
            // uses the column count before that count is checked.
            cin.ReadBytes( 2 * (iCol));

            // エラーチェック
            if (iCol != 7) {
                string strErrorMsg = dataName + "\nnumber of columns is wrong\n" + String.Format("old:{0} != new:{1}", iCol, 7);
                PopupError.InstantiatePopupWithLog( GameObject.Find( "overlay"), strErrorMsg, PopupError.E_ACTION.NONE);
                return;
            }

            // Fields must be read in exactly this order and width, because every read advances the
            // same cursor; one mismatch shifts every later field and row.
            for( int i = 0 ; i < iRow ; i++) {
                Param data = new Param();

                data.iId = cin.ReadInt();                                   // ID
                data.iTotalCount = cin.ReadInt();                           // 累計数
                // Read as a signed byte, so the stored kind lies between -128 and 127.
                data.iObjectKind = cin.ReadSByte();                         // オブジェクトの種類
                data.iObjectId = cin.ReadInt();                             // オブジェクトのID
                data.iObjectCount = cin.ReadInt();                          // オブジェクトの数量
                data.iObjectParam = cin.ReadInt();                          // オブジェクトのパラメータ
                data.strMessage = cin.ReadString();                         // メッセージ

                // The result of Add is ignored, so whatever Add does with a repeated iId, no popup
                // is raised here.
                param.Add( data.iId, data);                           // データ追加
            }
        } catch ( Exception ex) {
            // The message shows the exception plus iRow, which is the header's total row count
            // rather than the index of the row that failed.
            PopupError.InstantiatePopupWithLog( GameObject.Find( "overlay"), ToString() + "\n" + String.Format( "<color=#ff0000>{0}</color>", ex)
                                                                                              + String.Format( "\n<color=#ffff00>Line Is {0}</color>", iRow), PopupError.E_ACTION.NONE);
        }
    }

    /// <summary>
    /// パラメータクラス(インナークラスとして宣言)
    /// </summary>
    public class Param {
        public int iId;                                     // ID
        public int iTotalCount;                             // 累計数
        public int iObjectKind;                             // オブジェクトの種類
        public int iObjectId;                               // オブジェクトのID
        public int iObjectCount;                            // オブジェクトの数量
        public int iObjectParam;                            // オブジェクトのパラメータ
        public string strMessage;                           // メッセージ
    }
}
