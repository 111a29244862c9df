using UnityEngine;

namespace Defines
{
    /// <summary>
    /// Radius of area damage; 0 for weapons without area damage (GetOrigin).
    /// </summary>
    public class Capa_DamageArea : TankCapa_FloatValue
    {
    }
}
