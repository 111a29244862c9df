using UnityEngine;

namespace Defines
{
    /// <summary>
    /// Total weight of the parts, and the weight the legs can carry.
    /// </summary>
    public class Capa_Weight : TankCapa_IntValue
    {
        protected int iCapacity;

        public void Init(int iWeight, int iCapacityVal, int iLimitVal)
        {
            base.Init(iWeight, iLimitVal);
            this.iCapacity = iCapacityVal;
        }

        public int GetWeight()
        {
            return Get();
        }

        public int GetCapacity()
        {
            return this.iCapacity;
        }
    }
}
