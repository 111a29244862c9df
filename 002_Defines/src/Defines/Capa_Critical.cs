using UnityEngine;

namespace Defines
{
    /// <summary>
    /// Critical damage rate.
    /// </summary>
    public class Capa_Critical : TankCapa_IntValue
    {
    }
}
