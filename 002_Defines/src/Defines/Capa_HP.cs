/*
 * Keeps a current HP beside the integer maximum HP and clamps it to 0..max after each step that
 * can move the maximum: Reset, Add and taking over a net tank's state. FirstHP records the maximum
 * at the moment SetFirstHP is called, and GetRate divides current by maximum.
 */
using UnityEngine;

namespace Defines
{
    /// <summary>
    /// Maximum HP is the capability value; the current HP lives beside it and never exceeds it.
    /// </summary>
    public class Capa_HP : TankCapa_IntValue
    {
        public float _fBackupHPRate = 1f;

        protected int iCurHP;
        protected int iFirstHP;

        // The maximum HP when the battle's starting data was last taken (SetFirstHP).
        public int FirstHP
        {
            get { return this.iFirstHP; }
        }

        public override void Init(int iVal, int iLimitVal = -1)
        {
            base.Init(iVal, iLimitVal);
            // A fresh Init starts at full HP, unlike Reset, which keeps the current HP and only
            // clamps it.
            this.iCurHP = this.iValue;
        }

        public void SetFirstHP()
        {
            this.iFirstHP = this.iValue;
        }

        public override void Reset()
        {
            base.Reset();
            SetCurHP(this.iCurHP);
        }

        public override void Add(eValueType type, int iVal, bool bNoLimits = false)
        {
            base.Add(type, iVal, bNoLimits);
            // Clamped after each bonus: if the maximum falls from 500 to 400 while 450 remains,
            // the current HP becomes 400.
            SetCurHP(this.iCurHP);
        }

        public int GetMaxHP()
        {
            return this.iValue;
        }

        public int GetCurHP()
        {
            return this.iCurHP;
        }

        public float GetRate()
        {
            // A maximum of 0 or below gives a rate of 0 instead of dividing by it; 300 of 400
            // gives 0.75.
            return (this.iValue > 0) ? (float)this.iCurHP / this.iValue : 0f;
        }

        public void SetCurHP(int iHP)
        {
            this.iCurHP = Mathf.Clamp(iHP, 0, Mathf.Max(this.iValue, 0));
        }

        public void AddCurHP(int iHP)
        {
            SetCurHP(this.iCurHP + iHP);
        }

        public void SetData_NetTank(int iCurValue, int iCurAddValue, int iCurAddValue_Limit, int iCurAddPercentage, int iCurAddPercentage_Limit)
        {
            this.iValue = iCurValue;
            this.iAddValue = iCurAddValue;
            this.iAddValue_Limit = iCurAddValue_Limit;
            this.iAddPercentage = iCurAddPercentage;
            this.iAddPercentage_Limit = iCurAddPercentage_Limit;
            SetCurHP(this.iCurHP);
        }

        public void AddLog_Int_CapaData()
        {
            ga.util.Singleton<BattleNetManager>.instance.AddLog_Int_CapaData(this._ownerTank, TankCapabilityType.HP, this.iValue, this.iAddValue, this.iAddValue_Limit, this.iAddPercentage, this.iAddPercentage_Limit);
        }
    }
}
