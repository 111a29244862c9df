/// <summary>
/// Lock state as a byte: 0 unlocked, 1 locked, 2 can't be unlocked.
/// </summary>
public enum LockStatus : byte
{
    Unlock = 0,
    Lock = 1,
    UnabletoUnlock = 2,
}
