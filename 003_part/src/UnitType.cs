/// <summary>
/// Unknown (0) is the default; 1 to 3 match Personality's 1 to 3.
/// </summary>
public enum UnitType : byte
{
    // Commander is 0: the serializer (ProtoSerializer.35.cs:99) leaves Commander out as the default.
    Commander = 0,
    Attacker = 1,
    Driver = 2,
    Enemy = 3,
    TANK = 4,

    COMMANDER = Commander,
    ATTACKER = Attacker,
}
