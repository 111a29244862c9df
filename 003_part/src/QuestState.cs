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
}
