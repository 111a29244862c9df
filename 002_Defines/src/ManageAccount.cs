/// <summary>
/// Empty scene type: inherits NUIBaseScene and adds no members.
/// </summary>
public class ManageAccount : NUIBaseScene
{
}
