/*
 * Converts an integer reload value to seconds by dividing by the coefficient table's Charge, and
 * scales that time by the percentage summed through AddTimeValue, which Reset and Init clear. The
 * preliminary value is set only by Init and converted the same way.
 */
using UnityEngine;

namespace Defines
{
    /// <summary>
    /// Reload: the value over the coefficient table's Charge gives the reload time in seconds;
    /// AddTimeValue changes that time by a percentage (negative is shorter).
    /// </summary>
    public class Capa_Reload : TankCapa_IntValue
    {
        protected int iPreliminary;
        protected int iAddTimePercentage;

        public override void Init(int iVal, int iLimitVal = -1)
        {
            Init(iVal, iLimitVal, 0);
        }

        public void Init(int iVal, int iLimitVal, int iPreliminaryVal)
        {
            base.Init(iVal, iLimitVal);
            this.iPreliminary = iPreliminaryVal;
            this.iAddTimePercentage = 0;
        }

        public override void Reset()
        {
            base.Reset();
            this.iAddTimePercentage = 0;
        }

        public void AddTimeValue(int iPercentage)
        {
            this.iAddTimePercentage += iPercentage;
        }

        public bool IsShorterReloadTime()
        {
            return this.iAddTimePercentage < 0;
        }

        public int Get_ApplyWhen1_2()
        {
            return Get();
        }

        public float GetReload()
        {
            // With Charge 10, a value of 30 and -20 percent: 3 s × 80 × 0.01 = 2.4 s; below -100
            // percent the result is held at 0.
            return Mathf.Max(0f, __toSec(Get()) * (100 + this.iAddTimePercentage) * 0.01f);
        }

        public float GetReloadMax()
        {
            return __toSec(GetLimit());
        }

        public float GetPreliminary()
        {
            return __toSec(this.iPreliminary);
        }

        protected float __toSec(int iVal)
        {
            float fCharge = ga.util.Singleton<CoefficientDataMgr>.instance.Charge;
            // A Charge of 0 or below yields 0 seconds instead of dividing by it.
            return (fCharge > 0f) ? iVal / fCharge : 0f;
        }
    }
}
