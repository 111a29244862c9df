/// <summary>
/// Commander (0) is the default; 0 to 3 are the numbers the serializer writes. TANK marks a
/// skill that no unit owns.
/// </summary>
public enum UnitType : byte
{
    Commander = 0,
    Attacker = 1,
    Driver = 2,
    Enemy = 3,
    TANK = 4,

    COMMANDER = Commander,
    ATTACKER = Attacker,
}
