using UnityEngine;

namespace Defines
{
    /// <summary>
    /// Critical chance value; divided by the coefficient table's Critical where it is rolled.
    /// </summary>
    public class Capa_CriticalPercent : TankCapa_IntValue
    {
        public int Get_ApplyWhen1_2()
        {
            return Get();
        }

        // The value raised by a real-time percentage (e.g. 20 gives +20%).
        public int GetValue_Add_RealTime(int iAddPercentage)
        {
            return Get() + Get() * iAddPercentage / 100;
        }
    }
}
