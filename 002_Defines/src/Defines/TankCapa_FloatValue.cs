/*
 * Stores a capability as its integer data value and turns it into a float by dividing by a factor,
 * with an optional limit on the same scale. Init sets origin, factor and limit, then Reset
 * rebuilds the current value from the origin and clears the four bonus fields, which Add hands by
 * reference to the inherited __add. SetData_NetTank overwrites the current value and bonuses
 * directly, and __addLog_Float sends them to the net battle log.
 */
using UnityEngine;

namespace Defines
{
    /// <summary>
    /// Float-valued capability: the data value (an int) divided by iFactor, with the bonuses
    /// summed by TankCapability.__add.
    /// </summary>
    public class TankCapa_FloatValue : TankCapability
    {
        protected float fValueOrigin;
        protected float fValue;
        protected int iAddValue;
        protected int iAddValue_Limit;
        protected float fAddRate;
        protected float fAddRate_Limit;

        protected float fLimit = -1f;
        protected int iFactor = 1;

        public override void Init(int iVal, int iLimitVal = -1)
        {
            Init(iVal, iLimitVal, 1);
        }

        public void Init(int iVal, int iLimitVal, int iFactorVal)
        {
            this.fValueOrigin = iVal;
            // A factor of 0 or below falls back to 1, so the divisions below never divide by zero.
            this.iFactor = (iFactorVal > 0) ? iFactorVal : 1;
            // A negative limit means none (-1); otherwise it is scaled like the value: limit 500
            // with factor 100 gives 5.
            this.fLimit = (iLimitVal < 0) ? -1f : (float)iLimitVal / this.iFactor;
            Reset();
        }

        public override void Reset()
        {
            this.fValue = this.fValueOrigin / this.iFactor;
            // The reset value is capped at the limit, but GetOrigin still returns the uncapped
            // value.
            if (this.fLimit >= 0f)
                this.fValue = Mathf.Min(this.fValue, this.fLimit);

            this.iAddValue = 0;
            this.iAddValue_Limit = 0;
            this.fAddRate = 0f;
            this.fAddRate_Limit = 0f;
        }

        public virtual float Get()
        {
            return this.fValue;
        }
        public virtual float GetLimit()
        {
            return this.fLimit;
        }
        public float GetOrigin()
        {
            return this.fValueOrigin / this.iFactor;
        }

        public override void Add(eValueType type, int iVal, bool bNoLimits = false)
        {
            __add(type, iVal, bNoLimits, this.iFactor, this.fLimit, this.fValueOrigin, ref this.fValue, ref this.iAddValue, ref this.iAddValue_Limit, ref this.fAddRate, ref this.fAddRate_Limit);
        }

        /// <summary>
        /// Takes over the state a net tank's owner sent (NetTank_FloatCapa).
        /// </summary>
        public void SetData_NetTank(float fCurValue, int iCurAddValue, int iCurAddValue_Limit, float fCurAddRate, float fCurAddRate_Limit)
        {
            this.fValue = fCurValue;
            this.iAddValue = iCurAddValue;
            this.iAddValue_Limit = iCurAddValue_Limit;
            this.fAddRate = fCurAddRate;
            this.fAddRate_Limit = fCurAddRate_Limit;
        }

        protected void __addLog_Float(TankCapabilityType capaType)
        {
            ga.util.Singleton<BattleNetManager>.instance.AddLog_Float_CapaData(this._ownerTank, capaType, this.fValue, this.iAddValue, this.iAddValue_Limit, this.fAddRate, this.fAddRate_Limit);
        }
    }
}
