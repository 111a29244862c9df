/// <summary>
/// GiveUp is 0, the default, so an unset fail type reads as GiveUp.
/// </summary>
public enum MissionFailType : byte
{
    GiveUp = 0,
    Failed = 1,
}
