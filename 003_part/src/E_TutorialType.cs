/// <summary>
/// Starts at 1, so a zero value matches no tutorial type.
/// The numbers are the ones the serializer writes: Ui 1, Battle 2, SawDrama 3. The limit-function
/// bits travel in the Battle array (GetTutorialRes.Battle), the seen dramas in SawDrama.
/// </summary>
public enum E_TutorialType : byte
{
    Ui = 1,
    Battle = 2,
    SawDrama = 3,

    TutorialUI = Ui,
    TutorialBattle = Battle,
    TutorialSawDrama = SawDrama,
    Lf = Battle,
    TUTORIAL_TYPE_LIMIT_FUNCTION = Battle,
    DRAMA_COUNT = SawDrama,
}
