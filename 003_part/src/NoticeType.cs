/// <summary>
/// Tells the two notice kinds apart: 1 is global, 2 is adjutant.
/// </summary>
public enum NoticeType : byte
{
    GlobalNotice = 1,
    AdjutantNotice = 2,
}
