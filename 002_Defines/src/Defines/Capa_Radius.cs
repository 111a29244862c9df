using UnityEngine;

namespace Defines
{
    /// <summary>
    /// Collision radius of the tank; its changes go to the net battle log.
    /// </summary>
    public class Capa_Radius : TankCapa_FloatValue
    {
        public void AddLog_Float_CapaData()
        {
            __addLog_Float(TankCapabilityType.Radius);
        }
    }
}
