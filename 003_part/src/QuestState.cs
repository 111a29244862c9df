using System;

/// <summary>
/// Same values as AchievementState; the two are separate types and need a cast to convert.
/// </summary>
[Flags]
public enum QuestState : sbyte
{
    InProgress = 0,
    Completed = 1,
    Received = 2,
    // The screens' states; COMPLETE and DAY_RESET come from no server value.
    COMPLETE = 3,
    DAY_RESET = 4,

    INCOMPLETE = InProgress,
    COMPLETED = Completed,
    RECEIVED = Received,
}
