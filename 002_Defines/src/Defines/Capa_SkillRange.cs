using UnityEngine;

namespace Defines
{
    /// <summary>
    /// Skill range.
    /// </summary>
    public class Capa_SkillRange : TankCapa_IntValue
    {
    }
}
