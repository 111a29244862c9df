/// <summary>
/// How PathFinderFast estimates the rest of the way to the goal.
/// </summary>
public enum HeuristicFormula
{
    Manhattan,
}
