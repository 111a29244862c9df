/// <summary>
/// Empty (0) is the default, so an unset slot state reads as Empty.
/// </summary>
public enum ItemSlotState : byte
{
    Empty = 0,
    Lock = 1,
    UnUsed = 2,
    Exist = 3,
}
