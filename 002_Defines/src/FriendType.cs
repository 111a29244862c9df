/// <summary>
/// Enum with a single member, SUID, whose underlying value is 0.
/// </summary>
public enum FriendType
{
	SUID,
}
