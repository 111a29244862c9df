/*
 * Loads the "UnitTextData" table into a plain list that is reached through a singleton. Init on
 * the singleton builds the UnitTextData, whose constructor reads every row from
 * SharedData.dicDatas. getData then hands out that object. Rows are kept in file order and not
 * indexed by iLibId, so a lookup has to scan the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ga.util;

public class UnitTextDataManager : Singleton<UnitTextDataManager>
{
    private UnitTextData _dataUnitText;

    public override void Init()
    {
        // Each Init replaces the data with a freshly loaded copy.
        _dataUnitText = new UnitTextData();
    }

    /// <summary>
    /// Returns null until Init has run.
    /// </summary>
    public UnitTextData getData() { return _dataUnitText; }
}

/********************************************************************
/*  CLASS   : UnitTextData
*********************************************************************/
public class UnitTextData
{
    /*
    iLibId          int
    strName         String
    strExplanation  String
     */

    public List<Param> param = new List<Param>();

    /// <summary>
    /// The file check sits outside the try block, so a missing file shows a popup and leaves the
    /// list empty.
    /// </summary>
    public UnitTextData()
    {
        string strFN = "UnitTextData";
        if (!SharedData.dicDatas.ContainsKey(strFN))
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
            byte[] pData = SharedData.dicDatas[strFN];

            CIn cin = new CIn(pData);
            int iCLen = cin.ReadInt();
            int iFLen = cin.ReadInt();
            cin.ReadBytes(iFLen*2);

            // Three columns, an int followed by two strings, match the three reads per row; any
            // other count stops loading with no rows.
            if (iFLen != 3)
            {
                string strEx = strFN + "\nnumber of columns is wrong " + iFLen;
                PopupError.InstantiatePopupWithLog(GameObject.Find("overlay"),
                    string.Format("<color=#ff0000>{0}</color>", strEx),
                    PopupError.E_ACTION.NONE);
                return;
            }

            for (i = 0; i < iCLen; ++i)
            {
                Param p = new Param();
                p.iLibId = cin.ReadInt();
                p.strName = cin.ReadString();
                p.strExplanation = cin.ReadString();

                // Appended in file order; nothing here rejects or merges duplicate iLibId values.
                param.Add(p);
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
        public int iLibId;
        public string strName;
        public string strExplanation;
    }
}
