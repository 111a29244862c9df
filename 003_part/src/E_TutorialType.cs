/// <summary>
/// Starts at 1, so a zero value matches no tutorial type.
/// </summary>
public enum E_TutorialType : byte
{
    TutorialUI = 1,
    TutorialSawDrama = 2,
    TutorialBattle = 3,

    // The serializer's names (it maps them to its own wire numbers) and the callers' names.
    Ui = TutorialUI,
    Battle = TutorialBattle,
    SawDrama = TutorialSawDrama,
    Lf = TutorialBattle,
    TUTORIAL_TYPE_LIMIT_FUNCTION = TutorialBattle,
    DRAMA_COUNT = TutorialSawDrama,
}
