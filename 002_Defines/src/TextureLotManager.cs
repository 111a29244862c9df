/*
 * Loads the "modelTexture" byte table once into a static TextureLotData and answers colour
 * questions about tank parts from it. The two colour checks share one lookup. Each turns a part id
 * into a part type by integer division, takes the part's iLibId from the matching TeamDatabase
 * table, and reads only the first row whose iGenre and iLibId both match. Init must run before any
 * query, and TeamDatabase must already hold the part data.
 */
using UnityEngine;
using System;
using Defines;

public class TextureLotManager
{
  public TextureLotManager() { }


  //-------------
  static TextureLotData _stData = null;  // 시스템에서 하나만 쓰이므로..
  public static void Init()
  {
    _stData = new TextureLotData();
  }


  // 가지고 있는 색상 개수 리턴(로드된 csv파일의 row개수가 가지고 있는 색상 개수이다.)
  public static int GetEntireColorCount()
  {
    int iRt = 0;
    // Returns 0 when nothing has been loaded or the table is empty. Otherwise it reads the first
    // row, and every row stores the same count, the number of colour columns.
    if (_stData !=  null && _stData.param.GetList().Count > 0)
    {
        iRt = _stData.param.GetList()[0].iEntireColorCnt;
    }
    return iRt;
  }


  //----------------------
  // ColorChange_EquipSlot.cs 에서 EquiPartsList-Item을 선택할 때 
  // 색상 변경이 가능한 파츠들은(highlight처리를 하기 위해) 판단하기 위한 함수.
  // 파츠의 변경이 가능하면
  // 이때 파츠 텍스쳐에 어떤 색상도 존재하지 않는 파츠들은(텍스쳐색상개수==0) false 리턴한다.
  //----------------------
  public static bool IsPossibleColorChange_thisParts(TankParts parts)
  { 
    // Integer division by Define.CIPHER_OF_PARTSID leaves the leading digits of the id, which the
    // cases below compare with the E_PARTS_TYPE values.
    int iParts = parts.iId / Define.CIPHER_OF_PARTSID;
    int iLibId = 0;
    int iPartsId = parts.iId;
    switch (iParts)
    {
      case (int)E_PARTS_TYPE.WEAPON:
      // The parameter lookup is not null-checked, so the part id must exist in its table. A type
      // outside the four cases leaves iLibId at 0.
      TankWeaponData.Param wparam = TeamDatabase.GetTankWeaponData(iPartsId);
      iLibId = wparam.iLibId;
      break;

      case (int)E_PARTS_TYPE.TOP:
      TankTopData.Param topParam = TeamDatabase.GetTankTopData(iPartsId);
      iLibId = topParam.iLibId;
      break;

      case (int)E_PARTS_TYPE.LEG:
      TankLegData.Param legParam = TeamDatabase.GetTankLegData(iPartsId);
      iLibId = legParam.iLibId;
      break;

      case (int)E_PARTS_TYPE.SET: 
      TankSetData.Param setParam = TeamDatabase.GetTankSetData(iPartsId);
      iLibId = setParam.iLibId;
      break;
    }

    int iCount = _stData.param.GetCount();
    for (int i = 0; i < iCount; ++i)
    {
      if (_stData.param.GetList()[i].iGenre != iParts)
        continue;

      if (_stData.param.GetList()[i].iLibId != iLibId)
        continue;

      TextureLotData.Param color = _stData.param.GetList()[i];

      int iMaxColor = color.aiColors.Length;
      int meanLess = 0;
      // Counts colour slots that are zero or negative.
      for (int j = 0; j < iMaxColor; ++j)
      {
        if (color.aiColors[j] <= 0)
            meanLess += 1;
      }

      // False only when exactly one slot is positive. With 16 slots, 15 non-positive ones give
      // false; any other count gives true. Only the first matching row is examined.
      if (meanLess==(iMaxColor-1))
      {
        return false;
      }
      return true;
    }
    // Reached when no row matches both the part type and the library id.
    return false;
  }



  //--------------
  public static bool IsPossibleColorChange(TankParts parts, int iColorIdx)
  { 
    int iParts = parts.iId / Define.CIPHER_OF_PARTSID;
    int iLibId = 0;
    int iPartsId = parts.iId;
    switch (iParts)
    {
      case (int)E_PARTS_TYPE.WEAPON:
      TankWeaponData.Param wparam = TeamDatabase.GetTankWeaponData(iPartsId);
      iLibId = wparam.iLibId;
      break;

      case (int)E_PARTS_TYPE.TOP:
      TankTopData.Param topParam = TeamDatabase.GetTankTopData(iPartsId);
      iLibId = topParam.iLibId;
      break;

      case (int)E_PARTS_TYPE.LEG:
      TankLegData.Param legParam = TeamDatabase.GetTankLegData(iPartsId);
      iLibId = legParam.iLibId;
      break;

      case (int)E_PARTS_TYPE.SET: 
      TankSetData.Param setParam = TeamDatabase.GetTankSetData(iPartsId);
      iLibId = setParam.iLibId;
      break;
    }

    int iCount = _stData.param.GetCount();
    for (int i = 0; i < iCount; ++i)
    {
      if (_stData.param.GetList()[i].iGenre != iParts)
        continue;

      if (_stData.param.GetList()[i].iLibId != iLibId)
        continue;

      TextureLotData.Param color = _stData.param.GetList()[i];

      //-------------
      // 선택한 색상이 유효한지 확인.      
      if (color.aiColors[iColorIdx] > 0)
      {
        return true;
      }
      return false;
    }
    return false;
  }


  public static TextureLotData.Param GetColor(int iColorIdx)
  {
    // Returns the first row whose slot at iColorIdx holds iColorIdx itself, or null when no row
    // matches. An index outside aiColors throws.
    TextureLotData.Param param = _stData.param.GetList().Find(color=>
        color.aiColors[iColorIdx] == iColorIdx
        );

    if (param != null)
    {
      return param;
    }
    else  return null;
  }

}

public class TextureLotData
{
    public Table<int, Param> param = new Table<int, Param>();

    /// <summary>
    /// i is declared outside the try block so that the catch can report which row failed. Rows read
    /// before a failure stay in the table.
    /// </summary>
    public TextureLotData()
    {
        int i = 0;
        try
        {
            /*
            iTexIdx      	     Id
            iGenre              장르
            iLibId            해당모델 Id
            iColor1~iColor16    각 색상 1에 0이 아니면 텍스쳐 존재.
            (iEntireColorCnt   텍스쳐에 존재하는 전체 색상 갯수.)
            */

            string strFN = "modelTexture";
            // A missing file shows a popup and leaves the table empty rather than throwing.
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
            // The header holds the row count, then the column count, followed by a 2-byte entry
            // for each column that is skipped unread.
            int iCLen = cin.ReadInt();
            int iFLen = cin.ReadInt();
            cin.ReadBytes(iFLen*2);

            // 19 columns are three ints followed by 16 shorts. Any other count aborts with an
            // empty table, because the row reads below assume this fixed layout.
            if (iFLen != 19)
            {
                string strEx = strFN + "\nnumber of columns is wrong\n" + string.Format("old:{0} != new:{1}", iFLen, 19);
                PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"),
                    strEx,
                    PopupError.E_ACTION.NONE);
                return;
            }

            for (i = 0; i < iCLen; ++i)
            {
                Param p = new Param();
                p.iTexIdx = cin.ReadInt();
                p.iGenre = cin.ReadInt();
                p.iLibId = cin.ReadInt();

                // 19 minus the three leading columns gives 16 colour slots per row, and every row
                // records that 16 as iEntireColorCnt.
                p.aiColors = new int[(iFLen - 3)];
                for (int j = 0; j < (iFLen - 3); ++j)
                {
                    p.aiColors[j] = cin.ReadShort();
                }
                p.iEntireColorCnt = (iFLen - 3);

                param.Add(p.iTexIdx, p);
            }

        }
        catch (Exception ex)
        {
            PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"),
                this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", ex) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i),
                PopupError.E_ACTION.NONE);
        }
    }

    [Serializable]
    public class Param
    {
        public int iTexIdx;
        public int iGenre;
        public int iLibId;
        public int[] aiColors;
        public int iEntireColorCnt; // 텍스쳐 파일에 존재하는 전체 색상 개수.
    }
}
