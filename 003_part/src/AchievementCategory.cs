/*
 * Numbers the kinds of achievement as a short, from 1 to 21 with no gaps and no repeats, so each
 * number names exactly one kind and each kind has exactly one number.
 */
using System.Collections.Generic;using System;

[Flags]
public enum AchievementCategory : short
{
    ClearStoryMission = 1,
    AchieveRank = 2,
    ClearFreeMission = 3,
    PlayerLevel = 4,
    RaiseRaidMission = 5,
    ClearRaidMission = 6,
    DestroyEnemyObject = 7,
    UnitEvolution = 8,
    UnitLevelRaise = 9,
    UnitLevel = 10,
    DestroyParticularEnemy = 11,
    ClearDailyMission = 12,
    BaseLevel = 13,
    UnitFriendShip = 14,
    UnitAikataofSex = 15,
    UnitSuccession = 16,
    PartsLibCount = 17,
    UnitLibCount = 18,
    WeaponMissionCount = 19,
    TopMissionCount = 20,
    LegMissionCount = 21,
}
