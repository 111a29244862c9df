/// <summary>
/// Empty (0) is the default, so an unset slot state reads as Empty.
/// </summary>
public enum ItemSlotState : byte
{
    Empty = 0,
    Used = 1,
    Exist = 2,
    Always = 3,

    // The serializer's names. ItemManager.SetBattleBagSlotInfo casts the number to E_BagSlotState,
    // so Lock sits on eLocked; UnUsed can't share Exist's number (the serializer switches on both)
    // and sits on eUsed. The pairing is a guess: no data gives it.
    Lock = 4,
    UnUsed = Used,
}
