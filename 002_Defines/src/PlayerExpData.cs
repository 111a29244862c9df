/*
 * Reads the "DataPlayerExp" blob into a table of per-level values keyed by iLevel. Each row holds
 * the experience needed for the next level, the total experience, and increases and caps for
 * parts, units, cost and fuel. The header is a row count, a column count and 2 bytes per column,
 * and exactly 11 columns are accepted. The missing-data check sits inside the try. A row that Add
 * rejects raises a popup, but loading continues with the next row.
 */
using ProtoBuf;
using System;

/// <summary>
/// DataPlayerExpIDが降られているのでそれに従います
/// </summary>
public class PlayerExpData {

    /// <summary>
    /// レベル、基地経験値、プレイヤー経験値タプル
    /// </summary>
    public Table<int, Param> param = new Table<int, Param>();

    public PlayerExpData() {

        // Declared outside the try so the catch can report which row was being read.
        int iLine = 0;

        try
        {
            string dataName = "DataPlayerExp" ;
            
            if ( !SharedData.dicDatas.ContainsKey(dataName))
            {
                string strErrorMsg = dataName + ".bytes is null";
                PopupError.InstantiatePopup( UnityEngine.GameObject.Find( "overlay"), String.Format( "<color=#ff0000>{0}</color>", strErrorMsg), PopupError.E_ACTION.NONE);
                return ;
            }

            byte[] bytes = SharedData.dicDatas[dataName];
            CIn cin = new CIn(bytes);

            int iRow = cin.ReadInt();
            int iCol = cin.ReadInt();
            // Skips 22 header bytes for the expected 11 columns, before the count is checked.
            cin.ReadBytes( 2*(iCol));

            if ( iCol != 11 )
            {
                string strErrorMsg = dataName + "\nnumber of columns is wrong\n" + String.Format("old:{0} != new:{1}", iCol, 11);
                PopupError.InstantiatePopupWithLog( UnityEngine.GameObject.Find( "overlay"), strErrorMsg, PopupError.E_ACTION.NONE);
                return;
            }
            for (iLine = 0; iLine < iRow; iLine++ )
            {
                Param data = new Param();

                // Level is the table key. It and most counts are read with ReadShort, while iExp
                // and iTotalExp use ReadInt, and all are stored as int.
                data.iLevel    = cin.ReadShort();                  // レベル
                data.iExp       = cin.ReadInt();                    // 次のレベルアップに必要な経験値
                data.iTotalExp  = cin.ReadInt();                    // 経験値総量
                data.iUpPartsCount  = cin.ReadShort();              // 装備数増加
                data.iMaxPartsCount = cin.ReadShort();              // 装備数上限
                data.iUpUnitCount   = cin.ReadShort();              // お気に入り指揮官数増加
                data.iMaxUnitCount  = cin.ReadShort();              // お気に入り指揮官数上限
                data.iUpUnitCost        = cin.ReadShort();          // コスト増加
                data.iMaxUnitCost       = cin.ReadShort();          // コスト上限
                data.iUpFuel    = cin.ReadShort();                  // 燃料増加
                data.iMaxfuel   = cin.ReadShort();                  // プレイヤーの最大燃料所持量
                
                // When Add returns false the popup shows the row index, and the loop goes on to
                // the next row.
                if( !param.Add( data.iLevel, data))
                {
                    PopupError.InstantiatePopupWithLog( UnityEngine.GameObject.Find( "overlay"), ToString() + "\n" + String.Format( "\n<color=#ffff00>Array Is {0}</color>", iLine), PopupError.E_ACTION.NONE);
                }
            }

        }
        catch( Exception ex)
        {
            // iLine here is the index of the row that was being read when the exception was
            // thrown.
            PopupError.InstantiatePopupWithLog( UnityEngine.GameObject.Find( "overlay"), ToString() + "\n" + String.Format( "<color=#ff0000>{0}</color>", ex)
                                                                                              + String.Format( "\n<color=#ffff00>Line Is {0}</color>", iLine), PopupError.E_ACTION.NONE);
        }
    }

    /// <summary>
    /// パラメータクラス(インナークラスとして宣言)
    /// </summary>
    [Serializable]
    public class Param
    {
        public int iLevel;                          // レベル
        public int iExp;                            // 次のレベルアップに必要な経験値
        public int iTotalExp;                       // 経験値総量
        public int iUpPartsCount;                   // アイテム所持数増加量
        public int iMaxPartsCount;                  // アイテム所持数
        public int iUpUnitCount;                    // お気に入り指揮官数増加
        public int iMaxUnitCount;                   // お気に入り指揮官数上限
        public int iUpUnitCost;                     // コスト増加
        public int iMaxUnitCost;                    // コスト上限
        public int iUpFuel;                         // 燃料増加量
        public int iMaxfuel;                        // 燃料所持量
    }
}
