/*
 * Loads unit text tables on demand, one file at a time, from SharedData.dicDatasUnitText into a
 * single reused table. Init must run first to create the holder. Each Get or GetShop call then
 * re-parses its file, clearing the table, before looking up the text id. The table therefore only
 * ever holds the file most recently requested.
 */
using UnityEngine;
using System;
using Defines;


public class UnitTextManager {

  public UnitTextManager() { }

  public static UnitTextByteData unitTextData;
  public static void Init()
  {
    // Creates the holder only once; calling Init again keeps the existing object.
    if (unitTextData == null)
    {
      unitTextData = new UnitTextByteData();
    }
  }

  public static UnitTextByteData.Param Get(int iUnitLibId, int iTextId)
  {

      // Re-reads the unit's file on every call, discarding whatever was loaded before.
      unitTextData.Parsing(iUnitLibId);
      UnitTextByteData.Param param = unitTextData.param.Find(iTextId);

      return param;
  }
  
  //---------------
  // 창고 스프라이트 리소스에서도 패킷을 데이터를 다운 받아야 하기 때문에 수정
  //---------------
  public static UnitTextByteData.Param GetShop(int iTextId)
  {
        // The shop file name is "UnitShop" followed by the current language text in lower case.
        unitTextData.Parsing("UnitShop" + App.language.GetLowerText());
        UnitTextByteData.Param param = unitTextData.param.Find(iTextId);

        return param;
  }
}

public class UnitTextByteData
{
  public Table<int, Param> param = new Table<int, Param>();

  public UnitTextByteData() { }


  // 해당 TBD 파일을 파싱하기 위한 함수.
  public void Parsing(int iUnitLibId)
  {
    // The library id is zero-padded to three digits before the language suffix, so id 7 gives
    // "UnitTopCHR007" followed by the language text.
    string strFN =  "UnitTopCHR" + string.Format("{0:D3}{1}", iUnitLibId, App.language.GetLowerText());
    Parsing(strFN);
  }
  
  //---------------
  // 창고 스프라이트 리소스에서도 패킷을 데이터를 다운 받아야 하기 때문에 수정
  //---------------
  public void Parsing(string strFN)
  {
    // Cleared first, so if the file is missing or malformed, lookups afterwards find nothing
    // rather than text from the previous file.
    param.Clear();

    if (!SharedData.dicDatasUnitText.ContainsKey(strFN))
    {
        var strRtn = strFN + ".bytes is null";
        PopupError.InstantiatePopup(GameObject.Find("overlay"),
            string.Format("<color=#ff0000>{0}</color>", strRtn),
            PopupError.E_ACTION.NONE);
        return;
    }

    int i = 0;
    try
    {
        byte[] pData = SharedData.dicDatasUnitText[strFN];

        CIn cin = new CIn(pData);
        int iCLen = cin.ReadInt();
        int iFLen = cin.ReadInt();
        cin.ReadBytes(iFLen*2);

        // Exactly two columns, an int id and a string, are expected per row.
        if (iFLen != 2)
        {
            string strEx = strFN + "\nnumber of columns is wrong\n" + string.Format("old:{0} != new:{1}", iFLen, 2);
            PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"),
                strEx,
                PopupError.E_ACTION.NONE);
            return;
        }

        for (i = 0; i < iCLen; ++i)
        {
            //----------------
            // iId
            //----------------
            Param p = new Param();
            p.iId = cin.ReadInt();
            p.strText = cin.ReadString();

            //----------------
            // info
            //----------------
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
    public string strText;
  }
}
