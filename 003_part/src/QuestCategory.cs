/*
 * Numbers quest kinds from 1 to 6 as a short, with no repeats.
 */
using System.Collections.Generic;using System;

[Flags]
public enum QuestCategory : short
{
    DestroyEnemy = 1,
    MissionComplete = 2,
    PartsDevelop = 3,
    PartsDestroy = 4,
    ObtainParts = 5,
    DestroyParticularEnemy = 6,
}
