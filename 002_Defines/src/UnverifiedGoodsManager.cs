/*
 * Loads the "UnGoods" byte table into a static table keyed by id and exposes lookups over it. Init
 * must run before Get or GetList, which use the table directly. Each row's display name is fetched
 * from TextManager while the table loads. TextManager's data therefore has to be ready before
 * Init.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Defines;


public class UnverifiedGoodsManager
{
  public UnverifiedGoodsManager() { }

  private static UnverifiedGoodsByteData _stData;

  public static void Init()
  {
    _stData = new UnverifiedGoodsByteData();
  }

  //-----------
  public static UnverifiedGoodsByteData.Param Get(int iId)
  {   
    // A missing id returns whatever Find gives back; the empty if block does nothing.
    UnverifiedGoodsByteData.Param param = _stData.param.Find(iId);

    if (param == null)
    {
    }

    return param;
  }

  public static List<UnverifiedGoodsByteData.Param> GetList()
  { 
    // Returns the table's own list, so changes made by a caller affect later lookups.
    return _stData.param.GetList();
  }

}



/********************************************************************
/*  CLASS   : UnverifiedGoodsData
*********************************************************************/
public class UnverifiedGoodsByteData
{
  //Int iId	인덱스.	
  //Byte iIconId 아이콘 Id.(1~12)

  public Table<int, Param> param = new Table<int, Param>();

  public UnverifiedGoodsByteData()
  {

    string strFN = "UnGoods";
    // Unlike the other loaders, a missing file here uses the logging popup.
    if (!SharedData.dicDatas.ContainsKey(strFN))
    {
        var strRtn = strFN + ".bytes is null";
        PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"),
            string.Format("<color=#ff0000>{0}</color>", strRtn),
            PopupError.E_ACTION.NONE);
        return;
    }

    int i = 0;
    try
    {

        byte[] pData = SharedData.dicDatas[strFN];

        CIn cin = new CIn(pData);
        int iCLen = cin.ReadInt();
        int iFLen = cin.ReadInt();
        cin.ReadBytes(iFLen*2);

        // Two columns are expected: an int id and a one-byte icon id.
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
            Param p = new Param();
            p.iId = cin.ReadInt();
            p.iIconId = (int)cin.ReadByte();
            // The name is resolved once, at load time; a failure here ends up in the catch below
            // and stops loading at row i.
            p.strName = TextManager.Get(p.iId, TextManager.E_TYPE.UNVERIFIED_GOODS).strText;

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
    public string strName;
    public int iIconId;

  }
}
