/*
 * Base for a tank stat that starts from an original value and accumulates flat and percentage
 * bonuses, some capped by a limit and some not. __add updates the matching bucket and recomputes
 * the result, and the virtual Init, Reset and Add are empty here.
 */
using UnityEngine;

namespace Defines
{
    public class TankCapability
    {
        // The tank whose capability this is; the net battle log names it.
        public Tank _ownerTank;

        public enum eValueType
        {
            Value = 1,
            Percentage = 2,
        }
        /// <summary>
        /// Percent values are hundredths, so 10 adds 0.1. With a limit of 0 or more, capped bonuses
        /// act on the origin, the sum is divided by iFactor and clamped, then uncapped bonuses go
        /// on top, the uncapped rate acting on the clamped value. Example: origin 100, factor 1,
        /// limit 120, capped flat 30 gives 130, clamped to 120; an uncapped 10 percent then gives
        /// 132. A negative limit sums everything on the origin and divides by iFactor.
        /// </summary>
        protected void __add(eValueType type, int iVal, bool bNoLimits, int iFactor, float fLimit, float fValueOrigin, ref float fValue, ref int iAddValue, ref int iAddValue_Limit, ref float fAddRate, ref float fAddRate_Limit)
        {
            if (type == eValueType.Value)
            {
                if (bNoLimits)
                {
                    iAddValue = iAddValue + iVal;
                }
                else
                {
                    iAddValue_Limit = iAddValue_Limit + iVal;
                }
            }
            else
            {
                if (bNoLimits)
                {
                    fAddRate = fAddRate + (iVal) * 0.01f;
                }
                else
                {
                    fAddRate_Limit = fAddRate_Limit + (iVal) * 0.01f;
                }
            }

            if (fLimit >= 0f)
            {
                fValue = (fValueOrigin + iAddValue_Limit + fValueOrigin * fAddRate_Limit) / iFactor;
                fValue = Mathf.Clamp(fValue, 0f, fLimit);
                fValue = fValue + ((float)iAddValue / iFactor + fValue * fAddRate);
            }
            else
            {
                fValue = fValueOrigin + iAddValue_Limit + iAddValue + fValueOrigin * (fAddRate_Limit + fAddRate);
                fValue = fValue / iFactor;
            }
        }
        public virtual void Init(int iVal, int iLimit)
        {

        }
        public virtual void Reset()
        {

        }
        public virtual void Add(eValueType type, int iVal, bool bNoLimits = false)
        {

        }
    }
}
