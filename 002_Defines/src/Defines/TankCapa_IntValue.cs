/*
 * Holds an integer tank stat made of a base value plus flat and percentage bonuses. Bonuses are
 * split into those kept under an optional cap and those added after the cap. Init or Reset clears
 * all bonuses, and each Add call stores one more bonus and rebuilds the current value from the
 * base.
 */
using UnityEngine;

namespace Defines
{
    public class TankCapa_IntValue : TankCapability
    {
        protected int iValueOrigin;
        protected int iValue;
        protected int iAddValue;
        protected int iAddValue_Limit;
        protected int iAddPercentage;
        protected int iAddPercentage_Limit;

        /// <summary>
        /// A value of -1 means no cap. Init and Reset clamp only when the cap is positive, while
        /// Add treats a cap of zero as a real cap.
        /// </summary>
        protected int iLimit = -1;

        public override void Init(int iVal, int iLimitVal = -1)
        {
            this.iValueOrigin = iVal;

            this.iLimit = iLimitVal;

            this.iValue = this.iValueOrigin;
            if (this.iLimit > 0)
                this.iValue = Mathf.Min(this.iValue, this.iLimit);

            this.iAddValue = 0;
            this.iAddValue_Limit = 0;
            this.iAddPercentage = 0;
            this.iAddPercentage_Limit = 0;
        }

        public override void Reset()
        {
            this.iValue = this.iValueOrigin;
            if (this.iLimit > 0)
                this.iValue = Mathf.Min(this.iValue, this.iLimit);

            this.iAddValue = 0;
            this.iAddValue_Limit = 0;
            this.iAddPercentage = 0;
            this.iAddPercentage_Limit = 0;
        }

        /// <summary>
        /// Returns the base value from Init, ignoring any bonuses.
        /// </summary>
        public int GetOriginMaxHP()
        {
            return this.iValueOrigin;
        }

        public virtual int Get()
        {
            return this.iValue;
        }
        public virtual int GetLimit()
        {
            return this.iLimit;
        }

        public override void Add(eValueType type, int iVal, bool bNoLimits = false)
        {
            if (type == eValueType.Value)
            {
                if (bNoLimits)
                    this.iAddValue += iVal;
                else
                    this.iAddValue_Limit += iVal;
            }
            else
            {
                if (bNoLimits)
                    this.iAddPercentage += iVal;
                else
                    this.iAddPercentage_Limit += iVal;
            }

            // Capped bonuses are clamped first and uncapped ones are added afterwards, so the
            // result can go above the cap.
            if (this.iLimit >= 0)
            {
                this.iValue = this.iValueOrigin;
                // Example with base 100, capped flat 20, capped percent 10 and cap 120:
                // 100+20+10=130 is clamped to 120. Then uncapped flat 5 and percent 50 give
                // 120+5+60=185.
                this.iValue += this.iAddValue_Limit + this.iValueOrigin * this.iAddPercentage_Limit / 100;
                this.iValue = Mathf.Clamp(this.iValue, 0, this.iLimit);
                // The uncapped percentage scales the clamped value, not the base, and integer
                // division drops any fraction.
                this.iValue += this.iAddValue + this.iValue * this.iAddPercentage / 100;
            }
            else
                this.iValue = this.iValueOrigin + this.iAddValue_Limit + this.iAddValue + this.iValueOrigin * (this.iAddPercentage_Limit + this.iAddPercentage) / 100;
        }
    }
}
