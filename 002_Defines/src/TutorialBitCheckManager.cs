/*
 * Loads the "TutorialBitCheckData" byte table into a static table keyed by row id. Init builds a
 * new TutorialBitCheckByteData and replaces any earlier one. Its constructor reads the whole file
 * from SharedData.dicDatas in one pass. A missing file, a wrong column count or a read exception
 * shows an error popup instead of throwing, so byteData may hold an empty or partly filled table.
 */
using UnityEngine;
using System;
using Defines;

public class TutorialBitCheckManager
{
  public TutorialBitCheckManager() { }

  public static TutorialBitCheckByteData byteData;
  public static void Init()
  {
    // Each call reloads the file and replaces the previous table.
    byteData = new TutorialBitCheckByteData();   
  }
}


public class TutorialBitCheckByteData
{
    public Table<int, Param> param = new Table<int, Param>();

    public TutorialBitCheckByteData()
    {
        // Kept outside the try block so the error popup can name the row index that failed.
        int i = 0;
        try
        {
            /*
            Int     Count
            Int     SchemeCount
            UShort  SchemeLenFor0   // 0번째 Row의 데이터 크기
            UShort  SchemeLenFor1   // 1번째 Row의 데이터 크기
            ...                     // 이하 반복
            --------------------------------------------------------

            Unsigned Short      Id          iId
            Int                 Prefab      iPrefab
            Boolean             FormatChoice  bFormatChoice
            Unsigned Char       Group       iGroup
            */
            string strFN = "TutorialBitCheckData";
            if (!SharedData.dicDatas.ContainsKey(strFN))
            {
                var strRtn = strFN + ".bytes is null";
                PopupError.InstantiatePopup(GameObject.Find("overlay"),
                    string.Format("<color=#ff0000>{0}</color>", strRtn),
                    PopupError.E_ACTION.NONE);
                return;
            }

            byte[] pData = SharedData.dicDatas[strFN];

            CIn cin = new CIn(pData);
            // Row count, then column count, followed by one 2-byte entry per column that is
            // skipped.
            int iCLen = cin.ReadInt();
            int iFLen = cin.ReadInt();
            cin.ReadBytes(iFLen*2);

            // Exactly four columns are expected, matching the four reads per row below; any other
            // count stops loading with the table empty.
            if (iFLen != 4)
            {
                string strEx = strFN + "\nnumber of columns is wrong\n" + string.Format("old:{0} != new:{1}", iFLen, 4);
                PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"),
                    strEx,
                    PopupError.E_ACTION.NONE);
                return;
            }

            for (i = 0; i < iCLen; ++i)
            {
                Param p = new Param();
                // The id is read as a short and widened to int, and it becomes the table key.
                p.iId = (int)cin.ReadShort();
                p.iPrefab = cin.ReadInt();
                p.bFormatChoice = cin.ReadBool();
                p.iGroup = (int)cin.ReadByte();

                param.Add(p.iId, p);
            }

        }
        catch (Exception ex)
        {
            PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"),
                this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", ex) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i),
                PopupError.E_ACTION.NONE);
        }
    }

    public class Param
    {
        public int iId;
        public int iPrefab;
        public bool bFormatChoice;
        public int iGroup;
    }
}
