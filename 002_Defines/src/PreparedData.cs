/*
 * Loads the "Prepared" blob into two views of the same Param objects: a List in file order and a
 * Dictionary keyed by iPreparedId. Each row holds a group and base level, a visibility flag,
 * weapon, upper and lower part ids with texture indices, three crew ids and two ability ids. The
 * header is a row count, a column count and 2 bytes per column, and exactly 15 columns are
 * accepted. A repeated id keeps the first row, raises a popup and continues. Missing data, a
 * mismatch or a read exception also raise popups.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

/// <summary>
/// PreparedIDが降られているのでそれに従います
/// </summary>
public class PreparedData {
    /// <summary>
    /// バイナリ行数
    /// </summary>
    public int iRow;

    /// <summary>
    /// 本体
    /// </summary>
    public List<Param> param = new List<Param>();

    /// <summary>
    /// Holds the same Param instances as param, so a change made through one is visible through the
    /// other.
    /// </summary>
    public Dictionary<int, Param> dic = new Dictionary<int, Param>();

    public PreparedData() {

        string dataName = "Prepared";                            // データ名設定

        if ( !SharedData.dicDatas.ContainsKey( dataName))
        {
            string strErrorMsg = dataName + ".bytes is null";
            // Unlike most tables here, missing data is reported with the logging popup.
            PopupError.InstantiatePopupWithLog( UnityEngine.GameObject.Find( "overlay"), string.Format( "<color=#ff0000>{0}</color>", strErrorMsg), PopupError.E_ACTION.NONE);
            return ;
        }

        // Kept outside the try so the catch can report the index of the failing row.
        int iLine = 0;
        try
        {
            byte[] bytes = SharedData.dicDatas[dataName];
            CIn cin = new CIn(bytes);

            iRow = cin.ReadInt();
            int iCol = cin.ReadInt();
            // Skips 30 header bytes for the expected 15 columns.
            cin.ReadBytes(2 * (iCol));

            // エラーチェック
            if (iCol != 15) {
                string strErrorMsg = dataName + "\nnumber of columns is wrong\n" + string.Format("old:{0} != new:{1}", iCol, 15);
                PopupError.InstantiatePopupWithLog( UnityEngine.GameObject.Find( "overlay"), strErrorMsg, PopupError.E_ACTION.NONE);
                return;
            }

            for ( iLine = 0 ; iLine < iRow ; iLine++ )
            {
                Param data = new Param();

                data.iPreparedId                = cin.ReadShort();              // プレパレートID
                data.iGroupId                   = cin.ReadShort();              // グループID
                data.iBasicLv                   = cin.ReadByte();               // 基本レベル
                // The conditional yields the same value as ReadBool itself.
                data.bVisible                   = (cin.ReadBool() == false ? false : true);              // プレパレート公開の可否
                data.iWepId                     = cin.ReadInt();                // 武器ID
                data.iWepTexture                = cin.ReadByte();               // 武器テクスチャ
                data.iTopId                     = cin.ReadInt();                // 上身ID
                data.iTopTexture                = cin.ReadByte();               // 上身テクスチャ
                data.iLegId                     = cin.ReadInt();                // 下身ID
                data.iLegTexture                = cin.ReadByte();               // 下身テクスチャ
                data.iCommanderId               = cin.ReadInt();                // 指揮官ID
                data.iAttackerId                = cin.ReadInt();                // 通信士ID
                data.iDriverId                  = cin.ReadInt();                // 操縦士ID
                data.iSkill1                    = cin.ReadInt();                // アビリティID１
                data.iSkill2                    = cin.ReadInt();                // アビリティID2
                
                // Both collections are updated together, and only for a new id, which keeps param
                // and dic the same size and in step.
                if ( !dic.ContainsKey( data.iPreparedId))
                {
                    param.Add( data);                                           // 配列
                    dic.Add( data.iPreparedId, data);                           // 辞書
                }
                else
                {
                    PopupError.InstantiatePopupWithLog( UnityEngine.GameObject.Find( "overlay"), "Have Same " + data.iPreparedId, PopupError.E_ACTION.NONE);
                }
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
    public class Param {
        public int iPreparedId;                 // プレパレートID
        public int iGroupId;                    // グループID
        public int iBasicLv;                    // 基本レベル
        public bool bVisible;                   // プレパレート公開の可否
        public int iWepId;                      // 武器ID
        public int iWepTexture;                 // 武器テクスチャ
        public int iTopId;                      // 上身ID
        public int iTopTexture;                 // 上身テクスチャ
        public int iLegId;                      // 下身ID
        public int iLegTexture;                 // 下身テクスチャ
        public int iCommanderId;                // 指揮官ID
        public int iAttackerId;                 // 通信士ID
        public int iDriverId;                   // 操縦士ID
        public int iSkill1;                     // アビリティID1
        public int iSkill2;                     // アビリティID2
    }
}
