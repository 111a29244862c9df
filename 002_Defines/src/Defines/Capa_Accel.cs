using UnityEngine;

namespace Defines
{
    /// <summary>
    /// Acceleration of the tank; its changes go to the net battle log.
    /// </summary>
    public class Capa_Accel : TankCapa_FloatValue
    {
        public void AddLog_Float_CapaData()
        {
            __addLog_Float(TankCapabilityType.Accel);
        }
    }
}
