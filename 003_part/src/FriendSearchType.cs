/// <summary>
/// Picks what a friend search matches on: 1 for the name, 2 for the Suid.
/// </summary>
public enum FriendSearchType : byte
{
    Search_Name = 1,
    Search_Suid = 2,
}
