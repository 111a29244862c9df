using System.Collections.Generic;using System;

/// <summary>
/// States run 0, 1, 2 in sequence; 0 is also the default of an unset field.
/// </summary>
[Flags]
public enum AchievementState : sbyte
{
    InProgress = 0,
    Completed = 1,
    Received = 2,

    // The screens' names. CellAchieve indexes three sprites by the value, so they stay 0 to 2.
    INCOMPLETE = InProgress,
    CHALLENGE = InProgress,
    COMPLETED = Completed,
    FAIL = Completed,
    COMPLETE = Received,
}
