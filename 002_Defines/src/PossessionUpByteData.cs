/*
 * Loads the "PossessionUpData" blob into a plain Dictionary of purchase entries keyed by iID, each
 * with a price, a count and a purchasable number. The header is a row count, a column count and 2
 * bytes per column, and exactly 4 columns are accepted. Missing data, a mismatch, a repeated id or
 * a read exception raises a popup on "overlay". A repeated id also stops the load, so rows after
 * it are never read.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

/// <summary>
/// 所持数アップオブジェクトのバイナリデータ
/// </summary>
public class PossessionUpByteData 
{
    /// <summary>
    /// Filled only by the constructor; each id appears at most once because repeats are caught
    /// before Add.
    /// </summary>
    public Dictionary<int, Param> param = new Dictionary<int, Param>();

    public PossessionUpByteData() 
    {
        string dataName = "PossessionUpData";                    // データ名設定

        if ( !SharedData.dicDatas.ContainsKey( dataName))
        {
            string strErrorMsg = dataName + ".bytes is null";
            PopupError.InstantiatePopup( UnityEngine.GameObject.Find( "overlay"), string.Format( "<color=#ff0000>{0}</color>", strErrorMsg), PopupError.E_ACTION.NONE);
            return;
        }

        // Kept outside the try so the catch can name the failing row.
        int iLine = 0;

        try
        {
            byte[] bytes = SharedData.dicDatas[ dataName];              // 格納先バイナリ作成
            CIn cin = new CIn( bytes);                                  // バイナリから読み込みクラス作成

            int iRow = cin.ReadInt();                                   // 行数取得
            int iCol = cin.ReadInt();                                   // 列数取得
    
            // Skips 8 header bytes for the expected 4 columns.
            cin.ReadBytes( 2 * (iCol));

            // エラーチェック
            if (iCol != 4) {
                string strErrorMsg = dataName + "\nnumber of columns is wrong\n" + string.Format("old:{0} != new:{1}", iCol, 4);
                PopupError.InstantiatePopupWithLog( UnityEngine.GameObject.Find( "overlay"), strErrorMsg, PopupError.E_ACTION.NONE);
                return;
            }

            for( iLine = 0 ; iLine < iRow ; iLine++) 
            {
                Param data = new Param();

                data.iID        = cin.ReadInt();                        // ID
                data.iPrice     = cin.ReadInt();                        // 価格
                data.iCount     = cin.ReadInt();                        // 数値
                data.iBuyCnt    = cin.ReadInt();                        // 購入可能数

                // ダブり対策
                if( param.ContainsKey( data.iID))
                {
                    PopupError.InstantiatePopupWithLog( UnityEngine.GameObject.Find( "overlay"), ToString() + "\n" + String.Format( "<color=#ff0000>{0}</color>", "Same Id")
                                                                                                      + String.Format( "\n<color=#ffff00>Array Is {0}</color>", iLine), PopupError.E_ACTION.NONE);

                    break;
                }

                param.Add( data.iID, data);                             // データ追加
            }
        }
        catch( Exception ex)
        {
            PopupError.InstantiatePopupWithLog( UnityEngine.GameObject.Find( "overlay"), ToString() + "\n" + String.Format( "<color=#ff0000>{0}</color>", ex)
                                                                                              + String.Format( "\n<color=#ffff00>Line Is {0}</color>", iLine), PopupError.E_ACTION.NONE);
        }
    }

    /// <summary>
    /// パラメータクラス(インナークラスとして宣言)
    /// </summary>
    public class Param
    {
        public int iID;                                 // ID
        public int iPrice;                              // 価格
        public int iCount;                              // 数値
        public int iBuyCnt;                             // 購入可能数
    }
}
