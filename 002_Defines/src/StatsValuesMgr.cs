/*
 * Gives the rest of the game one static entry point to a single shared StatsValues instance that
 * computes tank, part and unit stats and drives the radar charts. Only Init, SetGraphAllocation
 * and GetAllocation create that instance. Every other method forwards to it only if it already
 * exists. Call one of those three before any setter or calculation; until then setters do nothing,
 * float calculations return 0, the array getters return null and ref outputs keep the caller's
 * value. Init then passes the tank and flags on to StatsValues.InitStats.
 */
using UnityEngine;
using UnityEngine.UI;
using Defines;

public class StatsValuesMgr
{
    public static bool _IsSimpleAssessment = false;

    /// <summary>
    /// The one StatsValues instance behind every method here. It stays null until Init,
    /// SetGraphAllocation or GetAllocation creates it, and once created it is reused for the rest
    /// of the run.
    /// </summary>
    private static StatsValues _StatsValues;

    public StatsValuesMgr()
    {
    }

    /// <summary>
    /// Creates the shared instance on first use, then re-initialises it on every call. Repeated
    /// calls reuse the same object rather than replacing it. The flags are passed to InitStats
    /// unchanged.
    /// </summary>
    public static void Init(E_PARAMETER_USED ePurpose, Tank tank, bool bAllocation = true, bool bMaintainOriginValue = false)
    {
        if(_StatsValues == null)
        {
            _StatsValues = new StatsValues();
        }
        
        if(_StatsValues != null)
        {
            _StatsValues.InitStats(ePurpose, tank, bAllocation, bMaintainOriginValue);

        }
    }

    //-------------------------------------
    // 중복 호출을 막자. 
    //-------------------------------------
    public static bool AllocationCheck()
    {
        // Reads the static factor array on StatsValues itself, not the shared instance. It returns
        // true once that array has been assigned, so callers can skip a second allocation.
        if(StatsValues._afFactors == null)
            return false;
        else
            return true;
    }

    //-------------------------------------
    // 빈 하가네 타격치 그래프 측정을 위해 
    // 배열 공간을 확보한다. 
    //-------------------------------------
    public static bool SetGraphAllocation(int iAllocCnt)
    {
        // Creates the instance if needed, so this works even before Init.
        if(_StatsValues == null)
            _StatsValues = new StatsValues();

        _StatsValues.Allocation_Graph(iAllocCnt);
        // Always true. The result does not report whether Allocation_Graph succeeded.
        return true;
    }


    //-------------------------------------
    // Value 체크
    //-------------------------------------
    public static StatsValues NullCheck()
    {
        // Returns the shared instance itself, which is null until one of the creating methods has
        // run, so callers can test it for null.
        return _StatsValues;
    }

    //--------------------------------------------
    // StatsValues가 null이라면..
    //--------------------------------------------
    public static void GetAllocation()
    {
        // Creates the instance without initialising its stats. Any data the later calls need must
        // still be supplied through Init or the other setters.
        if(_StatsValues == null)
            _StatsValues = new StatsValues();
    }

    //---------------------------------------
    // 레이더 차트를 설정하는 함수
    //---------------------------------------
    public static void Set_NUIRadar(NUIRadar OriginRadar, NUIRadar MaxRadar)
    {
        if(_StatsValues != null)
            _StatsValues.Set_Radar(OriginRadar, MaxRadar);
        else
            return;
    }

    public static void Set_EmptyRadar(NUIRadar EmptyRadar, NUIRadar EmptyMaxRadar)
    {
        if(_StatsValues != null)
            _StatsValues.Set_EmptyRadar(EmptyRadar, EmptyMaxRadar);
        else
            return;
    }

    public static void Set_ActiveArrow(bool bActive)
    {
        if (_StatsValues != null)
            _StatsValues.Set_ActiveArrow(bActive);
        else
            return;
    }

    //---------------------------------------
    // 레이더 차트가 가질 수 있는 최대값을 
    // 호출한다. 
    //---------------------------------------
    public static void Get_MaximumRate(ref int iMaximumRate, bool bUseFactor = true)
    {
        // If no instance exists, iMaximumRate is left exactly as the caller passed it, so pass a
        // sensible default.
        if (_StatsValues != null)
            _StatsValues.Obtain_BasedLimitValue(ref iMaximumRate, bUseFactor);
        else
            return;
    }

    public static void Get_MaximumRateOnlyUnit(ref int iMaximumRate, long lUnitSn)
    {
        // Same as Get_MaximumRate, but the limit comes from the unit identified by lUnitSn.
        if (_StatsValues != null)
            _StatsValues.Obtain_BasedLimitValueOnlyUnit(ref iMaximumRate, lUnitSn);
        else
            return;
    }

    //----------------------------
    // 최초 스탯이전에 변경치를 초기화..
    //----------------------------
    public static void __ResetOriginValue()
    {
        if (_StatsValues != null)
            _StatsValues.ResetOriginValue();
        else
            return;
    }

    //---------------------------------------
    // ORIGIN스탯 설정함수.
    //---------------------------------------
    public static void Set_OriginalStats(Tank tank)
    {
        if(_StatsValues != null)
             _StatsValues.Set_OriginalValues(tank);
        else
            return;
    }

    /// <summary>
    /// Overload without a tank: StatsValues sets the original values from whatever it already
    /// holds.
    /// </summary>
    public static void Set_OriginalStats()
    {
        if (_StatsValues != null)
            _StatsValues.Set_OriginalValues();
        else
            return;
    }

    public static void Set_OriginalStatsForSimple(Tank tank, bool bResetString = true)
    {
        if (_StatsValues != null)
            _StatsValues.Set_OriginalValuesForSimple(tank, bResetString);
        else
            return;
    }

    //---------------------------------------
    // Radar의 원점을 호출
    //---------------------------------------
    public static float[] Get_OrginStats()
    {
        if(_StatsValues != null)
        {
            // Returns whatever StatsValues gives back, so null comes from either a missing
            // instance or a missing array.
            float[] fRst = _StatsValues.Get_OriginalValues();
            if (fRst != null)
                return fRst;
            else
                return null;
        }
        else
            return null;
    }

    public static float[] Get_SimpleOriginStats()
    {
        if (_StatsValues != null)
        {
            float[] fRst = _StatsValues.Get_SimpleOriginalValues();
            if (fRst != null)
                return fRst;
            else
                return null;
        }
        else
            return null;
    }

    //---------------------------------------
    // 팩터 및 리미트 재설정
    //---------------------------------------
    public static void ReInput_FactorValues(Tank tank)
    {
        // Rebuilds the factor values from the given tank on the existing instance.
        if (_StatsValues != null)
            _StatsValues.CreateFactors(tank);
        else
            return;
    }

    public static void ReInput_LimitValues(Tank tank, int iLimitValue = 0)
    {
        if (_StatsValues != null)
        {
            // Only a positive iLimitValue is passed on explicitly; 0 (the default) or any negative
            // value falls back to the overload that takes the limit from the tank alone.
            if (iLimitValue > 0)
                _StatsValues.CreateLimits(tank, iLimitValue);
            else
                _StatsValues.CreateLimits(tank);
        }
        else
            return;
    }

    //---------------------------------------
    // 스탯계산 
    //---------------------------------------
    public static void Cal_CurrentTankStats(Tank tank, E_CHOICE_GRAPH_CHART eType)
    {
        if(_StatsValues != null)
            _StatsValues.Cal_CurrentTankStats(tank, eType);
    }

    //--------------------------
    // 스탯계산..E_PARTS_TYPE
    //--------------------------
    public static void Cal_PartsStatsInTotal(Tank tank, E_PARTS_TYPE ePartsType)
    {
        if (_StatsValues != null)
            _StatsValues.Cal_PartsStatsInTotal(tank, ePartsType);
    }

    //--------------------------
    // 스탯 계산 유낫..
    //--------------------------
    public static void Cal_UnitsStatsInTotal(Tank tank)
    {
        if(_StatsValues != null)
            _StatsValues.Cal_UnitsStatsInTotal(tank);
    }

    //--------------------------
    // 개별파츠 스탯계산
    //--------------------------
    public static void Cal_StatsSingleUnit(int iUnitid, E_CHOICE_GRAPH_CHART eType, long lUnitSn = 0, int iUnitLevel = 0)
    {
        // Shares Cal_StatsForSingleUnit with the next method; the trailing false selects the
        // chart-scaled result, and the RealValue variant passes true instead.
        if (_StatsValues != null)
            _StatsValues.Cal_StatsForSingleUnit(iUnitid, eType, lUnitSn, iUnitLevel, false);
    }

    public static void Cal_StatusSingleUnit_RealValue(int iUnitId, E_CHOICE_GRAPH_CHART eType, long lUnitSn = 0, int iUnitLevel = 0)
    {
        if (_StatsValues != null)
            _StatsValues.Cal_StatsForSingleUnit(iUnitId, eType, lUnitSn, iUnitLevel, true);
    }

    public static void Cal_StatsSingleParts(Tank tank, int iPartsId, E_PARTS_TYPE ePartsType, E_CHOICE_GRAPH_CHART eType)
    {
        if(_StatsValues != null)
            _StatsValues.Cal_StatsForSingleParts(tank, iPartsId, ePartsType, eType);
    }

    //--------------------------
    // 빈 하가네 타격치 계산..
    //--------------------------
    public static void Cal_StatsEmptyHagane(E_CHOICE_GRAPH_CHART eChoice)
    {
        if (_StatsValues != null)
            _StatsValues.Cal_ForEmptyHangane(eChoice);
    }

    //---------------------------------------
    // 스탯 별 Aptitude 계산
    //---------------------------------------
    public static float Cal_CommanderAptitude(long lUnitSn, int iLevel = 0)
    {
        // The three aptitude methods return 0 when no instance exists, which callers cannot tell
        // apart from a real aptitude of 0.
        if (_StatsValues != null)
        {
            return _StatsValues.Cal_CommanderAptitude(lUnitSn, iLevel);
        }
        else
            return 0;
    }

    public static float Cal_AttackerAptitude(long lUnitSn, int iLevel = 0)
    {
        if (_StatsValues != null)
        {
            return _StatsValues.Cal_AttackerAptitude(lUnitSn, iLevel);
        }
        else
            return 0;
    }

    public static float Cal_DriverAptitude(long lUnitSn, int iLevel = 0)
    {
        if (_StatsValues != null)
        {
            return _StatsValues.Cal_DriverAptitude(lUnitSn, iLevel);
        }
        else
            return 0;
    }

    //---------------------------------------
    // 스탯 별 탱크 종합 타격치
    //---------------------------------------
    public static float Cal_TotalFireAverage(Tank tank)
    {
        if(_StatsValues != null)
        {
            return _StatsValues.Cal_TotalFireAverage(tank);
        }
        else
            return 0;
    }

    public static float Cal_TotalTopAverage(Tank tank)
    {
        if (_StatsValues != null)
        {
            return _StatsValues.Cal_TotalTopAverage(tank);
        }
        else
            return 0;
    }

    public static float Cal_TotalLegAverage(Tank tank)
    {
        if (_StatsValues != null)
        {
            return _StatsValues.Cal_TotalLegAverage(tank);
        }
        else
            return 0;
    }

    //---------------------------------------
    // 파츠 별 순수 타격치
    //---------------------------------------
    public static float Cal_PureWeaponAverage(int iWeaponId)
    {
        // Unlike the Cal_Total methods, the Cal_Pure methods take only a part or set id, not a
        // whole tank.
        if(_StatsValues != null)
        {
            return _StatsValues.Cal_PureWeaponStats(iWeaponId);
        }
        else
            return 0;
    }
    public static float Cal_PureTopAverage(int iTopId)
    {
        if (_StatsValues != null)
        {
            return _StatsValues.Cal_PureTopStats(iTopId);
        }
        else
            return 0;
    }

    public static float Cal_PureLegAverage(int iLegId)
    {
        if (_StatsValues != null)
        {
            return _StatsValues.Cal_PureLegStats(iLegId);
        }
        else
            return 0;
    }

    public static float Cal_PureSetHaganeAverage(int iSetId)
    {
        if (_StatsValues != null)
        {
            return _StatsValues.Cal_PureSetHaganeStats(iSetId);
        }
        else
            return 0;
    }

    //---------------------------------------
    // 레이더 차트 면적
    //---------------------------------------
    public static float Cal_WeaponLimitsAverage(int iWeaponId)
    {
        // The Limits methods take a part or set id like the Pure methods but forward to
        // StatsValues' limit-based averages.
        if (_StatsValues != null)
        {
            return _StatsValues.Cal_WeaponLimitsAverage(iWeaponId);
        }
        else
            return 0;
    }

    public static float Cal_TopLimitsAverage(int iTopId)
    {
        if (_StatsValues != null)
        {
            return _StatsValues.Cal_TopLimitsAverage(iTopId);
        }
        else
            return 0;
    }

    public static float Cal_LegLimitsAverage(int iLegId)
    {
        if (_StatsValues != null)
        {
            return _StatsValues.Cal_LegLimitsAverage(iLegId);
        }
        else
            return 0;
    }

    public static float Cal_SetHaganeLimitsAverage(int iSetId)
    {
        if (_StatsValues != null)
        {
            return _StatsValues.Cal_SetHaganeLimitsAverage(iSetId);
        }
        else
            return 0;
    }
}
