/// <summary>
/// Numbers notice tabs from 1 to 4 as a byte.
/// </summary>
public enum NoticeTab : byte
{
    Important = 1,
    EtcNotice = 2,
    LatestNotice = 3,
    PlayNotice = 4,
}
