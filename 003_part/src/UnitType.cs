/// <summary>
/// Numbers unit kinds; COMMANDER and ATTACKER repeat 1 and 2.
/// </summary>
public enum UnitType : byte
{
    Unknown = 0,
    Commander = 1,
    Attacker = 2,
    Driver = 3,
    Enemy = 4,
    TANK = 5,

    COMMANDER = Commander,
    ATTACKER = Attacker,
}
