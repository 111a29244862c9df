/// <summary>
/// Numbers notice countries from 1 to 3 as an int.
/// </summary>
public enum NoticeCountryType : int
{
    Kor = 1,
    Jpn = 2,
    Eng = 3,
}
