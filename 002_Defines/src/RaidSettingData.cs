/*
 * Loads the "RaidSettingData" blob into a table of raid missions keyed by iRaidMissionId. Each row
 * holds a status flag, a draw weight, an appearance window, episode ids and odds strings, and
 * level, difficulty, timing and scoring values. It also holds an icon path, a total HP summed from
 * a comma list, an HP sync flag and announced damage bounds. The header is a row count, a column
 * count and 2 bytes per column; exactly 21 columns are accepted, one of which is read and thrown
 * away. Missing data, a mismatch or a read exception raises a logging popup, and rows read before
 * a failure stay in param.
 */
using ProtoBuf;
using System;

/// <summary>
/// byudataY軸だけで行をうごかしているので路もいれた時は配列は使えない
/// </summary>
public class RaidSettingData {

    /// <summary>
    /// 本体
    /// </summary>
    public Table<int, Param> param = new Table<int, Param>();

    public RaidSettingData() {

        string dataName = "RaidSettingData";                    // データ名設定

        // データがない場合はエラー
        if ( !SharedData.dicDatas.ContainsKey( dataName)) {
            string strErrorMsg = dataName + ".bytes is null";
            PopupError.InstantiatePopupWithLog( UnityEngine.GameObject.Find( "overlay"), string.Format( "<color=#ff0000>{0}</color>", strErrorMsg), PopupError.E_ACTION.NONE);
            return ;
        }

        // Kept outside the try so the catch can report which row failed.
        int iLine = 0;

        try
        {
            byte[] bytes = SharedData.dicDatas[ dataName];                  // 格納先バイナリ作成
            CIn cin = new CIn( bytes);                                      // バイナリから読み込みクラス作成

            int iRow = cin.ReadInt();                                       // 行数取得
            int iCol = cin.ReadInt();                                       // 列数取得

            // Skips 42 header bytes for the expected 21 columns.
            cin.ReadBytes( 2 * (iCol));

            // エラーチェック
            if (iCol != 21) {
                string strErrorMsg = dataName + "\nnumber of columns is wrong\n" + string.Format("old:{0} != new:{1}", iCol, 21);
                PopupError.InstantiatePopupWithLog( UnityEngine.GameObject.Find( "overlay"), strErrorMsg, PopupError.E_ACTION.NONE);
                return;
            }

            for( iLine = 0 ; iLine < iRow ; iLine++) {
                Param data = new Param();
                // Fields must be read in this order and width. The 21 reads per row, including the
                // discarded string, match the checked column count.
                data.iRaidMissionId = cin.ReadShort();         //! int16 レイドミッションID

                data.iStatus = cin.ReadByte();                 //! int8  出現完了フラグ
                data.iWeight = cin.ReadInt();                  //! int32 抽選時の重み
                data.StartDate = cin.ReadDateTime();                 //! DateTime 出現開始日時
                data.EndData = cin.ReadDateTime();                   //! DateTime 出現終了日時

                data.iEpisodeId = cin.ReadInt();               //! int32 出現エピソードID
                // Kept as raw strings; no parsing is done here.
                data.strOutEpisodeId = cin.ReadString();       //! string レイドイベント発生後に出現するエピソードID
                data.strOutEpisodeOdds = cin.ReadString();     //! string 通常エピソードの発生確立

                data.iLevel = cin.ReadShort();                 //! int16   抽選時の想定レベル
                data.iDifficulty = cin.ReadByte();             //! int8   難易度
                data.iExpireMinute = cin.ReadShort();          //! int16  発見～出現までの時間（分）
                data.iDiscoverPoint = cin.ReadShort();         //! int16  発見時の評価値
                data.iBasePoint = cin.ReadShort();             //! int16  基礎評価値
                data.iMvpBonusPoint = cin.ReadShort();         //! int16  1位に与えるボーナス評価値
                data.iSvpBonusPoint = cin.ReadShort();         //! int16  2位に与えるボーナス評価値
                data.strIconid = cin.ReadString();             //! string アイコンホルダーパス

                // This column is read only to advance the cursor, and its value is discarded.
                cin.ReadString();                                       //! Empty
                string hpString = cin.ReadString();                     //! string HP

                // Reset before summing so the total comes only from this row's HP string.
                data.iTotalHp = 0;
                // Splits on commas and adds every part, so "1000,2000,500" gives 3500; converting
                // each part is left to ToInt32.
                string[] splitName = hpString.Split( new Char[] { ','});
                for( int j = 0 ; j < splitName.Length ; j++) {

                    data.iTotalHp += splitName[ j].ToInt32();
                }

                int iHpSync = cin.ReadByte();
                // Only a byte equal to 1 gives true; 0 or any other value gives false.
                data.bIsHPSync = (iHpSync == 1 ? true : false);                //! bool hp情報を同期するかどうか

                // These reads replace the field defaults of 4 and 8 on every fully read row.
                data.iMinDamage_Announce = cin.ReadByte();              //! int8 攻撃力表記アナウンス用最小値
                data.iMaxDamage_Announce = cin.ReadByte();              //! int8 攻撃力表記アナウンス用最大値

                // The result of Add is ignored, so a row that Add rejects raises no popup.
                param.Add( data.iRaidMissionId, data);
            }
        }
        catch( Exception ex) {
            PopupError.InstantiatePopupWithLog( UnityEngine.GameObject.Find( "overlay"), ToString() + "\n" + String.Format( "<color=#ff0000>{0}</color>", ex)
                                                                                              + String.Format( "\n<color=#ffff00>Line Is {0}</color>", iLine), PopupError.E_ACTION.NONE);
        }
    }

    /// <summary>
    /// パラメータクラス(インナークラスとして宣言)
    /// </summary>
    public class Param
    {
        public int iRaidMissionId;                                          //! int16 レイドミッションID

        public int iStatus;                                                 //! int8  出現完了フラグ
        public int iWeight;                                                 //! int32 抽選時の重み
        public DateTime StartDate;	                                        //! DateTime 出現開始日時
        public DateTime EndData;                                            //! DateTime 出現終了日時
    
        public int iEpisodeId;                                              //! int32 出現エピソードID
        public string strOutEpisodeId;                                      //! string レイドイベント発生後に出現するエピソードID
        public string strOutEpisodeOdds;                                    //! string 通常エピソードの発生確立
    
        public int iLevel;                                                  //! int16   抽選時の想定レベル
        public int iDifficulty;                                             //! int8   難易度
        public int iExpireMinute;                                           //! int16  発見～出現までの時間（分）
        public int iDiscoverPoint;                                          //! int16  発見時の評価値
        public int iBasePoint;                                              //! int16  基礎評価値
        public int iMvpBonusPoint;                                          //! int16  1位に与えるボーナス評価値
        public int iSvpBonusPoint;                                          //! int16  2位に与えるボーナス評価値
        public string strIconid;                                            //! string アイコンホルダーパス
    
        public bool bIsHPSync;                                              //! bool hp情報を同期するかどうか
        /// <summary>
        /// Sum of every comma-separated value in the HP column, not a value read directly.
        /// </summary>
        public int iTotalHp;                                                //! レイド全体の素HP

        /// <summary>
        /// These defaults hold only until the loader assigns the bytes read from the binary.
        /// </summary>
        public int iMinDamage_Announce = 4;                                           //! int8 攻撃力表記アナウンス用最小値
        public int iMaxDamage_Announce = 8;                                           //! int8 攻撃力表記アナウンス用最大値
    }
 }
