/// <summary>
/// Starts at 1, so a zero value matches no tutorial type.
/// </summary>
public enum E_TutorialType : byte
{
    TutorialUI = 1,
    TutorialSawDrama = 2,
    TutorialBattle = 3,
}
