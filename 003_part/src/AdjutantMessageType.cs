/// <summary>
/// Numbers adjutant message kinds with gaps between them; TypeMax, at 20, sits one above the
/// highest other value, 19.
/// </summary>
public enum AdjutantMessageType : int
{
    StoryMission = 2,
    StoryMissionDifficulty = 3,
    Dentan = 5,
    FriendIncreaseCount = 7,
    MultipleStoryMission = 10,
    MultipleDentan = 13,
    TutorialUI11False = 14,
    TutorialUI12False = 15,
    TutorialUI13False = 16,
    TutorialUI14False = 17,
    VeryHardOpen = 18,
    OpenNewBase = 19,
    TypeMax = 20,
}
