/// <summary>
/// Empty (0) is the default, so an unset slot state reads as Empty.
/// </summary>
public enum ItemSlotState : byte
{
    Empty = 0,
    Used = 1,
    Exist = 2,
    Always = 3,
}
