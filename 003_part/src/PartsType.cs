/*
 * Numbers tank part slots 1 to 3, with 4 for a full set.
 */
using System;

[Flags]
public enum PartsType : sbyte
{
    TankWeapon = 1,
    TankTop = 2,
    TankLeg = 3,
    TankSet = 4,
}
