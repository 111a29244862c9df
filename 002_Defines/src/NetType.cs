/// <summary>
/// The record kinds of a battle replay (the ghost blob); each record starts with its kind as an int.
/// </summary>
public enum NetType
{
    None,
    StartData,
    WayPointData,
    Order,
    Move_Stop,
    Damaged,
    Dead,
    Hitstop,
    Broken,
    AttackState,
    Target_Change,
    Skill,
    FloatCapa_Change,
    IntCapa_Change,
    Heal,
    EndBattle,
    RaidStamp,
    Log_For_Announce,
    Warp,
    HPDecrease,
}
