/// <summary>
/// GiveUp is 0, the default, so an unset fail type reads as GiveUp.
/// </summary>
public enum MissionFailType : byte
{
    GiveUp = 0,
    Failed = 1,

    // The serializer names 0 None and 1 Retry; the battle names them Aborted and Error.
    None = GiveUp,
    Retry = Failed,
    Aborted = GiveUp,
    Error = Failed,
}
