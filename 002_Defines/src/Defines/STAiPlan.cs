namespace Defines
{
    /// <summary>
    /// One AI plan step; the meaning of the parameter values depends on the chosen move and target
    /// types.
    /// </summary>
    public class STAiPlan
    {
        public int iIndex;                              // 계획번호
        public TankAIController.AIMoveType moveType;    // 이동제어
        public int iMoveParam;                          // 수치
        public TankAIController.AIAttackType attackType;// 공격제어
        public TankAIController.TargetingPattern targetType;     // 조준시 타겟 지정
        public int iTargetParam;                        // 타겟선정에 필요한 수치

        public STAiPlan()
        { }
    }
}
