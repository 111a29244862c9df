using System;
using System.Collections.Generic;

/// <summary>
/// Loads package content rows into a plain list in file order, and PackageDataMgr holds the single
/// static copy that Init replaces. GetList hands out the live list, not a copy.
/// </summary>
public class PackageDataMgr
{
    /// <summary>
    /// GetList dereferences this directly, so Init must run before it.
    /// </summary>
    static PackageData _stData;

    public static void Init()
    {
        _stData = new PackageData();
    }

    public static System.Collections.Generic.List<PackageData.Param> GetList()
    {
        return _stData.param;
    }
}

public class PackageData
{
    public class Param
    {
        public int iPackageId;
        public string strImgId;
        public int iObjectKind;
        public int iObjectId;
        public int iObjectParam;
        public int iObjectCount;
    }

    /// <summary>
    /// A list rather than a keyed table, so rows with the same package id are all kept in file
    /// order.
    /// </summary>
    public List<Param> param = new List<Param>();

    public PackageData()
    {
        int i = 0;
        try
        {
            string strFileName = "PackageData";
            if (SharedData.dicDatas.ContainsKey(strFileName) == false)
            {
                string strErrMsg = strFileName + ".bytes is null";
                PopupError.InstantiatePopup(UnityEngine.GameObject.Find("overlay"), string.Format("<color=#ff0000>{0}</color>", strErrMsg), PopupError.E_ACTION.NONE); 
            }
            else
            {
                byte[]	bytes = SharedData.dicDatas[strFileName];
                CIn cin = new CIn(bytes);
                
                int rowCnt = cin.ReadInt();
                int colCnt = cin.ReadInt();
                // Two bytes per column are skipped, so six columns skip 12 bytes.
                cin.ReadBytes(colCnt * sizeof(ushort));	//!< 컬럼 크기 만큼 건너 뛰는것. 컬럼 정보만 주고 빠진다.

                // The six matches the six reads per row below. On a mismatch the list stays empty.
                if (colCnt != 6)
                {
                    string strTmp = strFileName + "\n" + string.Format("number of columns is wrong\n" + "old:{0} != new:{1}", colCnt, 6);
                    PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), strTmp, PopupError.E_ACTION.NONE);
                    return;
                }
                for (i = 0 ; i < rowCnt ; ++i)
                {
                    Param p = new Param();

                    p.iPackageId = cin.ReadInt();
                    p.strImgId = cin.ReadString();
                    // Read as a signed byte, so the value falls in -128..127.
                    p.iObjectKind = cin.ReadSByte();
                    p.iObjectId = cin.ReadInt();
                    p.iObjectParam = cin.ReadInt();
                    p.iObjectCount = cin.ReadInt();

                    param.Add(p);
                }
            }
        }
        catch (Exception e)
        {
            // Rows read before the failure stay in the list.
            PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", i), PopupError.E_ACTION.NONE); 
        }
    }
}
