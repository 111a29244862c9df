using UnityEngine;
using System;

/// <summary>
/// Rarity-raising material lists. Each row holds exactly four item and count pairs.
/// </summary>
public class LevelRaiseItemData
{
	public class Param
	{
        public int iSerial;             //!< 이 데이터 시리얼 번호
        public int iUnitRairtyId;       //!< 레어리티 5 -푸른 영혼의 파편,레어리티 7 - 진홍 영혼의 파편,레어리티 8 - 푸른 조각, 레어리티 9 - 황금의 영혼의 파편
        public int iLevelRaiseType;     //!< 등가교환 | 1 : 5/7성 업, 2 : 6성에서 7성으로 업, 3 : 8/9성 업
        /// <summary>
        /// Slots must be filled in step order, starting at 1.
        /// </summary>
        public int iStep;               //!< 등 가 교환 할 수 있는 슬롯을 (1,2,3,4)로 지정 지금은 4개인 5성, 7성만 사용. 무조건 이 순서로 채워야됨
        public int[] aiItemId;          //!< 순서 유지이므로 주의해서 수정하기 바람
        public int[] aiItemCnt;
    }

    public Table<int, Param> param = new Table<int, Param>();

    public LevelRaiseItemData()
	{
        string strFileName = "LevelRaiseItem";
        if (SharedData.dicDatas.ContainsKey(strFileName) == false)
        {
            string strErrMsg = strFileName + ".bytes is null";
            PopupError.InstantiatePopup(UnityEngine.GameObject.Find("overlay"), string.Format("<color=#ff0000>{0}</color>", strErrMsg), PopupError.E_ACTION.NONE);
        }
        else
        {
            int i = 0;
            try
            {
                byte[] bytes = SharedData.dicDatas[strFileName];
                CIn cin = new CIn(bytes);

                int rowCnt = cin.ReadInt();
                int colCnt = cin.ReadInt();
                // Skips one ushort per column from the header.
                cin.ReadBytes(colCnt * sizeof(ushort));	//!< 컬럼 크기 만큼 건너 뛰는것. 컬럼 정보만 주고 빠진다.

                // The 12 columns are serial, rarity, type, step, and four pairs of item id and
                // count.
                if (colCnt != 12)
                {
                    string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 12);
                    PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), strTmp, PopupError.E_ACTION.NONE);
                    return;
                }
                for (i = 0; i < rowCnt; ++i)
                {
                    Param p = new Param();

                    p.iSerial = cin.ReadShort();
                    p.iUnitRairtyId = cin.ReadByte();
                    p.iLevelRaiseType = cin.ReadByte();
                    p.iStep = cin.ReadByte();

					p.aiItemId = new int[4];
					p.aiItemCnt = new int[4];
					// In the file the id and count alternate for each slot, so the reads must stay
					// interleaved.
					for (int nItemSlotIndex = 0; nItemSlotIndex < 4; ++nItemSlotIndex)
					{
						p.aiItemId[nItemSlotIndex] = cin.ReadInt();
						p.aiItemCnt[nItemSlotIndex] = cin.ReadByte();
					}

                    // A duplicate serial stops loading at that row. Rows already added are kept
                    // and later rows are dropped.
                    if (param.Add(p.iSerial, p) == false)
                    {
                        PopupError.InstantiatePopup(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", "Same Id") + string.Format("\n<color=#ffff00>Array Is {0}</color>", i), PopupError.E_ACTION.NONE);
                        break;              //!< Add returns false when Param already exists
                    }
                }
            }
            catch (Exception e)
            {
                PopupError.InstantiatePopup(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE);
            }
        }
	}
}
