/*
 * Loads the "RaidRewardData" blob into a table keyed by iRewardId. Each row names an item and its
 * count, an object kind and parameter, and a point value. The header is a row count, a column
 * count and 2 bytes per column, and exactly 6 columns are accepted. Missing data, a mismatch or a
 * read exception raises a popup on "overlay".
 */
using ProtoBuf;
using System;

public class RaidRewardData {

    /// <summary>
    /// 本体
    /// </summary>
    public Table<int, Param> param = new Table<int, Param>();
    
    public RaidRewardData() {

        int iLine = 0;

        try
        {
            string dataName = "RaidRewardData";                    // データ名設定
            
            if ( !SharedData.dicDatas.ContainsKey(dataName))
            {
                string strErrorMsg = dataName + ".bytes is null";
                PopupError.InstantiatePopup( UnityEngine.GameObject.Find( "overlay"), string.Format( "<color=#ff0000>{0}</color>", strErrorMsg), PopupError.E_ACTION.NONE);
                return ;
            }

            byte[] bytes = SharedData.dicDatas[dataName];
            CIn cin = new CIn(bytes);

            int iRow = cin.ReadInt();
            int iCol = cin.ReadInt();
            // Skips 12 header bytes for the expected 6 columns.
            cin.ReadBytes( 2*(iCol));

            if ( iCol != 6 )
            {
                string strErrorMsg = dataName + "\nnumber of columns is wrong\n" + string.Format("old:{0} != new:{1}", iCol, 6);
                PopupError.InstantiatePopupWithLog( UnityEngine.GameObject.Find( "overlay"), strErrorMsg, PopupError.E_ACTION.NONE);
                return;
            }
            for (iLine = 0; iLine < iRow; iLine++ )
            {
                Param data = new Param();

                // The reward id and item count are read with ReadShort, the item id, parameter and
                // point with ReadInt, and the kind with ReadSByte. This order must match the
                // binary exactly.
                data.iRewardId = cin.ReadShort();                   // 報酬ID
                data.iItemId = cin.ReadInt();                       // アイテムID
                data.iItemCount = cin.ReadShort();                  // 個数
                data.iObjectKind = cin.ReadSByte();                    // オブジェクトの種類
                data.iObjectParam = cin.ReadInt();                  // オブジェクトのパラメータ
                data.iPoint = cin.ReadInt();                        // 獲得RP
                
                // The result of Add is not checked, so a row that Add rejects raises no popup.
                param.Add( data.iRewardId, data);
            }

        }
        catch( Exception ex)
        {
            // iLine is the index of the row being read when the exception was thrown.
            PopupError.InstantiatePopupWithLog( UnityEngine.GameObject.Find( "overlay"), ToString() + "\n" + String.Format( "<color=#ff0000>{0}</color>", ex)
                                                                                              + String.Format( "\n<color=#ffff00>Line Is {0}</color>", iLine), PopupError.E_ACTION.NONE);
        }
    }

    /// <summary>
    /// パラメータクラス(インナークラスとして宣言)
    /// </summary>
    public class Param
    {
        public int iRewardId;                       //! int32	 報酬ID
        public int iItemId;                         //! int32	 アイテムID
        public int iItemCount;                      //! int16	 個数
        public int iObjectKind;                        //! オブジェクトの種類
        public int iObjectParam;                    //! オブジェクトのパラメータ
        public int iPoint;                          //! int32	 獲得RP
    };
}
