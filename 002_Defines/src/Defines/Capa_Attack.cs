using UnityEngine;

namespace Defines
{
    /// <summary>
    /// Attack is a range: the capability value is the minimum, _max the maximum. What26 bonuses
    /// (AddAttack_Percentage_Count) are percentages kept apart and added by
    /// GetAttackValue_SkillPerk.
    /// </summary>
    public class Capa_Attack : TankCapa_IntValue
    {
        protected TankCapa_IntValue _max = new TankCapa_IntValue();
        protected int iAddPercentage_What26_Min;
        protected int iAddPercentage_What26_Max;

        public override void Init(int iVal, int iLimitVal = -1)
        {
            Init(iVal, iVal, iLimitVal);
        }

        public void Init(int iMin, int iMax, int iLimitVal)
        {
            base.Init(iMin, iLimitVal);
            this._max.Init(iMax, iLimitVal);
            this.iAddPercentage_What26_Min = 0;
            this.iAddPercentage_What26_Max = 0;
        }

        public override void Reset()
        {
            base.Reset();
            this._max.Reset();
            this.iAddPercentage_What26_Min = 0;
            this.iAddPercentage_What26_Max = 0;
        }

        public void AddMin(eValueType type, int iVal, bool bNoLimits = false)
        {
            base.Add(type, iVal, bNoLimits);
        }

        public void AddMax(eValueType type, int iVal, bool bNoLimits = false)
        {
            this._max.Add(type, iVal, bNoLimits);
        }

        public void AddMin_What26(int iPercentage)
        {
            this.iAddPercentage_What26_Min += iPercentage;
        }

        public void AddMax_What26(int iPercentage)
        {
            this.iAddPercentage_What26_Max += iPercentage;
        }

        public int GetMax()
        {
            return this._max.Get();
        }

        public int GetMin_ApplyWhen1_2()
        {
            return Get();
        }

        public int GetMax_ApplyWhen1_2()
        {
            return GetMax();
        }

        public void GetBaseAttackValue_MinMax(ref int iMin, ref int iMax)
        {
            iMin = Get();
            iMax = GetMax();
        }

        /// <summary>
        /// A roll between minimum and maximum, both inclusive; a broken weapon keeps only its
        /// broken share (GetWeaponBroken_Capa percent).
        /// </summary>
        public int GetBaseAttackValue(bool bWeaponBroken_Apply)
        {
            int iMin = Mathf.Min(Get(), GetMax());
            int iMax = Mathf.Max(Get(), GetMax());
            int iAttack = Random.Range(iMin, iMax + 1);
            return __applyWeaponBroken(iAttack, bWeaponBroken_Apply);
        }

        /// <summary>
        /// The bonus on top of iCurAttack: the real-time percentage plus, when asked, the mean of
        /// the What26 percentages of minimum and maximum.
        /// </summary>
        public int GetAttackValue_SkillPerk(int iCurAttack, bool bAdd_What26, int iRealTimeAddAttackPercentage, bool bWeaponBroken_Apply)
        {
            int iPercentage = iRealTimeAddAttackPercentage;
            if (bAdd_What26)
                iPercentage += (this.iAddPercentage_What26_Min + this.iAddPercentage_What26_Max) / 2;

            return __applyWeaponBroken(iCurAttack * iPercentage / 100, bWeaponBroken_Apply);
        }

        protected int __applyWeaponBroken(int iAttack, bool bWeaponBroken_Apply)
        {
            if (bWeaponBroken_Apply && this._ownerTank.IsWeaponBroken())
                return iAttack * this._ownerTank.GetWeaponBroken_Capa() / 100;
            return iAttack;
        }
    }
}
