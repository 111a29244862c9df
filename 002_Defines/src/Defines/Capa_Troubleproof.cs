using UnityEngine;

namespace Defines
{
    /// <summary>
    /// Troubleproof of one part (weapon, top or leg).
    /// </summary>
    public class Capa_Troubleproof : TankCapa_IntValue
    {
    }
}
