/*
 * Keeps a range band as two float capabilities with a factor of 1: the inherited value is the
 * minimum and _max the maximum. Init and Reset act on both, each with the same limit.
 */
using UnityEngine;

namespace Defines
{
    /// <summary>
    /// The range band a target must be in: the capability value is the minimum, _max the maximum.
    /// </summary>
    public class Capa_AttackRange : TankCapa_FloatValue
    {
        protected TankCapa_FloatValue _max = new TankCapa_FloatValue();

        public override void Init(int iVal, int iLimitVal = -1)
        {
            Init(iVal, iVal, iLimitVal);
        }

        public void Init(int iMin, int iMax, int iLimitVal)
        {
            base.Init(iMin, iLimitVal);
            // base.Init already ran the overridden Reset, which reset _max too; this Init then
            // gives _max its own value.
            this._max.Init(iMax, iLimitVal);
        }

        public override void Reset()
        {
            base.Reset();
            this._max.Reset();
        }

        public void AddMin(eValueType type, int iVal, bool bNoLimits = false)
        {
            base.Add(type, iVal, bNoLimits);
        }

        public void AddMax(eValueType type, int iVal, bool bNoLimits = false)
        {
            this._max.Add(type, iVal, bNoLimits);
        }

        public float GetRangeMin()
        {
            return Get();
        }

        public float GetRangeMax()
        {
            return this._max.Get();
        }
    }
}
