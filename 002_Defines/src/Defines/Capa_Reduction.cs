using UnityEngine;

namespace Defines
{
    /// <summary>
    /// Hit-stop reduction (toughness).
    /// </summary>
    public class Capa_Reduction : TankCapa_IntValue
    {
    }
}
