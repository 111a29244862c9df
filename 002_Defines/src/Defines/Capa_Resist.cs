/*
 * Holds two integer resistances sharing one limit: the inherited value for normal weapons and
 * _energy for energy weapons. Init and Reset act on both; Add picks one by bIsEnergy and adds a
 * flat value.
 */
using UnityEngine;

namespace Defines
{
    /// <summary>
    /// Resistances against normal (the capability value) and energy (_energy) weapons, in
    /// hundredths of a percent.
    /// </summary>
    public class Capa_Resist : TankCapa_IntValue
    {
        protected TankCapa_IntValue _energy = new TankCapa_IntValue();

        public override void Init(int iVal, int iLimitVal = -1)
        {
            // One value sets the normal and the energy resistance alike.
            Init(iVal, iVal, iLimitVal);
        }

        public void Init(int iNormal, int iEnergy, int iLimitVal)
        {
            base.Init(iNormal, iLimitVal);
            this._energy.Init(iEnergy, iLimitVal);
        }

        public override void Reset()
        {
            base.Reset();
            this._energy.Reset();
        }

        public void Add(bool bIsEnergy, int iVal, bool bNoLimits = false)
        {
            // Only flat values (eValueType.Value) reach either resistance through this method.
            if (bIsEnergy)
                this._energy.Add(eValueType.Value, iVal, bNoLimits);
            else
                base.Add(eValueType.Value, iVal, bNoLimits);
        }

        public int GetNormal()
        {
            return Get();
        }

        public int GetEnergy()
        {
            return this._energy.Get();
        }
    }
}
