/*
 * The moving correction is kept as a flat value and a percentage, and both are cleared together
 * with the base state by Init and Reset. Calc scores the current accuracy with the caller's extra
 * percentage, while Calc_Limit scores the limit value with none. Both go through __calc, which
 * returns a probability clamped to 0..1.
 */
using UnityEngine;

namespace Defines
{
    /// <summary>
    /// Hit probability (0..1): the accuracy value, raised by a real-time percentage, over the
    /// coefficient table's Coef_Acu_Default. While the tank itself moves, the moving correction
    /// (Accuracy_Moving) is added.
    /// </summary>
    public class Capa_Accuracy : TankCapa_IntValue
    {
        /// <summary>
        /// Filled by AddMySpeedCorrection, which sends Value to the flat field and every other type
        /// to the percentage.
        /// </summary>
        protected int iMySpeedCorrection_Value;
        protected int iMySpeedCorrection_Percentage;

        public override void Init(int iVal, int iLimitVal = -1)
        {
            base.Init(iVal, iLimitVal);
            this.iMySpeedCorrection_Value = 0;
            this.iMySpeedCorrection_Percentage = 0;
        }

        public override void Reset()
        {
            base.Reset();
            this.iMySpeedCorrection_Value = 0;
            this.iMySpeedCorrection_Percentage = 0;
        }

        /// <summary>
        /// Corrections add up over calls; a negative iVal lowers them.
        /// </summary>
        public void AddMySpeedCorrection(eValueType type, int iVal)
        {
            if (type == eValueType.Value)
                this.iMySpeedCorrection_Value += iVal;
            else
                this.iMySpeedCorrection_Percentage += iVal;
        }

        public float Calc(float fMySpeed, float fTargetSpeed, Tank tank, int iAddPercentage = 0)
        {
            return __calc(Get(), fMySpeed, iAddPercentage);
        }

        public float Calc_Limit(float fMySpeed, float fTargetSpeed, Tank tank)
        {
            return __calc(GetLimit(), fMySpeed, 0);
        }

        protected float __calc(int iAccuracy, float fMySpeed, int iAddPercentage)
        {
            // Percentages apply to the base iAccuracy, not to the running total. For example, 80
            // with +10% gives 88, and moving with -5 flat and -10% gives 88 - 5 - 8 = 75. Over a
            // default of 100 that is 0.75.
            float fAccuracy = iAccuracy + iAccuracy * iAddPercentage * 0.01f;
            if (fMySpeed > 0f)
                fAccuracy += this.iMySpeedCorrection_Value + iAccuracy * this.iMySpeedCorrection_Percentage * 0.01f;

            float fDefault = ga.util.Singleton<CoefficientDataMgr>.instance.Coef_Acu_Default;
            // A missing or non-positive Coef_Acu_Default gives 0 instead of dividing by it.
            if (fDefault <= 0f)
                return 0f;
            return Mathf.Clamp01(fAccuracy / fDefault);
        }
    }
}
