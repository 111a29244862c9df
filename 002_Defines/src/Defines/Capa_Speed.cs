using UnityEngine;

namespace Defines
{
    /// <summary>
    /// Moving speed of the tank; its changes go to the net battle log.
    /// </summary>
    public class Capa_Speed : TankCapa_FloatValue
    {
        public void AddLog_Float_CapaData()
        {
            __addLog_Float(TankCapabilityType.Speed);
        }

        // Titai (stall): the tank stands still until the next rebuild.
        public void Set_Titai()
        {
            this.fValue = 0f;
        }
    }
}
