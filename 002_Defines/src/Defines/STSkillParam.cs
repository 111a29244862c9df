namespace Defines
{
    /// <summary>
    /// Skill trigger data; what each parameter means depends on iCondition.
    /// </summary>
    public class STSkillParam
    {
        public int iId;
        public bool bBossSkill;    // 보스가 사용하는 스킬 여부
        public int iCondition;     // 발동조건
        public int iParam1;     // 추가 파라메터1(생존자비율/경과시간/물리데미지량/열량데미지량/충격데미지량/잔존시간 등)
        public int iParam2;     // 추가 파라메터2(생존자수/각성형버프의남은턴수 등)
        public int iParam3;     // 추가 파라메터 조건일때 추가파라메터를 적어주세요
        public int iParam4;     // 추가 파라메터 조건일때 추가파라메터를 적어주세요

        public STSkillParam()
        {
        }
    }
}
