using UnityEngine;

namespace Defines
{
    /// <summary>
    /// Search range, and the search type a skill may switch (ChangeSearchRange) that a Reset
    /// keeps.
    /// </summary>
    public class Capa_SearchRange : TankCapa_FloatValue
    {
        protected int iCurrentSearchType;

        public override void Init(int iVal, int iLimitVal = -1)
        {
            base.Init(iVal, iLimitVal);
            this.iCurrentSearchType = 0;
        }

        public void ChangeCurrentSearchType(int iSearchType)
        {
            this.iCurrentSearchType = iSearchType;
        }

        public int GetCurrentSearchType()
        {
            return this.iCurrentSearchType;
        }

        public float GetRange()
        {
            return Get();
        }

        public float GetRangeSqr()
        {
            return Get() * Get();
        }
    }
}
