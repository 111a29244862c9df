/*
 * Numbers personalities 1 to 4; the first three match UnitType's Commander, Attacker and Driver
 * numbers.
 */
using System;

[Flags]
public enum Personality : byte
{
    Commander = 1,
    Attacker = 2,
    Driver = 3,
    Balanced = 4,
}
