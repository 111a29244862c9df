/*
 * Skill categories from NONE 0 to ETC 6.
 */
namespace Defines
{
	public enum E_SKILL_CATEGORY
	{
		NONE,
		BUFF,
		HEAL,
		DAMAGE,
		DEBUFF,
		TerrainType,
		ETC,
	}
}
