/*
 * Loads the "TutorialSequenceData" byte table into a static table keyed by row id. Init builds a
 * new TutorialSequenceByteData and replaces any earlier one. Its constructor reads every row from
 * SharedData.dicDatas in one pass. A missing file, a wrong column count or a read exception shows
 * an error popup instead of throwing, so byteData may end up empty or partly filled.
 */
using UnityEngine;
using System;
using Defines;

public class TutorialSequenceManager
{
  public TutorialSequenceManager() { }

  public static TutorialSequenceByteData byteData;
  public static void Init()
  {
    // Each call reloads the file and replaces the previous table.
    byteData = new TutorialSequenceByteData();   
  }
}


public class TutorialSequenceByteData
{
    public Table<int, Param> param = new Table<int, Param>();

    public TutorialSequenceByteData()
    {
        // Declared outside the try block so the catch can report how many rows had been read when
        // it failed.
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
            string strFN = "TutorialSequenceData";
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
            // The header gives the row count, then the column count, followed by 2 bytes per
            // column that are skipped.
            int iCLen = cin.ReadInt();
            int iFLen = cin.ReadInt();
            cin.ReadBytes(iFLen*2);

            // Four columns are required, one for each of the four reads per row below; otherwise
            // loading stops with the table empty.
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
                // The short id is widened to int and used as the table key.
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
