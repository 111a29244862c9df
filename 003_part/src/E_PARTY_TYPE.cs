/// <summary>
/// Numbers party kinds as a byte; most F_ kinds sit 100 above the same-named kind, but
/// F_DailyMission (104) matches RaidMission's 4 only by number.
/// </summary>
public enum E_PARTY_TYPE : byte
{
    NotDefined = 0,
    FirstMission = 1,
    RepeatedMission = 2,
    EventMission = 3,
    RaidMission = 4,
    SpecialMission = 5,
    F_FirstMission = 101,
    F_RepeatedMission = 102,
    F_EventMission = 103,
    F_DailyMission = 104,
    F_SpecialMission = 105,
}
