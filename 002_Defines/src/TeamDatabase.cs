//
// 다운로드 받은 Tank 데이터 persist
//
using System.Collections.Generic;
using UnityEngine;

using Defines;

public class TeamDatabase {

    public static Table<int, TankParts> tableParts;

    public static TankWeaponData tankWeapon;
    public static TankTopData tankTop;
    public static TankLegData tankLeg;
    public static TankSetData tankSet;
    public static TankLegAniTypeData tankLegAni;

    public static UnitByteData unitData;

    // 경험치 업 구간
	// Exp table.txt 파일 참조
	public static readonly float NEXT_EXP_STD_CHARACTER = 3.90625f;
	public static readonly float NEXT_EXP_STD_COMMANDER = 2.55f;

  //--------------------------
  // 최대 레벨..
  //--------------------------
  public static int[] aiMaxLv;
  public static int[] aiStdHaveGold;
  public static int[] aiStdHaveSticket;


  //---------------------------
  // 초기화
  //---------------------------
  public static void Init()
  {
        // Init must run before any Get method here, since the lookups dereference these tables
        // directly. Each call replaces every table with a fresh instance.
        tableParts = new Table<int, TankParts>();

        tankWeapon = new TankWeaponData();   
        tankTop = new TankTopData();
        tankLeg = new TankLegData();
        tankSet = new TankSetData();
        tankLegAni = new TankLegAniTypeData();

        // Twenty entries in five runs of four; each run holds a single value, falling by 100 per
        // run from 500 to 100.
        aiMaxLv = new int[]{ 500,500,500,500,
                                 400,400,400,400,
                                 300,300,300,300,
                                 200,200,200,200,
                                 100,100,100,100};
        aiStdHaveGold = new int[]{ 10,10,10,10,
                                            10,10,10,10,
                                            10,10,10,10,
                                            10,10,10,10,
                                            10,10,10,10};
        // Also five runs of four, and the first entry of every run is 0.
        aiStdHaveSticket = new int[]{ 0,20,20,20,
                                               0,10,10,10,
                                               0,5,5,5,
                                               0,2,2,2,
                                               0,1,1,1};
        // Unlike the other tables, the unit data is created with an explicit "DataUnit" name.
        unitData = new UnitByteData("DataUnit");
  }

    //---------------
    //---------------
    public static TankWeaponData.Param GetTankWeaponData(int iId)
    {
        // The empty if block does nothing, so a missing id simply returns what Find gives back.
        // Each Get method below follows this same pattern.
        TankWeaponData.Param param = tankWeapon.param.Find(iId);

        if (param == null)
        {
        }

        return param;
    }
    
    //---------------
    //---------------
    public static TankTopData.Param GetTankTopData(int iId)
    {        
        TankTopData.Param param = tankTop.param.Find(iId);

        if (param == null)
        {
        }

        return param;
    }

    //---------------
    //---------------
    public static TankLegData.Param GetTankLegData(int iId)
    {
        TankLegData.Param param = tankLeg.param.Find(iId);
        
        if (param == null)
        {
        }

        return param;
    }

    //---------------
    //---------------
    public static TankSetData.Param GetTankSetData(int iId)
    {
        TankSetData.Param param = tankSet.param.Find(iId);
        
        if (param == null)
        {
        }

        return param;
    }

    //---------------
    //---------------
    public static TankLegAniTypeData.Param GetTankLegAniTypeData(int iId)
    {
        TankLegAniTypeData.Param param = tankLegAni.param.Find(iId);

        if (param == null)
        {
        }

        return param;
    }

    //---------------
    //---------------
    public static UnitByteData.Param GetUnit(int iId)
    {
        UnitByteData.Param param = unitData.param.Find(iId);
        
        if (param == null)
        {
        }

        return param;
    }

  //----------------
  // 세트 ID로 > 파츠 3개의 ID 뽑아냄
  //----------------
  public static void GetTankPartsID_From_Set(ref int iWeaponID, ref int iTopID, ref int iLegID, int iSetID)
  {
    // The outputs are reset to 0 before the lookup, so an unknown set id yields all zeros rather
    // than stale caller values. The three single-part methods below do the same.
    iWeaponID = 0;
    iTopID = 0;
    iLegID = 0;

    TankSetData.Param tSet = GetTankSetData( iSetID  );
    if (tSet != null)
    {      
      iWeaponID = tSet.iWeaponID;
      iTopID = tSet.iTopID;
      iLegID = tSet.iLegID;
    }
  }


  //----------------
  // 세트 ID로 > 무기 파츠 ID 뽑아냄
  //----------------
  public static void GetTankWeaponID_From_Set(ref int iWeaponId, int iSetId)
  {
    iWeaponId = 0;

    TankSetData.Param tSet = GetTankSetData( iSetId  );
    if (tSet != null)
    {
      iWeaponId = tSet.iWeaponID;
    }
  }

  //----------------
  // 세트 ID로 > 상체 파츠 ID 뽑아냄
  //----------------
  public static void GetTankTopID_From_Set(ref int iTop, int iSetId)
  {
    iTop = 0;

    TankSetData.Param tSet = GetTankSetData( iSetId  );
    if (tSet != null)
    {
      iTop = tSet.iTopID;
    }
  }

  //----------------
  // 세트 ID로 > 다리 파츠 ID 뽑아냄
  //----------------
  public static void GetTankLegID_From_Set(ref int iLegId, int iSetId)
  {
    iLegId = 0;

    TankSetData.Param tSet = GetTankSetData( iSetId  );
    if (tSet != null)
    {
      iLegId = tSet.iLegID;
    }
  }


  //--------------------------------------------
  // 하가네 진화 가능여부를 반환하는 함수..
  //--------------------------------------------
  public static bool IsPossible_UpgradeSetHagane(int iSetId)
  {
        // iSetId must exist: tSet is dereferenced in the loop without a null check.
        TankSetData.Param tSet = GetTankSetData(iSetId);
        int iGetCount = tankSet.param.GetCount();
        Dictionary<int, int> mapSet = new Dictionary<int, int>();

        // Builds a map from set id to upgrade level for every set in the same group as iSetId,
        // including iSetId itself.
        for (int i = 0; i < iGetCount; ++i)
        {
            TankSetData.Param lst = tankSet.param.GetList()[i];

            if (lst.iGroupId == tSet.iGroupId)
            {
                mapSet.Add(lst.iId, lst.iUpLevel);
            }
        }

        // False when no set in the group sits one level higher. For example, for a set at iUpLevel
        // 2 in a group whose levels are 1, 2 and 3, the search looks for 3, finds it and goes on.
        if (!mapSet.ContainsValue(tSet.iUpLevel+1))
        {
            return false;
        }

        int key = 0;
        // Turns the map round to find the id of the set that has the next level.
        TryGetKey.tryGetKey<int, int>(mapSet, (tSet.iUpLevel + 1), out key);

        TankSetData.Param tUseParam = GetTankSetData(key);

        TankWeaponData.Param weaponData = GetTankWeaponData(tUseParam.iWeaponID);
        TankTopData.Param topData = GetTankTopData(tUseParam.iTopID);
        TankLegData.Param legData = GetTankLegData(tUseParam.iLegID);

        // A missing part of the next set only raises an error popup on the SPartsManage object; it
        // does not change the result, which is still true.
        if (weaponData == null)
            PopupError.InstantiatePopup(SPartsManage._this.gameObject, "WeaponData is NULL!!!!", PopupError.E_ACTION.NONE);

        if (topData == null)
            PopupError.InstantiatePopup(SPartsManage._this.gameObject, "Top is NULL!!!!", PopupError.E_ACTION.NONE);

        if (legData == null)
            PopupError.InstantiatePopup(SPartsManage._this.gameObject, "Leg is NULL!!!!", PopupError.E_ACTION.NONE);

        return true;
  }

}
